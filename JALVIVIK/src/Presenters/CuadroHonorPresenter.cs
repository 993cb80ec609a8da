/*
 * Builds honor-roll rankings for the level chosen in the view and writes each ranking to a PDF
 * file in the temp folder. LoadDatos runs from the constructor. It reads every course of the
 * level, collects each student's final grade for three periods, and pivots them into one
 * CentralizadorHonor per student, cached in _centralizadorDataPromedio. From that shared list it
 * cuts three ranked lists (by section, by grade and overall), stores them in fields and pushes
 * them to the view; Change_Cantidad rebuilds the same three with a different length. The three
 * PreviewPdf methods print whichever list is stored, so each report matches what the view last
 * received.
 */
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Infrastructure;
using JALVIVIK.Presentation.Views.ViewContracts;
using iText.IO.Font.Constants;
using iText.IO.Image;
using iText.Kernel.Colors;
using iText.Kernel.Events;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JALVIVIK.Controllers;
namespace JALVIVIK.Presentation.Presenters
{
    /// <summary>
    /// Only LoadDatos reads storage for grades; Change_Cantidad re-ranks the cached list in memory,
    /// and the PDF methods read only the stored rankings plus the header images.
    /// </summary>
    public class CuadroHonorPresenter
    {
        /// <summary>
        /// Supplies Nivel, whose id selects the courses and whose abbreviation picks the header
        /// text of every report, and receives the Paralelos, Grados and General lists.
        /// </summary>
        private readonly ICuadroHonorControl _view;
        private readonly ICursoRepository _cursoRepository;
        /// <summary>
        /// Used only to download the logo and footer images passed to the PDF header handler.
        /// </summary>
        private readonly IStorageRepository _storageRepository;
        /// <summary>
        /// One CuadroHonor2 per section key, with that section's best students in Datos; stays null
        /// until LoadDatos finds at least one matched grade.
        /// </summary>
        private IList<CuadroHonor2> _cuadroHonorParalelo;
        /// <summary>
        /// Same shape as the section ranking but keyed by grade, so students from every section of
        /// a grade compete together.
        /// </summary>
        private IList<CuadroHonor2> _cuadroHonorGrado;
        /// <summary>
        /// Flat overall ranking across the whole level, with no grouping.
        /// </summary>
        private IList<CentralizadorHonor> _cuadroHonorGeneral;
        /// <summary>
        /// Every matched student with averaged grades in pivot order and not ranked; all three
        /// rankings are cut from this list, and it stays null when no grade row matched a student.
        /// </summary>
        private List<CentralizadorHonor> _centralizadorDataPromedio;

        /// <summary>
        /// The view must already expose Nivel here, because LoadDatos runs inside the constructor
        /// and reads _view.Nivel.id straight away.
        /// </summary>
        public CuadroHonorPresenter(ICuadroHonorControl view)
        {
            _view = view;
            _cursoRepository = RepositoryFactory.GetCursoRepository();
            _storageRepository = RepositoryFactory.GetStorageRepository();
            LoadDatos();

        }

