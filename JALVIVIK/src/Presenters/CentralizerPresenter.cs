/*
 * Builds grade reports and drives browser automation for one course's grade centralizer, which is
 * held as tables in AppBook. The constructor binds the presenter to the view and loads the table
 * for the view's course and period into dataTable. GeneratePdf and both wait handlers later sort
 * dataTable by Orden. PrintPreBookByStudent and PreBookPdf lay out the same landscape iText page
 * for each student: grades come from the three term tables, and the page gets a QR code and a
 * faded background image. DescargarLibretas and LlenarAcademico store the login in fields, then
 * hand a handler to WaitDialog.Show. That handler logs in through the page objects and either
 * downloads each INSCRITO student's report and merges them into one PDF, or enters each student's
 * grades and saves them.
 */
using QuestPDF.Fluent;
using JALVIVIK.Controllers;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Infrastructure;
using JALVIVIK.Infrastructure.WaitWindow;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Models.RPAFramework.Common;
using JALVIVIK.Models.RPAFramework.PageRepository;
using static JALVIVIK.Models.RPAFramework.PageRepository.NavigateTo;
using JALVIVIK.Presentation.Views.ViewContracts;
using DevComponents.DotNetBar.SuperGrid;
using iText.IO.Image;
using iText.Kernel.Events;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Utils;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;
using QRCoder;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using Path = System.IO.Path;
using Image = iText.Layout.Element.Image;

namespace JALVIVIK.Presentation.Presenters
{
    public partial class CentralizerPresenter
    {
        /// <summary>
        /// This is the only view the presenter drives. Every method reads Curso and Periodo from it
        /// at call time, so a course or period change on the view changes what the next call works
        /// on.
        /// </summary>
        private readonly ICentralizerControl view;

        private readonly Font boldFont = new Font(FontFamily.GenericSerif, 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);

        /// <summary>
        /// Supplies the two logo images. Each PDF method downloads them again, by file name, on
        /// every call.
        /// </summary>
        private readonly IStorageRepository _repositoryStorage;

        private readonly ICursoMateriaRepository _repositoryCursoMateria;

        /// <summary>
        /// user, password and browser are written by DescargarLibretas or LlenarAcademico just
        /// before WaitDialog.Show. The handler that Show runs reads them, so these fields are
        /// shared state between the public entry point and the background step.
        /// </summary>
        private string user;
        private string password;
        private string browser;
        /// <summary>
        /// Holds the centralizer table for the current course and period. Only LoadDatos2 assigns
        /// it, and only when AppBook has that table. GeneratePdf and both wait handlers set its
        /// DefaultView.Sort, so they need it to be non-null.
        /// </summary>
        private DataTable dataTable;

        /// <summary>
        /// Indexed by view.Periodo.id. Entry 0 is empty and ids 1 to 3 have text. Any id above 3
        /// throws IndexOutOfRangeException as soon as a PDF method reads it.
        /// </summary>
        private readonly string[] piePeriodo = new string[]
        {
            string.Empty,
            "BOLETÍN 1ER TRIMESTRE",
            "BOLETÍN 2DO TRIMESTRE",
            "PROMEDIO GENERAL"
        };

        /// <summary>
        /// Set from outside through bookPresenter. CellChangeValue calls into it without a check,
        /// so it must be assigned before the view reports cell changes.
        /// </summary>
        private CentralizerBookPresenter _bookPresenter;

        // CONSTRUCTOR
        public CentralizerPresenter(ICentralizerControl view)
        {
            this.view = view;
            // Registers this presenter on the view before anything else. LoadDatos2 below then
            // reads view.Curso and view.Periodo, so the view must already hold both when the
            // presenter is constructed.
            this.view.SetController(this);

            _repositoryStorage = RepositoryFactory.GetStorageRepository();
            _repositoryCursoMateria = RepositoryFactory.GetCursoMateriaRepository();

            // Fills dataTable at construction time. If the centralizer table does not exist yet,
            // dataTable stays null until LoadDatos2 is called again.
            LoadDatos2();
        }

        // METODOS
        public CentralizerBookPresenter bookPresenter
        {
            get
            {
                return this._bookPresenter;
            }
            set
            {
                this._bookPresenter = value;
            }
        }

        /// <summary>
        /// UpdateButtons, Undo and Redo pass straight through to the view. The presenter keeps no
        /// state of its own for them.
        /// </summary>
        public void UpdateButtons()
        {
            view.UpdateButtons();
        }

        public void Undo()
        {
            view.Undo();
        }

