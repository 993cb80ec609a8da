/*
 * Presenter for the initial-level grade summary screen, tying the grid view to the in-memory
 * AppBook tables, the storage and note-table repositories, the PDF builders and the browser
 * automation. The constructor registers itself with the view and calls LoadDatos2, which puts the
 * current course-and-period table into librefin. Every later step depends on that: saving, summary
 * printing and both portal tasks read librefin. Report cards for one student or for the whole
 * class are built from the three centralizer tables of types 1 to 3 and written to a dated temp
 * file. DescargarLibretas and LlenarAcademico store the login data in fields and run Task or Task2
 * under a wait dialog, and those callbacks read the stored values back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using JALVIVIK.Controllers;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Infrastructure;
using JALVIVIK.Infrastructure.Enums;
using JALVIVIK.Infrastructure.WaitWindow;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Models.RPAFramework.Common;
using JALVIVIK.Models.RPAFramework.PageRepository;
using static JALVIVIK.Models.RPAFramework.PageRepository.NavigateTo;
using JALVIVIK.Presentation.Views;
using JALVIVIK.Presentation.Views.ViewContracts;
using DevComponents.DotNetBar.SuperGrid;
using iText.IO.Font;
using iText.IO.Image;
using iText.Kernel;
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
using QuestPDF.Fluent;
using Document = iText.Layout.Document;
using Image = iText.Layout.Element.Image;
using Table = iText.Layout.Element.Table;
using Text = iText.Layout.Element.Text;

namespace JALVIVIK.Presentation.Presenters
{
    /// <summary>
    /// Has no state of its own besides the view, repositories, the loaded table and the portal
    /// login data; everything else is read from AppData and AppBook on each call.
    /// </summary>
    public class CentralizerInicialPresenter
    {
        #region Properties


        /// <summary>
        /// Its Curso and Periodo choose which AppBook tables are read, and its Rows and Data are
        /// the grid bound to librefin.
        /// </summary>
        private readonly ICentralizerInicialControl view;
        private readonly IStorageRepository _storageRepository;
        /// <summary>
        /// Set from outside through bookPresenter; CellChangeValue calls into it, so it must be
        /// assigned before the grid reports edits.
        /// </summary>
        private CentralizerBookInicialPresenter _bookInicialPresenter;
        /// <summary>
        /// The login data and browser id are kept in fields because Task and Task2 only receive the
        /// wait-dialog sender and event args.
        /// </summary>
        private string user;
        private string password;
        private string browser_id;
        /// <summary>
        /// The centralizer table for the current course and period; it is shared by the grid,
        /// SaveData2, GeneratePdf, Task and Task2, and stays null until LoadDatos2 finds it.
        /// </summary>
        private DataTable librefin;
        /// <summary>
        /// The AppBook key of librefin; SaveData2 also uses it as the Id of the stored NoteTable.
        /// </summary>
        private string nameTableCentralizadorInicial;
        private readonly ICursoMateriaRepository _cursoMateriaRepository;
        private readonly System.Drawing.Font _font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        private readonly string[] _literal1 = { string.Empty, "EDUCACIÓN INICIAL EN FAMILIA", "EDUCACIÓN PRIMARIA COMUNITARIA VOCACIONAL", "EDUCACIÓN SECUNDARIA COMUNITARIA PRODUCTIVA" };
        private readonly INoteTableRepository _noteTableRepository;
        #endregion



        /// <summary>
        /// The view must already carry Curso and Periodo, because LoadDatos2 runs at the end of the
        /// constructor and reads both.
        /// </summary>
        public CentralizerInicialPresenter(ICentralizerInicialControl view)
        {
            this.view = view;
            // Registers this presenter before any data is bound, so the view can call back as soon
            // as LoadDatos2 sets view.Data.
            this.view.SetController(this);
            _storageRepository = RepositoryFactory.GetStorageRepository();
            _cursoMateriaRepository = RepositoryFactory.GetCursoMateriaRepository();
            _noteTableRepository = RepositoryFactory.GetNoteTableRepository();
            LoadDatos2();
        }


        /// <summary>
        /// Assigned after construction; CellChangeValue reads it.
        /// </summary>
        public CentralizerBookInicialPresenter bookPresenter
        {
            get => _bookInicialPresenter;
            set => _bookInicialPresenter = value;
        }
        /// <summary>
        /// UpdateButtons, Undo and Redo only forward to the view; the presenter keeps no state for
        /// them.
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
        #region Public Methods

        /// <summary>
        /// Builds a one-page report card for the grid row at index and opens it in a preview; the
        /// parameter view is the preview target and hides the field, which is why the grid is
        /// reached through this.view.
        /// </summary>
        public void PrintPreBookByStudent(IPreviewView view, int index)
        {
            var gridRow = this.view.Rows[index] as GridRow;
            // Rows.Find searches the primary key, so the student table must be keyed on the ci
            // value; when no student matches, the method returns without writing a file.
            var estudiante = (Estudiante)AppBook.Get(AppBook.GetNameTableEstudiante(this.view.Curso)).Rows.Find(gridRow["IdEstudiante"].Value);
            if (estudiante == null)
            {
                return;
            }
            // Tables 1, 2 and 3 are the centralizers whose "nota" values fill the P1, P2 and P3
            // columns of the card.
            var table1 = GetTable(1);
            var table2 = GetTable(2);
            var table3 = GetTable(3);

            // The same ci value is the key in all three note tables and in the student table.
            var rowGrado = table1.Rows.Find(gridRow["IdEstudiante"].Value);
            var rowArea = table2.Rows.Find(gridRow["IdEstudiante"].Value);
            var rowProfesor = table3.Rows.Find(gridRow["IdEstudiante"].Value);

            // A 45 mm top margin leaves space for the header that the END_PAGE handler draws; the
            // other three margins are 10 mm.
            var topMargin = Util.MillimetersToPoints(45);
            var vertical = Util.MillimetersToPoints(10);


            var helveticaBold = PdfFontFactory.CreateFont(FontConstants.HELVETICA_BOLD);
            var timesRoman = PdfFontFactory.CreateFont(FontConstants.TIMES_ROMAN);

            var soli = new SolidBorder(1.5f);

            DateTime fecha = DateTime.Now;
            // The name only carries the day, so every card or class file printed on the same day
            // goes to the same temp path and replaces the previous one.
            string nombre = $"libreta_{fecha.ToString("dd_MM_yyyy")}.pdf";
            var tempPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), nombre);
            // Both header images come from the storage repository and are passed to the header
            // handler as byte arrays.
            var result = _storageRepository.DownloadImage("ImageHeader1.png");
            var result2 = _storageRepository.DownloadImage("ImageHeader2.png");

            try
            {
                // The using blocks dispose the writer and the PDF document; document.Close inside
                // them flushes the page first.
                using (var writer = new PdfWriter(tempPath))
                using (var pdf = new PdfDocument(writer))
                {
                    PdfDocumentInfo info = pdf.GetDocumentInfo();
                    info.SetTitle("PRELIBRETA INICIAL");
                    info.SetAuthor("CENTRALIZADOR PAE PRO " + DateTime.Now.Year);
                    info.SetSubject("CENTRALIZADORES INICIAL DIGITALES");
                    info.SetKeywords("centralizador digital inicial");
                    info.SetCreator("PAE PRO");
                    // Registered for END_PAGE, so the header is drawn on each page as that page is
                    // finished.
                    var headerHandler = new HeaderPrelibreta2(result.ToArray(), result2.ToArray(), AppData.Parametros.unidad,
                        this.view.Curso);
                    pdf.AddEventHandler(PdfDocumentEvent.END_PAGE, headerHandler);


                    // Letter size turned to landscape; the QR and watermark positions below are
                    // worked out from this page size.
                    var document = new Document(pdf, PageSize.LETTER.Rotate());

                    document.SetMargins(topMargin, vertical, vertical, vertical);

                    // Four equal columns of 25 percent: the first holds labels and subjects, the
                    // other three hold P1 to P3.
                    float[] columnWidths = new ArrayList() { 25f, 25f, 25f, 25f }.ToArray(typeof(float)) as float[];
                    float[] columnWidths2 = new[] { 33f, 34f, 33f };


                    // Cells fill the four columns row by row: RUDE (1) + name (2) + course (1);
                    // the title (4); EVALUACIONES (1, spanning two rows) + PERIODOS BIMESTRALES
                    // (3); P1, P2, P3 (3, since column one is still taken); subjects + three notes
                    // (4).
                    var table5 = new Table(UnitValue.CreatePercentArray(columnWidths));
                    table5.SetWidth(UnitValue.CreatePercentValue(100));
                    table5.SetSkipFirstHeader(false);

                    var cell = new Cell();
                    cell.Add(new Paragraph("RUDE: " + estudiante.rude));
                    cell.SetFont(helveticaBold).SetFontSize(8);
                    // Inner borders are removed between the RUDE, name and course cells so the
                    // first row reads as one band.
                    cell.SetBorderRight(Border.NO_BORDER);
                    table5.AddCell(cell);
                    cell = new Cell(1, 2);
                    cell.Add(new Paragraph("Apellidos y Nombres: " + estudiante.ToString()));
                    cell.SetFont(helveticaBold).SetFontSize(8);
                    cell.SetBorderRight(Border.NO_BORDER);
                    cell.SetBorderLeft(Border.NO_BORDER);
                    table5.AddCell(cell);
                    cell = new Cell();
                    cell.Add(new Paragraph("Curso: " + this.view.Curso.grado + '-' + this.view.Curso.paralelo).SetTextAlignment(TextAlignment.RIGHT));
                    cell.SetFont(helveticaBold).SetFontSize(8);
                    cell.SetBorderLeft(Border.NO_BORDER);
                    table5.AddCell(cell);
                    cell = new Cell(1, 4);
                    cell.Add(new Paragraph("CENTRALIZADOR DE NOTAS").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    cell.SetFont(helveticaBold).SetFontSize(8);
                    table5.AddCell(cell);

                    // Spans two rows, so the next row only needs the three period cells.
                    cell = new Cell(2, 1);
                    cell.Add(new Paragraph("EVALUACIONES").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    cell.SetFont(helveticaBold).SetFontSize(8);
                    table5.AddCell(cell);

                    cell = new Cell(1, 3);
                    cell.Add(new Paragraph("PERIODOS BIMESTRALES").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    cell.SetFont(helveticaBold).SetFontSize(8);
                    table5.AddCell(cell);





                    cell = new Cell();
                    cell.Add(new Paragraph("P1").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    cell.SetFont(helveticaBold).SetFontSize(8);
                    table5.AddCell(cell);
                    cell = new Cell();
                    cell.Add(new Paragraph("P2").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    cell.SetFont(helveticaBold).SetFontSize(8);
                    table5.AddCell(cell);
                    cell = new Cell();
                    cell.Add(new Paragraph("P3").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    cell.SetFont(helveticaBold).SetFontSize(8);
                    table5.AddCell(cell);

                    // Each assigned subject adds its campo in bold, a blank line, its area and
                    // another blank line to one paragraph; with no subjects the cell stays empty.
                    var materiasAsignadas = AppData.GetMaterias(this.view.Curso);
                    var paragraph = new Paragraph();
                    foreach (var cursoMateria in materiasAsignadas)
                    {
                        paragraph.Add(new Text(cursoMateria.campo).SetFont(helveticaBold));
                        paragraph.Add(Environment.NewLine);
                        paragraph.Add(Environment.NewLine);
                        paragraph.Add(new Text(cursoMateria.area));
                        paragraph.Add(Environment.NewLine);
                        paragraph.Add(Environment.NewLine);
                    }

                    cell = new Cell();
                    cell.Add(paragraph).SetTextAlignment(TextAlignment.JUSTIFIED).SetVerticalAlignment(VerticalAlignment.TOP);
                    cell.SetFont(timesRoman).SetFontSize(8);
                    table5.AddCell(cell);
                    cell = new Cell();
                    // Field<string> gives null for a DBNull note, ?. gives null for a student
                    // with no row in that period's table, and the ?? turns either into an empty
                    // cell.
                    cell.Add(new Paragraph(rowGrado?.Field<string>("Promedio") ?? string.Empty).SetTextAlignment(TextAlignment.JUSTIFIED)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    cell.SetFont(timesRoman).SetFontSize(8);
                    table5.AddCell(cell);
                    cell = new Cell();
                    cell.Add(new Paragraph(rowArea?.Field<string>("Promedio") ?? string.Empty).SetTextAlignment(TextAlignment.JUSTIFIED)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    cell.SetFont(timesRoman).SetFontSize(8);
                    table5.AddCell(cell);
                    cell = new Cell();
                    cell.Add(new Paragraph(rowProfesor?.Field<string>("Promedio") ?? string.Empty).SetTextAlignment(TextAlignment.JUSTIFIED)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    cell.SetFont(timesRoman).SetFontSize(8);
                    table5.AddCell(cell);



                    // Signature row with three borderless columns of 33, 34 and 33 percent, which
                    // add up to the full width.
                    var table4 = new Table(UnitValue.CreatePercentArray(columnWidths2));
                    table4.SetBorder(Border.NO_BORDER);
                    table4.SetWidth(UnitValue.CreatePercentValue(100));

                    cell = new Cell(1, 1);
                    cell.Add(new Paragraph("Prof. de curso/tutor").SetTextAlignment(TextAlignment.CENTER).SetFixedLeading(10f)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    cell.SetFont(timesRoman).SetFontSize(8).SetBorder(Border.NO_BORDER);
                    table4.AddCell(cell);

                    cell = new Cell(1, 1);
                    cell.Add(new Paragraph("Director(a)").SetTextAlignment(TextAlignment.CENTER).SetFixedLeading(10f)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    cell.SetFont(timesRoman).SetFontSize(8).SetBorder(Border.NO_BORDER);
                    table4.AddCell(cell);

                    cell = new Cell(1, 1);
                    cell.Add(new Paragraph("Padre / Madre / Tutor").SetTextAlignment(TextAlignment.CENTER).SetFixedLeading(10f)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    cell.SetFont(timesRoman).SetFontSize(8).SetBorder(Border.NO_BORDER);
                    table4.AddCell(cell);



                    document.Add(table5);
                    // The six empty paragraphs push the signature row down below the grade table.
                    document.Add(new Paragraph(string.Empty));
                    document.Add(new Paragraph(string.Empty));
                    document.Add(new Paragraph(string.Empty));
                    document.Add(new Paragraph(string.Empty));
                    document.Add(new Paragraph(string.Empty));
                    document.Add(new Paragraph(string.Empty));
                    document.Add(table4);

                    // The QR payload is five key=value lines joined by \n: SIE code, the student's
                    // ToString text, level description, grade and parallel.
                    string part1 = String.Format(
                                    "SIE={0}\nCI={1}\nNIVEL={2}\nGRADO={3}\nPARALELO={4}",
                                    AppData.Parametros.unidad.sie,
                                    estudiante.ToString(),
                                    this.view.Curso.nivel.descripcion,
                                    this.view.Curso.grado,
                                    this.view.Curso.paralelo);

                    QRCodeGenerator qrGenerator = new QRCodeGenerator();
                    // ECC level Q lets a QR reader recover about a quarter of damaged modules.
                    QRCodeData qrCodeData = qrGenerator.CreateQrCode(part1, QRCodeGenerator.ECCLevel.Q);
                    QRCoder.QRCode qrCode = new QRCoder.QRCode(qrCodeData);

                    // GetGraphic(4) draws 4 pixels per module; ImageConverter turns the bitmap
                    // into bytes that iText can load.
                    System.Drawing.Bitmap qrCodeImage = qrCode.GetGraphic(4);

                    var converter = new System.Drawing.ImageConverter();
                    Image qrImage = new Image(ImageDataFactory.Create((byte[])converter.ConvertTo(qrCodeImage, typeof(byte[]))));
                    // iText measures from the bottom-left corner: on landscape letter, 792 by 612
                    // pt, x = 792 - 105 = 687 and y = 612 - 100 = 512, so the 80 pt square ends 25
                    // pt from the right edge and 20 pt from the top.
                    qrImage.SetFixedPosition(
                        pdf.GetDefaultPageSize().GetWidth() - 85 - 20,
                        pdf.GetDefaultPageSize().GetHeight() - 85 + 5 - 20);
                    qrImage.ScaleAbsolute(80, 80);
                    document.Add(qrImage);

                    // The watermark is read from the img folder under the app data path; only
                    // PdfException is caught below, so other errors propagate to the caller.
                    Image watermark = new Image(ImageDataFactory.Create(System.IO.Path.Combine(Paths.AppDataPath, "img",
                        "escudo_pro.png")));
                    // On landscape letter this puts the lower-left corner at 396 - 195 = 201 and
                    // 306 - 157 = 149 pt.
                    watermark.SetFixedPosition(pdf.GetDefaultPageSize().GetWidth() / 2 - 195, pdf.GetDefaultPageSize().GetHeight() / 2 - 157); // X, Y
                    // Opacity 0.2 keeps the grades readable on top of the image.
                    watermark.SetOpacity(.2f);
                    document.Add(watermark);



                    // Closing the layout document writes the pages and closes the PDF before the
                    // using blocks end.
                    document.Close();
                }


                // The preview opens only after the using blocks have finished and released the
                // file.
                var preview = new PreviewPresenter(view);
                preview.OpenPdf(tempPath);
            }
            catch (PdfException)
            {
            }
        }


        /// <summary>
        /// Forwards grid edits to the book presenter; if bookPresenter was never set this throws a
        /// NullReferenceException.
        /// </summary>
        public void CellChangeValue()
        {
            bookPresenter.OnChangeValue();
        }
        /// <summary>
        /// The table name comes from the course and the period id; only when AppBook holds it are
        /// librefin, its key and view.Data replaced and the period message shown, otherwise all
        /// three keep their earlier values.
        /// </summary>
        public void LoadDatos2()
        {
            string name = AppBook.GetNameTableCentralizador(view.Curso, view.Periodo.id);
            if (AppBook.Contains(name))
            {
                nameTableCentralizadorInicial = name;
                librefin = AppBook.Get(nameTableCentralizadorInicial);
                view.Data = librefin;
                view.MessageService.ShowMessageOpen(AppData.PeriodosLiteral[view.Periodo.id]);
            }
        }
        /// <summary>
        /// Writes the whole of librefin as XML data into a NoteTable under the same key it has in
        /// AppBook; any exception, including one from a null librefin, is shown to the user as its
        /// message.
        /// </summary>
        public void SaveData2()
        {
            try
            {
                System.IO.StringWriter writer = new System.IO.StringWriter();
                // WriteXml(TextWriter) writes the rows without an inline schema.
                librefin.WriteXml(writer);
                string data = writer.ToString();

                NoteTable noteTable = new NoteTable()
                {
                    Id = nameTableCentralizadorInicial,
                    Level = 4,
                    Type = "Centralizador",
                    Data = data,
                };
                _noteTableRepository.Insert(noteTable);
                view.MessageService.ShowMessage("El centralizador se guardó correctamente en el sistema");

            }
            catch (Exception e)
            {
                view.MessageService.ShowMessage(e.Message);
            }
        }

        public void RemoveData2()
        {

        }
        /// <summary>
        /// Returns the temp path of the class summary, or an empty string when the teacher name is
        /// missing or rendering fails, so callers must check for empty before opening the file.
        /// </summary>
        public string GeneratePdf()
        {


            if (string.IsNullOrEmpty(AppData.Parametros.profesor.nombre))
            {
                view.MessageService.ShowError("Por favor, complete el campo del docente");
                return string.Empty;
            }
            var fileName = $"libreta_{DateTime.Now.ToString("dd_MM_yyyy")}.pdf";
            var tempPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), fileName);
            // The sort stays on librefin.DefaultView after this method; ToTable copies the rows in
            // list-number order into a new table.
            librefin.DefaultView.Sort = "Orden";
            var table = librefin.DefaultView.ToTable("tablaUsuarios");
            try
            {

                // Header data comes from AppData parameters and the current course and period;
                // Campo and Area are left null, and the rows come from
                // GetSharpTableCentralizerInicial.
                var reportData = new PdfReportData
                {
                    Page = AppData.PageSettingsCentralizadorInicial,
                    Logo1 = _storageRepository.DownloadImage("ImageHeader1.png"),
                    Logo2 = _storageRepository.DownloadImage("ImageHeader2.png"),
                    Distrito = AppData.Parametros.unidad.distrito,
                    UnidadEducativa = AppData.Parametros.unidad.nombre,
                    CodigoSie = AppData.Parametros.unidad.sie,
                    Titulo = "CENTRALIZADOR INICIAL DE NOTAS — " + AppData.PeriodosLiteral[view.Periodo.id],
                    Nivel = view.Curso.nivel.descripcion,
                    Campo = null,
                    Area = null,
                    Grado = view.Curso.ToString(),
                    Profesor = AppData.Parametros.profesor.nombre,
                    Idc = AppData.Parametros.profesor.ci,
                    LugarFecha = AppData.Parametros.unidad.Lugar,
                    TableDatos = table.GetSharpTableCentralizerInicial()
                };

                // The flag picks the renderer: CentralizadorInicialDocument, which uses QuestPDF's
                // GeneratePdf extension, or CentralizerInitialReport, which is disposed by its
                // using block. Both write to tempPath.
                if (AppData.Parametros.UseNewReportPdf)
                {
                    var document = new CentralizadorInicialDocument(reportData);
                    document.GeneratePdf(tempPath);
                }
                else
                {
                    using (var centralizerInitialReport = new CentralizerInitialReport(tempPath, AppData.PageSettingsCentralizadorInicial, reportData))
                    {
                        centralizerInitialReport.GeneratePdf();
                    }
                }
                return tempPath;
            }
            catch (Exception e)
            {
                view.MessageError(e.Message, "Imprimir centralizador inicial");
                return string.Empty;
            }
        }



        /// <summary>
        /// Keeps the login data and browser id for Task and shows the "please wait" message once
        /// WaitDialog.Show returns; any exception that reaches here is shown with the connection
        /// hint.
        /// </summary>
        public void DescargarLibretas(string user, string password, Browser browser)
        {
            try
            {
                this.user = user;
                this.password = password;
                browser_id = browser.Id;
                WaitDialog.Show(Task);
                view.MessageOk("LOS ARCHIVOS SE ESTAN DESCARGANDO por favor espere a que se termine de generar se le comunicara cuando este proceso termine...", "Descargar Libretas");
            }
            catch (Exception e)
            {
                view.MessageError($"A SURGIDO UN ERROR, verifica su conexión a internet, imagenes invalidas en la base de datos o intente de nuevo" + Environment.NewLine + e.Message, "Descargar Libretas");
            }
        }

        /// <summary>
        /// Joins the downloaded report cards into one PDF in the order of archivosPath.
        /// </summary>
        private void MergePdf(List<string> archivosPath)
        {
            try
            {
                // Name pattern grade_parallel_abbr_count_estudiantes.pdf, e.g. grade 2, parallel
                // B, level INICIAL and 25 paths give 2_B_INI_25_estudiantes.pdf. The
                // count includes paths skipped below.
                var name = $"{view.Curso.grado}_{view.Curso.paralelo}_{view.Curso.nivel.descripcion.Substring(0, 3)}_{archivosPath.Count}_estudiantes.pdf";
                var company_folder_name = "ARCHIVOS DOCENTES";


                // The merged file goes into the parent of the per-course folder that Task
                // downloads into.
                var outputDir = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), $"Documentos {DateTime.Now.Year}", company_folder_name);
                UtilsFileInfo.OutputDir = new System.IO.DirectoryInfo(outputDir);

                var writer = new PdfWriter(System.IO.Path.Combine(outputDir, name));

                var result = new PdfDocument(writer);
                // Paths whose file no longer exists are skipped; each remaining file gets a new
                // PdfMerger on the same result, all of its pages are copied, and the source is
                // closed.
                foreach (var item in archivosPath)
                {
                    if (System.IO.File.Exists(item))
                    {
                        var doc = new PdfDocument(new PdfReader(item));
                        var pdfMerger = new PdfMerger(result);
                        pdfMerger.Merge(doc, 1, doc.GetNumberOfPages());
                        doc.Close();
                    }
                }
                // Closing the result writes the merged file and closes its writer.
                result.Close();
            }
            catch (Exception)
            {

            }

            // Combina los archivos en un solo pdf

        }
        /// <summary>
        /// Runs under the wait dialog: logs in to the portal, opens the class list, downloads one
        /// report card for each active student into a per-course folder, then merges the files and
        /// closes the browser.
        /// </summary>
        private void Task(object sender, WaitDialogEventArgs e)
        {
            List<string> lista = new List<string>();
            try
            {
                var table = AppBook.Get(AppBook.GetNameTableEstudiante(view.Curso));
                // Folder name grade_parallel_abbr, matching the prefix of the file name MergePdf
                // builds.
                string nameCarpeta = view.Curso.grado + "_" + view.Curso.paralelo + "_" + view.Curso.nivel.descripcion.Substring(0, 3);
                var outputDir = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), $"Documentos {DateTime.Now.Year}", "ARCHIVOS DOCENTES", nameCarpeta);
                UtilsFileInfo.OutputDir = new System.IO.DirectoryInfo(outputDir);
                // The folder is cleared through UtilsFileInfo.DeleteFiles before any download, so
                // files from an earlier run do not end up in the merge.
                UtilsFileInfo.DeleteFiles();


                // Static DriverUtilities settings, assigned before LaunchBrowser is called.
                DriverUtilities.folderDownload = outputDir;
                DriverUtilities.browser = browser_id;
                DriverUtilities.LaunchBrowser();
                DriverUtilities.NavigateToURL(Constants.webpath_main);

                // Uses the login data stored by DescargarLibretas.
                AppLoginPage.Login(user, password);

                // The role is only chosen when login lands on the role-selection page; it is
                // picked by the unit's SIE code.
                if (DriverUtilities.GetURL().Equals(Constants.webpath_sesiones))
                {
                    AppSessionPage.SelectRol(AppData.Parametros.unidad.sie);
                }
                // Each step works on the page left by the one before: unit, students, then shift,
                // level, grade and parallel filters, then the table, so this order has to be kept.
                DriverUtilities.NavigateToURL(Constants.webpath_academico_inscritos);
                AppMenuPage.SelectUnidad();
                AppMenuPage.SelectEstudiantes();
                AppInfoEstudiantePage.SelectTurno(AppData.Parametros.unidad.turno);
                AppInfoEstudiantePage.SelectNivel(view.Curso.nivel.abreviatura);
                AppInfoEstudiantePage.SelectGrado(view.Curso.grado);
                AppInfoEstudiantePage.SelectParalelo(view.Curso.paralelo);
                AppInfoEstudiantePage.SelectTable();
                // The sorted copy sets the download order, which becomes the page order of the
                // merged PDF.
                librefin.DefaultView.Sort = "Orden";

                foreach (DataRow rwOriginal in librefin.DefaultView.ToTable("tablaUsuarios").Rows)
                {
                    var estudiante = (Estudiante)table.Rows.Find(rwOriginal.Field<string>("IdEstudiante"));
                    // Only ACTIVO students are downloaded; an empty result means no file and
                    // nothing is added to the list.
                    if (estudiante.estado == StudentState.ACTIVO)
                    {
                        var result = AppInfoEstudiantePage.DownloadLibreta(estudiante);
                        if (!string.IsNullOrEmpty(result))
                        {
                            lista.Add(System.IO.Path.Combine(outputDir, result));
                        }
                    }
                }
                System.Threading.Thread.Sleep(1000);
            }
            catch (Exception ex)
            {
                NavigateTo.Clear();
                DriverUtilities.Teardown();
                throw new ApplicationException(ex.Message);
            }
            finally
            {

                // Runs after a failure too, so report cards downloaded before the error are still
                // merged; then the menu state is cleared and the browser closed.
                if (lista.Count > 0)
                {
                    MergePdf(lista);
                }
                NavigateTo.Clear();
                DriverUtilities.Teardown();
            }
        }



        /// <summary>
        /// Same flow as DescargarLibretas, but runs Task2, which writes notes into the portal.
        /// </summary>
        public void LlenarAcademico(string user, string password, Browser browser)
        {
            try
            {
                this.user = user;
                this.password = password;
                browser_id = browser.Id;
                WaitDialog.Show(Task2);
                view.MessageOk("LOS ARCHIVOS SE ESTAN DESCARGANDO por favor espere a que se termine de generar se le comunicara cuando este proceso termine...", "Descargar Libretas");
            }
            catch (Exception e)
            {
                view.MessageError($"A SURGIDO UN ERROR, verifica su conexión a internet, imagenes invalidas en la base de datos o intente de nuevo" + Environment.NewLine + e.Message, "Descargar Libretas");
            }
        }
        /// <summary>
        /// Logs in and opens the class list like Task, then writes each active student's
        /// qualitative note into the portal and saves it, and finally asks the portal for the
        /// centralizer download. No download folder is set here.
        /// </summary>
        private void Task2(object sender, WaitDialogEventArgs e)
        {
            try
            {
                var table = AppBook.Get(AppBook.GetNameTableEstudiante(view.Curso));

                DriverUtilities.browser = browser_id;
                DriverUtilities.LaunchBrowser();
                DriverUtilities.NavigateToURL(Constants.webpath_main);

                AppLoginPage.Login(user, password);

                if (DriverUtilities.GetURL().Equals(Constants.webpath_sesiones))
                {
                    AppSessionPage.SelectRol(AppData.Parametros.unidad.sie);
                }
                DriverUtilities.NavigateToURL(Constants.webpath_academico_inscritos);
                AppMenuPage.SelectUnidad();
                AppMenuPage.SelectEstudiantes();
                AppInfoEstudiantePage.SelectTurno(AppData.Parametros.unidad.turno);
                AppInfoEstudiantePage.SelectNivel(view.Curso.nivel.abreviatura);
                AppInfoEstudiantePage.SelectGrado(view.Curso.grado);
                AppInfoEstudiantePage.SelectParalelo(view.Curso.paralelo);
                AppInfoEstudiantePage.SelectTable();

                librefin.DefaultView.Sort = "Orden";
                var datatabla = librefin.DefaultView.ToTable("tablaUsuarios");

                // Walks librefin.Rows in their stored order, not in the sorted copy.
                foreach (DataRow rwOriginal in librefin.Rows)
                {
                    // The student record is found by the same ci key used in the centralizer
                    // table.
                    var estudiante = (Estudiante)table.Rows.Find(rwOriginal.Field<string>("IdEstudiante"));
                    var value = GetRow(rwOriginal);
                    if (estudiante.estado == StudentState.ACTIVO)
                    {
                        // The save is only clicked when SetCualitativo returns true; the pauses
                        // before and after give the page time between filling, saving and the next
                        // student.
                        if (AppInfoEstudiantePage.SetCualitativo(value))
                        {
                            System.Threading.Thread.Sleep(1000);
                            AppInfoEstudiantePage.ClickSaveButton();
                            System.Threading.Thread.Sleep(2000);
                        }

                    }
                }
                System.Threading.Thread.Sleep(1000);

                // Starts the centralizer download once every student has been processed, then
                // waits two seconds before the finally block closes the browser.
                AppInfoEstudiantePage.DownloadCentralizer();
                System.Threading.Thread.Sleep(2000);
            }
            catch (Exception ex)
            {
                // Clean-up runs here and again in finally before the error goes up as an
                // ApplicationException.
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
        /// Copies the three name fields and the "nota" text (null becomes empty) into a
        /// CentralizadorEx; Notas is left as an empty dictionary, so only the qualitative text is
        /// passed to SetCualitativo.
        /// </summary>
        private CentralizadorEx GetRow(DataRow row)
        {
            var materias = AppData.GetMaterias(view.Curso);
            return new CentralizadorEx()
            {
                Paterno = row.Field<string>("paterno"),
                Materno = row.Field<string>("materno"),
                Nombres = row.Field<string>("nombres"),
                Notas = new Dictionary<string, int>(),
                Cualitativo = row.Field<string>("Promedio") ?? string.Empty
            };
        }

        /// <summary>
        /// type is passed where LoadDatos2 passes view.Periodo.id, so GetTable(1) to GetTable(3)
        /// return the course's tables for those period ids.
        /// </summary>
        private DataTable GetTable(int type)
        {
            return AppBook.Get(AppBook.GetNameTableCentralizador(view.Curso, type));
        }

        #endregion


        /// <summary>
        /// Builds report cards for the whole class in one PDF, one landscape page per student in
        /// surname order, using the same layout as PrintPreBookByStudent, and returns the temp
        /// path. On a PdfException the returned string is an error message instead of a path.
        /// </summary>
        public string PreBookPdf()
        {
            // 1. get students from table nameTableEstudiantes
            var studentTable = AppBook.Get(AppBook.GetNameTableEstudiante(view.Curso));
            // ToTable below copies the rows in this sort order; the sort stays set on the shared
            // student table's DefaultView.
            studentTable.DefaultView.Sort = "Orden";



            // Same margins as the single-student card, leaving room for the header drawn by
            // HeaderPrelibreta.
            var topMargin = Util.MillimetersToPoints(45);
            var vertical = Util.MillimetersToPoints(10);


            var helveticaBold = PdfFontFactory.CreateFont(FontConstants.HELVETICA_BOLD);
            var timesRoman = PdfFontFactory.CreateFont(FontConstants.TIMES_ROMAN);

            var soli = new SolidBorder(1.5f);

            DateTime fecha = DateTime.Now;
            string nombre = $"libreta_{fecha.ToString("dd_MM_yyyy")}.pdf";
            var tempPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), nombre);



            DataTable gradoTable = GetTable(1);
            DataTable areaTable = GetTable(2);
            DataTable profesorTable = GetTable(3);

            // cont is the number of students and cIndex the 1-based position, used to skip the
            // page break after the last student.
            var enumerable = studentTable.DefaultView.ToTable().Rows;
            var cont = ((InternalDataCollectionBase)enumerable).Count;
            var cIndex = 0;

            // Header images are downloaded once and reused for every page.
            var result = _storageRepository.DownloadImage("ImageHeader1.png");
            var result2 = _storageRepository.DownloadImage("ImageHeader2.png");

            try
            {
                using (var writer = new PdfWriter(tempPath))
                using (var pdf = new PdfDocument(writer))
                {
                    PdfDocumentInfo info = pdf.GetDocumentInfo();
                    info.SetTitle("PRELIBRETA INICIAL");
                    info.SetAuthor("CENTRALIZADOR PAE PRO " + DateTime.Now.Year);
                    info.SetSubject("CENTRALIZADORES INICIAL DIGITALES");
                    info.SetKeywords("centralizador digital inicial");
                    info.SetCreator("PAE PRO");
                    var headerHandler = new HeaderPrelibreta(result.ToArray(), result2.ToArray(), AppData.Parametros.unidad, view.Curso);
                    pdf.AddEventHandler(PdfDocumentEvent.END_PAGE, headerHandler);


                    // immediateFlush false keeps the laid-out pages in memory until document.Close
                    // writes them.
                    var document = new Document(pdf, PageSize.LETTER.Rotate(), false);

                    document.SetMargins(topMargin, vertical, vertical, vertical);

                    float[] columnWidths = new ArrayList() { 25f, 25f, 25f, 25f }.ToArray(typeof(float)) as float[];
                    float[] columnWidths2 = { 33f, 34f, 33f };


                    foreach (DataRow estudiante in enumerable)
                    {
                        cIndex++;

                        var estudianteEx = (Estudiante)estudiante;

                        // Each student's P1 to P3 notes come from the three period tables, looked
                        // up by that student's ci.
                        var gradoRow = gradoTable.Rows.Find(estudiante.Field<string>("IdEstudiante"));
                        var areaRow = areaTable.Rows.Find(estudiante.Field<string>("IdEstudiante"));
                        var profesorRow = profesorTable.Rows.Find(estudiante.Field<string>("IdEstudiante"));


                        // A new grade table is built for each student, with the same cell order as
                        // in PrintPreBookByStudent.
                        var table5 = new Table(UnitValue.CreatePercentArray(columnWidths));
                        table5.SetWidth(UnitValue.CreatePercentValue(100));
                        table5.SetSkipFirstHeader(false);

                        var cell = new Cell();
                        cell.Add(new Paragraph("RUDE: " + estudianteEx.rude));
                        cell.SetFont(helveticaBold).SetFontSize(8);
                        cell.SetBorderRight(Border.NO_BORDER);
                        table5.AddCell(cell);
                        cell = new Cell(1, 2);
                        cell.Add(new Paragraph("Apellidos y Nombres: " + estudianteEx.ToString()));
                        cell.SetFont(helveticaBold).SetFontSize(8);
                        cell.SetBorderRight(Border.NO_BORDER);
                        cell.SetBorderLeft(Border.NO_BORDER);
                        table5.AddCell(cell);

                        cell = new Cell();
                        cell.Add(new Paragraph("Curso: " + view.Curso.grado + '-' + view.Curso.paralelo).SetTextAlignment(TextAlignment.RIGHT));
                        cell.SetFont(helveticaBold).SetFontSize(8);
                        cell.SetBorderLeft(Border.NO_BORDER);
                        table5.AddCell(cell);



                        cell = new Cell(1, 4);
                        cell.Add(new Paragraph("CENTRALIZADOR DE NOTAS").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        cell.SetFont(helveticaBold).SetFontSize(8);
                        table5.AddCell(cell);

                        cell = new Cell(2, 1);
                        cell.Add(new Paragraph("EVALUACIONES").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        cell.SetFont(helveticaBold).SetFontSize(8);
                        table5.AddCell(cell);

                        cell = new Cell(1, 3);
                        cell.Add(new Paragraph("PERIODOS BIMESTRALES").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        cell.SetFont(helveticaBold).SetFontSize(8);
                        table5.AddCell(cell);




                        cell = new Cell();
                        cell.Add(new Paragraph("P1").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        cell.SetFont(helveticaBold).SetFontSize(8);
                        table5.AddCell(cell);
                        cell = new Cell();
                        cell.Add(new Paragraph("P2").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        cell.SetFont(helveticaBold).SetFontSize(8);
                        table5.AddCell(cell);
                        cell = new Cell();
                        cell.Add(new Paragraph("P3").SetTextAlignment(TextAlignment.CENTER)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        cell.SetFont(helveticaBold).SetFontSize(8);
                        table5.AddCell(cell);



                        // The subject list is read again for each student, but it depends only on
                        // the course, so every page shows the same list.
                        var materiasAsignadas = AppData.GetMaterias(view.Curso);
                        var paragraph = new Paragraph();
                        foreach (var cursoMateria in materiasAsignadas)
                        {
                            paragraph.Add(new Text(cursoMateria.campo).SetFont(helveticaBold));
                            paragraph.Add(Environment.NewLine);
                            paragraph.Add(Environment.NewLine);
                            paragraph.Add(new Text(cursoMateria.area));
                            paragraph.Add(Environment.NewLine);
                            paragraph.Add(Environment.NewLine);
                        }

                        cell = new Cell();
                        cell.Add(paragraph).SetTextAlignment(TextAlignment.JUSTIFIED).SetVerticalAlignment(VerticalAlignment.TOP);
                        cell.SetFont(timesRoman).SetFontSize(8);
                        table5.AddCell(cell);
                        cell = new Cell();
                        cell.Add(new Paragraph(gradoRow?.Field<string>("Promedio") ?? string.Empty).SetTextAlignment(TextAlignment.JUSTIFIED)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        cell.SetFont(timesRoman).SetFontSize(8);
                        table5.AddCell(cell);
                        cell = new Cell();
                        cell.Add(new Paragraph(areaRow?.Field<string>("Promedio") ?? string.Empty).SetTextAlignment(TextAlignment.JUSTIFIED)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        cell.SetFont(timesRoman).SetFontSize(8);
                        table5.AddCell(cell);
                        cell = new Cell();
                        cell.Add(new Paragraph(profesorRow?.Field<string>("Promedio") ?? string.Empty).SetTextAlignment(TextAlignment.JUSTIFIED)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        cell.SetFont(timesRoman).SetFontSize(8);
                        table5.AddCell(cell);



                        var table4 = new Table(UnitValue.CreatePercentArray(columnWidths2));
                        table4.SetBorder(Border.NO_BORDER);
                        table4.SetWidth(UnitValue.CreatePercentValue(100));

                        cell = new Cell(1, 1);
                        cell.Add(new Paragraph("Prof. de curso/tutor").SetTextAlignment(TextAlignment.CENTER).SetFixedLeading(10f)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        cell.SetFont(timesRoman).SetFontSize(8).SetBorder(Border.NO_BORDER);
                        table4.AddCell(cell);

                        cell = new Cell(1, 1);
                        cell.Add(new Paragraph("Director(a)").SetTextAlignment(TextAlignment.CENTER).SetFixedLeading(10f)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        cell.SetFont(timesRoman).SetFontSize(8).SetBorder(Border.NO_BORDER);
                        table4.AddCell(cell);

                        cell = new Cell(1, 1);
                        cell.Add(new Paragraph("Padre / Madre / Tutor").SetTextAlignment(TextAlignment.CENTER).SetFixedLeading(10f)).SetVerticalAlignment(VerticalAlignment.MIDDLE);
                        cell.SetFont(timesRoman).SetFontSize(8).SetBorder(Border.NO_BORDER);
                        table4.AddCell(cell);



                        document.Add(table5);
                        document.Add(new Paragraph(string.Empty));
                        document.Add(new Paragraph(string.Empty));
                        document.Add(new Paragraph(string.Empty));
                        document.Add(new Paragraph(string.Empty));
                        document.Add(new Paragraph(string.Empty));
                        document.Add(new Paragraph(string.Empty));
                        document.Add(table4);

                        // Same payload as the single card: SIE, student text, level, grade and
                        // parallel.
                        string part1 = String.Format(
                            "SIE={0}\nCI={1}\nNIVEL={2}\nGRADO={3}\nPARALELO={4}",
                            AppData.Parametros.unidad.sie,
                            estudianteEx.ToString(),
                            view.Curso.nivel.descripcion,
                            view.Curso.grado,
                            view.Curso.paralelo);

                        QRCodeGenerator qrGenerator = new QRCodeGenerator();
                        QRCodeData qrCodeData = qrGenerator.CreateQrCode(part1, QRCodeGenerator.ECCLevel.Q);
                        QRCoder.QRCode qrCode = new QRCoder.QRCode(qrCodeData);

                        System.Drawing.Bitmap qrCodeImage = qrCode.GetGraphic(4);

                        var converter = new System.Drawing.ImageConverter();
                        Image qrImage = new Image(ImageDataFactory.Create((byte[])converter.ConvertTo(qrCodeImage, typeof(byte[]))));
                        // The fixed position is used for each page's QR in turn, so every
                        // student's code sits in the same top-right spot.
                        qrImage.SetFixedPosition(
                            pdf.GetDefaultPageSize().GetWidth() - 85 - 20,
                            pdf.GetDefaultPageSize().GetHeight() - 85 + 5 - 20);
                        qrImage.ScaleAbsolute(80, 80);
                        document.Add(qrImage);


                        Image watermark = new Image(ImageDataFactory.Create(System.IO.Path.Combine(Paths.AppDataPath, "img",
                            "escudo_pro.png")));
                        watermark.SetFixedPosition(pdf.GetDefaultPageSize().GetWidth() / 2 - 195, pdf.GetDefaultPageSize().GetHeight() / 2 - 157); // X, Y
                        watermark.SetOpacity(.2f);
                        document.Add(watermark);

                        // With three students a break is added after the first and second only,
                        // giving three pages and no blank last page.
                        if (cIndex != cont)
                        {
                            document.Add(new AreaBreak(iText.Layout.Properties.AreaBreakType.NEXT_PAGE));
                        }

                    }
                    // Closing the document writes every page held back by immediateFlush false and
                    // closes the PDF.
                    document.Close();
                }
                return tempPath;
            }
            catch (PdfException e)
            {
                return "Ocurrio un error al generar el archivo PDF: " + e.Message;
            }

        }


    }
}
