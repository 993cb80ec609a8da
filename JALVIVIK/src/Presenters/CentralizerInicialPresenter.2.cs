/*
 * Backs one course's centralizer grid, keeping the period's grade table in _table (loaded from
 * AppBook at construction and shown in the view). It renders three kinds of PDF with iText: a
 * one-page pre-report card for the selected student, the same card for every student in the
 * course, and the centralizer report built from a sorted copy of _table. It also drives a browser
 * session through DriverUtilities and the page objects. That session either downloads each
 * enrolled student's report card and merges them into one file, or types each student's
 * qualitative grade into the site. The public entry points store the credentials and browser id in
 * fields before WaitDialog.Show runs the matching background routine, which reads them back along
 * with _table, so LoadDatos2 must have found the table first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using JALVIVIK.Controllers;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Core.Collections;
using JALVIVIK.Infrastructure;
using JALVIVIK.Infrastructure.Enums;
using JALVIVIK.Infrastructure.Log;
using JALVIVIK.Infrastructure.WaitWindow;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Models.RPAFramework.Common;
using JALVIVIK.Models.RPAFramework.PageRepository;
using JALVIVIK.Presentation.Views.ViewContracts;
using iText.IO.Image;
using iText.Kernel;
using iText.Kernel.Events;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Action;
using iText.Kernel.Utils;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;
using QRCoder;
using QuestPDF.Fluent;
using static JALVIVIK.Models.RPAFramework.PageRepository.NavigateTo;
using Document = iText.Layout.Document;
using GridRow = DevComponents.DotNetBar.SuperGrid.GridRow;
using Image = iText.Layout.Element.Image;
using Path = System.IO.Path;

namespace JALVIVIK.Presentation.Presenters
{
    /// <summary>
    ///     Clase que maneja los datos y los envia a la vista que es el elemento de la derecha del sistema
    /// </summary>
    public class CentralizerInicialPresenter
    {
        /// <summary>
        /// Its Curso and Periodo choose which AppBook tables every method reads, so they must be
        /// set on the view before this presenter is built.
        /// </summary>
        private readonly ICentralizerInicialControl _view;
        private readonly IStorageRepository _repository;
        private readonly ICursoMateriaRepository _repositoryMateria;
        private readonly Font FontError = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        private readonly string[] _columnsNames = {string.Empty, "Rude", "Nombres", "Apellidos"};
        /// <summary>
        /// CellChangeValue dereferences this without a check, so it must be assigned through
        /// bookPresenter before the grid forwards any edit.
        /// </summary>
        private CentralizerBookInicialPresenter _bookPresenter;
        /// <summary>
        /// _user, _pwd and _browser are written by DescargarLibretas and LlenarAcademico just
        /// before the wait dialog starts and are read by the routine it runs; each call overwrites
        /// the previous values.
        /// </summary>
        private string _user;
        private string _pwd;
        private string _browser;
        /// <summary>
        /// Stays null until LoadDatos2 finds the table for the current course and period;
        /// GeneratePdf checks for that, while both browser routines use it directly.
        /// </summary>
        private DataTable _table;

        /// <summary>
        /// SetController runs before LoadDatos2 so the view already holds this presenter when its
        /// Data is assigned.
        /// </summary>
        public CentralizerInicialPresenter(ICentralizerInicialControl view)
        {
            _view = view;
            _view.SetController(this);
            _repository = RepositoryFactory.GetStorageRepository();
            _repositoryMateria = RepositoryFactory.GetCursoMateriaRepository();
            LoadDatos2();
        }

        public CentralizerBookInicialPresenter bookPresenter
        {
            get => _bookPresenter;
            set => _bookPresenter = value;
        }

        /// <summary>
        /// Undo, redo and button state are kept entirely by the view; these three methods only pass
        /// the call on.
        /// </summary>
        public void UpdateButtons()
        {
            _view.UpdateButtons();
        }

        public void Undo()
        {
            _view.Undo();
        }

        public void Redo()
        {
            _view.Redo();
        }

        /// <summary>
        /// index is a row position in the view's grid. The student is looked up by that row's
        /// idEstudiante and, if absent from the course's student table, the method returns with no
        /// file and no message. Otherwise it writes one landscape page to a temporary file and
        /// opens it in the given preview view.
        /// </summary>
        public void PrintPreBookByStudent(IPreviewView view, int index)
        {
            var row = _view.Rows[index] as GridRow;
            // Rows.Find searches by primary key, so idEstudiante must be the key of the student
            // table; the resulting DataRow is converted to Estudiante by the cast.
            var estudiante = (Estudiante) AppBook
                .Get(AppBook.GetNameTableEstudiante(_view.Curso))
                .Rows.Find(row["idEstudiante"].Value);
            if (estudiante == null)
            {
                return;
            }


            // The card always shows periods 1, 2 and 3, whatever period the view is on; a student
            // missing from one of these tables gets a null row and an empty cell for that period.
            var dataTableNotas1 = GetDataTable(1);
            var dataTableNotas2 = GetDataTable(2);
            var dataTableNotas3 = GetDataTable(3);

            var rowNotas1 = dataTableNotas1.Rows.Find(row["idEstudiante"].Value);
            var rowNotas2 = dataTableNotas2.Rows.Find(row["idEstudiante"].Value);
            var rowNotas3 = dataTableNotas3.Rows.Find(row["idEstudiante"].Value);

            // Document.SetMargins takes top, right, bottom, left, so these 45 mm (about 127.6 pt)
            // become the top margin, leaving room for the header that the START_PAGE handler
            // draws; the other three sides get 10 mm (about 28.3 pt).
            var tableWidth = Util.MillimetersToPoints(45f);
            float marginHeight = Util.MillimetersToPoints(10f);
            // CreateFont receives these names as file paths, and it runs before the try, so a
            // failure to load them is not handled by the PdfException catch below.
            PdfFont fontboldTitle = PdfFontFactory.CreateFont("Arial Narrow Bold.TTF");
            PdfFont fontbold = PdfFontFactory.CreateFont("Arial Narrow.TTF");
            var lw = new SolidBorder(1.5f);
            // Creating a PdfWriter
            var dest = Path.Combine(Path.GetTempPath(),
                string.Format("PreviewLibretaPage_{0}.pdf", DateTime.Now.ToString("yyyyMMddHHmmss")));
            // The temporary name carries the time to the second, so two previews made within the
            // same second share one path. The logos are fetched before the try and converted with
            // ToArray for the header handler.
            var logo1 = _repository.DownloadImage("Logo1.png");
            var logo2 = _repository.DownloadImage("Logo2.png");
                
            try
            {
                // The using blocks dispose the writer and document even if layout throws. A
                // PdfException is then shown to the user and no preview is opened.
                using (PdfWriter writer = new PdfWriter(dest))
                using (PdfDocument pdf = new PdfDocument(writer))
                {
                    // Metadata only; it does not affect the layout.
                    PdfDocumentInfo info = pdf.GetDocumentInfo();
                    info.SetTitle("Pre-Libreta Bimestral");
                    info.SetAuthor("Software Educativo y Administrativo Ejemplo " + DateTime.Now.Year);
                    info.SetSubject("Equipo de Desarrollo");
                    info.SetKeywords("Unidad Educativa, Administrativo, Educativo");
                    info.SetCreator("http://software.example");

                    // The handler gets both logos, the school data and the course, and runs at the
                    // start of every page; it must be registered before the Document adds content
                    // so that the first page also receives it.
                    var headerEventHandler = new HeaderPrelibreta2(
                        logo1.ToArray(),
                        logo2.ToArray(),
                        AppData.Parametros.unidad,
                        _view.Curso);

                    pdf.AddEventHandler(PdfDocumentEvent.START_PAGE, headerEventHandler);
                    // Rotating LETTER gives a 792 x 612 pt landscape page, and the Document
                    // constructor also makes it the PdfDocument's default page size, which the
                    // image positions below read.
                    Document document = new Document(pdf, PageSize.LETTER.Rotate());
                    document.SetMargins(tableWidth, marginHeight, marginHeight, marginHeight);

                    // Four equal columns: the first holds the subject list and the other three
                    // hold one period each.
                    float[] columnWidth = new ArrayList
                    {
                        25f, 25f, 25f, 25f
                    }.ToArray(typeof(float)) as float[];

                    // The signature table's three percentages add up to 100.
                    float[] columnWidth1 = {33f, 34f, 33f};

                    // The header is laid out in cell order: Rude, Nombre spanning two columns and
                    // Grado fill row one; the inner borders are removed so they read as one bar.
                    Table table = new Table(UnitValue.CreatePercentArray(columnWidth)).SetWidth(UnitValue
                        .CreatePercentValue(100));
                    table.SetSkipFirstHeader(false);
                    Cell cell;

                    cell = new Cell();
                    cell.Add(new Paragraph("Rude: " + estudiante.rude));
                        
                    cell.SetFont(fontboldTitle).SetFontSize(8);
                    cell.SetBorderRight(Border.NO_BORDER);
                    table.AddCell(cell);
                    cell = new Cell(1, 2);
                    cell.Add(new Paragraph("Nombre: " + estudiante.ToString()));
                        
                    cell.SetFont(fontboldTitle).SetFontSize(8);
                    cell.SetBorderRight(Border.NO_BORDER);
                    cell.SetBorderLeft(Border.NO_BORDER);
                    table.AddCell(cell);
                    cell = new Cell();
                    cell.Add(new Paragraph("Grado: " + _view.Curso.grado + " - " + _view.Curso.paralelo)
                            .SetTextAlignment(TextAlignment.RIGHT))
                        .SetFont(fontboldTitle).SetFontSize(8);
                    cell.SetBorderLeft(Border.NO_BORDER);
                    table.AddCell(cell);

                    // This cell spans all four columns, so it fills a row on its own.
                    cell = new Cell(1, 4);
                    cell.Add(new Paragraph("AREA Y/O CAMPO").SetTextAlignment(TextAlignment.CENTER))
                        .SetFont(fontboldTitle)
                        .SetFontSize(8).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    table.AddCell(cell);

                    // Spanning two rows lets the three period labels added after the next cell
                    // fill columns two to four of this cell's second row.
                    cell = new Cell(2, 1);
                    cell.Add(new Paragraph("SABERES Y/O CONOCIMIENTOS").SetTextAlignment(TextAlignment.CENTER))
                        .SetFont(fontboldTitle).SetFontSize(8).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    table.AddCell(cell);

                    cell = new Cell(1, 3);
                    cell.Add(new Paragraph("Calificacion Cuantitativa en Base a 100 Puntos")
                            .SetTextAlignment(TextAlignment.CENTER))
                        .SetFont(fontboldTitle).SetFontSize(8).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    table.AddCell(cell);

                    cell = new Cell();
                    // PeriodosLiteral must hold entries at indexes 1 to 3 or this throws while the
                    // table is being built.
                    cell.Add(new Paragraph(AppData.PeriodosLiteral[1].ToString()).SetTextAlignment(TextAlignment.CENTER))
                        .SetFont(fontboldTitle).SetFontSize(8).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    table.AddCell(cell);
                    cell = new Cell();
                    // All three period labels are fixed indexes into PeriodosLiteral.
                    cell.Add(new Paragraph(AppData.PeriodosLiteral[2].ToString()).SetTextAlignment(TextAlignment.CENTER))
                        .SetFont(fontboldTitle).SetFontSize(8).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    table.AddCell(cell);
                    cell = new Cell();
                    cell.Add(new Paragraph(AppData.PeriodosLiteral[3].ToString()).SetTextAlignment(TextAlignment.CENTER))
                        .SetFont(fontboldTitle).SetFontSize(8).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    table.AddCell(cell);

                    // Every subject of the course goes into a single cell, each as its bold campo
                    // then its area, separated by blank lines; an empty list leaves the cell
                    // blank.
                    var materias = AppData.GetMaterias(_view.Curso);
                    var paragraph = new Paragraph();
                    foreach (var materia in materias)
                    {
                        paragraph.Add(new Text(materia.campo).SetFont(fontboldTitle));
                        paragraph.Add(Environment.NewLine);
                        paragraph.Add(Environment.NewLine);
                        paragraph.Add(new Text(materia.area));
                        paragraph.Add(Environment.NewLine);
                        paragraph.Add(Environment.NewLine);
                    }

                    cell = new Cell();
                    cell.Add(paragraph).SetTextAlignment(TextAlignment.JUSTIFIED).SetFont(fontbold).SetFontSize(8)
                        .SetVerticalAlignment(VerticalAlignment.TOP);
                    table.AddCell(cell);

                    // Each period cell shows the Cualitativo text of the student's row in that
                    // period's table; ?. and ?? turn a missing row or a null value into an empty
                    // string.
                    cell = new Cell();
                    cell.Add(new Paragraph(rowNotas1?.Field<string>("Cualitativo") ?? string.Empty)
                            .SetTextAlignment(TextAlignment.JUSTIFIED))
                        .SetFont(fontbold).SetFontSize(8).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    table.AddCell(cell);
                    cell = new Cell();
                    cell.Add(new Paragraph(rowNotas2?.Field<string>("Cualitativo") ?? string.Empty)
                            .SetTextAlignment(TextAlignment.JUSTIFIED))
                        .SetFont(fontbold).SetFontSize(8).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    table.AddCell(cell);

                    cell = new Cell();
                    cell.Add(new Paragraph(rowNotas3?.Field<string>("Cualitativo") ?? string.Empty)
                            .SetTextAlignment(TextAlignment.JUSTIFIED))
                        .SetFont(fontbold).SetFontSize(8).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    table.AddCell(cell);


                    // A second, borderless table places the three signature captions side by side
                    // below the grades.
                    Table table1 = new Table(UnitValue.CreatePercentArray(columnWidth1));
                    table1.SetBorder(Border.NO_BORDER);
                    table1.SetWidth(UnitValue.CreatePercentValue(100));

                    cell = new Cell(1, 1);
                    cell.Add(new Paragraph("FIRMA DEL DIRECTOR/A DE CURSO").SetTextAlignment(TextAlignment.CENTER)
                            .SetFixedLeading(10))
                        .SetFont(fontbold).SetFontSize(8).SetBorder(Border.NO_BORDER)
                        .SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    table1.AddCell(cell);

                    cell = new Cell(1, 1);
                    cell.Add(new Paragraph("FIRMA DEL PROFESOR DE AULA").SetTextAlignment(TextAlignment.CENTER)
                            .SetFixedLeading(10))
                        .SetFont(fontbold).SetFontSize(8).SetBorder(Border.NO_BORDER)
                        .SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    table1.AddCell(cell);

                    cell = new Cell(1, 1);
                    cell.Add(new Paragraph("FIRMA DEL PADRE/MADRE O TUTOR").SetTextAlignment(TextAlignment.CENTER)
                            .SetFixedLeading(10))
                        .SetFont(fontbold).SetFontSize(8).SetBorder(Border.NO_BORDER)
                        .SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    table1.AddCell(cell);

                    // The six empty paragraphs only add vertical space between the grade table and
                    // the signature row.
                    document.Add(table);
                    document.Add(new Paragraph(string.Empty));
                    document.Add(new Paragraph(string.Empty));
                    document.Add(new Paragraph(string.Empty));
                    document.Add(new Paragraph(string.Empty));
                    document.Add(new Paragraph(string.Empty));
                    document.Add(new Paragraph(string.Empty));
                    document.Add(table1);

                    //Qr Code
                    var texto = string.Format("SIE={0}&REY={1}&NIV={2}&GRA={3}&PAR={4}", AppData.Parametros.unidad.sie,
                        estudiante.ToString(), _view.Curso.nivel.descripcion, _view.Curso.grado,
                        _view.Curso.paralelo);
                    // The QR payload joins the school code, student name, level, grade and section
                    // as key=value pairs. ECC level Q is chosen, and GetGraphic(4) draws each
                    // module as 4 pixels.
                    var qrGenerator = new QRCodeGenerator();
                    var qrCodeData = qrGenerator.CreateQrCode(texto, QRCodeGenerator.ECCLevel.Q);
                    var qrCode = new QRCode(qrCodeData);
                    var qrCodeImage = qrCode.GetGraphic(4);
                    // ImageConverter turns the drawn bitmap into a byte array that
                    // ImageDataFactory can read.
                    var imgConverter = new ImageConverter();
                    var image1 = new Image(ImageDataFactory.Create(
                        (byte[]) imgConverter.ConvertTo(qrCodeImage, typeof(byte[]))));
                    // Fixed positions count from the bottom-left corner: x = 792 - 105 = 687 and y
                    // = 612 - 100 = 512. After scaling to 80 x 80 pt the code therefore sits 25 pt
                    // from the right edge and 20 pt from the top.
                    image1.SetFixedPosition(pdf.GetDefaultPageSize().GetWidth() - 85 - 20,
                        pdf.GetDefaultPageSize().GetHeight() - 80 - 20);
                    image1.ScaleAbsolute(80f, 80f);
                    document.Add(image1);
                    var image2 = new Image(ImageDataFactory.Create(Path.Combine(Paths.AppDataPath,
                        "Assets",
                        "Center.png")));
                    // The page centre is (396, 306), so this image's lower-left corner lands at
                    // (201, 149); at 0.2 opacity it is drawn as a faint background mark. It is
                    // read from the Assets folder under Paths.AppDataPath.
                    image2.SetFixedPosition((pdf.GetDefaultPageSize().GetWidth() / 2) - 195,
                        (pdf.GetDefaultPageSize().GetHeight() / 2) - 157);
                    image2.SetOpacity(0.2f);
                    document.Add(image2);
                    // Closing the Document also closes the PdfDocument and writer, which finishes
                    // the file before the preview reads it.
                    document.Close();
                }

                // The preview is opened only after the using block, so the file on disk is
                // complete.
                var viewPresenter = new PreviewPresenter(view);
                viewPresenter.OpenPdf(dest);
            }
            catch (PdfException ex)
            {
                _view.MessageError(ex.Message, "Error ...!");
            }
        }

        /// <summary>
        /// Grid edits are passed to the book presenter, which must already be assigned.
        /// </summary>
        public void CellChangeValue()
        {
            bookPresenter.OnChangeValue();
        }

        /// <summary>
        /// The table name comes from the course and the period id. If AppBook has no such table,
        /// neither _table nor the view's Data changes, so on the first call both stay unset.
        /// </summary>
        public void LoadDatos2()
        {
            
                var tableName = AppBook.GetNameTableCentralizador(_view.Curso, _view.Periodo.id);
                if (AppBook.Contains(tableName))
                {
                    _table = AppBook.Get(tableName);
                    _view.Data = _table;
                }
            
        }

        /// <summary>
        ///     Genera un documento pdf con la lista de notas
        /// </summary>
        public string GeneratePdf()
        {
            // Returns the path of the finished file, or an empty string after showing an error.
            // The teacher's name is checked first, then the table, so a missing teacher is
            // reported even when the table is also missing.
            if (string.IsNullOrEmpty(AppData.Parametros.profesor.nombre))
            {
                _view.MessageService.ShowError("No se cargaron los datos del profesor de aula.");
                return string.Empty;
            }

            // Creating a PdfWriter
            var dest = Path.Combine(Path.GetTempPath(),
                string.Format("Centralizador_{0}.pdf", DateTime.Now.ToString("yyyyMMddHHmmss")));


            // The destination path is built before this check but nothing is written to it when
            // the table is missing.
            if (_table == null)
            {
                _view.MessageService.ShowError("No se encontraron los datos del centralizador.");
                return string.Empty;
            }

            // ToTable copies the rows in the order of the view's sort, so the report lists
            // students by Rude; the sort setting stays on _table.DefaultView afterwards.
            _table.DefaultView.Sort = "Rude";
            var dataTable = _table.DefaultView.ToTable("IndiceOrden");

            // The report title reads PeriodosLiteral at the current period id. Campo and Area are
            // left null because the centralizer covers the whole course rather than one subject.
            try
            {
                // Creating a PDF
                var model = new PdfReportData
                {
                    Page = AppData.PageSettingsCentralizador,
                    Logo1 = _repository.DownloadImage("Logo1.png"),
                    Logo2 = _repository.DownloadImage("Logo2.png"),
                    Distrito = AppData.Parametros.unidad.distrito,
                    UnidadEducativa = AppData.Parametros.unidad.nombre,
                    CodigoSie = AppData.Parametros.unidad.sie,
                    Titulo = "CENTRALIZADOR DE " + AppData.PeriodosLiteral[_view.Periodo.id],
                    Nivel = _view.Curso.nivel.descripcion,
                    Campo = null,
                    Area = null,
                    Grado = _view.Curso.ToString(),
                    Profesor = AppData.Parametros.profesor.nombre,
                    Idc = AppData.Parametros.profesor.ci,
                    LugarFecha = AppData.Parametros.unidad.Lugar,
                    TableDatos = dataTable.GetSharpTableCentralizerInicial()
                };

                // The flag chooses between two report classes that take the same model and both
                // write to dest.
                if (AppData.Parametros.UseNewReportPdf)
                {
                    var centralizadorDocument = new CentralizadorInicialDocument(model);
                    centralizadorDocument.GeneratePdf(dest);
                }
                else
                {
                    var report = new CentralizadorInicialPdf(model, dest);
                    report.Compose();
                }

                return dest;
            }
            catch (Exception ex)
            {
                _view.MessageError(ex.Message, "Error ...!");
                return string.Empty;
            }
        }

        /// <summary>
        /// Stores the credentials and browser id for RPADescargarLibretas, which WaitDialog.Show
        /// runs; the notice is shown only after Show returns. An exception raised by Show itself is
        /// shown with an "Internal Error" prefix.
        /// </summary>
        public void DescargarLibretas(string user, string password, Browser browser)
        {
            try
            {
                _user = user;
                _pwd = password;
                _browser = browser.Id;
                WaitDialog.Show(RPADescargarLibretas);
                _view.MessageOk("No se cerrara hasta que termine segun el número de libretas a descargar." +
                                   Environment.NewLine + "Espera unos minutos, volvera a iniciar si termina...!!", "Aviso ...!");
            }
            catch (Exception ex)
            {
                _view.MessageError("Internal Error: " + Environment.NewLine + ex.Message, "Aviso ...!");
            }
        }

        /// <summary>
        /// Merges the downloaded report cards, in list order, into a single PDF.
        /// </summary>
        private void MergePdfLibretas(List<string> pdflist)
        {
            try
            {
                // Example: grado "1", paralelo "A", abreviatura "INICIAL" and 25 paths give
                // "1-A-INI-25.pdf". The count covers every listed path, including those skipped
                // below because the file is missing. Substring(0, 3) throws for an abbreviation
                // shorter than three characters.
                var fileName = _view.Curso.grado + "-" + _view.Curso.paralelo + "-" +
                               _view.Curso.nivel.abreviatura.Substring(0, 3) + "-" + pdflist.Count + ".pdf";
                // The merged file goes to the Libretas folder, one level above the per-course
                // folder that RPADescargarLibretas downloads into.
                var outDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                    "Boletines_" + DateTime.Now.Year, "Libretas");
                    
                UtilsFileInfo.OutputDir = new DirectoryInfo(outDir);
                    
                using (var pdfDestino = new PdfDocument(new PdfWriter(Path.Combine(outDir, fileName))))
                {
                foreach (var pdfFileName in pdflist)
                {
                    // Paths whose download never appeared on disk are skipped rather than failing
                    // the merge.
                    if (!File.Exists(pdfFileName))
                    {
                        continue;
                    }

                    using (var origen = new PdfDocument(new PdfReader(pdfFileName)))
                    {
                        // Each source gets a new PdfMerger on the same destination, and pages 1 to
                        // GetNumberOfPages are appended, so the output keeps the order of pdflist.
                        var merger = new PdfMerger(pdfDestino);
                        merger.Merge(origen, 1, origen.GetNumberOfPages());
                        origen.Close();
                    }
                }

                pdfDestino.Close();
                }
            }
            catch (Exception ex)
            {
               
            }
        }

        /// <summary>
        /// Runs under the wait dialog. It logs in, opens the student document page, filters to this
        /// course and downloads one card per enrolled student in Rude order. In finally it merges
        /// whatever was downloaded and closes the browser.
        /// </summary>
        private void RPADescargarLibretas(object obj, WaitDialogEventArgs e)
        {
            // Declared outside the try so that finally can merge the cards already downloaded even
            // when a later step fails.
            var pdfList = new List<string>();

            try
            {
                var estudiantes = AppBook.Get(AppBook.GetNameTableEstudiante(_view.Curso));
                     
                // Limpiamos los archivos de descarga.
                var fileName = _view.Curso.grado + "-" + _view.Curso.paralelo + "-" +
                               _view.Curso.nivel.abreviatura.Substring(0, 3);
                // Each course downloads into its own subfolder, named grado-paralelo-level prefix,
                // under Documents\Boletines_{year}\Libretas.
                var outDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                    "Boletines_" + DateTime.Now.Year, "Libretas", fileName);
                UtilsFileInfo.OutputDir = new DirectoryInfo(outDir);
                UtilsFileInfo.DeleteFiles();
                
                // Configurar Navegador
                DriverUtilities.folderDownload = outDir;
                // The download folder and browser id are set before LaunchBrowser so that
                // downloads land in outDir, where the pdfList paths expect them.
                DriverUtilities.browser = _browser;
                DriverUtilities.LaunchBrowser();
                DriverUtilities.NavigateToURL("http://203.0.113.10/");
                // Role selection happens only when the login lands on the principal page;
                // otherwise the run goes on directly to the documents page.
                AppLoginPage.Login(_user, _pwd);

                // Esperar a que cargue las actividades.
                if (DriverUtilities.GetURL().Equals("http://203.0.113.10/principal"))
                {
                    // Seleccionar mi rol actual.
                    AppSessionPage.SelectRol(AppData.Parametros.unidad.sie);
                }

                DriverUtilities.NavigateToURL("http://203.0.113.10/rue/estudiante/descargarDocumentos");
                AppMenuPage.SelectUnidad();
                AppMenuPage.SelectEstudiantes();

                // Seleccionar información
                AppInfoEstudiantePage.SelectTurno(AppData.Parametros.unidad.turno);
                // The four filters are applied in the order turno, nivel, grado, paralelo before
                // SelectTable.
                AppInfoEstudiantePage.SelectNivel(_view.Curso.nivel.abreviatura);
                AppInfoEstudiantePage.SelectGrado(_view.Curso.grado);
                AppInfoEstudiantePage.SelectParalelo(_view.Curso.paralelo);
                AppInfoEstudiantePage.SelectTable();
                
                // Looping over the sorted copy makes the downloads, pdfList and the merged file
                // follow Rude order.
                _table.DefaultView.Sort = "Rude";
                foreach (DataRow row in _table.DefaultView.ToTable("IndiceOrden").Rows)
                {
                    // Field<int> requires idEstudiante to be an int column. A student missing from
                    // the student table yields null, and the estado access then throws, which ends
                    // the whole run through the catch.
                    var estudiante = (Estudiante) estudiantes.Rows.Find(row.Field<int>("idEstudiante"));
                    if (estudiante.estado == StudentState.Matriculado)
                    {
                        // Only enrolled students are downloaded. An empty returned name means no
                        // file to list, so that student is left out of the merge.
                        var fileNameTemp = AppInfoEstudiantePage.DownloadLibreta(estudiante);

                        if (!string.IsNullOrEmpty(fileNameTemp))
                            pdfList.Add(Path.Combine(outDir, fileNameTemp));
                    }
                }

                // The merge in finally runs only after this one-second pause.
                Thread.Sleep(1000);
            }
            catch (Exception ex)
            {
                // The error is rethrown as an ApplicationException carrying only the message.
                // finally still runs afterwards, so Clear and Teardown run twice on failure and
                // any cards already downloaded are still merged.
                NavigateTo.Clear();
                DriverUtilities.Teardown();
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                // The merge runs on success and on failure, but only when at least one card was
                // listed.
                if (pdfList.Count > 0)
                {
                    MergePdfLibretas(pdfList);
                }

                NavigateTo.Clear();
                DriverUtilities.Teardown();
            }
        }
                
        
        /// <summary>
        /// Same entry pattern as DescargarLibretas, but the wait dialog runs RPALlenarAcademico;
        /// the notice text is the same.
        /// </summary>
        public void LlenarAcademico(string user, string password, Browser browser)
        {
            try
            {
                _user = user;
                _pwd = password;
                _browser = browser.Id;
                WaitDialog.Show(RPALlenarAcademico);
                _view.MessageOk("No se cerrara hasta que termine segun el número de libretas a descargar." +
                                Environment.NewLine +
                                "Espera unos minutos, volvera a iniciar si termina...!!", "Aviso ...!");
            }
            catch (Exception ex)
            {
                _view.MessageError("Internal Error: " + Environment.NewLine + ex.Message, "Aviso ...!");
            }
        }



        /// <summary>
        /// Runs under the wait dialog. It logs in and filters to this course like the download
        /// routine, then enters each enrolled student's qualitative grade and finally triggers the
        /// centralizer download. No download folder is set here.
        /// </summary>
        private void RPALlenarAcademico(object obj, WaitDialogEventArgs e)
        {
            try
            {
                var estudiantes = AppBook.Get(AppBook.GetNameTableEstudiante(_view.Curso));

                DriverUtilities.browser = _browser;
                DriverUtilities.LaunchBrowser();
                DriverUtilities.NavigateToURL("http://203.0.113.10/");
                AppLoginPage.Login(_user, _pwd);

                // Esperar a que cargue las actividades.
                if (DriverUtilities.GetURL().Equals("http://203.0.113.10/principal"))
                {
                    // Seleccionar mi rol actual.
                    AppSessionPage.SelectRol(AppData.Parametros.unidad.sie);
                }

                DriverUtilities.NavigateToURL("http://203.0.113.10/rue/estudiante/descargarDocumentos");
                AppMenuPage.SelectUnidad();
                AppMenuPage.SelectEstudiantes();

                // Seleccionar información
                AppInfoEstudiantePage.SelectTurno(AppData.Parametros.unidad.turno);
                AppInfoEstudiantePage.SelectNivel(_view.Curso.nivel.abreviatura);
                AppInfoEstudiantePage.SelectGrado(_view.Curso.grado);
                AppInfoEstudiantePage.SelectParalelo(_view.Curso.paralelo);
                AppInfoEstudiantePage.SelectTable();

                _table.DefaultView.Sort = "Rude";
                var dataTable = _table.DefaultView.ToTable("IndiceOrden");
                // This loop walks _table.Rows in the table's own order, not the sorted copy made
                // just above.
                foreach (DataRow row in _table.Rows)
                {
                    var estudiante = (Estudiante) estudiantes.Rows.Find(row.Field<int>("idEstudiante"));
                    // The grade object is built for every row, before the enrolment check.
                    var nota = GetNotaEstudiante(row);
                    // Save is clicked only when SetCualitativo reports true, with a 1 s pause
                    // before the click and 2 s after it.
                    if (estudiante.estado == StudentState.Matriculado)
                        if (AppInfoEstudiantePage.SetCualitativo(nota))
                        {
                            Thread.Sleep(1000);
                            AppInfoEstudiantePage.ClickSaveButton();
                            Thread.Sleep(2000);
                        }
                }

                Thread.Sleep(1000);
                // The centralizer download is triggered once, after every student has been
                // processed.
                AppInfoEstudiantePage.DownloadCentralizer();
                Thread.Sleep(2000);
            }
            catch (Exception ex)
            {
                // As in the download routine, the error is rethrown with its message only, and
                // finally repeats Clear and Teardown.
                NavigateTo.Clear();
                DriverUtilities.Teardown();
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                NavigateTo.Clear();
                DriverUtilities.Teardown();
            }
        }

        /// <summary>
        /// Copies the three name columns and the qualitative text from a centralizer row, turning a
        /// null Cualitativo into an empty string. Notas is always an empty dictionary.
        /// </summary>
        private CentralizadorEx GetNotaEstudiante(DataRow row)
        {
            var materias = AppData.GetMaterias(_view.Curso);
            var nota = new CentralizadorEx
            {
                Paterno = row.Field<string>("Paterno"),
                Materno = row.Field<string>("Materno"),
                Nombres = row.Field<string>("Nombres"),
                Notas = new Dictionary<string, int>(),
                Cualitativo = row.Field<string>("Cualitativo") ?? string.Empty
            };

            return nota;
        }

        /// <summary>
        /// Returns the centralizer table for the view's course and the given period number; callers
        /// pass 1, 2 and 3.
        /// </summary>
        private DataTable GetDataTable(int periodo)
        {
            return AppBook.Get(AppBook.GetNameTableCentralizador(_view.Curso, periodo));
        }

        /// <summary>
        /// Builds the pre-report card for every student of the course, one page each, in Rude
        /// order. It returns the file path, or on a PdfException a string starting with "Error: ",
        /// so callers must check the prefix rather than test for empty.
        /// </summary>
        public string PreBookPdf()
        {
            var students = AppBook.Get(AppBook.GetNameTableEstudiante(_view.Curso));
            students.DefaultView.Sort = "Rude";
            // The sorted copy decides the page order, and each of its rows is converted to
            // Estudiante below.
            var dataTable = students.DefaultView.ToTable();

            string dest;
                
            var dataTableNotas1 = GetDataTable(1);
            var dataTableNotas2 = GetDataTable(2);
            var dataTableNotas3 = GetDataTable(3);


            // Same layout settings as PrintPreBookByStudent: a 45 mm top margin for the header and
            // 10 mm on the other sides.
            var tableWidth= Util.MillimetersToPoints(45f);
            float marginHeight =  Util.MillimetersToPoints(10f);
                
            PdfFont fontboldTitle = PdfFontFactory.CreateFont("Arial Narrow Bold.TTF");
            PdfFont fontbold = PdfFontFactory.CreateFont("Arial Narrow.TTF");
            var lw = new SolidBorder(1.5f);
            // Creating a PdfWriter
            var dest2 = Path.Combine(Path.GetTempPath(), string.Format("PreviewLibretaPage_{0}.pdf", DateTime.Now.ToString("yyyyMMddHHmmss")));
            // The logos are fetched once and shared by every page's header.
            var logo1 = _repository.DownloadImage("Logo1.png");
            var logo2 = _repository.DownloadImage("Logo2.png");
            try
            {
                using (PdfWriter writer = new PdfWriter(dest2))
                using (PdfDocument pdf = new PdfDocument(writer))
                {
                    PdfDocumentInfo info = pdf.GetDocumentInfo();
                    info.SetTitle("Pre-Libreta Bimestral");
                    info.SetAuthor("Software Educativo y Administrativo Ejemplo " + DateTime.Now.Year);
                    info.SetSubject("Equipo de Desarrollo");
                    info.SetKeywords("Unidad Educativa, Administrativo, Educativo");
                    info.SetCreator("http://software.example");

                    // This uses HeaderPrelibreta, while the single-student card uses
                    // HeaderPrelibreta2.
                    var headerEventHandler = new HeaderPrelibreta(
                        logo1.ToArray(),
                        logo2.ToArray(),
                        AppData.Parametros.unidad,
                        _view.Curso);

                    pdf.AddEventHandler(PdfDocumentEvent.START_PAGE, headerEventHandler);
                    // Passing false turns off immediate flushing, so finished pages are kept in
                    // memory until Close rather than written as they fill.
                    Document document = new Document(pdf, PageSize.LETTER.Rotate(), false);
                    document.SetMargins(tableWidth, marginHeight, marginHeight, marginHeight);

                    float[] columnWidth = new ArrayList
                    {
                        25f, 25f, 25f, 25f
                    }.ToArray(typeof(float)) as float[];

                    float[] columnWidth1 = {33f, 34f, 33f};

                    // count and index let the loop add a page break after every student except the
                    // last; with 3 students breaks follow pages 1 and 2 only, leaving no blank
                    // page at the end.
                    var count = dataTable.Rows.Count;
                    var index = 0;
                    foreach (DataRow row in dataTable.Rows )
                    {
                        index++;
                        var estudiante = (Estudiante)row;
                        // Each period row is found by the student's idEstudiante; a missing row
                        // leaves that period's cell empty.
                        var rowNotas1 = dataTableNotas1.Rows.Find(row.Field<int>("idEstudiante"));
                        var rowNotas2 = dataTableNotas2.Rows.Find(row.Field<int>("idEstudiante"));
                        var rowNotas3 = dataTableNotas3.Rows.Find(row.Field<int>("idEstudiante"));

                        Table table = new Table(UnitValue.CreatePercentArray(columnWidth)).SetWidth(UnitValue
                            .CreatePercentValue(100));
                        table.SetSkipFirstHeader(false);
                        Cell cell;

                        cell = new Cell();
                        cell.Add(new Paragraph("Rude: " + estudiante.rude));
                        cell.SetFont(fontboldTitle).SetFontSize(8);
                        cell.SetBorderRight(Border.NO_BORDER);
                        table.AddCell(cell);
                            
                        cell = new Cell(1, 2);
                        cell.Add(new Paragraph("Nombre: " + estudiante.ToString()));
                        cell.SetFont(fontboldTitle).SetFontSize(8);
                        cell.SetBorderRight(Border.NO_BORDER);
                        cell.SetBorderLeft(Border.NO_BORDER);
                        table.AddCell(cell);
                            
                        cell = new Cell();
                        cell.Add(new Paragraph("Grado: " + _view.Curso.grado + " - " + _view.Curso.paralelo)
                                .SetTextAlignment(TextAlignment.RIGHT))
                            .SetFont(fontboldTitle).SetFontSize(8);
                        cell.SetBorderLeft(Border.NO_BORDER);
                        table.AddCell(cell);

                        cell = new Cell(1, 4);
                        cell.Add(new Paragraph("AREA Y/O CAMPO").SetTextAlignment(TextAlignment.CENTER))
                            .SetFont(fontboldTitle)
                            .SetFontSize(8).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddCell(cell);

                        cell = new Cell(2, 1);
                        cell.Add(new Paragraph("SABERES Y/O CONOCIMIENTOS").SetTextAlignment(TextAlignment.CENTER))
                            .SetFont(fontboldTitle).SetFontSize(8).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddCell(cell);

                        cell = new Cell(1, 3);
                        cell.Add(new Paragraph("Calificacion Cuantitativa en Base a 100 Puntos")
                                .SetTextAlignment(TextAlignment.CENTER))
                            .SetFont(fontboldTitle).SetFontSize(8).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddCell(cell);

                        cell = new Cell();
                        cell.Add(new Paragraph(AppData.PeriodosLiteral[1].ToString()).SetTextAlignment(TextAlignment.CENTER))
                            .SetFont(fontboldTitle).SetFontSize(8).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddCell(cell);
                        cell = new Cell();
                        cell.Add(new Paragraph(AppData.PeriodosLiteral[2].ToString()).SetTextAlignment(TextAlignment.CENTER))
                            .SetFont(fontboldTitle).SetFontSize(8).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddCell(cell);
                        cell = new Cell();
                        cell.Add(new Paragraph(AppData.PeriodosLiteral[3].ToString()).SetTextAlignment(TextAlignment.CENTER))
                            .SetFont(fontboldTitle).SetFontSize(8).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddCell(cell);

                        var materias = AppData.GetMaterias(_view.Curso);
                        var paragraph = new Paragraph();
                        foreach (var materia in materias)
                        {
                            paragraph.Add(new Text(materia.campo).SetFont(fontboldTitle));
                            paragraph.Add(Environment.NewLine);
                            paragraph.Add(Environment.NewLine);
                            paragraph.Add(new Text(materia.area));
                            paragraph.Add(Environment.NewLine);
                            paragraph.Add(Environment.NewLine);
                        }

                        cell = new Cell();
                        cell.Add(paragraph).SetTextAlignment(TextAlignment.JUSTIFIED).SetFont(fontbold).SetFontSize(8)
                            .SetVerticalAlignment(VerticalAlignment.TOP);
                        table.AddCell(cell);

                        cell = new Cell();
                        cell.Add(new Paragraph(rowNotas1?.Field<string>("Cualitativo") ?? string.Empty)
                                .SetTextAlignment(TextAlignment.JUSTIFIED))
                            .SetFont(fontbold).SetFontSize(8).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddCell(cell);
                        cell = new Cell();
                        cell.Add(new Paragraph(rowNotas2?.Field<string>("Cualitativo") ?? string.Empty)
                                .SetTextAlignment(TextAlignment.JUSTIFIED))
                            .SetFont(fontbold).SetFontSize(8).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddCell(cell);

                        cell = new Cell();
                        cell.Add(new Paragraph(rowNotas3?.Field<string>("Cualitativo") ?? string.Empty)
                                .SetTextAlignment(TextAlignment.JUSTIFIED))
                            .SetFont(fontbold).SetFontSize(8).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddCell(cell);


                        Table table1 = new Table(UnitValue.CreatePercentArray(columnWidth1));
                        table1.SetBorder(Border.NO_BORDER);
                        table1.SetWidth(UnitValue.CreatePercentValue(100));

                        cell = new Cell(1, 1);
                        cell.Add(new Paragraph("FIRMA DEL DIRECTOR/A DE CURSO").SetTextAlignment(TextAlignment.CENTER)
                                .SetFixedLeading(10))
                            .SetFont(fontbold).SetFontSize(8).SetBorder(Border.NO_BORDER)
                            .SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table1.AddCell(cell);
                            

                        cell = new Cell(1, 1);
                        cell.Add(new Paragraph("FIRMA DEL PROFESOR DE AULA").SetTextAlignment(TextAlignment.CENTER)
                                .SetFixedLeading(10))
                            .SetFont(fontbold).SetFontSize(8).SetBorder(Border.NO_BORDER)
                            .SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table1.AddCell(cell);

                        cell = new Cell(1, 1);
                        cell.Add(new Paragraph("FIRMA DEL PADRE/MADRE O TUTOR").SetTextAlignment(TextAlignment.CENTER)
                                .SetFixedLeading(10))
                            .SetFont(fontbold).SetFontSize(8).SetBorder(Border.NO_BORDER)
                            .SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table1.AddCell(cell);

                        // The grade table, spacing and signatures for this student are added in
                        // the same order as on the single-student card.
                        document.Add(table);
                        document.Add(new Paragraph(string.Empty));
                        document.Add(new Paragraph(string.Empty));
                        document.Add(new Paragraph(string.Empty));
                        document.Add(new Paragraph(string.Empty));
                        document.Add(new Paragraph(string.Empty));
                        document.Add(new Paragraph(string.Empty));
                        document.Add(table1);

                        //Qr Code
                        var texto = string.Format("SIE={0}&REY={1}&NIV={2}&GRA={3}&PAR={4}",
                            AppData.Parametros.unidad.sie,
                            estudiante.ToString(), _view.Curso.nivel.descripcion, _view.Curso.grado,
                            _view.Curso.paralelo);
                        // A fresh QR code is made for each student, so every page carries its own
                        // name in the payload.
                        var qrGenerator = new QRCodeGenerator();
                        var qrCodeData = qrGenerator.CreateQrCode(texto, QRCodeGenerator.ECCLevel.Q);
                        var qrCode = new QRCode(qrCodeData);
                        var qrCodeImage = qrCode.GetGraphic(4);
                        var imgConverter = new ImageConverter();
                        var image1 = new Image(ImageDataFactory.Create(
                            (byte[]) imgConverter.ConvertTo(qrCodeImage, typeof(byte[]))));
                        // A fixed position applies to the current page, so each page gets its own
                        // code in the top-right corner, 25 pt from the right and 20 pt from the
                        // top.
                        image1.SetFixedPosition(pdf.GetDefaultPageSize().GetWidth() - 85 - 20,
                            pdf.GetDefaultPageSize().GetHeight() - 80 - 20);
                        image1.ScaleAbsolute(80f, 80f);
                        document.Add(image1);
                        var image2 = new Image(ImageDataFactory.Create(Path.Combine(Paths.AppDataPath,
                            "Assets",
                            "Center.png")));
                        image2.SetFixedPosition((pdf.GetDefaultPageSize().GetWidth() / 2) - 195,
                            (pdf.GetDefaultPageSize().GetHeight() / 2) - 157);
                        image2.SetOpacity(0.2f);
                        document.Add(image2);

                        // A page break is added unless this is the last student.
                        if (index != count) document.Add(new AreaBreak(AreaBreakType.NEXT_PAGE));
                    }

                    document.Close();
                }

                // dest is assigned only after the using block has closed the file without a
                // PdfException.
                dest = dest2;

            }
            catch (PdfException ex)
            {
                dest = "Error: " + ex.Message;
            }

            return dest;
        }
    }
}
