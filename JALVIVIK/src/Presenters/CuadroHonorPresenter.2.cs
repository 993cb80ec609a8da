/*
 * Builds honor rolls of the best-ranked students for the level chosen in the view, and writes them
 * out as PDF files in the temporary folder. On construction it reads each course the repository
 * returns for that level, along with the course's students table and three period grade tables. It
 * pivots the period totals per student and turns them into CentralizadorHonor records, kept in
 * centralizador. From that one list it derives three rankings: per section (Paralelo), per grade
 * (Grado) and overall. It stores them in fields and hands them to the view, and Change_Cantidad
 * rebuilds the same rankings with a different length. Each Preview method reads one of those
 * fields, lays it out in a seven-column table and returns the file path, or an empty string when
 * the field is null or writing fails.
 */
namespace JALVIVIK.Presentation.Presenters
{
    using JALVIVIK.Controllers;
    using JALVIVIK.Infrastructure;
    using JALVIVIK.Models;
    using JALVIVIK.Models.DataModels;
    using JALVIVIK.Models.Interfaces;
    using JALVIVIK.Models.PivotTable2;
    using JALVIVIK.Presentation.Views.ViewContracts;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using iText.Kernel.Colors;
    using iText.Kernel.Events;
    using iText.Kernel.Font;
    using iText.Kernel.Geom;
    using iText.Kernel.Pdf;
    using iText.Layout;
    using iText.Layout.Borders;
    using iText.Layout.Element;
    using iText.Layout.Properties;

    /// <summary>
    /// Presenter encargado de lógica de la vista
    /// </summary>
    public class CuadroHonorPresenter
    {
        /// <summary>
        /// Vista que representa
        /// </summary>
        private readonly ICuadroHonorControl view;

        /// <summary>
        /// Repositorio de curso
        /// </summary>
        private readonly ICursoRepository cursoRepository;

        /// <summary>
        /// Repositorio de storage
        /// </summary>
        private readonly IStorageRepository storageRepository;

        /// <summary>
        /// Cuadro de honor paralelo
        /// </summary>
        private IList<CuadroHonor2> paralelos;

        /// <summary>
        /// Cuadro de honor grado
        /// </summary>
        private IList<CuadroHonor2> grados;

        /// <summary>
        /// Cuadro de honor general
        /// </summary>
        private IList<CentralizadorHonor> general;

        /// <summary>
        /// Dataset temporal
        /// </summary>
        private List<CentralizadorHonor> centralizador;

        /// <summary>
        /// Initializes a new instance of the <see cref="CuadroHonorPresenter" /> class.
        /// </summary>
        public CuadroHonorPresenter(ICuadroHonorControl view)
        {
            this.view = view;
            // Both repositories come from the shared factory rather than from the caller;
            // storageRepository is only used later, to fetch the two header images for the PDFs.
            this.cursoRepository = RepositoryFactory.GetCursoRepository();
            this.storageRepository = RepositoryFactory.GetStorageRepository();

            // LoadDatos runs during construction, so view.Nivel must already be set when the
            // presenter is created.
            this.LoadDatos();
        }

