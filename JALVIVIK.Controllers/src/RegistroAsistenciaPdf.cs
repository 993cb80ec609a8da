/*
 * Writes the attendance register straight to a file with iText 7. The constructor opens the output
 * file, computes the page size, sets document info, builds the layout Document and registers a
 * header/footer handler on START_PAGE. It then enlarges the top and bottom margins by the header
 * and footer heights so flowing content starts below the drawn header and stops above the footer.
 * Compose adds the table, statistics, place/date line and signature in that order and closes the
 * file, so an instance produces one file and cannot be composed twice.
 */
using System;
using System.IO;
using iText.IO.Font.Constants;
using iText.Kernel.Colors;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Events;
using iText.Layout;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Infrastructure;

namespace JALVIVIK.Controllers
{
    public partial class RegistroAsistenciaPdf
    {
        private readonly PdfReportData model;
        private readonly PdfDocument pdfDocument;
        private readonly Document document;
        private readonly PageSize pageSize;
        private readonly Color headerBackground;
        /// <summary>
        /// Unlike the other fields this one is not readonly, but it starts with the same light grey
        /// (238, 238, 238) as the header background.
        /// </summary>
        private Color rowBackground;
        private readonly HeaderFooterPdf headerFooter;
        private readonly PdfFont boldFont;
        private readonly PdfFont normalFont;
        private readonly PdfFont tableBoldFont;
        private readonly PdfFont tableNormalFont;

        public RegistroAsistenciaPdf(PdfReportData model, string filePath)
        {
            this.model = model;
            // CreateRegisteredFont only finds "Times New Roman" if a font has been registered
            // under that name with PdfFontFactory.
            normalFont = PdfFontFactory.CreateRegisteredFont("Times New Roman", string.Empty, PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, FontStyles.NORMAL);
            boldFont = PdfFontFactory.CreateRegisteredFont("Times New Roman", string.Empty, PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, FontStyles.BOLD);
            tableNormalFont = PdfFontFactory.CreateRegisteredFont("Times New Roman", string.Empty, PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, FontStyles.NORMAL);
            tableBoldFont = PdfFontFactory.CreateRegisteredFont("Times New Roman", string.Empty, PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, FontStyles.BOLD);

            // FileMode.Create truncates an existing file at filePath or creates a new one; the
            // stream stays open until CloseDocument.
            pdfDocument = new PdfDocument(new PdfWriter(new FileStream(filePath, FileMode.Create)));

            pageSize = new PageSize(model.Page.PaperSize.Width, model.Page.PaperSize.Height);
            // Rotate swaps width and height, e.g. a 612 × 792 point page becomes 792 × 612.
            if (model.Page.Landscape)
                pageSize = pageSize.Rotate();

            SetMetadata(pdfDocument);

            document = new Document(pdfDocument, pageSize);

            headerFooter = new HeaderFooterPdf(document, this.model.Page.Margins,
                model.Logo1.ToArray(), model.Logo2.ToArray(),
                model.Distrito, model.UnidadEducativa, model.Titulo, model.PiePagina,
                model.Profesor, model.Idc, model.Nivel, model.Grado, model.Area);

            // The handler is attached before any content is added, so the first page already
            // receives the header and footer.
            pdfDocument.AddEventHandler(PdfDocumentEvent.START_PAGE, headerFooter);

            // Example: a top margin giving 50 points plus a 60-point header yields a 110-point top
            // margin, leaving the header area free for the event handler to draw in.
            document.SetMargins(
                Util.ToPoints(this.model.Page.Margins.Top) + headerFooter.GetHeaderHeight(),
                Util.ToPoints(this.model.Page.Margins.Right),
                Util.ToPoints(this.model.Page.Margins.Bottom) + headerFooter.GetFooterHeight(),
                Util.ToPoints(this.model.Page.Margins.Left));

            headerBackground = new DeviceRgb(238, 238, 238);
            rowBackground = new DeviceRgb(238, 238, 238);
        }

        public void Compose()
        {
            try
            {
                // Elements are laid out sequentially, so this order is the order they appear on the
                // pages.
                document.Add(new TablePart(model.TableDatos, pdfDocument, document).Compose());
                document.Add(StatisticalTable());
                document.Add(new PlaceDatePart(model.LugarFecha).Compose());
                document.Add(new SignPart(model.Profesor).Compose());
            }
            finally
            {
                CloseDocument();
            }
        }

        /// <summary>
        /// The attendance statistics of the register, from its CuadroAsistencia.
        /// </summary>
        private iText.Layout.Element.Table StatisticalTable()
        {
            return new StatisticalTablePart(model.CuadroAsistencia).Compose();
        }

        private void SetMetadata(PdfDocument pdf)
        {
            var info = pdf.GetDocumentInfo();
            info.SetTitle("Registro de asistencia");
            // The author is "Reportes" followed by the current year of the server clock.
            info.SetAuthor(string.Format("Reportes {0}", DateTime.Now.Year));
            info.SetSubject("Asistencia");
            info.SetKeywords("Reportes, SIE, UNIDAD EDUCATIVA");
            info.SetCreator("Reportes PDF");
        }

        /// <summary>
        /// Closes the layout document first and then the PdfDocument, which finishes writing the
        /// file opened in the constructor.
        /// </summary>
        public void CloseDocument()
        {
            document.Close();
            pdfDocument.Close();
        }
    }
}