        public void LoadDatos()
        {
            // Each course of the level names its own student table and three period tables through
            // AppBook, so the loop below reads four tables per course.
            var listaCentralizador = _cursoRepository.GetAll(_view.Nivel.id);
            var centralizador = new List<CentralizadorNotas>();
            foreach (var curso in listaCentralizador)
            {
                 // Rows.Find only works when this DataTable has a primary key, and since the
                 // lookup passes the grade row's codigo, that key must be the student code.
                 var Estudiantes = AppBook.Get(AppBook.GetNameTableEstudiante(curso));
                // Maps each period table name to period number 1, 2 or 3; the number becomes the
                // pivot column. If two names came out equal, the collection initializer would
                // throw an ArgumentException.
                var periodos = new Dictionary<string, int>
                {
                    { AppBook.GetNameTableCentralizador(curso, 1),1},
                    { AppBook.GetNameTableCentralizador(curso, 2),2},
                    { AppBook.GetNameTableCentralizador(curso, 3),3},
                };
                foreach (var periodo in periodos)
                {
                    var Table = AppBook.Get(periodo.Key);
                    // A grade row whose codigo has no student in this course's table is skipped,
                    // so such a grade never reaches any ranking.
                    foreach (DataRow item in Table.Rows)
                    {
                        if (Estudiantes.Rows.Find(item.Field<string>("codigo"))!=null)
                        {
                            var estud = (Estudiante)Estudiantes.Rows.Find(item.Field<string>("codigo"));
                            // Stamps the course id onto the student before it is used as the
                            // pivot's row key.
                            estud.curso = curso.id;
                            // One entry per student per period table row; a student listed in all
                            // three period tables yields three entries that share the same
                            // Estudiante key.
                            centralizador.Add(new CentralizadorNotas
                            {
                                Estudiante = estud,
                                Periodo = periodo.Value,
                                Nota = item.Field<decimal>("notaFinal")
                            });
                        }
                    }
                }
            }
            // When no grade matched, nothing is assigned and the view is not updated. The fields
            // stay null, so Change_Cantidad returns at once and every PreviewPdf method returns an
            // empty string.
            if (centralizador.Count > 0)
            {
                // The selectors key pivot rows by student and columns by period, and the
                // aggregator averages whatever grades land in one cell; two rows for the same
                // student in one period table, say 16 and 18, become 17.
                var pivotTable2 = centralizador.ToPivot(
                    t => t.Estudiante,
                    t => t.Periodo,
                    l => l.Average(p => p.Nota));
                // Converts the pivot, with the course list, into CentralizadorHonor items; the
                // Grado, Paralelo, Notas and Promedio values read by the rankings and the PDFs
                // come from these items.
                _centralizadorDataPromedio = pivotTable2.ToList(listaCentralizador);
                // Sections are ordered by key, and inside each one students are sorted by Promedio
                // from highest down, keeping the first five. OrderByDescending is stable, so ties
                // keep pivot order. A section averaging 18, 17, 16, 15, 14, 13 keeps the first
                // five; a section of three students keeps all three.
                _cuadroHonorParalelo = _centralizadorDataPromedio.GroupBy(x => x.Paralelo, x => x).OrderBy(x => x.Key)
                    .Select(item => new CuadroHonor2 { Key = item.Key, Datos = item.OrderByDescending(b => b.Promedio).Take(5).ToList() })
                    .ToList();
                _view.Paralelos = _cuadroHonorParalelo;
                // Ranks across every section of a grade, so a student can appear both in their
                // section's list and in their grade's list.
                _cuadroHonorGrado = _centralizadorDataPromedio.GroupBy(x => x.Grado, x => x).OrderBy(x => x.Key)
                    .Select(item => new CuadroHonor2 { Key = item.Key, Datos = item.OrderByDescending(b => b.Promedio).Take(5).ToList() })
                    .ToList();
                _view.Grados = _cuadroHonorGrado;
                // Overall top five of the level, taken from the same cached list without grouping.
                _cuadroHonorGeneral = _centralizadorDataPromedio.OrderByDescending(b => b.Promedio).Take(5).ToList();
                _view.General = _cuadroHonorGeneral;
            }
        }
        /// <summary>
        /// Rebuilds the three rankings with cantidad in place of five, working only from the cached
        /// list. A cantidad of zero or less gives empty Datos lists, with the group keys still
        /// present. A cantidad larger than a group keeps the whole group.
        /// </summary>
        public void Change_Cantidad(int cantidad)
        {
            // Without loaded data there is nothing to re-rank, and the view keeps whatever it had.
            if (_centralizadorDataPromedio == null) return;
            _cuadroHonorParalelo= _centralizadorDataPromedio.GroupBy(x => x.Paralelo, x => x).OrderBy(x => x.Key)
                .Select(item => new CuadroHonor2 { Key= item.Key, Datos = item.OrderByDescending(b => b.Promedio).Take(cantidad).ToList() })
                .ToList();
            _view.Paralelos = _cuadroHonorParalelo;
            _cuadroHonorGrado = _centralizadorDataPromedio.GroupBy(x => x.Grado, x => x).OrderBy(x => x.Key)
                .Select(item => new CuadroHonor2 { Key = item.Key, Datos = item.OrderByDescending(b => b.Promedio).Take(cantidad).ToList() })
                .ToList();
            _view.Grados = _cuadroHonorGrado;
            // The stored rankings are replaced here, so the next PDF export prints lists of the
            // new length.
            _cuadroHonorGeneral = _centralizadorDataPromedio.OrderByDescending(b => b.Promedio).Take(cantidad).ToList();
            _view.General = _cuadroHonorGeneral;
        }
        /// <summary>
        /// Writes the section ranking to a temp PDF and returns its full path. An empty string
        /// means either no ranking is loaded or something inside the try threw; callers cannot tell
        /// these apart.
        /// </summary>
        public string PreviewPdfParalelo()
        {
            if (_cuadroHonorParalelo == null) return string.Empty;
            // The values are converted from millimetres by Util and handed to SetMargins further
            // down.
            var leftMargin = Util.MillimetersToPoints(40);
            float topBottomMargin = Util.MillimetersToPoints(10);
            var nameFont = PdfFontFactory.CreateFont(StandardFonts.HELVETICA_BOLD);
            var normalFont = PdfFontFactory.CreateFont(StandardFonts.HELVETICA);
            var mainBorder = new SolidBorder(1.5f);
            // All three exports use the same name template; a unique suffix after the timestamp
            // gives every export its own path.
            var tempPdfPath = string.Format(AppMessages.MessageTempFileCG, DateTime.Now.ToString("yyyy_M_d_HHmm") + "_" + Guid.NewGuid().ToString("N"));
            string fileName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), tempPdfPath);
            // The downloads, fonts and header-text choice run before the try, so a failure here
            // reaches the caller as an exception instead of an empty path.
            var imageLogo = _storageRepository.DownloadImage(AppMessages.MessageLogoGOB);
            var imageFooter = _storageRepository.DownloadImage(AppMessages.MessageFooterGOB);
            // Header text is this report's base message plus a suffix chosen by the level
            // abbreviation. The comparison is case-sensitive, any other abbreviation gets the
            // MessageNombreForm suffix, and a null abbreviation throws here, outside the try.
            string OrientationPdf = AppMessages.MessageVerticalCuadroHonor; 
            if (_view.Nivel.abreviatura.Equals(AppMessages.MessageNivelPrim))
            {
                OrientationPdf += AppMessages.MessageSegundoCuadroHonor;
            }
            else if (_view.Nivel.abreviatura.Equals(AppMessages.MessageNivelInic))
            {
                OrientationPdf += AppMessages.MessageFinalVertical;
            }
            else
            {
                OrientationPdf += AppMessages.MessageNombreForm;
            }
            try
            {
                // The file is complete only after both using blocks dispose, which is why the path
                // is returned after them.
                using (PdfWriter writer = new PdfWriter(fileName))
                {
                    using (PdfDocument pdfDoc = new PdfDocument(writer))
                    {
                        // Document metadata; the author text gets the current year appended.
                        PdfDocumentInfo info = pdfDoc.GetDocumentInfo();
                        info.SetTitle(AppMessages.MessageCuadroHonor2);
                        info.SetAuthor(AppMessages.MessageCreadorPdf + DateTime.Now.Year.ToString());
                        info.SetSubject(AppMessages.MessageSubjectQuimest);
                        info.SetKeywords(AppMessages.MessageKeyWorlCuadroHonor);
                        info.SetCreator(AppMessages.MessageCreadorPDF);
                        // The handler receives the two images as arrays, the profesor and unidad
                        // values from the global parameters, and the header text built above.
                        HeaderCuadroHonorPdf headerHandler = new HeaderCuadroHonorPdf(imageLogo.ToArray(), imageFooter.ToArray(), Models.AppData.Parametros.profesor, Models.AppData.Parametros.unidad, OrientationPdf);
                        // Registered before the Document exists and before any page is created, so
                        // it is attached to the document before its first page is produced.
                        pdfDoc.AddEventHandler(AppMessages.MessageEventHandler, headerHandler);
                        Document document = new Document(pdfDoc, PageSize.LETTER);
                        // iText's SetMargins order is top, right, bottom, left, so the 40 mm value
                        // becomes the top margin and the other three sides get 10 mm.
                        document.SetMargins(leftMargin, topBottomMargin, topBottomMargin, topBottomMargin);
                        // Seven relative widths that sum to 100; the third column gets 40 percent
                        // for the student name.
                        Table table = new Table(UnitValue.CreatePercentArray(new float[] { 10, 10, 40, 10, 10, 10, 10 }));
                        table.SetWidth(UnitValue.CreatePercentValue(100));
                        // Header rows are drawn on the first page too, not only on the
                        // continuation pages where iText repeats them.
                        table.SetSkipFirstHeader(false);
                        // The header spans two rows: three cells spanning two rows, then one cell
                        // spanning four columns on the first row, then four single cells filling
                        // the second row beneath it. Each row totals seven columns; if the spans
                        // stopped adding up to seven, every body cell after them would shift.
                        Cell cell = new Cell(2, 1).Add(new Paragraph(AppMessages.MessageNumeracion).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetPaddings(2f, 0f, 2f, 0f);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        cell.SetFont(nameFont).SetFontSize(8);
                        table.AddHeaderCell(cell);
                        cell = new Cell(2, 1).Add(new Paragraph(AppMessages.MessageGrado).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(nameFont).SetFontSize(8);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);
                        cell = new Cell(2, 1).Add(new Paragraph(AppMessages.MessageParalenoEst).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(nameFont).SetFontSize(8);
                        // The 1.5-point right border draws a heavy line between the name columns
                        // and the grade columns; it is repeated on the last column.
                        cell.SetBorderRight(mainBorder);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);
                        cell = new Cell(1, 4).Add(new Paragraph(AppMessages.MessageCalificacion).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(nameFont).SetFontSize(8);
                        cell.SetBorderRight(mainBorder);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);
                        cell = new Cell().Add(new Paragraph(AppMessages.MessageNombreQ1).SetFixedLeading(8).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(nameFont).SetFontSize(7);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);
                        cell = new Cell().Add(new Paragraph(AppMessages.MessageNombreQ2).SetFixedLeading(8).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(nameFont).SetFontSize(7);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);
                        cell = new Cell().Add(new Paragraph(AppMessages.MessageNombreSuple).SetFixedLeading(8).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(nameFont).SetFontSize(7);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);
                        cell = new Cell().Add(new Paragraph(AppMessages.MessagePromedioQ).SetFixedLeading(8).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(nameFont).SetFontSize(7);
                        cell.SetBorderRight(mainBorder);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);
                        // colorConstant flips after each section, not each student, so all rows of
                        // a section share one colour: sections A, B and C come out white, gray and
                        // white.
                        var filas = 0;
                        var colorConstant = false;
                        Color newColor = ColorConstants.WHITE;
                        foreach (var par in _cuadroHonorParalelo)
                        {
                            filas++;
                            if (colorConstant)
                            {
                                newColor =ColorConstants.LIGHT_GRAY;
                            }

                            else newColor = ColorConstants.WHITE;
                            // Seven cells per student fill exactly one table row, in the same
                            // column order as the header.
                            foreach (var item in par.Datos)
                            {
                                cell = new Cell();
                                cell.Add(new Paragraph(item.Grado).SetFixedLeading(8));
                                cell.SetFont(normalFont).SetFontSize(8).SetBackgroundColor(newColor);
                                table.AddCell(cell);
                                cell = new Cell();
                                cell.Add(new Paragraph(item.Paralelo).SetFixedLeading(8));
                                cell.SetFont(normalFont).SetFontSize(8).SetBackgroundColor(newColor);
                                table.AddCell(cell);
                                cell = new Cell();
                                cell.Add(new Paragraph(item.Estudiante.ToString()).SetFixedLeading(8));
                                cell.SetFont(normalFont).SetFontSize(8).SetBackgroundColor(newColor).SetBorderRight(mainBorder);
                                table.AddCell(cell);
                                cell = new Cell();
                                // Notas must hold at least three values. A shorter list throws
                                // inside the try, so the method returns an empty path. Here the
                                // centre alignment is set on the cell rather than on the
                                // paragraph.
                                cell.Add(new Paragraph(ColocarPorcentaje(item.Notas[0])).SetFixedLeading(8)).SetTextAlignment(TextAlignment.CENTER);
                                cell.SetFont(normalFont).SetFontSize(8).SetBackgroundColor(newColor);
                                table.AddCell(cell);
                                cell = new Cell();
                                cell.Add(new Paragraph(ColocarPorcentaje(item.Notas[1])).SetFixedLeading(8)).SetTextAlignment(TextAlignment.CENTER);
                                cell.SetFont(normalFont).SetFontSize(8).SetBackgroundColor(newColor);
                                table.AddCell(cell);
                                cell = new Cell();
                                cell.Add(new Paragraph(ColocarPorcentaje(item.Notas[2])).SetFixedLeading(8)).SetTextAlignment(TextAlignment.CENTER);
                                cell.SetFont(normalFont).SetFontSize(8).SetBackgroundColor(newColor);
                                table.AddCell(cell);
                                cell = new Cell();
                                // The average uses the same three-decimal text as the period
                                // grades.
                                cell.Add(new Paragraph(ColocarPorcentaje(item.Promedio)).SetFixedLeading(8)).SetTextAlignment(TextAlignment.CENTER);
                                cell.SetFont(normalFont).SetFontSize(8).SetBackgroundColor(newColor).SetBorderRight(mainBorder);
                                table.AddCell(cell);
                            }
                            colorConstant = !colorConstant;
                        }

                        // The table is added once, after all rows are built. Five empty paragraphs
                        // then push the footer table from AgregarFooter further down the page.
                        document.Add(table);
                        document.Add(new Paragraph(string.Empty));
                        document.Add(new Paragraph(string.Empty));
                        document.Add(new Paragraph(string.Empty));
                        document.Add(new Paragraph(string.Empty));
                        document.Add(new Paragraph(string.Empty));
                        Table table2 = new PdfExtensions().AgregarFooter();
                        document.Add(table2);
                        // Close flushes the PDF and closes the file before the path is returned.
                        document.Close();
                    }
                }

                // The caller receives an absolute path inside the user's temp folder.
                return fileName;
            }
            catch (Exception)
            {
                // Any exception from layout or file writing ends here and yields the same empty
                // string as the no-data case.
                return string.Empty;
            }
        }
        /// <summary>
        /// Math.Round uses midpoint-to-even by default, and F3 pads to three decimals using the
        /// current culture's separator: 15.5 becomes "15.500" and 17.45678 becomes "17.457".
        /// </summary>
        private string ColocarPorcentaje(double calificacion) => Math.Round(calificacion, 3).ToString("F3");