        /// <summary>
        /// Carga los datos de las notas de los estudiantes
        /// </summary>
        public void LoadDatos()
        {
            List<CentralizadorNotas> datos;
            List<Curso> cursos;

            // The courses of the selected level; an empty list leaves datos empty, so no ranking
            // is built and the fields keep their previous values.
            cursos = this.cursoRepository.GetAll(this.view.Nivel.id);

            // datos collects one entry per student and period across all courses, before the pivot
            // merges them per student.
            datos = new List<CentralizadorNotas>();

            foreach (Curso curso in cursos)
            {
                DataTable estudiantes;

                // Each course has its own students table, used below to resolve the IdEstudiante
                // of every grade row.
                estudiantes = AppBook.Get(AppBook.GetNameTableEstudiante(curso));

                Dictionary<string, int> dicTables;

                dicTables = new Dictionary<string, int>();
                // The three grade tables are keyed by table name and valued with their period
                // number 1, 2 and 3; Dictionary.Add throws if two periods produce the same table
                // name.
                dicTables.Add(AppBook.GetNameTableCentralizador(curso, 1), 1);
                dicTables.Add(AppBook.GetNameTableCentralizador(curso, 2), 2);
                dicTables.Add(AppBook.GetNameTableCentralizador(curso, 3), 3);

                foreach (var dic in dicTables)
                {
                    // Every row of the period's table is checked against the students table; rows
                    // whose IdEstudiante has no student in this course are skipped. Rows.Find
                    // needs the students table to have a primary key, or it throws.
                    foreach (DataRow item in AppBook.Get(dic.Key).Rows)
                    {
                        if (estudiantes.Rows.Find(item.Field<string>("IdEstudiante")) != null)
                        {
                            Estudiante est;

                            // The row found is cast to Estudiante and stamped with the current
                            // course id, so each student object carries the course whose tables it
                            // came from.
                            est = (Estudiante)estudiantes.Rows.Find(item.Field<string>("IdEstudiante"));
                            est.curso = curso.id;

                            // The "Total" column is taken as the grade for that period;
                            // Field<decimal> throws if that cell holds DBNull or a value of
                            // another type.
                            datos.Add(new CentralizadorNotas()
                            {
                                Estudiante = est,
                                Periodo = dic.Value,
                                Nota = item.Field<decimal>("Total"),
                            });
                        }
                    }
                }
            }

            // With no grades at all, the fields stay null and the view is not updated. The Preview
            // methods then return an empty string, and Change_Cantidad returns at once because
            // centralizador is null.
            if (datos.Count > 0)
            {
                // Convertir a tabla pivote
                var pivotTable = datos.ToPivot(p => p.Estudiante, x => x.Periodo, x => x.Sum(y => y.Nota));

                // The pivot is asked for one row per Estudiante and one column per Periodo, with
                // the cell aggregate summing Nota. For example, two entries for the same student
                // in period 2 with 4 and 3 would give 7. ToList(cursos) turns it into the list
                // that all three rankings are drawn from, here and in Change_Cantidad.
                this.centralizador = pivotTable.ToList(cursos);
                // The students are grouped by section into one honor block each, holding the five
                // best averages, and the blocks are ordered by their key.
                this.paralelos = this.centralizador.GroupBy(x => x.Paralelo, (key, g) => new CuadroHonor2 { Key = key, Datos = g.OrderByDescending(b => b.Promedio).Take(5).ToList() }).OrderBy(x => x.Key).ToList();
                // The view gets the list held in paralelos; the PDF methods read the field, not
                // the view.
                this.view.Paralelos = this.paralelos;

                // Same ranking, grouped by Grado instead. For example, a grade with 8 students
                // spread over two sections yields one block with its 5 best by Promedio, whatever
                // their section.
                this.grados = this.centralizador.GroupBy(x => x.Grado, (key, g) => new CuadroHonor2 { Key = key, Datos = g.OrderByDescending(b => b.Promedio).Take(5).ToList() }).OrderBy(x => x.Key).ToList();
                this.view.Grados = this.grados;

                // The general ranking ignores sections and grades: the 5 highest Promedio values
                // of the whole level. OrderByDescending is stable, so ties keep their
                // centralizador order.
                this.general = (this.centralizador.OrderByDescending(x => x.Promedio).Take(5)).ToList();
                this.view.General = this.general;
            }
        }

        /// <summary>
        /// Evento que cuando se cambia el número de estudiantes a mostrar. Vuelve a cargar los datos con la cantidad de estudiantes seleccionado
        /// </summary>
        /// <param name="cantidad">Cantidad de informacion</param>
        public void Change_Cantidad(int cantidad)
        {
            // A null centralizador means LoadDatos found no grades, so there is nothing to re-rank
            // and the view is left as it was.
            if (this.centralizador == null)
            {
                return;
            }

            // The blocks are rebuilt from the stored centralizador rather than reloaded, so the
            // grades are not read again. cantidad sets the number of places, instead of the five
            // used in LoadDatos.
            this.paralelos = this.centralizador.GroupBy(x => x.Paralelo, (key, g) => new CuadroHonor2 { Key = key, Datos = g.OrderByDescending(b => b.Promedio).Take(cantidad).ToList() }).OrderBy(x => x.Key).ToList();
            // The fields are replaced as well as the view, so a later Preview call prints the new
            // length.
            this.view.Paralelos = this.paralelos;

            this.grados = this.centralizador.GroupBy(x => x.Grado, (key, g) => new CuadroHonor2 { Key = key, Datos = g.OrderByDescending(b => b.Promedio).Take(cantidad).ToList() }).OrderBy(x => x.Key).ToList();
            // Grade blocks are rebuilt from the same list and with the same cantidad, so the
            // view's three rankings always have matching lengths.
            this.view.Grados = this.grados;

            // With cantidad larger than the number of students, the general list holds every
            // student, sorted by Promedio.
            this.general = (this.centralizador.OrderByDescending(x => x.Promedio).Take(cantidad)).ToList();
            this.view.General = this.general;
        }