        public void Redo()
        {
            view.Redo();
        }
        /// <summary>
        /// Writes a one-page report for the student in grid row index and opens it in the given
        /// preview view. The IdEstudiante cell of that row is the key used in the student table and
        /// in all three term tables.
        /// </summary>
        public void PrintPreBookByStudent(IPreviewView view, int index)
        {
            GridRow gridRow = this.view.Rows[index] as GridRow;
            // Rows.Find needs a primary key on the student table and returns null when the id is
            // absent. In that case the method returns here, before any file or image is touched.
            Estudiante estudiante = (Estudiante)AppBook.Get(AppBook.GetNameTableEstudiante(this.view.Curso)).Rows.Find(gridRow["IdEstudiante"].Value);
            if (estudiante == null) {
                return;
            }

            // Tables for terms 1, 2 and 3 are always read, whatever period the view shows. The
            // PROMEDIO column needs all three.
            DataTable table1 = GetDataTable(1);
            DataTable table2 = GetDataTable(2);
            DataTable table3 = GetDataTable(3);

            // Find returns null for a student missing from a term table. The null row later turns
            // into grade 0 through the ?. and ?? 0 chain, and that grade prints as "-".
            DataRow row1 = table1.Rows.Find(gridRow["IdEstudiante"].Value);
            DataRow row2 = table2.Rows.Find(gridRow["IdEstudiante"].Value);
            DataRow row3 = table3.Rows.Find(gridRow["IdEstudiante"].Value);

            // sangria (45 mm) and the four 10 mm margins are converted by Util.MillimetersToPoints
            // before iText receives them.
            float sangria = Util.MillimetersToPoints(45);
            float margenSuperior;
            float margenInferior;
            float margenIzquierdo;
            float margenDerecho;

            margenSuperior = Util.MillimetersToPoints(10);
            margenInferior = Util.MillimetersToPoints(10);
            margenIzquierdo = Util.MillimetersToPoints(10);
            margenDerecho = Util.MillimetersToPoints(10);
        
            PdfFont fontBold = PdfFontFactory.CreateFont(iText.IO.Font.Constants.StandardFonts.TIMES_BOLD);
            PdfFont fontRegular = PdfFontFactory.CreateFont(iText.IO.Font.Constants.StandardFonts.TIMES_ROMAN);
            SolidBorder solidBorder = new SolidBorder(1.5f);
            string rutaArchivo;

            // The temp file name has minute resolution and the same pattern as GeneratePdf and
            // PreBookPdf, so all three reports share one path within the same minute.
            string fn = $"PdfPrelibreta20_{DateTime.Now.ToString("dd_MM_yyyy_HH_mm")}.pdf";
            rutaArchivo = Path.Combine(Path.GetTempPath(), fn);

            var stream1 = _repositoryStorage.DownloadImage("escudo_minedu.png");
            var stream2 = _repositoryStorage.DownloadImage("tintalafinal.jpg");
            string textPamphlet = piePeriodo[this.view.Periodo.id];

            try
            {
                // Both the writer and the PdfDocument sit in using blocks. document.Close below
                // finalises the file first, and only after the using block ends is the file handed
                // to the preview.
                using (PdfWriter pdfWriter = new PdfWriter(rutaArchivo))
                using (PdfDocument pdfDocument = new PdfDocument(pdfWriter))
                {
                    PdfDocumentInfo info = pdfDocument.GetDocumentInfo();
                    info.SetTitle("REPORTE DE MATERIAS APROBADAS Y REPROBADAS");
                    info.SetAuthor($"Sistema de Prelibretas Copyright {DateTime.Now.Year}");
                    info.SetSubject("REPORTE DE MATERIAS APROBADAS Y REPROBADAS");
                    info.SetKeywords("Reporte, Materias, Aprobadas, Reprobadas, Prelibreta");
                    info.SetCreator("Prelibreta");

                    // Evento
                    HeaderPrelibreta2 handler = new HeaderPrelibreta2(stream1.ToArray(), stream2.ToArray(), AppData.Parametros.unidad, this.view.Curso);
                    // Registered before any content is added, so the START_PAGE event also fires
                    // for the first page. The header gets both logo byte arrays, the school unit
                    // and the course.
                    pdfDocument.AddEventHandler(PdfDocumentEvent.START_PAGE, (IEventHandler) handler);

                    // PageSize.LETTER.Rotate() gives a 792 by 612 point landscape page, which also
                    // becomes the document's default page size. The QR and background positions
                    // below are computed from that size.
                    iText.Layout.Document document = new iText.Layout.Document(pdfDocument, PageSize.LETTER.Rotate());
                    // iText reads the four values as top, right, bottom and left. The 45 mm
                    // sangria therefore becomes the top margin, and the three 10 mm values become
                    // right, bottom and left.
                    document.SetMargins(sangria, margenSuperior, margenInferior, margenIzquierdo);

                    // Seven column widths, 23+23+9+9+9+9+18 = 100. They are relative percentages.
                    // ArrayList.ToArray(typeof(float)) turns the boxed values into the float array
                    // that CreatePercentArray needs.
                    var columnasTit = new System.Collections.ArrayList { 23F, 23F, 9F, 9F, 9F, 9F, 18F }.ToArray(typeof(float)) as Single[];
                    var columnasFor = new System.Collections.ArrayList { 33F, 34F, 33F }.ToArray(typeof(float)) as Single[];

                    // The header fills a seven-column grid in five rows. Each row's cells must add
                    // up to exactly seven columns once row spans are counted, or every later cell
                    // shifts.
                    Table tblPFront = new Table(UnitValue.CreatePercentArray(columnasTit));
                    tblPFront.SetWidth(UnitValue.CreatePercentValue(100));
                    tblPFront.SetSkipFirstHeader(false);

                    //OBTENCION DE DATOS DEL CENTRALIZADOR
                    #region TABLA
                    //Columna 1
                    Cell c = new Cell();
                    // Row 1: RUDE (1 column) + name (4) + course (2) = 7. Inner borders are
                    // removed so the row reads as one band.
                    c.Add(new Paragraph("RUDE: " + estudiante.rude));
                    c.SetFont(fontBold);
                    c.SetFontSize(8);
                    c.SetBorderRight(Border.NO_BORDER);
                    tblPFront.AddCell(c);

                    //Columna 2
                    c = new Cell(1, 4);
                    c.Add(new Paragraph("NOMBRE ESTUDIANTE: " + estudiante.ToString()));
                    c.SetFont(fontBold);
                    c.SetFontSize(8);
                    c.SetBorderRight(Border.NO_BORDER);
                    c.SetBorderLeft(Border.NO_BORDER);
                    tblPFront.AddCell(c);

                    //Columna 3
                    c = new Cell(1, 2);
                    // The course text opens a double quote before the paralelo and never closes
                    // it. For example, grado 5 and paralelo A print as CURSO: 5 "A.
                    c.Add(new Paragraph("CURSO: " + this.view.Curso.grado + " \"" + this.view.Curso.paralelo).SetTextAlignment(TextAlignment.RIGHT));
                    c.SetFont(fontBold);
                    c.SetFontSize(8);
                    c.SetBorderLeft(Border.NO_BORDER);
                    tblPFront.AddCell(c);

                    //Columna 4
                    c = new Cell(1, 7);
                    // Row 2 is one cell spanning all 7 columns.
                    c.Add(new Paragraph("CALIFICACIONES").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    c.SetFont(fontBold);
                    c.SetFontSize(8);
                    tblPFront.AddCell(c);

                    //Columna 5
                    c = new Cell(3, 1);
                    // CAMPO and AREA each span three rows (rows 3 to 5), which leaves five free
                    // columns in each of those rows.
                    c.Add(new Paragraph("CAMPO").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    c.SetFont(fontBold);
                    c.SetFontSize(8);
                    tblPFront.AddCell(c);

                    //Columna 6
                    c = new Cell(3, 1);
                    c.Add(new Paragraph("AREA").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    c.SetFont(fontBold);
                    c.SetFontSize(8);
                    tblPFront.AddCell(c);

                    //Columna 7
                    c = new Cell(1, 5);
                    // Row 3: CAMPO + AREA + BIMESTRE spanning the other 5 columns = 7.
                    c.Add(new Paragraph("BIMESTRE").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    c.SetFont(fontBold);
                    c.SetFontSize(8);
                    tblPFront.AddCell(c);

                    //Columna 8
                    c = new Cell(2, 1);
                    // PR. AC., PR. TA. and PR. SER. span rows 4 and 5, which fills columns 3 to 5
                    // in both rows.
                    c.Add(new Paragraph("PR. AC.").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    c.SetFont(fontBold);
                    c.SetFontSize(8);
                    tblPFront.AddCell(c);

                    //Columna 9
                    c = new Cell(2, 1);
                    c.Add(new Paragraph("PR. TA.").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    c.SetFont(fontBold);
                    c.SetFontSize(8);
                    tblPFront.AddCell(c);

                    //Columna 10
                    c = new Cell(2, 1);
                    c.Add(new Paragraph("PR. SER.").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    c.SetFont(fontBold);
                    c.SetFontSize(8);
                    tblPFront.AddCell(c);

                    //Columna 11
                    c = new Cell(1, 2);
                    // Row 4 ends with a cell spanning columns 6 and 7. Row 5 then has only those
                    // two columns free, and INICIAL and INTERMEDIO below fill them.
                    c.Add(new Paragraph("PR. PROP. HUM Y PRO.").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    c.SetFont(fontBold);
                    c.SetFontSize(8);
                    tblPFront.AddCell(c);

                    //Columna 12
                    c = new Cell(1, 1);
                    c.Add(new Paragraph("INICIAL").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    c.SetFont(fontBold);
                    c.SetFontSize(8);
                    tblPFront.AddCell(c);

                    //Columna 13
                    c = new Cell(1, 1);
                    c.Add(new Paragraph("INTERMEDIO").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    c.SetFont(fontBold);
                    c.SetFontSize(8);
                    tblPFront.AddCell(c);
                    #endregion TABLA

                    #region DATOS TABLE
                    var numero = 0;
                    var campoTmp = string.Empty;
                    // The order of this list sets the order of the table rows and decides how the
                    // CAMPO cells group.
                    var materias = AppData.GetMaterias(this.view.Curso);

                    foreach (var materia in materias)
                    {
                        // Removes the words INICIAL and INTERMEDIO to get the column name in the
                        // term tables. For example, "XYZ INICIAL" becomes "XYZ " with its trailing
                        // space kept, so the column must be named exactly that.
                        var abrev = materia.abreviatura.Replace("INICIAL", string.Empty).Replace("INTERMEDIO", string.Empty);

                        // A CAMPO cell is added only when the field changes from the previous
                        // subject. Later subjects of the same field sit under that cell's row span
                        // and add one cell fewer.
                        if (campoTmp != materia.campo)
                        {
                            campoTmp = materia.campo;

                            // The span counts every subject with this field in the whole list.
                            // Three subjects in field F give a cell three rows high, so subjects
                            // of one field must come next to each other for the rows to line up.
                            c = new Cell(materias.Count(m => m.campo == materia.campo), 1);
                            c.Add(new Paragraph(materia.campo)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                            c.SetFont(fontRegular);
                            c.SetFontSize(8);
                            tblPFront.AddCell(c);
                        }

                        //Columna 6
                        c = new Cell(1, 1);
                        // Each subject row adds area, three term grades, average and "-", which is
                        // six cells. The first row of a field also gets the CAMPO cell, making
                        // seven.
                        c.Add(new Paragraph(materia.area)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        c.SetFont(fontRegular);
                        c.SetFontSize(8);
                        tblPFront.AddCell(c);

                        //Columna 7
                        c = new Cell(1, 1);
                        // A null term row gives null, then 0 after ??, and NotaLiteral prints 0 as
                        // "-". A stored grade of 72 prints as "72".
                        c.Add(new Paragraph(NotaLiteral((int?) row1?[abrev] ?? 0)).SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        c.SetFont(fontRegular);
                        c.SetFontSize(8);
                        tblPFront.AddCell(c);

                        //Columna 8
                        c = new Cell(1, 1);
                        c.Add(new Paragraph(NotaLiteral((int?) row2?[abrev] ?? 0)).SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        c.SetFont(fontRegular);
                        c.SetFontSize(8);
                        tblPFront.AddCell(c);

                        //Columna 9
                        c = new Cell(1, 1);
                        c.Add(new Paragraph(NotaLiteral((int?) row3?[abrev] ?? 0)).SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        c.SetFont(fontRegular);
                        c.SetFontSize(8);
                        tblPFront.AddCell(c);

                        //Columna 10
                        c = new Cell(1, 1);
                        // The average uses the same three grades. It shows "-" unless all three
                        // are above zero.
                        c.Add(new Paragraph(PromedioPeriodo((int?) row1?[abrev] ?? 0, (int?) row2?[abrev] ?? 0, (int?) row3?[abrev] ?? 0)).SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        c.SetFont(fontRegular);
                        c.SetFontSize(8);
                        tblPFront.AddCell(c);

                        //Columna 11
                        c = new Cell(1, 1);
                        // The last column always prints "-".
                        c.Add(new Paragraph("-").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        c.SetFont(fontRegular);
                        c.SetFontSize(8);
                        tblPFront.AddCell(c);

                        numero++;
                    }
                    #endregion DATOS TABLE

                    //Datos de Director
                    Table tblSignatures = new Table(UnitValue.CreatePercentArray(columnasFor)).SetBorder(Border.NO_BORDER);
                    tblSignatures.SetWidth(UnitValue.CreatePercentValue(100));
                    c = new Cell(1, 1);
                    c.Add(new Paragraph("PROFESOR(A)").SetTextAlignment(TextAlignment.CENTER).SetFixedLeading(10)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    c.SetFont(fontRegular);
                    c.SetFontSize(8);
                    c.SetBorder(Border.NO_BORDER);
                    tblSignatures.AddCell(c);

                    c = new Cell(1, 1);
                    c.Add(new Paragraph("").SetTextAlignment(TextAlignment.CENTER).SetFixedLeading(10)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    c.SetFont(fontRegular);
                    c.SetFontSize(8);
                    c.SetBorder(Border.NO_BORDER);
                    tblSignatures.AddCell(c);

                    c = new Cell(1, 1);
                    c.Add(new Paragraph("DIRECTOR(A)").SetTextAlignment(TextAlignment.CENTER).SetFixedLeading(10)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    c.SetFont(fontRegular);
                    c.SetFontSize(8);
                    c.SetBorder(Border.NO_BORDER);
                    tblSignatures.AddCell(c);

                    // Order matters: grade table, six empty paragraphs for vertical space, then
                    // the signature row, all in flowing layout.
                    document.Add(tblPFront);
                    document.Add(new Paragraph("")); //Incia por ello esta para dar espacio para el siguiente
                    document.Add(new Paragraph(""));
                    document.Add(new Paragraph(""));
                    document.Add(new Paragraph(""));
                    document.Add(new Paragraph(""));
                    document.Add(new Paragraph(""));
                    document.Add(tblSignatures);

                    // The QR payload is the unit's SIE, the student's ToString, level description,
                    // grade and paralelo, one per line.
                    var content = string.Format("SIE: {0},\nNCO: {1},\nNIVEL: {2},\nGRADO: {3},\nPARALELO: {4}",
                        AppData.Parametros.unidad.sie,
                        estudiante.ToString(),
                        this.view.Curso.nivel.descripcion,
                        this.view.Curso.grado,
                        this.view.Curso.paralelo);

                    var qrGenerator = new QRCodeGenerator();
                    // ECC level Q is QRCoder's error-correction setting. GetGraphic(4) draws each
                    // module as 4 by 4 pixels in a System.Drawing bitmap.
                    var qrCodeData = qrGenerator.CreateQrCode(content, QRCodeGenerator.ECCLevel.Q);
                    var qrCode = new QRCode(qrCodeData);
                    var qrCodeImage = qrCode.GetGraphic(4);

                    ImageConverter converter = new ImageConverter();
                    // ImageConverter turns the bitmap into bytes that ImageDataFactory can read.
                    Image image = new Image(iText.IO.Image.ImageDataFactory.Create((Byte[])converter.ConvertTo(qrCodeImage, typeof(Byte[]))));
                    // On the 792 by 612 page this places the image at x = 792-85-20 = 687 and y =
                    // 612-80-20 = 512. Scaled to 80 by 80, it sits in the top-right corner at an
                    // absolute position, outside the flowing layout.
                    image.SetFixedPosition(
                        pdfDocument.GetDefaultPageSize().GetWidth() - 85 - 20,
                        pdfDocument.GetDefaultPageSize().GetHeight() - 80 - 20);
                    image.ScaleAbsolute(80, 80);
                    document.Add(image);

                    // Read from the images folder under Paths.AppDataPath, so that file must exist
                    // or ImageDataFactory throws. It is placed at x = 396-195 = 201 and y =
                    // 306-157 = 149 and drawn at 20 percent opacity.
                    Image bgImage = new Image(iText.IO.Image.ImageDataFactory.Create(
                        Path.Combine(Paths.AppDataPath, "images", "school_200x315.png")));
                    bgImage.SetFixedPosition(
                        pdfDocument.GetDefaultPageSize().GetWidth() / 2 - 195F,
                        pdfDocument.GetDefaultPageSize().GetHeight() / 2 - 157F);
                    bgImage.SetOpacity(0.2f);

                    document.Add(bgImage);

                    document.Close();
                }
                // Here view is the IPreviewView parameter, which hides the field of the same name.
                // That is why the field is reached through this.view above.
                var preview = new PreviewPresenter(view);
                preview.OpenPdf(rutaArchivo);
            }
            catch (iText.Kernel.PdfException)
            {
            }
        }
        /// <summary>
        /// Forwards grid edits to the book presenter, so _bookPresenter must already be set.
        /// </summary>
        public void CellChangeValue()
        {
            _bookPresenter.OnChangeValue();
        }

        public void LoadDatos2()
        {
            // The table name comes from the course and the period id. When AppBook has no such
            // table, both dataTable and view.Data keep their previous values.
            string nameTable = AppBook.GetNameTableCentralizador(view.Curso, view.Periodo.id);

            if (AppBook.Contains(nameTable))
            {
                dataTable = AppBook.Get(nameTable);
                view.Data = dataTable;
            }
        }
        /// <summary>
        /// Writes one subject's grades into the view. The student key is built from the name parts,
        /// and the grade is chosen by the view's period.
        /// </summary>
        public void LoadNotes(CentralizadorDatos datos)
        {
            foreach (CentralizadorBoletin boletin in datos.Lista)
            {
                string estudiante;
                // When Paterno is empty, the key is "Materno Nombre"; otherwise it is "Paterno
                // Materno Nombre". For example, parts A, B and C give "A B C". The key must match
                // how the view names its rows, or SetNote finds no row.
                if (string.IsNullOrEmpty(boletin.Paterno))
                {
                    estudiante = boletin.Materno + " " + boletin.Nombre;
                }
                else
                {
                    estudiante = boletin.Paterno + " " + boletin.Materno + " " + boletin.Nombre;
                }

                // Period 1 takes Nota1 and period 2 takes Nota2. Any other id, including 0 and 3,
                // falls through to Nota3.
                if (view.Periodo.id.Equals(1))
                {
                    view.SetNote(estudiante, datos.Abreviatura, boletin.Nota1);
                }
                else if (view.Periodo.id.Equals(2))
                {
                    view.SetNote(estudiante, datos.Abreviatura, boletin.Nota2);
                }
                else
                {
                    view.SetNote(estudiante, datos.Abreviatura, boletin.Nota3);
                }
            }
        }

        /// <summary>
        /// Builds the centralizer PDF in the temp folder. It returns the path on success and an
        /// empty string on any failure.
        /// </summary>
        public string GeneratePdf()
        {
            string filePath = string.Empty;

            // Stops before any file work when the loaded parameters carry no teacher name. The
            // caller sees an empty string, the same as for a failed build.
            if (string.IsNullOrEmpty(AppData.Parametros.profesor.nombre))
            {
                view.MessageService.ShowError("El usuario que descargo el JSON, no es profesor.");
                return string.Empty;
            }

            string fileName = $"PdfPrelibreta20_{DateTime.Now.ToString("dd_MM_yyyy_HH_mm")}.pdf";
            filePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), fileName);

            // Sets the sort on the shared DefaultView, so it stays in force for other readers of
            // dataTable. ToTable(false) then makes a copy with all columns in Orden order.
            this.dataTable.DefaultView.Sort = "Orden";
            DataTable table = this.dataTable.DefaultView.ToTable(false);

            try
            {
                // Everything the generators need is packed here. TableDatos is built from the
                // sorted copy for the current period id. Campo and Area are left null for this
                // report.
                var pdfData = new PdfReportData()
                {
                    Page = AppData.PageSettingsCentralizador,
                    Logo1 = _repositoryStorage.DownloadImage("escudo_minedu.png"),
                    Logo2 = _repositoryStorage.DownloadImage("tintalafinal.jpg"),
                    Distrito = AppData.Parametros.unidad.distrito,
                    UnidadEducativa = AppData.Parametros.unidad.nombre,
                    CodigoSie = AppData.Parametros.unidad.sie,
                    Titulo = "CENTRALIZADOR  " + AppData.PeriodosLiteral[view.Periodo.id],
                    Nivel = view.Curso.nivel.descripcion,
                    Campo = null,
                    Area = null,
                    Grado = view.Curso.ToString(),
                    Profesor = AppData.Parametros.profesor.nombre,
                    Idc = AppData.Parametros.profesor.ci,
                    LugarFecha = AppData.Parametros.unidad.Lugar,
                    TableDatos = table.GetSharpTableCentralizador(view.Periodo.id)
                };

                // The UseNewReportPdf flag picks one of two generators. Both write to filePath,
                // and both report failure only by throwing into the catch below.
                if (AppData.Parametros.UseNewReportPdf)
                {
                    new CentralizadorDocument(pdfData).GeneratePdf(filePath);
                }
                else
                {
                    var pdf = new CentralizadorPdf(pdfData, filePath);
                    pdf.Compose();
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed logo download, becomes an error message and an
                // empty return value.
                view.MessageError(ex.Message, "Erro al tratar de generar el PDF del centralizador.");
                return string.Empty;
            }

            return filePath;
        }

        /// <summary>
        /// Stores the login and browser id for WaitDownloadBook and runs it through WaitDialog. The
        /// success message is shown after Show returns; an exception that escapes Show shows the
        /// error message instead.
        /// </summary>
        public void DescargarLibretas(string user, string password, Browser browser)
        {
            try
            {
                this.user = user;
                this.password = password;
                this.browser = browser.Id;

                WaitDialog.Show(WaitDownloadBook);

                view.MessageOk("La operación se realizó de forma satisfactoria.", "Obtención de prelibretas");
            }
            catch (Exception ex)
            {
                view.MessageError($"La operación no se concluyó.{Environment.NewLine}{ex.Message}", "Obtención de prelibretas");
            }
        }

        /// <summary>
        /// Merges the downloaded report files, in list order, into one PDF in the year's
        /// prelibretas folder. That folder is the parent of the per-course download folder.
        /// </summary>
        private void OrdenamientoPdf(List<string> archivos)
        {
            try
            {
                // Name layout is grado_paralelo_first three letters of the level name_file
                // count_.pdf. For example, grade 5, parallel A, level "SECUNDARIA" and 30
                // files give "5_A_SEC_30_.pdf".
                var titulo = $"{view.Curso.grado}_{view.Curso.paralelo}_{view.Curso.nivel.descripcion.Substring(0, 3)}_{archivos.Count}_.pdf";
                var dirPersonal = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), $"_{DateTime.Now.Year}", "prelibretas");
                UtilsFileInfo.OutputDir = new DirectoryInfo(dirPersonal);

                // The output document is opened before the loop, and every source is appended to
                // it.
                PdfDocument resultantDocument = new PdfDocument(new PdfWriter(Path.Combine(dirPersonal, titulo)));

                foreach (string file in archivos)
                {
                    // Paths recorded in the list but no longer on disk are skipped and not
                    // reported.
                    if (File.Exists(file))
                    {
                        PdfDocument sourceDocument = new PdfDocument(new PdfReader(file));
                        PdfMerger merger = new PdfMerger(resultantDocument);
                        // Appends every page, from 1 to the source's page count, so each student's
                        // file keeps all its pages in order.
                        merger.Merge(sourceDocument, 1, sourceDocument.GetNumberOfPages());

                        sourceDocument.Close();
                    }
                }

                // Closing the result writes the merged file. Any exception in the method is caught
                // and produces no output or message.
                resultantDocument.Close();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Runs inside WaitDialog. It logs into the site, selects the course and downloads each
        /// INSCRITO student's report into a per-course folder. Afterwards the finally block merges
        /// whatever was downloaded.
        /// </summary>
        private void WaitDownloadBook(object sender, WaitDialogEventArgs e)
        {
            var archivos = new List<string>();
            string queryFeatures;

            try
            {
                DataTable studentTable = AppBook.Get(AppBook.GetNameTableEstudiante(view.Curso));

                // The folder name is built as the first three letters of the level, then grade,
                // then paralelo. For example, "SECUNDARIA", 5 and A give "SEC_5_A". A level
                // description shorter than three characters makes Substring throw.
                var curso = $"{view.Curso.nivel.descripcion.Substring(0, 3)}_{view.Curso.grado}_{view.Curso.paralelo}";
                queryFeatures = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), $"_{DateTime.Now.Year}", "prelibretas", curso);
                UtilsFileInfo.OutputDir = new DirectoryInfo(queryFeatures);
                // UtilsFileInfo is pointed at the course folder and DeleteFiles runs there before
                // the browser starts downloading into it.
                UtilsFileInfo.DeleteFiles();

                // The static DriverUtilities settings must be assigned before LaunchBrowser,
                // because the download folder and the browser id are read from them.
                DriverUtilities.folderDownload = queryFeatures;
                DriverUtilities.browser = browser;
                DriverUtilities.LaunchBrowser();
                // Steps that must stay in this order: open urlCGA, log in, and choose a role only
                // if the login landed on urlCGG. Only then is urlCI opened.
                DriverUtilities.NavigateToURL(urlCGA);

                AppLoginPage.Login(user, password);

                if (DriverUtilities.GetURL().Equals(urlCGG))
                {
                    AppSessionPage.SelectRol(AppData.Parametros.unidad.sie);
                }

                DriverUtilities.NavigateToURL(urlCI);

                AppMenuPage.SelectUnidad();
                AppMenuPage.SelectEstudiantes();

                // Shift, level, grade and paralelo are chosen before SelectTable, so the table
                // shows this course's students.
                AppInfoEstudiantePage.SelectTurno(AppData.Parametros.unidad.turno);
                AppInfoEstudiantePage.SelectNivel(view.Curso.nivel.abreviatura);
                AppInfoEstudiantePage.SelectGrado(view.Curso.grado);
                AppInfoEstudiantePage.SelectParalelo(view.Curso.paralelo);
                AppInfoEstudiantePage.SelectTable();

                // Students are visited in Orden order, which is also the order of the merged PDF.
                this.dataTable.DefaultView.Sort = "Orden";
                DataTable table = this.dataTable.DefaultView.ToTable(false);

                foreach (DataRow row in table.Rows)
                {
                    // Find returns null when the centralizer row has no matching student. Reading
                    // estado then throws, which sends control to the catch block.
                    Estudiante student = (Estudiante)studentTable.Rows.Find(row.Field<string>("IdEstudiante"));

                    if (student.estado == Infrastructure.Enums.StudentState.INSCRITO)
                    {
                        // An empty or null file name is not recorded. Every recorded name is
                        // joined to the course folder, because that is where the browser was told
                        // to download.
                        var file = AppInfoEstudiantePage.DownloadLibreta(student);

                        if (!string.IsNullOrEmpty(file))
                        {
                            archivos.Add(Path.Combine(queryFeatures, file));
                        }
                    }
                }

                // Waits one second before returning, which lets the finally block run.
                Thread.Sleep(1000);
                return;
            }
            catch (Exception ex)
            {
                // LIMPIAMOS EL OBJECTO
                NavigateTo.Clear();

                // CERRAR EL NAVEGADOR
                DriverUtilities.Teardown();

                // Cleans up and rethrows only the message as an ApplicationException. The finally
                // block still runs afterwards.
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                // Because this sits in finally, the files collected before a failure are merged
                // too. An empty list produces no merged file.
                if (archivos.Count > 0)
                {
                    OrdenamientoPdf(archivos);
                }

                // LIMPIAMOS EL OBJECTO
                NavigateTo.Clear();

                // CERRAR EL NAVEGADOR
                DriverUtilities.Teardown();
            }
        }

        /// <summary>
        /// Same flow as DescargarLibretas, but the handler enters grades instead of downloading
        /// reports.
        /// </summary>
        public void LlenarAcademico(string user, string password, Browser browser)
        {
            try
            {
                this.user = user;
                this.password = password;
                this.browser = browser.Id;

                WaitDialog.Show(WaitLlenarAcademico);

                view.MessageOk("La operación se realizó de forma satisfactoria.", "Obtención de prelibretas");
            }
            catch (Exception ex)
            {
                view.MessageError($"La operación no se concluyó.{Environment.NewLine}{ex.Message}", "Obtención de prelibretas");
            }
        }

        /// <summary>
        /// Logs in and selects the course in the same order as WaitDownloadBook, then enters and
        /// saves each INSCRITO student's grades. It sets no download folder before launching, only
        /// the browser.
        /// </summary>
        private void WaitLlenarAcademico(object sender, WaitDialogEventArgs e)
        {
            try
            {
                DataTable studentTable = AppBook.Get(AppBook.GetNameTableEstudiante(view.Curso));

                DriverUtilities.browser = browser;
                DriverUtilities.LaunchBrowser();
                DriverUtilities.NavigateToURL(urlCGA);

                AppLoginPage.Login(user, password);

                if (DriverUtilities.GetURL().Equals(urlCGG))
                {
                    AppSessionPage.SelectRol(AppData.Parametros.unidad.sie);
                }

                DriverUtilities.NavigateToURL(urlCI);

                AppMenuPage.SelectUnidad();
                AppMenuPage.SelectEstudiantes();

                AppInfoEstudiantePage.SelectTurno(AppData.Parametros.unidad.turno);
                AppInfoEstudiantePage.SelectNivel(view.Curso.nivel.abreviatura);
                AppInfoEstudiantePage.SelectGrado(view.Curso.grado);
                AppInfoEstudiantePage.SelectParalelo(view.Curso.paralelo);
                AppInfoEstudiantePage.SelectTable();

                this.dataTable.DefaultView.Sort = "Orden";
                DataTable table = this.dataTable.DefaultView.ToTable(false);
                // The subject list for the level must be loaded before SetNotas is called for any
                // student.
                AppInfoEstudiantePage.LoadMaterias(view.Curso.nivel.abreviatura);

                // Iterates dataTable in its own row order, not through the sorted copy made just
                // above.
                foreach (DataRow row in this.dataTable.Rows)
                {
                    Estudiante estudiante = (Estudiante)studentTable.Rows.Find(row.Field<string>("IdEstudiante"));
                    // The grade record is built for every row, including students not in state
                    // INSCRITO. A subject column holding DBNull therefore throws here even for a
                    // student who is skipped.
                    CentralizadorEx centralizadorEx = GetCentralizador(row);

                    if (estudiante.estado == Infrastructure.Enums.StudentState.INSCRITO)
                    {
                        // Save is clicked only when SetNotas returns true. The 500 ms and 2000 ms
                        // pauses around the click are fixed waits.
                        if (AppInfoEstudiantePage.SetNotas(centralizadorEx))
                        {
                            Thread.Sleep(500);
                            AppInfoEstudiantePage.ClickSaveButton();
                            Thread.Sleep(2000);
                        }
                    }
                }

                Thread.Sleep(1000);
                // After all students are saved, the centralizer is downloaded once.
                AppInfoEstudiantePage.DownloadCentralizer();
                Thread.Sleep(2000);
                return;
            }
            catch (Exception ex)
            {
                // LIMPIAMOS EL OBJECTO
                NavigateTo.Clear();

                // CERRAR EL NAVEGADOR
                DriverUtilities.Teardown();

                throw new ApplicationException(ex.Message);
            }
            finally
            {
                // LIMPIAMOS EL OBJECTO
                NavigateTo.Clear();

                // CERRAR EL NAVEGADOR
                DriverUtilities.Teardown();
            }
        }

        /// <summary>
        /// Copies one centralizer row into a CentralizadorEx. Notas maps each subject's full
        /// abbreviation to the int in the column named by the stripped abbreviation.
        /// </summary>
        private CentralizadorEx GetCentralizador(DataRow row)
        {
            var materias = AppData.GetMaterias(view.Curso);

            CentralizadorEx centralizadorEx = new CentralizadorEx
            {
                Paterno = row.Field<string>("apellidoPaterno"),
                Materno = row.Field<string>("apellidoMaterno"),
                Nombres = row.Field<string>("nombres"),
                Notas = new Dictionary<string, int>()
            };

            foreach (var materia in materias)
            {
                // For a technical unit whose level is exactly "SECUNDARIA COMUNITARIA VOCACIONAL",
                // the two listed technical subjects are left out of Notas. All other cases add
                // every subject.
                if (AppData.Parametros.unidad.tecnico && view.Curso.nivel.descripcion.Equals("SECUNDARIA COMUNITARIA VOCACIONAL"))
                {
                    if (materia.abreviatura != "TÉCNICA TEC. DISEÑO Y VISUALIZACIÓN GRÁFICA" && materia.abreviatura != "TÉCNICA TEC. INFORMÁTICA")
                    {
                        var abrev = materia.abreviatura.Replace("INICIAL", string.Empty).Replace("INTERMEDIO", string.Empty);
                        // row.Field<int> throws when the column holds DBNull. Notas.Add throws
                        // when two subjects share the same full abbreviation.
                        centralizadorEx.Notas.Add(materia.abreviatura, row.Field<int>(abrev));
                    }
                }
                else
                {
                    var abrev = materia.abreviatura.Replace("INICIAL", string.Empty).Replace("INTERMEDIO", string.Empty);
                    centralizadorEx.Notas.Add(materia.abreviatura, row.Field<int>(abrev));
                }
            }

            return centralizadorEx;
        }

        /// <summary>
        /// Returns the centralizer table for one term of the current course. AppBook.Get is given
        /// the name built from the course and that term number.
        /// </summary>
        private DataTable GetDataTable(int bimestre)
        {
            return AppBook.Get(AppBook.GetNameTableCentralizador(view.Curso, bimestre));
        }

        /// <summary>
        /// Writes one landscape page per student of the course into one temp PDF, in Orden order.
        /// It returns the path, or a string starting with "Error" when iText throws, so callers
        /// must check that prefix rather than an empty string.
        /// </summary>
        public string PreBookPdf()
        {
            DataTable dataTableS = AppBook.Get(AppBook.GetNameTableEstudiante(view.Curso));
            // The sort applies to the shared student table's DefaultView. ToTable gives the sorted
            // copy that the loop reads.
            dataTableS.DefaultView.Sort = "Orden";

            DataTable dataTable = dataTableS.DefaultView.ToTable();

            DataTable table1 = GetDataTable(1);
            DataTable table2 = GetDataTable(2);
            DataTable table3 = GetDataTable(3);

            float sangria = Util.MillimetersToPoints(45);
            float margenSuperior;
            float margenInferior;
            float margenIzquierdo;
            float margenDerecho;

            margenSuperior = Util.MillimetersToPoints(10);
            margenInferior = Util.MillimetersToPoints(10);
            margenIzquierdo = Util.MillimetersToPoints(10);
            margenDerecho = Util.MillimetersToPoints(10);

            PdfFont fontBold = PdfFontFactory.CreateFont(iText.IO.Font.Constants.StandardFonts.TIMES_BOLD);
            PdfFont fontRegular = PdfFontFactory.CreateFont(iText.IO.Font.Constants.StandardFonts.TIMES_ROMAN);
            SolidBorder solidBorder = new SolidBorder(1.5f);
            string rutaArchivo;

            // The name only goes down to the minute. Two reports made in the same minute write to
            // the same temp file.
            string fn = $"PdfPrelibreta20_{DateTime.Now.ToString("dd_MM_yyyy_HH_mm")}.pdf";
            rutaArchivo = Path.Combine(Path.GetTempPath(), fn);

            var stream1 = _repositoryStorage.DownloadImage("escudo_minedu.png");
            var stream2 = _repositoryStorage.DownloadImage("tintalafinal.jpg");
            string textPamphlet = piePeriodo[view.Periodo.id];

            try
            {
                using (PdfWriter pdfWriter = new PdfWriter(rutaArchivo))
                using (PdfDocument pdfDocument = new PdfDocument(pdfWriter))
                {
                    PdfDocumentInfo info = pdfDocument.GetDocumentInfo();
                    info.SetTitle("REPORTE DE MATERIAS APROBADAS Y REPROBADAS");
                    info.SetAuthor($"Sistema de Prelibretas Copyright {DateTime.Now.Year}");
                    info.SetSubject("REPORTE DE MATERIAS APROBADAS Y REPROBADAS");
                    info.SetKeywords("Reporte, Materias, Aprobadas, Reprobadas, Prelibreta");
                    info.SetCreator("Prelibreta");

                    // Evento
                    HeaderPrelibreta handler = new HeaderPrelibreta(stream1.ToArray(), stream2.ToArray(), AppData.Parametros.unidad, view.Curso);
                    pdfDocument.AddEventHandler(PdfDocumentEvent.START_PAGE, (IEventHandler) handler);

                    // Passing false keeps laid-out pages in memory until document.Close instead of
                    // flushing them as each one fills.
                    iText.Layout.Document document = new iText.Layout.Document(pdfDocument, PageSize.LETTER.Rotate(), false);
                    document.SetMargins(sangria, margenSuperior, margenInferior, margenIzquierdo);

                    var columnasTit = new ArrayList { 23F, 23F, 9F, 9F, 9F, 9F, 18F }.ToArray(typeof(float)) as Single[];
                    var columnasFor = new ArrayList { 33F, 34F, 33F }.ToArray(typeof(float)) as Single[];

                    // total and index1 let the loop tell the last student apart, so no page break
                    // is added after that student.
                    var total = dataTable.Rows.Count;
                    var index1 = 0;

                    foreach (DataRow row in dataTable.Rows)
                    {
                        index1++;
                        // Each row of the sorted copy is cast to Estudiante to read rude and the
                        // display name.
                        Estudiante student = (Estudiante)row;
                        // Each student is looked up by rude in all three term tables. A student
                        // missing from any of them gets a null row here, read below as grade 0.
                        DataRow row1c = table1.Rows.Find(row["IdEstudiante"]);
                        DataRow row2c = table2.Rows.Find(row["IdEstudiante"]);
                        DataRow row3c = table3.Rows.Find(row["IdEstudiante"]);

                        // A new table is built for each student with the same seven-column grid
                        // and header as PrintPreBookByStudent. The rules for that grid apply here
                        // too.
                        Table tblPFront = new Table(UnitValue.CreatePercentArray(columnasTit));
                        tblPFront.SetWidth(UnitValue.CreatePercentValue(100));
                        tblPFront.SetSkipFirstHeader(false);

                        //OBTENCION DE DATOS DEL CENTRALIZADOR
                        #region TABLA
                        //Columna 1
                        Cell c = new Cell();
                        c.Add(new Paragraph("RUDE: " + student.rude));
                        c.SetFont(fontBold);
                        c.SetFontSize(8);
                        c.SetBorderRight(Border.NO_BORDER);
                        tblPFront.AddCell(c);

                        //Columna 2
                        c = new Cell(1, 4);
                        c.Add(new Paragraph("NOMBRE ESTUDIANTE: " + student.ToString()));
                        c.SetFont(fontBold);
                        c.SetFontSize(8);
                        c.SetBorderRight(Border.NO_BORDER);
                        c.SetBorderLeft(Border.NO_BORDER);
                        tblPFront.AddCell(c);

                        //Columna 3
                        c = new Cell(1, 2);
                        c.Add(new Paragraph("CURSO: " + view.Curso.grado + " \"" + view.Curso.paralelo).SetTextAlignment(TextAlignment.RIGHT));
                        c.SetFont(fontBold);
                        c.SetFontSize(8);
                        c.SetBorderLeft(Border.NO_BORDER);
                        tblPFront.AddCell(c);

                        //Columna 4
                        c = new Cell(1, 7);
                        c.Add(new Paragraph("CALIFICACIONES").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        c.SetFont(fontBold);
                        c.SetFontSize(8);
                        tblPFront.AddCell(c);

                        //Columna 5
                        c = new Cell(3, 1);
                        c.Add(new Paragraph("CAMPO").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        c.SetFont(fontBold);
                        c.SetFontSize(8);
                        tblPFront.AddCell(c);

                        //Columna 6
                        c = new Cell(3, 1);
                        c.Add(new Paragraph("AREA").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        c.SetFont(fontBold);
                        c.SetFontSize(8);
                        tblPFront.AddCell(c);

                        //Columna 7
                        c = new Cell(1, 5);
                        c.Add(new Paragraph("BIMESTRE").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        c.SetFont(fontBold);
                        c.SetFontSize(8);
                        tblPFront.AddCell(c);

                        //Columna 8
                        c = new Cell(2, 1);
                        c.Add(new Paragraph("PR. AC.").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        c.SetFont(fontBold);
                        c.SetFontSize(8);
                        tblPFront.AddCell(c);

                        //Columna 9
                        c = new Cell(2, 1);
                        c.Add(new Paragraph("PR. TA.").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        c.SetFont(fontBold);
                        c.SetFontSize(8);
                        tblPFront.AddCell(c);

                        //Columna 10
                        c = new Cell(2, 1);
                        c.Add(new Paragraph("PR. SER.").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        c.SetFont(fontBold);
                        c.SetFontSize(8);
                        tblPFront.AddCell(c);

                        //Columna 11
                        c = new Cell(1, 2);
                        c.Add(new Paragraph("PR. PROP. HUM Y PRO.").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        c.SetFont(fontBold);
                        c.SetFontSize(8);
                        tblPFront.AddCell(c);

                        //Columna 12
                        c = new Cell(1, 1);
                        c.Add(new Paragraph("INICIAL").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        c.SetFont(fontBold);
                        c.SetFontSize(8);
                        tblPFront.AddCell(c);

                        //Columna 13
                        c = new Cell(1, 1);
                        c.Add(new Paragraph("INTERMEDIO").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        c.SetFont(fontBold);
                        c.SetFontSize(8);
                        tblPFront.AddCell(c);
                        #endregion TABLA

                        #region DATOS TABLE
                        var numero = 0;
                        var campoTmp = string.Empty;
                        var materias = AppData.GetMaterias(view.Curso);

                        foreach (var materia in materias)
                        {
                            var abrev = materia.abreviatura.Replace("INICIAL", string.Empty).Replace("INTERMEDIO", string.Empty);

                            if (campoTmp != materia.campo)
                            {
                                campoTmp = materia.campo;

                                c = new Cell(materias.Count(m => m.campo == materia.campo), 1);
                                c.Add(new Paragraph(materia.campo)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                                c.SetFont(fontRegular);
                                c.SetFontSize(8);
                                tblPFront.AddCell(c);
                            }

                            //Columna 6
                            c = new Cell(1, 1);
                            c.Add(new Paragraph(materia.area)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                            c.SetFont(fontRegular);
                            c.SetFontSize(8);
                            tblPFront.AddCell(c);

                            //Columna 7
                            c = new Cell(1, 1);
                            c.Add(new Paragraph(NotaLiteral((int?) row1c?[abrev] ?? 0)).SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                            c.SetFont(fontRegular);
                            c.SetFontSize(8);
                            tblPFront.AddCell(c);

                            //Columna 8
                            c = new Cell(1, 1);
                            c.Add(new Paragraph(NotaLiteral((int?) row2c?[abrev] ?? 0)).SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                            c.SetFont(fontRegular);
                            c.SetFontSize(8);
                            tblPFront.AddCell(c);

                            //Columna 9
                            c = new Cell(1, 1);
                            c.Add(new Paragraph(NotaLiteral((int?) row3c?[abrev] ?? 0)).SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                            c.SetFont(fontRegular);
                            c.SetFontSize(8);
                            tblPFront.AddCell(c);

                            //Columna 10
                            c = new Cell(1, 1);
                            c.Add(new Paragraph(PromedioPeriodo((int?) row1c?[abrev] ?? 0, (int?) row2c?[abrev] ?? 0, (int?) row3c?[abrev] ?? 0)).SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                            c.SetFont(fontRegular);
                            c.SetFontSize(8);
                            tblPFront.AddCell(c);

                            //Columna 11
                            c = new Cell(1, 1);
                            c.Add(new Paragraph("-").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                            c.SetFont(fontRegular);
                            c.SetFontSize(8);
                            tblPFront.AddCell(c);

                            numero++;
                        }
                        #endregion DATOS TABLE

                        //Datos de Director
                        Table tblSignatures = new Table(UnitValue.CreatePercentArray(columnasFor)).SetBorder(Border.NO_BORDER);
                        tblSignatures.SetWidth(UnitValue.CreatePercentValue(100));
                        c = new Cell(1, 1);
                        c.Add(new Paragraph("PROFESOR(A)").SetTextAlignment(TextAlignment.CENTER).SetFixedLeading(10)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        c.SetFont(fontRegular);
                        c.SetFontSize(8);
                        c.SetBorder(Border.NO_BORDER);
                        tblSignatures.AddCell(c);

                        c = new Cell(1, 1);
                        c.Add(new Paragraph("").SetTextAlignment(TextAlignment.CENTER).SetFixedLeading(10)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        c.SetFont(fontRegular);
                        c.SetFontSize(8);
                        c.SetBorder(Border.NO_BORDER);
                        tblSignatures.AddCell(c);

                        c = new Cell(1, 1);
                        c.Add(new Paragraph("DIRECTOR(A)").SetTextAlignment(TextAlignment.CENTER).SetFixedLeading(10)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        c.SetFont(fontRegular);
                        c.SetFontSize(8);
                        c.SetBorder(Border.NO_BORDER);
                        tblSignatures.AddCell(c);

                        document.Add(tblPFront);
                        document.Add(new Paragraph("")); //Incia por ello esta para dar espacio para el siguiente
                        document.Add(new Paragraph(""));
                        document.Add(new Paragraph(""));
                        document.Add(new Paragraph(""));
                        document.Add(new Paragraph(""));
                        document.Add(new Paragraph(""));
                        document.Add(tblSignatures);

                        var content = string.Format("SIE: {0},\nNCO: {1},\nNIVEL: {2},\nGRADO: {3},\nPARALELO: {4}",
                            AppData.Parametros.unidad.sie,
                            student.ToString(),
                            view.Curso.nivel.descripcion,
                            view.Curso.grado,
                            view.Curso.paralelo);

                        var qrGenerator = new QRCodeGenerator();
                        var qrCodeData = qrGenerator.CreateQrCode(content, QRCodeGenerator.ECCLevel.Q);
                        var qrCode = new QRCode(qrCodeData);
                        var qrCodeImage = qrCode.GetGraphic(4);

                        ImageConverter converter = new ImageConverter();
                        Image image = new Image(iText.IO.Image.ImageDataFactory.Create((Byte[])converter.ConvertTo(qrCodeImage, typeof(Byte[]))));
                        // The QR and background positions use the default page size for every
                        // page, so each student's page gets them at the same spot.
                        image.SetFixedPosition(
                            pdfDocument.GetDefaultPageSize().GetWidth() - 85 - 20,
                            pdfDocument.GetDefaultPageSize().GetHeight() - 80 - 20);
                        image.ScaleAbsolute(80, 80);
                        document.Add(image);

                        Image bgImage = new Image(iText.IO.Image.ImageDataFactory.Create(
                            Path.Combine(Paths.AppDataPath, "images", "school_200x315.png")));
                        bgImage.SetFixedPosition(
                            pdfDocument.GetDefaultPageSize().GetWidth() / 2 - 195F,
                            pdfDocument.GetDefaultPageSize().GetHeight() / 2 - 157F);
                        bgImage.SetOpacity(0.2f);

                        document.Add(bgImage);

                        // For 3 students, page breaks follow the 1st and 2nd only, so the file
                        // ends without a blank trailing page.
                        if (index1 != total)
                        {
                            document.Add(new AreaBreak(iText.Layout.Properties.AreaBreakType.NEXT_PAGE));
                        }
                    }

                    document.Close();
                }

                // The path is returned after the using block has closed the document, so the file
                // is complete when the caller opens it.
                return rutaArchivo;
            }
            catch (iText.Kernel.PdfException ex)
            {
                return "Error" + ex.Message;
            }
        }

        /// <summary>
        /// Turns a grade into display text. 0, which also stands for a missing row, becomes "-";
        /// any other value, for example 85, prints as "85".
        /// </summary>
        private string NotaLiteral(int value)
        {
            if (value.Equals(0))
            {
                return "-";
            }

            return value.ToString();
        }

        /// <summary>
        /// Averages three grades and rounds to a whole number. For 60, 61 and 61 the average is 182
        /// / 3 = 60.67, which prints as "61". If any grade is 0 or less, the result is "-".
        /// </summary>
        private string PromedioPeriodo(int nota1, int nota2, int nota3)
        {
            if (nota1 > 0 && nota2 > 0 && nota3 > 0)
            {
                // A sum of integers divided by 3 has a fraction of 0, 1/3 or 2/3, so the midpoint
                // rule never decides the result.
                var promedio = Math.Round(((nota1 + nota2 + nota3) / 3.0), 0, MidpointRounding.AwayFromZero);
                return promedio.ToString();
            }

            return "-";
        }
    }
}
