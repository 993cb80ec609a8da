/*
 * Produces an attendance and grading register PDF from a PdfsModel, with one sheet for each entry
 * in Model.Cuadros, using either QuestPDF or iText. Both classes size the page from the model's
 * paper width and height, and turn it sideways when Landscape is set. The QuestPDF class declares
 * one page definition per sheet and leaves layout to QuestPDF. The iText class writes straight to
 * a file: a header and footer handler fires at the start of each page, and Compose refreshes it
 * with each sheet's level, grade and area before that sheet's content is added. Compose then
 * closes the file, so each instance can be composed only once.
 */
using JALVIVIK.Controllers.Models;
using JALVIVIK.Infrastructure;
using iText.IO.Image;
using iText.Kernel.Events;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;
using Newtonsoft.Json;
using QuestPDF.Drawing;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace JALVIVIK.Controllers
{
    /// <summary>
    /// QuestPDF calls Compose, GetMetadata and GetSettings on this object when it generates the
    /// document.
    /// </summary>
    public class RegistroAsistenciasDocument : IDocument
    {
        private readonly PdfsModel _model;
        private readonly QuestPDF.Helpers.PageSize _pageSize;
        public RegistroAsistenciasDocument(PdfsModel model)
        {
            // This is a process-wide static setting, so building any instance sets it for all
            // QuestPDF output.
            QuestPDF.Settings.License = LicenseType.Community;
            this._model = model;
            // The page is first built in the paper's stated orientation and only rotated when
            // Landscape is true.
            this._pageSize = new QuestPDF.Helpers.PageSize(model.Page.PaperSize.Width, model.Page.PaperSize.Height);
            if (model.Page.Landscape)
            {
                this._pageSize = this._pageSize.Landscape();
            }
        }

        public PdfsModel Model => this._model;

        public void Compose(IDocumentContainer container)
        {
            // An empty Cuadros list declares no pages at all, and a sheet whose content overflows
            // carries on over further pages under the same definition.
            foreach(var item in Model.Cuadros)
            {
                container.Page(page =>
                {
                    page.Size(_pageSize);
                    // Margins here are read in inches, while the boletin document reads the same
                    // kind of values in centimetres.
                    page.MarginTop(Model.Page.Margins.Top, Unit.Inch);
                    page.MarginBottom(Model.Page.Margins.Bottom, Unit.Inch);
                    page.MarginLeft(Model.Page.Margins.Left, Unit.Inch);
                    page.MarginRight(Model.Page.Margins.Right, Unit.Inch);                    
                    page.Header()
                        .Component(new HeaderComponent(Model.Logo1, Model.Logo2, Model.Distrito, Model.UnidadEducativa, Model.Titulo, item.Nivel, item.Area, item.Grado, Model.Profesor, Model.Idc));
                    // Each page gets only its own sheet's level, grade, area, table and statistics;
                    // the rest of the header and the footer come from the shared model.
                    page.Content()
                        .Component(new BodyAttendanceComponent(item.TableDatos, Model.LugarFecha, Model.Profesor, item.Cuadro));
                    page.Footer().Component(new FooterComponent(Model.PiePagina));
                });
            }
        }

        /// <summary>
        /// Both timestamps are taken when QuestPDF asks for the metadata, not when the object is
        /// constructed.
        /// </summary>
        public DocumentMetadata GetMetadata() => new DocumentMetadata
        {
            Title = "SofiaPYF: Cuadro de Control de Calificación y Asistencia 4to a 6to Primaria",
            Author = Model.Profesor,
            Subject = "SofiaPYF: Cuadro de Control de Calificación y Asistencia 4to a 6to Primaria",
            Keywords = "Sofia, SOFIAPYF, Plan y Programas, Cuadro de Registro, PDF, Asistencia",
            Creator = "SOFIAPYF", //creador del documento
            Producer = "NotasAPP", //productor del documento
            CreationDate = DateTime.Now,
            ModifiedDate = DateTime.Now
        };

        public DocumentSettings GetSettings() => DocumentSettings.Default;
    }

    /// <summary>
    /// Opening the FileStream with FileMode.Create creates the file, or empties an existing one, as
    /// soon as the constructor runs.
    /// </summary>
    public class RegistroAsistenciasPdf
    {
        private readonly PdfsModel _model;
        private readonly PdfDocument _pdfDocument;
        private readonly iText.Layout.Document _document;
        private readonly iText.Kernel.Geom.PageSize _pageSize;
        private readonly HeaderFooterPdf _headerPdf;
        /// <summary>
        /// The signature table and place-date paragraph are built once in the constructor and the
        /// same instances are added after every sheet.
        /// </summary>
        private readonly Table table;
        private readonly Paragraph placeDate;
        public RegistroAsistenciasPdf(PdfsModel model, string filePath)
        {
            _model = model;
            _pdfDocument = new PdfDocument(new PdfWriter(new FileStream(filePath, FileMode.Create)));
            _pageSize = new iText.Kernel.Geom.PageSize(model.Page.PaperSize.Width, model.Page.PaperSize.Height);
            if (model.Page.Landscape)
            {
                // Rotate swaps width and height, so a 612 by 792 page becomes 792 by 612.
                _pageSize = _pageSize.Rotate();
            }
            Configure(_pdfDocument);
            _document = new iText.Layout.Document(_pdfDocument, _pageSize);
            // Level, grade and area are passed as empty strings because Compose supplies them for
            // each sheet through Recompose.
            _headerPdf = new HeaderFooterPdf(_document, _model.Page.Margins, model.Logo1.ToArray(), model.Logo2.ToArray(),
                model.Distrito, model.UnidadEducativa, model.Titulo, model.PiePagina, model.Profesor, model.Idc,
                string.Empty, string.Empty, string.Empty);
            // The handler runs as each page starts and draws whatever values the last Recompose
            // call gave it.
            _pdfDocument.AddEventHandler(PdfDocumentEvent.START_PAGE, _headerPdf);

            placeDate = new PlaceDatePart(model.LugarFecha).Compose();
            table = new SignPart(model.Profesor).Compose();
        }

        public void Compose()
        {
            foreach (var item in _model.Cuadros)
            {
                // The header is refreshed before the page break below, so the page that break
                // opens already shows this sheet's level, grade and area. Margins are recomputed
                // afterwards because the header and footer heights can change with the new text.
                _headerPdf.Recompose(item.Nivel, item.Grado, item.Area);
                _document.SetMargins(_model.Page.Margins.Top.ToPoints() + _headerPdf.GetHeaderHeight(), _model.Page.Margins.Right.ToPoints(),
                    _model.Page.Margins.Bottom.ToPoints() + _headerPdf.GetFooterHeight(), _model.Page.Margins.Left.ToPoints());
                // No break is added before the first sheet, so the file does not start with a
                // blank page; three sheets give two breaks.
                if (_document.GetPdfDocument().GetNumberOfPages() != 0)
                    _document.Add(new AreaBreak());
                _document.Add(new TablePart(item.TableDatos, _pdfDocument, _document).Compose());
                _document.Add(new StatisticalTablePart(item.Cuadro).Compose());
                _document.Add(placeDate);
                _document.Add(table);
            }
            // Closing here means a second call to Compose would write to an already closed
            // document.
            CloseDocument();
        }
        /// <summary>
        /// Runs before the layout Document is created, so the info is set before any page exists.
        /// </summary>
        private void Configure(PdfDocument pdfDocument)
        {
            PdfDocumentInfo info = pdfDocument.GetDocumentInfo();
            info.SetTitle("SofiaPYF: Cuadro de Control de Calificación y Asistencia 4to a 6to Primaria");
            info.SetAuthor(string.Format("BrireMex(SOFIAPYF) {0}", DateTime.Now.Year));
            info.SetSubject("SofiaPYF: Cuadro de Control de Calificación y Asistencia 4to a 6to Primaria");
            info.SetKeywords("Sofia, SOFIAPYF, Plan y Programas, Cuadro de Registro, PDF, Asistencia,");
            info.SetCreator("SOFIAPYF"); //creador del documento
        }
        public void CloseDocument()
        {
            // The layout document is closed first so its pending content is flushed before the
            // PdfDocument is closed.
            _document.Close();
            _pdfDocument.Close();
        }
    }
}