        /// <summary>
        /// Preeview del pdf del cuadro de honor paralelos
        /// </summary>
        /// <returns>String con la ruta del pdf</returns>
        public string PreviewPdfParalelo()
        {
            // Only paralelos is checked; when it is null no file is created and the method falls
            // through to the empty string at its end.
            if (this.paralelos != null)
            {
                PdfFont fontBold;
                PdfFont fontItalic;

                // iText's SetMargins takes top, right, bottom, left, so lefColum (40 mm) becomes
                // the top margin and defaultLefColum (10 mm) the other three.
                float lefColum = Util.MillimetersToPoints(40f);
                float defaultLefColum = Util.MillimetersToPoints(10f);

                // The fonts are created from iText's standard font names, so no font file is read.
                fontBold = PdfFontFactory.CreateFont("Helvetica-Bold");
                fontItalic = PdfFontFactory.CreateFont("Helvetica-Oblique");

                // One 1.5 pt solid border is reused as the right edge of the Nombre, Notas and
                // Promedio cells, marking off the name and grade groups.
                Border borderRightMaterias = new SolidBorder(1.5f);

                String chaineAleatoire;
                // The name carries the current time down to the second, so two calls within the
                // same second produce the same path in the temp folder.
                chaineAleatoire = string.Format(@"CuadroHonorEstudianteParalelo_{0}.pdf", DateTime.Now.ToString("ddMMyyyyHHmmss"));
                string dest = System.IO.Path.Combine(System.IO.Path.GetTempPath(), chaineAleatoire);

                // Logo
                MemoryStream logo = this.storageRepository.DownloadImage("logo.png");

                // Flor
                MemoryStream flor = this.storageRepository.DownloadImage("flor.png");

                String tipo;

                tipo = "CUADRO DE HONOR POR PARALELO";

                // Equals here is case-sensitive: only exactly "INI" or "BAS" get their own suffix,
                // and any other value, "ini" included, is labelled BACHILLERATO. For example,
                // "BAS" gives "CUADRO DE HONOR POR PARALELO NIVEL BASICA". A null abreviatura
                // throws here, outside the try.
                if (this.view.Nivel.abreviatura.Equals("INI"))
                {
                    tipo += " NIVEL INICIAL";
                }
                else if (this.view.Nivel.abreviatura.Equals("BAS"))
                {
                    tipo += " NIVEL BASICA";
                }
                else
                {
                    tipo += " NIVEL BACHILLERATO";
                }

                try
                {
                    // The writer creates the file at dest. The nested using blocks dispose the
                    // document and the writer even when building the table throws.
                    using (PdfWriter writer = new PdfWriter(dest))
                    using (PdfDocument docPDF = new PdfDocument(writer))
                    {
                        PdfDocumentInfo info = docPDF.GetDocumentInfo();
                        info.SetTitle("Cuadro honor paralelo");
                        // The author string ends with the current year, taken when the file is
                        // written.
                        info.SetAuthor(@"JALVIVIK Educacion © 2019 - " + DateTime.Now.Year.ToString());
                        info.SetSubject("CUADRO HONOR PARALELO");
                        info.SetKeywords(@"cuadro honor, notas, paralelo, estudiante");
                        info.SetCreator(@"JALVIVIK-EDUCACION");

                        // ToArray copies the whole content of each MemoryStream, wherever its
                        // position is. The handler also gets profesor and unidad from
                        // AppData.Parametros and the title tipo, and runs at END_PAGE, once for
                        // each finished page, including pages the table spills onto.
                        HeaderCuadroHonorPdf headerHandler = new HeaderCuadroHonorPdf(logo.ToArray(), flor.ToArray(), AppData.Parametros.profesor, AppData.Parametros.unidad, tipo);
                        docPDF.AddEventHandler(PdfDocumentEvent.END_PAGE, headerHandler);
                        Document doc = new Document(docPDF, PageSize.LETTER);

                        // Letter-size pages with the margins set above apply to all content added
                        // through doc.
                        doc.SetMargins(lefColum, defaultLefColum, defaultLefColum, defaultLefColum);

                        // Seven columns with relative widths 10/10/40/10/10/10/10, summing to 100,
                        // so Nombre takes 40 percent of the full page width between the margins.
                        Table table = new Table(UnitValue.CreatePercentArray(new float[] { 10f, 10f, 40f, 10f, 10f, 10f, 10f }));
                        table.SetWidth(UnitValue.CreatePercentValue(100f));

                        // Cells added with AddHeaderCell repeat at the top of every page the table
                        // occupies; false keeps them on the first page as well.
                        table.SetSkipFirstHeader(false);

                        // Grado, Paralelo and Nombre span two header rows and Notas spans four
                        // columns. That makes 4 cells in row one covering all 7 columns, and Q1,
                        // Q2, Q3 and Promedio then fill row two under Notas.
                        Cell cell = new Cell(2, 1);
                        cell.Add(new Paragraph("Grado").SetTextAlignment(TextAlignment.CENTER));
                        cell.SetPaddings(2f, 0f, 2f, 0f);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        cell.SetFont(fontBold).SetFontSize(8f);
                        table.AddHeaderCell(cell);

                        cell = new Cell(2, 1);
                        cell.Add(new Paragraph("Paralelo").SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(fontBold).SetFontSize(8f);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);

                        cell = new Cell(2, 1);
                        cell.Add(new Paragraph("Nombre").SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(fontBold).SetFontSize(8f);
                        cell.SetBorderRight(borderRightMaterias);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);

                        cell = new Cell(1, 4);
                        cell.Add(new Paragraph("Notas").SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(fontBold).SetFontSize(8f);
                        cell.SetBorderRight(borderRightMaterias);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);

                        cell = new Cell();
                        // The fixed 8 pt leading keeps the small header labels on compact lines.
                        cell.Add(new Paragraph("Q1").SetFixedLeading(8f).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(fontBold).SetFontSize(7f);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);

                        cell = new Cell();
                        cell.Add(new Paragraph("Q2").SetFixedLeading(8f).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(fontBold).SetFontSize(7f);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);

                        cell = new Cell();
                        cell.Add(new Paragraph("Q3").SetFixedLeading(8f).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(fontBold).SetFontSize(7f);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);

                        cell = new Cell();
                        cell.Add(new Paragraph("Promedio").SetFixedLeading(8f).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(fontBold).SetFontSize(7f);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        cell.SetBorderRight(borderRightMaterias);
                        table.AddHeaderCell(cell);

                        int counter;
                        bool colorAlternate;
                        Color color;

                        counter = 0;
                        colorAlternate = false;
                        // colorAlternate starts false, so the first section block is white; it
                        // flips after each block, so every student of one section shares a
                        // background: white, light gray, white, and so on.
                        color = ColorConstants.WHITE;

                        foreach (CuadroHonor2 datos in this.paralelos)
                        {
                            counter++;

                            if (colorAlternate)
                            {
                                color = ColorConstants.LIGHT_GRAY;
                            }
                            else
                            {
                                color = ColorConstants.WHITE;
                            }

                            // Each student writes exactly seven cells, one table row, in the same
                            // order as the header columns; adding or removing a cell here shifts
                            // every later row.
                            foreach (var item in datos.Datos)
                            {
                                cell = new Cell();
                                cell.Add(new Paragraph(item.Grado).SetFixedLeading(8f));
                                cell.SetFont(fontItalic).SetFontSize(8f).SetBackgroundColor(color);
                                table.AddCell(cell);

                                cell = new Cell();
                                cell.Add(new Paragraph(item.Paralelo).SetFixedLeading(8f));
                                cell.SetFont(fontItalic).SetFontSize(8f).SetBackgroundColor(color);
                                table.AddCell(cell);

                                cell = new Cell();
                                // The name column shows whatever Estudiante.ToString returns for
                                // that student.
                                cell.Add(new Paragraph(item.Estudiante.ToString()).SetFixedLeading(8f));
                                cell.SetFont(fontItalic).SetFontSize(8f).SetBackgroundColor(color);
                                cell.SetBorderRight(borderRightMaterias);
                                table.AddCell(cell);

                                //// NOTAS
                                cell = new Cell();
                                // Notas is read at indexes 0, 1 and 2 for Q1 to Q3; an entry with
                                // fewer values throws, and the catch below turns that into an
                                // empty string. The centre alignment is set on the cell, and the
                                // paragraph inherits it.
                                cell.Add(new Paragraph(this.Formatear(item.Notas[0])).SetFixedLeading(8f)).SetTextAlignment(TextAlignment.CENTER);
                                cell.SetFont(fontItalic).SetFontSize(8f).SetBackgroundColor(color);
                                table.AddCell(cell);

                                cell = new Cell();
                                cell.Add(new Paragraph(this.Formatear(item.Notas[1])).SetFixedLeading(8f)).SetTextAlignment(TextAlignment.CENTER);
                                cell.SetFont(fontItalic).SetFontSize(8f).SetBackgroundColor(color);
                                table.AddCell(cell);

                                cell = new Cell();
                                cell.Add(new Paragraph(this.Formatear(item.Notas[2])).SetFixedLeading(8f)).SetTextAlignment(TextAlignment.CENTER);
                                cell.SetFont(fontItalic).SetFontSize(8f).SetBackgroundColor(color);
                                table.AddCell(cell);

                                cell = new Cell();
                                // Promedio goes through the same Formatear step as the period
                                // grades, so all four numbers show two decimals.
                                cell.Add(new Paragraph(this.Formatear(item.Promedio)).SetFixedLeading(8f)).SetTextAlignment(TextAlignment.CENTER);
                                cell.SetFont(fontItalic).SetFontSize(8f).SetBackgroundColor(color);
                                cell.SetBorderRight(borderRightMaterias);
                                table.AddCell(cell);
                            }

                            colorAlternate = !colorAlternate;
                        }

                        // The table is added once, after all its rows; the five empty paragraphs
                        // that follow add vertical space before the footer table.
                        doc.Add(table);
                        doc.Add(new Paragraph(string.Empty));
                        doc.Add(new Paragraph(string.Empty));
                        doc.Add(new Paragraph(string.Empty));
                        doc.Add(new Paragraph(string.Empty));
                        doc.Add(new Paragraph(string.Empty));

                        // The footer table comes from PdfExtensions and is placed after that
                        // spacing, below the honor table.
                        Table pdfStartFooterTable = new PdfExtensions().AgregarFooter();

                        doc.Add(pdfStartFooterTable);

                        // Closing the document writes out the remaining pages and completes the
                        // file before dest is returned.
                        doc.Close();
                    }

                    // On success the full temp path is returned; the file is not deleted here.
                    return dest;
                }
                catch (Exception)
                {
                    // Any failure while writing, such as an unwritable path or a short Notas list,
                    // yields an empty string, the same result as having no data.
                    return string.Empty;
                }
            }

            // Reached only when paralelos is null, meaning LoadDatos found no grades.
            return string.Empty;
        }

        /// <summary>
        /// Formatea la cadena
        /// </summary>
        /// <param name="c">Valor a formatear</param>
        /// <returns>Cadena formatiada</returns>
        private string Formatear(double c)
        {
            // Rounds to three decimals first, then "n2" shows two decimals with the current
            // culture's separators. For example, 8.4567 becomes 8.457 and then "8.46", and 1234.5
            // becomes "1,234.50" under en-US.
            return Math.Round(c, 3).ToString("n2");
        }

        /// <summary>
        /// Preeview del pdf del cuadro de honor grado
        /// </summary>
        /// <returns>String con la ruta del pdf</returns>
        public string PreviewPdfGrado()
        {
            // Same flow as PreviewPdfParalelo, but it reads grados, so each block holds one grade
            // whose students may come from different sections.
            if (this.grados != null)
            {
                PdfFont fontBold;
                PdfFont fontItalic;

                float lefColum = Util.MillimetersToPoints(40f);
                float defaultLefColum = Util.MillimetersToPoints(10f);

                fontBold = PdfFontFactory.CreateFont("Helvetica-Bold");
                fontItalic = PdfFontFactory.CreateFont("Helvetica-Oblique");

                Border borderRightMaterias = new SolidBorder(1.5f);

                String chaineAleatoire;
                // A distinct prefix keeps grade files apart from section and general files created
                // in the same second.
                chaineAleatoire = string.Format(@"CuadroHonorEstudianteGrado_{0}.pdf", DateTime.Now.ToString("ddMMyyyyHHmmss"));
                string dest = System.IO.Path.Combine(System.IO.Path.GetTempPath(), chaineAleatoire);

                // Logo
                MemoryStream logo = this.storageRepository.DownloadImage("logo.png");

                // Flor
                MemoryStream flor = this.storageRepository.DownloadImage("flor.png");

                String tipo;

                tipo = "CUADRO DE HONOR POR GRADO";

                // The same case-sensitive abbreviation test as for sections decides the level
                // suffix of the grade title.
                if (this.view.Nivel.abreviatura.Equals("INI"))
                {
                    tipo += " NIVEL INICIAL";
                }
                else if (this.view.Nivel.abreviatura.Equals("BAS"))
                {
                    tipo += " NIVEL BASICA";
                }
                else
                {
                    tipo += " NIVEL BACHILLERATO";
                }

                try
                {
                    using (PdfWriter writer = new PdfWriter(dest))
                    using (PdfDocument docPDF = new PdfDocument(writer))
                    {
                        PdfDocumentInfo info = docPDF.GetDocumentInfo();
                        info.SetTitle("Cuadro honor por grado");
                        info.SetAuthor(@"JALVIVIK Educacion © 2019 - " + DateTime.Now.Year.ToString());
                        info.SetSubject("CUADRO HONOR GRADO");
                        info.SetKeywords(@"cuadro honor, notas, grado, estudiante");
                        info.SetCreator(@"JALVIVIK-EDUCACION");

                        // The header gets the grade title built above; the images and
                        // AppData.Parametros values are the same as in the other two reports.
                        HeaderCuadroHonorPdf headerHandler = new HeaderCuadroHonorPdf(logo.ToArray(), flor.ToArray(), AppData.Parametros.profesor, AppData.Parametros.unidad, tipo);
                        docPDF.AddEventHandler(PdfDocumentEvent.END_PAGE, headerHandler);
                        Document doc = new Document(docPDF, PageSize.LETTER);

                        doc.SetMargins(lefColum, defaultLefColum, defaultLefColum, defaultLefColum);

                        // The column layout matches the section report, so the three files line up
                        // when compared.
                        Table table = new Table(UnitValue.CreatePercentArray(new float[] { 10f, 10f, 40f, 10f, 10f, 10f, 10f }));
                        table.SetWidth(UnitValue.CreatePercentValue(100f));

                        table.SetSkipFirstHeader(false);

                        Cell cell = new Cell(2, 1);
                        cell.Add(new Paragraph("Grado").SetTextAlignment(TextAlignment.CENTER));
                        cell.SetPaddings(2f, 0f, 2f, 0f);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        cell.SetFont(fontBold).SetFontSize(8f);
                        table.AddHeaderCell(cell);

                        cell = new Cell(2, 1);
                        cell.Add(new Paragraph("Paralelo").SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(fontBold).SetFontSize(8f);
                        // Unlike the section report, these header cells get 2 pt left and right
                        // padding.
                        cell.SetPaddings(0f, 2f, 0f, 2f);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);

                        cell = new Cell(2, 1);
                        cell.Add(new Paragraph("Nombre").SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(fontBold).SetFontSize(8f);
                        cell.SetPaddings(0f, 2f, 0f, 2f);
                        cell.SetBorderRight(borderRightMaterias);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);

                        cell = new Cell(1, 4);
                        cell.Add(new Paragraph("Notas").SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(fontBold).SetFontSize(8f);
                        cell.SetPaddings(0f, 2f, 0f, 2f);
                        cell.SetBorderRight(borderRightMaterias);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);

                        cell = new Cell();
                        cell.Add(new Paragraph("Q1").SetFixedLeading(8f).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(fontBold).SetFontSize(7f);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);

                        cell = new Cell();
                        cell.Add(new Paragraph("Q2").SetFixedLeading(8f).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(fontBold).SetFontSize(7f);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);

                        cell = new Cell();
                        cell.Add(new Paragraph("Q3").SetFixedLeading(8f).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(fontBold).SetFontSize(7f);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);

                        cell = new Cell();
                        cell.Add(new Paragraph("Promedio").SetFixedLeading(8f).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(fontBold).SetFontSize(7f);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        cell.SetBorderRight(borderRightMaterias);
                        table.AddHeaderCell(cell);

                        int counter;
                        bool colorAlternate;
                        Color color;

                        counter = 0;
                        colorAlternate = false;
                        color = ColorConstants.WHITE;

                        // Each grade block shares one background color, alternating white and
                        // light gray from block to block.
                        foreach (CuadroHonor2 datos in this.grados)
                        {
                            counter++;

                            if (colorAlternate)
                            {
                                color = ColorConstants.LIGHT_GRAY;
                            }
                            else
                            {
                                color = ColorConstants.WHITE;
                            }

                            foreach (var item in datos.Datos)
                            {
                                cell = new Cell();
                                cell.Add(new Paragraph(item.Grado).SetFixedLeading(8f));
                                cell.SetFont(fontItalic).SetFontSize(8f).SetBackgroundColor(color);
                                table.AddCell(cell);

                                cell = new Cell();
                                cell.Add(new Paragraph(item.Paralelo).SetFixedLeading(8f));
                                cell.SetFont(fontItalic).SetFontSize(8f).SetBackgroundColor(color);
                                table.AddCell(cell);

                                cell = new Cell();
                                cell.Add(new Paragraph(item.Estudiante.ToString()).SetFixedLeading(8f));
                                cell.SetFont(fontItalic).SetFontSize(8f).SetBackgroundColor(color);
                                cell.SetBorderRight(borderRightMaterias);
                                table.AddCell(cell);

                                //// NOTAS
                                cell = new Cell();
                                // Notas indexes 0 to 2 feed Q1 to Q3 here too, with the same
                                // three-value requirement.
                                cell.Add(new Paragraph(this.Formatear(item.Notas[0])).SetFixedLeading(8f)).SetTextAlignment(TextAlignment.CENTER);
                                cell.SetFont(fontItalic).SetFontSize(8f).SetBackgroundColor(color);
                                table.AddCell(cell);

                                cell = new Cell();
                                cell.Add(new Paragraph(this.Formatear(item.Notas[1])).SetFixedLeading(8f)).SetTextAlignment(TextAlignment.CENTER);
                                cell.SetFont(fontItalic).SetFontSize(8f).SetBackgroundColor(color);
                                table.AddCell(cell);

                                cell = new Cell();
                                cell.Add(new Paragraph(this.Formatear(item.Notas[2])).SetFixedLeading(8f)).SetTextAlignment(TextAlignment.CENTER);
                                cell.SetFont(fontItalic).SetFontSize(8f).SetBackgroundColor(color);
                                table.AddCell(cell);

                                cell = new Cell();
                                cell.Add(new Paragraph(this.Formatear(item.Promedio)).SetFixedLeading(8f)).SetTextAlignment(TextAlignment.CENTER);
                                cell.SetFont(fontItalic).SetFontSize(8f).SetBackgroundColor(color);
                                cell.SetBorderRight(borderRightMaterias);
                                table.AddCell(cell);
                            }

                            colorAlternate = !colorAlternate;
                        }

                        // The table, spacing and footer follow the same order as in the section
                        // report.
                        doc.Add(table);
                        doc.Add(new Paragraph(string.Empty));
                        doc.Add(new Paragraph(string.Empty));
                        doc.Add(new Paragraph(string.Empty));
                        doc.Add(new Paragraph(string.Empty));
                        doc.Add(new Paragraph(string.Empty));

                        Table pdfStartFooterTable = new PdfExtensions().AgregarFooter();

                        doc.Add(pdfStartFooterTable);

                        doc.Close();
                    }

                    // Returned only after doc.Close has completed the file.
                    return dest;
                }
                catch (Exception)
                {
                    // An empty string here means writing failed, just as it does when grados is
                    // null.
                    return string.Empty;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Preeview del pdf del cuadro de honor general
        /// </summary>
        /// <returns>String con la ruta del pdf</returns>
        public string PreviewPdfGeneral()
        {
            // general is a flat list, not blocks, so its rows are written directly without an
            // inner loop.
            if (this.general != null)
            {
                PdfFont fontBold;
                PdfFont fontItalic;

                float lefColum = Util.MillimetersToPoints(40f);
                float defaultLefColum = Util.MillimetersToPoints(10f);

                fontBold = PdfFontFactory.CreateFont("Helvetica-Bold");
                fontItalic = PdfFontFactory.CreateFont("Helvetica-Oblique");

                Border borderRightMaterias = new SolidBorder(1.5f);

                String chaineAleatoire;
                // The timestamp in the name has the same one-second resolution as in the other
                // reports.
                chaineAleatoire = string.Format(@"CuadroHonorEstudianteGeneral_{0}.pdf", DateTime.Now.ToString("ddMMyyyyHHmmss"));
                string dest = System.IO.Path.Combine(System.IO.Path.GetTempPath(), chaineAleatoire);

                // Logo
                MemoryStream logo = this.storageRepository.DownloadImage("logo.png");

                // Flor
                MemoryStream flor = this.storageRepository.DownloadImage("flor.png");

                String tipo;

                tipo = "CUADRO DE HONOR GENERAL";

                // The level suffix follows the same rule, here appended to "CUADRO DE HONOR
                // GENERAL".
                if (this.view.Nivel.abreviatura.Equals("INI"))
                {
                    tipo += " NIVEL INICIAL";
                }
                else if (this.view.Nivel.abreviatura.Equals("BAS"))
                {
                    tipo += " NIVEL BASICA";
                }
                else
                {
                    tipo += " NIVEL BACHILLERATO";
                }

                try
                {
                    using (PdfWriter writer = new PdfWriter(dest))
                    using (PdfDocument docPDF = new PdfDocument(writer))
                    {
                        PdfDocumentInfo info = docPDF.GetDocumentInfo();
                        info.SetTitle("Cuadro honor");
                        info.SetAuthor(@"JALVIVIK Educacion © 2019 - " + DateTime.Now.Year.ToString());
                        info.SetSubject("CUADRO HONOR GENERAL");
                        info.SetKeywords(@"cuadro honor, notas, general, estudiante");
                        info.SetCreator(@"JALVIVIK-EDUCACION");

                        // The same END_PAGE header handler as in the other reports, built with the
                        // general title.
                        HeaderCuadroHonorPdf headerHandler = new HeaderCuadroHonorPdf(logo.ToArray(), flor.ToArray(), AppData.Parametros.profesor, AppData.Parametros.unidad, tipo);
                        docPDF.AddEventHandler(PdfDocumentEvent.END_PAGE, headerHandler);
                        Document doc = new Document(docPDF, PageSize.LETTER);

                        doc.SetMargins(lefColum, defaultLefColum, defaultLefColum, defaultLefColum);

                        // The same seven columns as the other two reports.
                        Table table = new Table(UnitValue.CreatePercentArray(new float[] { 10f, 10f, 40f, 10f, 10f, 10f, 10f }));
                        table.SetWidth(UnitValue.CreatePercentValue(100f));

                        table.SetSkipFirstHeader(false);

                        Cell cell = new Cell(2, 1);
                        cell.Add(new Paragraph("Grado").SetTextAlignment(TextAlignment.CENTER));
                        cell.SetPaddings(2f, 0f, 2f, 0f);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        cell.SetFont(fontBold).SetFontSize(8f);
                        table.AddHeaderCell(cell);

                        cell = new Cell(2, 1);
                        cell.Add(new Paragraph("Paralelo").SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(fontBold).SetFontSize(8f);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);

                        cell = new Cell(2, 1);
                        cell.Add(new Paragraph("Nombre").SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(fontBold).SetFontSize(8f);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        cell.SetBorderRight(borderRightMaterias);
                        table.AddHeaderCell(cell);

                        cell = new Cell(1, 4);
                        cell.Add(new Paragraph("Notas").SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(fontBold).SetFontSize(8f);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        cell.SetBorderRight(borderRightMaterias);
                        table.AddHeaderCell(cell);

                        cell = new Cell();
                        cell.Add(new Paragraph("Q1").SetFixedLeading(8f).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(fontBold).SetFontSize(7f);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);

                        cell = new Cell();
                        cell.Add(new Paragraph("Q2").SetFixedLeading(8f).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(fontBold).SetFontSize(7f);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);

                        cell = new Cell();
                        cell.Add(new Paragraph("Q3").SetFixedLeading(8f).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(fontBold).SetFontSize(7f);
                        // In this report the Q3 header cell also gets the heavy right border,
                        // while the Q3 data cells below do not.
                        cell.SetBorderRight(borderRightMaterias);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        table.AddHeaderCell(cell);

                        cell = new Cell();
                        cell.Add(new Paragraph("Promedio").SetFixedLeading(8f).SetTextAlignment(TextAlignment.CENTER));
                        cell.SetFont(fontBold).SetFontSize(7f);
                        cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        cell.SetBorderRight(borderRightMaterias);
                        table.AddHeaderCell(cell);

                        int counter;
                        bool colorAlternate;
                        Color color;

                        counter = 0;
                        colorAlternate = false;
                        // Here the color alternates per student row rather than per block, since
                        // the list has no sections: white, light gray, white, and so on.
                        color = ColorConstants.WHITE;

                        foreach (var item in this.general)
                        {
                            counter++;

                            if (colorAlternate)
                            {
                                color = ColorConstants.LIGHT_GRAY;
                            }
                            else
                            {
                                color = ColorConstants.WHITE;
                            }

                            // Each student writes seven cells in header order, one row per entry
                            // of general.
                            cell = new Cell();
                            cell.Add(new Paragraph(item.Grado).SetFixedLeading(8f));
                            cell.SetFont(fontItalic).SetFontSize(8f).SetBackgroundColor(color);
                            table.AddCell(cell);

                            cell = new Cell();
                            cell.Add(new Paragraph(item.Paralelo).SetFixedLeading(8f));
                            cell.SetFont(fontItalic).SetFontSize(8f).SetBackgroundColor(color);
                            table.AddCell(cell);

                            cell = new Cell();
                            cell.Add(new Paragraph(item.Estudiante.ToString()).SetFixedLeading(8f));
                            cell.SetFont(fontItalic).SetFontSize(8f).SetBackgroundColor(color);
                            cell.SetBorderRight(borderRightMaterias);
                            table.AddCell(cell);

                            //// NOTAS
                            cell = new Cell();
                            // The three period grades come from Notas indexes 0 to 2, each rounded
                            // and shown with two decimals by Formatear.
                            cell.Add(new Paragraph(this.Formatear(item.Notas[0])).SetFixedLeading(8f)).SetTextAlignment(TextAlignment.CENTER);
                            cell.SetFont(fontItalic).SetFontSize(8f).SetBackgroundColor(color);
                            table.AddCell(cell);

                            cell = new Cell();
                            cell.Add(new Paragraph(this.Formatear(item.Notas[1])).SetFixedLeading(8f)).SetTextAlignment(TextAlignment.CENTER);
                            cell.SetFont(fontItalic).SetFontSize(8f).SetBackgroundColor(color);
                            table.AddCell(cell);

                            cell = new Cell();
                            cell.Add(new Paragraph(this.Formatear(item.Notas[2])).SetFixedLeading(8f)).SetTextAlignment(TextAlignment.CENTER);
                            cell.SetFont(fontItalic).SetFontSize(8f).SetBackgroundColor(color);
                            table.AddCell(cell);

                            cell = new Cell();
                            // Promedio is also the value that general was sorted by, so this
                            // column reads in descending order.
                            cell.Add(new Paragraph(this.Formatear(item.Promedio)).SetFixedLeading(8f)).SetTextAlignment(TextAlignment.CENTER);
                            cell.SetFont(fontItalic).SetFontSize(8f).SetBackgroundColor(color);
                            cell.SetBorderRight(borderRightMaterias);
                            table.AddCell(cell);

                            // Flipping after each row gives the striped pattern.
                            colorAlternate = !colorAlternate;
                        }

                        // The same spacing and footer sequence closes the general report.
                        doc.Add(table);
                        doc.Add(new Paragraph(string.Empty));
                        doc.Add(new Paragraph(string.Empty));
                        doc.Add(new Paragraph(string.Empty));
                        doc.Add(new Paragraph(string.Empty));
                        doc.Add(new Paragraph(string.Empty));

                        Table pdfStartFooterTable = new PdfExtensions().AgregarFooter();

                        doc.Add(pdfStartFooterTable);

                        doc.Close();
                    }

                    // The path is returned only after the using blocks have disposed the document
                    // and writer.
                    return dest;
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }

            // Reached only when general is null, meaning no grades were loaded.
            return string.Empty;
        }
    }
}