        /// <summary>
        /// Prints the grade ranking with the same layout, banding and error handling as the section
        /// report. It differs only in its header base text, its title, and the two-point side
        /// padding on the header cells after the first.
        /// </summary>
        public string PreviewPdfGrado()
        {
            // Returns empty until LoadDatos has produced a grade ranking.
            if (_cuadroHonorGrado == null) return string.Empty;
            var leftMargin = Util.MillimetersToPoints(40);
            float topBottomMargin = Util.MillimetersToPoints(10);
            var nameFont = PdfFontFactory.CreateFont(StandardFonts.HELVETICA_BOLD);
            var normalFont = PdfFontFactory.CreateFont(StandardFonts.HELVETICA);
            var mainBorder = new SolidBorder(1.5f);
            var tempPdfPath = string.Format(AppMessages.MessageTempFileCG, DateTime.Now.ToString("yyyy_M_d_HHmm") + "_" + Guid.NewGuid().ToString("N"));
            // Shares the name template with the other exports; the unique suffix keeps each
            // report in its own file.
            string fileName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), tempPdfPath); 
            var imageLogo = _storageRepository.DownloadImage(AppMessages.MessageLogoGOB);
            var imageFooter = _storageRepository.DownloadImage(AppMessages.MessageFooterGOB);
            // A different base message than the section report, so the header handler can print
            // distinct text for this ranking; the level suffix is then appended the same way.
            string OrientationPdf = AppMessages.MessageVerticalCuadroHonor2; 
            if (_view.Nivel.abreviatura.Equals(AppMessages.MessageNivelPrim))
            {
                OrientationPdf += AppMessages.MessageSegundoCuadroHonor;
            }
            else if (_view.Nivel.abreviatura.Equals(AppMessages.MessageNivelInic))
            {
                OrientationPdf += AppMessages.MessageFinalVertical;
            }
            else
            {
                OrientationPdf += AppMessages.MessageNombreForm;
            }
            try
            {
                using (PdfWriter writer = new PdfWriter(fileName))
                {
                    using (PdfDocument pdfDoc = new PdfDocument(writer))
                    {
                        PdfDocumentInfo info = pdfDoc.GetDocumentInfo();
                        // Title metadata differs per report; the other metadata matches the
                        // section export.
                        info.SetTitle(AppMessages.MessageCuadroHonor4);
                        info.SetAuthor(AppMessages.MessageCreadorPdf + DateTime.Now.Year.ToString());
                        info.SetSubject(AppMessages.MessageSubjectQuimest);
                        info.SetKeywords(AppMessages.MessageKeyWorlCuadroHonor);
                        info.SetCreator(AppMessages.MessageCreadorPDF);
                        HeaderCuadroHonorPdf headerHandler = new HeaderCuadroHonorPdf(imageLogo.ToArray(), imageFooter.ToArray(), Models.AppData.Parametros.profesor, Models.AppData.Parametros.unidad, OrientationPdf);
                        // Registered before any page is created, as in the section export.
                        pdfDoc.AddEventHandler(AppMessages.MessageEventHandler, headerHandler);
                        Document document = new Document(pdfDoc, PageSize.LETTER);
                        document.SetMargins(leftMargin, topBottomMargin, topBottomMargin, topBottomMargin);
                        Table table = new Table(UnitValue.CreatePercentArray(new float[] { 10, 10, 40, 10, 10, 10, 10 }));
                        table.SetWidth(UnitValue.CreatePercentValue(100));
                        table.SetSkipFirstHeader(false);
                        Cell cell = new Cell(2, 1).Add(new Paragraph(AppMessages.MessageNumeracion).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetPaddings(2f, 0f, 2f, 0f);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        cell.SetFont(nameFont).SetFontSize(8);
                        table.AddHeaderCell(cell);
                        cell = new Cell(2, 1).Add(new Paragraph(AppMessages.MessageGrado).SetTextAlignment(TextAlignment.CENTER));
                        // SetPaddings takes top, right, bottom, left, so 0, 2, 0, 2 pads only the
                        // left and right sides by two points.
                        cell.SetFont(nameFont).SetFontSize(8).SetPaddings(0f, 2f, 0f, 2f);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);
                        cell = new Cell(2, 1).Add(new Paragraph(AppMessages.MessageParalenoEst).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(nameFont).SetFontSize(8).SetPaddings(0f, 2f, 0f, 2f);
                        cell.SetBorderRight(mainBorder);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);
                        cell = new Cell(1, 4).Add(new Paragraph(AppMessages.MessageCalificacion).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(nameFont).SetFontSize(8).SetPaddings(0f, 2f, 0f, 2f);
                        cell.SetBorderRight(mainBorder);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);
                        cell = new Cell().Add(new Paragraph(AppMessages.MessageNombreQ1).SetFixedLeading(8).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(nameFont).SetFontSize(7);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);
                        cell = new Cell().Add(new Paragraph(AppMessages.MessageNombreQ2).SetFixedLeading(8).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(nameFont).SetFontSize(7);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);
                        cell = new Cell().Add(new Paragraph(AppMessages.MessageNombreSuple).SetFixedLeading(8).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(nameFont).SetFontSize(7);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);
                        cell = new Cell().Add(new Paragraph(AppMessages.MessagePromedioQ).SetFixedLeading(8).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(nameFont).SetFontSize(7);
                        cell.SetBorderRight(mainBorder);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);
                        // Banding again flips per group, so every student of one grade shares a
                        // background colour.
                        var filas = 0;
                        var colorConstant = false;
                        Color newColor = ColorConstants.WHITE;
                        foreach (var par in _cuadroHonorGrado)
                        {
                            filas++;
                            if (colorConstant)
                            {
                                newColor = ColorConstants.LIGHT_GRAY;
                            }

                            else newColor = ColorConstants.WHITE;
                            // Students inside a grade are already sorted by Promedio from highest
                            // down, so rows print in rank order within each band.
                            foreach (var item in par.Datos)
                            {
                                cell = new Cell();
                                cell.Add(new Paragraph(item.Grado).SetFixedLeading(8));
                                cell.SetFont(normalFont).SetFontSize(8).SetBackgroundColor(newColor);
                                table.AddCell(cell);
                                cell = new Cell();
                                cell.Add(new Paragraph(item.Paralelo).SetFixedLeading(8));
                                cell.SetFont(normalFont).SetFontSize(8).SetBackgroundColor(newColor);
                                table.AddCell(cell);
                                cell = new Cell();
                                cell.Add(new Paragraph(item.Estudiante.ToString()).SetFixedLeading(8));
                                cell.SetFont(normalFont).SetFontSize(8).SetBackgroundColor(newColor).SetBorderRight(mainBorder);
                                table.AddCell(cell);
                                cell = new Cell();
                                // This needs three entries in Notas, as in the section report; a
                                // shorter list ends in an empty path.
                                cell.Add(new Paragraph(ColocarPorcentaje(item.Notas[0])).SetFixedLeading(8)).SetTextAlignment(TextAlignment.CENTER);
                                cell.SetFont(normalFont).SetFontSize(8).SetBackgroundColor(newColor);
                                table.AddCell(cell);
                                cell = new Cell();
                                cell.Add(new Paragraph(ColocarPorcentaje(item.Notas[1])).SetFixedLeading(8)).SetTextAlignment(TextAlignment.CENTER);
                                cell.SetFont(normalFont).SetFontSize(8).SetBackgroundColor(newColor);
                                table.AddCell(cell);
                                cell = new Cell();
                                cell.Add(new Paragraph(ColocarPorcentaje(item.Notas[2])).SetFixedLeading(8)).SetTextAlignment(TextAlignment.CENTER);
                                cell.SetFont(normalFont).SetFontSize(8).SetBackgroundColor(newColor);
                                table.AddCell(cell);
                                cell = new Cell();
                                cell.Add(new Paragraph(ColocarPorcentaje(item.Promedio)).SetFixedLeading(8)).SetTextAlignment(TextAlignment.CENTER);
                                cell.SetFont(normalFont).SetFontSize(8).SetBackgroundColor(newColor).SetBorderRight(mainBorder);
                                table.AddCell(cell);
                            }
                            colorConstant = !colorConstant;
                        }

                        // Same spacing and footer as the other exports, added after the whole
                        // table.
                        document.Add(table);
                        document.Add(new Paragraph(string.Empty));
                        document.Add(new Paragraph(string.Empty));
                        document.Add(new Paragraph(string.Empty));
                        document.Add(new Paragraph(string.Empty));
                        document.Add(new Paragraph(string.Empty));
                        Table table2 = new PdfExtensions().AgregarFooter();
                        document.Add(table2);
                        document.Close();
                    }
                }

                // Returned only after the writer is disposed, so the file can be opened at once.
                return fileName;
            }
            catch (Exception)
            {
                // Failure and missing data look the same to the caller.
                return string.Empty;
            }
        }
        /// <summary>
        /// Prints the overall ranking. Since the list is flat, each student is one row, and banding
        /// alternates per row instead of per group.
        /// </summary>
        public string PreviewPdfGeneral()
        {
            // Returns empty until LoadDatos has produced an overall ranking.
            if (_cuadroHonorGeneral == null) return string.Empty;
            var leftMargin = Util.MillimetersToPoints(40);
            float topBottomMargin = Util.MillimetersToPoints(10);
            var nameFont = PdfFontFactory.CreateFont(StandardFonts.HELVETICA_BOLD);
            var normalFont = PdfFontFactory.CreateFont(StandardFonts.HELVETICA);
            var mainBorder = new SolidBorder(1.5f);
            var tempPdfPath = string.Format(AppMessages.MessageTempFileCG, DateTime.Now.ToString("yyyy_M_d_HHmm") + "_" + Guid.NewGuid().ToString("N"));
            string fileName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), tempPdfPath);
            var imageLogo = _storageRepository.DownloadImage(AppMessages.MessageLogoGOB);
            var imageFooter = _storageRepository.DownloadImage(AppMessages.MessageFooterGOB);
            
            // Third base message for the header; the level suffix is chosen by the same three-way
            // comparison.
            string OrientationPdf = AppMessages.MessageVerticalCuadroHonor3; 
            if (_view.Nivel.abreviatura.Equals(AppMessages.MessageNivelPrim))
            {
                OrientationPdf += AppMessages.MessageSegundoCuadroHonor;
            }
            else if (_view.Nivel.abreviatura.Equals(AppMessages.MessageNivelInic))
            {
                OrientationPdf += AppMessages.MessageFinalVertical;
            }
            else
            {
                OrientationPdf += AppMessages.MessageNombreForm;
            }
            try
            {
                using (PdfWriter writer = new PdfWriter(fileName))
                {
                    using (PdfDocument pdfDoc = new PdfDocument(writer))
                    {
                        PdfDocumentInfo info = pdfDoc.GetDocumentInfo();
                        // Title metadata for the overall report.
                        info.SetTitle(AppMessages.MessageCuadroHonor5);
                        info.SetAuthor(AppMessages.MessageCreadorPdf + DateTime.Now.Year.ToString());
                        info.SetSubject(AppMessages.MessageSubjectQuimest);
                        info.SetKeywords(AppMessages.MessageKeyWorlCuadroHonor);
                        info.SetCreator(AppMessages.MessageCreadorPDF);
                        HeaderCuadroHonorPdf headerHandler = new HeaderCuadroHonorPdf(imageLogo.ToArray(), imageFooter.ToArray(), Models.AppData.Parametros.profesor, Models.AppData.Parametros.unidad, OrientationPdf);
                        // Attached before the first page, so every page of this report gets the
                        // header.
                        pdfDoc.AddEventHandler(AppMessages.MessageEventHandler, headerHandler);
                        Document document = new Document(pdfDoc, PageSize.LETTER);
                        document.SetMargins(leftMargin, topBottomMargin, topBottomMargin, topBottomMargin);
                        // Same seven-column grid as the grouped reports, so the header spans below
                        // follow the same seven-per-row rule.
                        Table table = new Table(UnitValue.CreatePercentArray(new float[] { 10, 10, 40, 10, 10, 10, 10 }));
                        table.SetWidth(UnitValue.CreatePercentValue(100));
                        table.SetSkipFirstHeader(false);
                        Cell cell = new Cell(2, 1).Add(new Paragraph(AppMessages.MessageNumeracion).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetPaddings(2f, 0f, 2f, 0f);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        cell.SetFont(nameFont).SetFontSize(8);
                        table.AddHeaderCell(cell);
                        cell = new Cell(2, 1).Add(new Paragraph(AppMessages.MessageGrado).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(nameFont).SetFontSize(8);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);
                        cell = new Cell(2, 1).Add(new Paragraph(AppMessages.MessageParalenoEst).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(nameFont).SetFontSize(8);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        cell.SetBorderRight(mainBorder);
                        table.AddHeaderCell(cell);
                        cell = new Cell(1, 4).Add(new Paragraph(AppMessages.MessageCalificacion).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(nameFont).SetFontSize(8);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        cell.SetBorderRight(mainBorder);
                        table.AddHeaderCell(cell);
                        cell = new Cell().Add(new Paragraph(AppMessages.MessageNombreQ1).SetFixedLeading(8).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(nameFont).SetFontSize(7);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);
                        cell = new Cell().Add(new Paragraph(AppMessages.MessageNombreQ2).SetFixedLeading(8).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(nameFont).SetFontSize(7);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);
                        cell = new Cell().Add(new Paragraph(AppMessages.MessageNombreSuple).SetFixedLeading(8).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(nameFont).SetFontSize(7);
                        cell.SetBorderRight(mainBorder);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);
                        cell = new Cell().Add(new Paragraph(AppMessages.MessagePromedioQ).SetFixedLeading(8).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(nameFont).SetFontSize(7);
                        cell.SetBorderRight(mainBorder);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);
                        var filas = 0;
                        var colorConstant = false;
                        Color newColor = ColorConstants.WHITE;
                        // Rows come in rank order from the stored list; colours alternate per
                        // student: rank 1 white, rank 2 gray, rank 3 white.
                        foreach (var item in _cuadroHonorGeneral)
                        {
                            filas++;
                            if (colorConstant)
                            {
                                newColor = ColorConstants.LIGHT_GRAY;
                            }

                            else newColor = ColorConstants.WHITE;
                            // Seven cells per item fill exactly one table row.
                            cell = new Cell();
                            cell.Add(new Paragraph(item.Grado).SetFixedLeading(8));
                            cell.SetFont(normalFont).SetFontSize(8).SetBackgroundColor(newColor);
                            table.AddCell(cell);
                            cell = new Cell();
                            cell.Add(new Paragraph(item.Paralelo).SetFixedLeading(8));
                            cell.SetFont(normalFont).SetFontSize(8).SetBackgroundColor(newColor);
                            table.AddCell(cell);
                            cell = new Cell();
                            cell.Add(new Paragraph(item.Estudiante.ToString()).SetFixedLeading(8));
                            cell.SetFont(normalFont).SetFontSize(8).SetBackgroundColor(newColor).SetBorderRight(mainBorder);
                            table.AddCell(cell);
                            cell = new Cell();
                            // Reads the first three entries of Notas; fewer entries throw and the
                            // method returns an empty path.
                            cell.Add(new Paragraph(ColocarPorcentaje(item.Notas[0])).SetFixedLeading(8)).SetTextAlignment(TextAlignment.CENTER);
                            cell.SetFont(normalFont).SetFontSize(8).SetBackgroundColor(newColor);
                            table.AddCell(cell);
                            cell = new Cell();
                            cell.Add(new Paragraph(ColocarPorcentaje(item.Notas[1])).SetFixedLeading(8)).SetTextAlignment(TextAlignment.CENTER);
                            cell.SetFont(normalFont).SetFontSize(8).SetBackgroundColor(newColor);
                            table.AddCell(cell);
                            cell = new Cell();
                            cell.Add(new Paragraph(ColocarPorcentaje(item.Notas[2])).SetFixedLeading(8)).SetTextAlignment(TextAlignment.CENTER);
                            cell.SetFont(normalFont).SetFontSize(8).SetBackgroundColor(newColor);
                            table.AddCell(cell);
                            cell = new Cell();
                            // The average is printed with three decimals, like the period grades.
                            cell.Add(new Paragraph(ColocarPorcentaje(item.Promedio)).SetFixedLeading(8)).SetTextAlignment(TextAlignment.CENTER);
                            cell.SetFont(normalFont).SetFontSize(8).SetBackgroundColor(newColor).SetBorderRight(mainBorder);
                            table.AddCell(cell);

                            colorConstant = !colorConstant;
                        }

                        // Five empty paragraphs separate the table from the footer table, as in
                        // the other reports.
                        document.Add(table);
                        document.Add(new Paragraph(string.Empty));
                        document.Add(new Paragraph(string.Empty));
                        document.Add(new Paragraph(string.Empty));
                        document.Add(new Paragraph(string.Empty));
                        document.Add(new Paragraph(string.Empty));
                        Table table2 = new PdfExtensions().AgregarFooter();
                        document.Add(table2);
                        // Flushes and closes the PDF so the file on disk is complete before the
                        // path is returned.
                        document.Close();
                    }
                }

                // Path of the finished overall report in the temp folder.
                return fileName;
            }
            catch (Exception)
            {
                // Any exception inside the try yields an empty string, which callers also get when
                // no data was loaded.
                return string.Empty;
            }
        }
    }
}
