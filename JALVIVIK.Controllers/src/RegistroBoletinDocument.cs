/*
 * Produces a single evaluation sheet (boletin) PDF from PdfReportData, using either QuestPDF or
 * iText. Unlike the attendance register, it has one table, so every header field (level, field,
 * area, grade) is fixed when the object is built rather than per sheet. The QuestPDF class
 * declares a single page definition whose header and footer repeat as the table flows over pages,
 * with margins in centimetres. The iText class opens the file, registers the header and footer
 * handler and sets body margins in its constructor. Its Compose adds the table, place-date line
 * and signature block, then always closes the file.
 */
using JALVIVIK.Controllers.Models;
using QuestPDF.Fluent;
using QuestPDF.Infrastructure;
using QuestPDF.Helpers;
using System;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using JALVIVIK.Infrastructure;
using iText.Kernel.Events;
using iText.Kernel.Pdf;
using iText.Layout.Element;
using iText.Layout;
using iText.Kernel.Geom;
using iText.Layout.Borders;
using iText.Kernel.Font;
using iText.Layout.Properties;
using QuestPDF.Drawing;
using iText.IO.Image;
using Newtonsoft.Json;

namespace JALVIVIK.Controllers
{
    /// <summary>
    /// QuestPDF calls Compose, GetMetadata and GetSettings on this object during generation.
    /// </summary>
    public class RegistroBoletinDocument: IDocument
    {
        private readonly PdfReportData _model;
        private readonly QuestPDF.Helpers.PageSize _pageSize;
        public RegistroBoletinDocument(PdfReportData model)
        {
            // This is a process-wide static setting, shared with every other QuestPDF document in
            // the process.
            QuestPDF.Settings.License = LicenseType.Community;
            this._model = model;
            this._pageSize = new QuestPDF.Helpers.PageSize(model.Page.PaperSize.Width, model.Page.PaperSize.Height);
            if (model.Page.Landscape)
            {
                // Landscape() is only applied when asked for, so the paper size keeps its stated
                // orientation otherwise.
                this._pageSize = this._pageSize.Landscape();
            }
        }

        public PdfReportData Model => this._model;

        public void Compose(IDocumentContainer container)
        {
            // Only one page definition is declared; a long table continues onto more pages with
            // the same header and footer.
            container.Page(page =>
            {
                page.Size(_pageSize);
                // Margins are read in centimetres, while the attendance document reads them in
                // inches.
                page.MarginTop(Model.Page.Margins.Top, Unit.Centimetre);
                page.MarginBottom(Model.Page.Margins.Bottom, Unit.Centimetre);
                page.MarginLeft(Model.Page.Margins.Left, Unit.Centimetre);
                page.MarginRight(Model.Page.Margins.Right, Unit.Centimetre);
                page.Header()
                    .Component(new Header2Component(Model.Logo1, Model.Logo2, Model.Distrito, Model.UnidadEducativa, Model.CodigoSie, Model.
                    Titulo, Model.Nivel, Model.Campo, Model.Area, Model.Grado, Model.Profesor, Model.Idc));
                page.Content()
                    .Component(new BodyComponent(Model.TableDatos, Model.LugarFecha, Model.Profesor));
                page.Footer().Component(new FooterComponent(Model.PiePagina));
            });
        }

        public DocumentMetadata GetMetadata() => new DocumentMetadata
        {
            Title = "SofiaPYF: Cuadro de Evaluación Quintos y Sextos de Primaria",
            Author = Model.Profesor,
            Subject = "SofiaPYF:Cuadro de Evaluación Quintos y Sextos de Primaria",
            Keywords = "Sofia, SOFIAPYF, Plan y Programas, Boletin, PDF, Quinto y Sexto de Primaria",
            Creator = "SOFIAPYF", //creador del documento
            Producer = "NotasAPP", //productor del documento
            CreationDate = DateTime.Now,
            ModifiedDate = DateTime.Now
        };

        public DocumentSettings GetSettings() => DocumentSettings.Default;
    }

    /// <summary>
    /// Each instance writes one file and closes it at the end of Compose, so it can be used only
    /// once.
    /// </summary>
    public class RegistroBoletinPdf
    {
        private readonly PdfReportData _model;
        private readonly PdfDocument _pdfDocument;
        private readonly iText.Layout.Document _document;
        private readonly iText.Kernel.Geom.PageSize _pageSize;
        private readonly Header2FooterPdf _headerPdf;

        public RegistroBoletinPdf(PdfReportData model, string filePath)
        {
            _model = model;
            // FileMode.Create creates the file, or truncates an existing one, when the object is
            // constructed.
            _pdfDocument = new PdfDocument(new PdfWriter(new FileStream(filePath, FileMode.Create)));
            _pageSize = new iText.Kernel.Geom.PageSize(model.Page.PaperSize.Width, model.Page.PaperSize.Height);
            if (model.Page.Landscape)
            {
                // Rotate swaps width and height to give the landscape orientation.
                _pageSize = _pageSize.Rotate();
            }
            Configure(_pdfDocument);            
            _document = new iText.Layout.Document(_pdfDocument, _pageSize);
            // All header values, including level, grade, field and area, are fixed here because
            // this report has a single sheet.
            _headerPdf = new Header2FooterPdf(_document, _model.Page.Margins,
                model.Logo1.ToArray(), model.Logo2.ToArray(), model.Distrito, model.UnidadEducativa, model.CodigoSie,
                model.Titulo, model.PiePagina, model.Profesor, model.Idc, model.Nivel, model.Grado, model.Campo, model.Area);
            // The handler draws the header and footer as each page starts.
            _pdfDocument.AddEventHandler(PdfDocumentEvent.START_PAGE, _headerPdf);
            // Body margins are the configured margins plus the header and footer heights, so the
            // body starts below the header and ends above the footer. For example, a 36-point top
            // margin and an 80-point header give 116 points.
            _document.SetMargins(_model.Page.Margins.Top.ToPoints() + _headerPdf.GetHeaderHeight(),_model.Page.Margins.Right.ToPoints(),
                _model.Page.Margins.Bottom.ToPoints() + _headerPdf.GetFooterHeight(), _model.Page.Margins.Left.ToPoints());
        }
        public void Compose()
        {
            // Any exception thrown while adding content still propagates, but only after the
            // finally block has closed the document.
            try
            {
                _document.Add(new TablePart(this._model.TableDatos, _pdfDocument, _document).Compose());
                _document.Add(new PlaceDatePart(this._model.LugarFecha).Compose());
                _document.Add(new SignPart(this._model.Profesor).Compose());
            }
            finally
            {
                // Closing inside finally releases the file even if building the table fails.
                CloseDocument();
            }
        }
        private void Configure(PdfDocument pdfDocument)
        {
            PdfDocumentInfo info = pdfDocument.GetDocumentInfo();

            info.SetTitle("SofiaPYF: Cuadro de Evaluación Quintos y Sextos de Primaria");
            info.SetAuthor(string.Format("BrireMex(SOFIAPYF) {0}", DateTime.Now.Year));
            info.SetSubject("SofiaPYF:Cuadro de Evaluación Quintos y Sextos de Primaria");
            info.SetKeywords("Sofia, SOFIAPYF, Plan y Programas, Boletin, PDF, Quinto y Sexto de Primaria");
            info.SetCreator("SOFIAPYF"); //creador del documento
        }

        /// <summary>
        /// The layout document is closed before the PdfDocument so its pending content is written
        /// first.
        /// </summary>
        public void CloseDocument()
        {
            _document.Close();
            _pdfDocument.Close();
        }
    }
}
