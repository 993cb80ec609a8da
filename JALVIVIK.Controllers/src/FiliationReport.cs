/*
 * Produces the grade-draft PDF. The constructor passes page size, orientation and margins in
 * points to the base. It also builds start-page and end-page handlers that carry the logos, school
 * data and footer text. AddContent then enlarges the top and bottom margins by the header and
 * footer heights, so the flowing table, place and date, and signature never overlap them. It adds
 * those three parts in that order.
 */
using JALVIVIK.Infrastructure;
using JALVIVIK.Models;
using JALVIVIK.Models.Models;
using JALVIVIK.Controllers.Models;
using iText.Kernel.Geom;
using iText.Layout;
using iText.Layout.Element;
using iText.Layout.Properties;

namespace JALVIVIK.Controllers
{
    public class FiliationReport : PdfReportGenerator
    {
        private readonly PageSettings _pageSettings;
        private readonly PdfReportData _reportData;

        public FiliationReport(string filePath, PageSettings pageSettings, PdfReportData reportData) : base
            (filePath, new PageSize(pageSettings.PaperSize.Width, pageSettings.PaperSize.Height), pageSettings.Landscape, 
                Util.ToPoints(pageSettings.Margins.Left), 
                Util.ToPoints(pageSettings.Margins.Top), 
                Util.ToPoints(pageSettings.Margins.Right),
                Util.ToPoints(pageSettings.Margins.Bottom))
        {
            _pageSettings = pageSettings;
            _reportData = reportData;

            // The handlers receive the margins in the settings' own units, not the point values
            // given to the base.
            StartPageHandler = new DefaultStartPageHandler(Document, pageSettings.Margins.Left, pageSettings.Margins.Top, pageSettings.Margins.Right, pageSettings.Margins.Bottom, _reportData.Logo1.ToArray(), _reportData.Logo2.ToArray(), 
                _reportData.Distrito, _reportData.UnidadEducativa, _reportData.Nivel, _reportData.Grado, 
                _reportData.Area, _reportData.Profesor, _reportData.Idc, _reportData.Titulo);

            EndPageHandler = new DefaultEndPageHandler(Document, pageSettings.Margins.Left, pageSettings.Margins.Top, pageSettings.Margins.Right, pageSettings.Margins.Bottom,
                _reportData.PiePagina);
        }

        protected float GetEffectivePageWidth()
        {
            return PdfDocument.GetDefaultPageSize().GetWidth() - Util.ToPoints(_pageSettings.Margins.Left) - Util.ToPoints(_pageSettings.Margins.Right);
        }

        protected float GetEffectivePageHeight()
        {
            return PdfDocument.GetDefaultPageSize().GetHeight() - Util.ToPoints(_pageSettings.Margins.Top) - Util.ToPoints(_pageSettings.Margins.Bottom);
        }

        protected override void AddContent()
        {
            // SetMargins takes top, right, bottom, left. For example, a top margin of 28 points
            // plus a 60-point header starts content 88 points down. This must run before the first
            // Document.Add to affect the layout.
            Document.SetMargins(Util.ToPoints(_pageSettings.Margins.Top) + StartPageHandler.GetHeaderHeight(), Util.ToPoints(_pageSettings.Margins.Right),
                Util.ToPoints(_pageSettings.Margins.Bottom) + EndPageHandler.GetFooterHeight(), Util.ToPoints(_pageSettings.Margins.Left));

            // The order of these Adds is the order on the page: table, then place and date, then
            // signature.
            Document.Add(new TablePart(_reportData.TableDatos, PdfDocument, Document).Compose());
            Document.Add(new PlaceDatePart(_reportData.LugarFecha).Compose());
            Document.Add(new SignPart(_reportData.Profesor).Compose());
        }

        protected override void AddMetadata()
        {
            base.AddMetadata();

            // Set after the base call, so these values replace any title, subject or creator it
            // set.
            PdfDocument.GetDocumentInfo().SetTitle("DRAFT DE LAS CALIFICACIONES")
                .SetSubject("DRAFT DE LAS CALIFICACIONES").SetCreator("CONSOLIDADOR PROFESIONAL");
        }
    }
}
