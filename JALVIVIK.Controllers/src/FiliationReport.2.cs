/*
 * Produces the filiation PDF. The constructor turns the page settings into an iText page size and
 * point margins for the base generator, then attaches header and footer page handlers built from
 * the report data. AddContent widens the document margins by the header and footer heights and
 * adds the table, the place-and-date line and the signature. AddMetadata labels the file.
 */
using JALVIVIK.Controllers.Models;
using JALVIVIK.Infrastructure;
using JALVIVIK.Models.Models;
using iText.Kernel.Geom;
using iText.Layout;
using iText.Layout.Element;
using iText.Layout.Properties;

namespace JALVIVIK.Controllers
{
    public class FiliationReport : PdfReportGenerator
    {
        private readonly PageSettings _PageSettings;
        private readonly PdfReportData _ReportData;

        public FiliationReport(string filePath, PageSettings pageSettings, PdfReportData reportData) :
                    base(filePath,
                        new PageSize(pageSettings.PaperSize.Width, pageSettings.PaperSize.Height),
                        pageSettings.Landscape,
                        pageSettings.Margins.Left.ToPoints(),
                        pageSettings.Margins.Top.ToPoints(),
                        pageSettings.Margins.Right.ToPoints(),
                        pageSettings.Margins.Bottom.ToPoints())
        {
            _PageSettings = pageSettings;
            _ReportData = reportData;

            // The handlers get the margins as stored in the page settings, without the ToPoints
            // conversion the base receives, plus the two logos as byte arrays and the header text
            // fields.
            StartPageHandler = new DefaultStartPageHandler(
                Document,
                pageSettings.Margins.Left,
                pageSettings.Margins.Top,
                pageSettings.Margins.Right,
                pageSettings.Margins.Bottom,
                _ReportData.Logo1.ToArray(),
                _ReportData.Logo2.ToArray(),
                _ReportData.Distrito,
                _ReportData.UnidadEducativa,
                _ReportData.Nivel,
                _ReportData.Grado,
                _ReportData.Area,
                _ReportData.Profesor,
                _ReportData.Idc,
                _ReportData.Titulo);

            EndPageHandler = new DefaultEndPageHandler(
                Document,
                pageSettings.Margins.Left,
                pageSettings.Margins.Top,
                pageSettings.Margins.Right,
                pageSettings.Margins.Bottom,
                _ReportData.PiePagina);
        }

        /// <summary>
        /// Width minus margins, with the margins converted to points to match the page size.
        /// </summary>
        protected float GetEffectivePageWidth() => (PdfDocument.GetDefaultPageSize().GetWidth() - _PageSettings.Margins.Left.ToPoints()) - _PageSettings.Margins.Right.ToPoints();

        /// <summary>
        /// Same calculation as the width, using the top and bottom margins instead of left and
        /// right.
        /// </summary>
        protected float GetEffectivePageHeight() => (PdfDocument.GetDefaultPageSize().GetHeight() - _PageSettings.Margins.Top.ToPoints()) - _PageSettings.Margins.Bottom.ToPoints();

        protected override void AddContent()
        {
            // The top and bottom margins grow by the header and footer heights the handlers
            // report, so flowing content starts below the header and stops above the footer. The
            // arguments follow iText's top, right, bottom, left order.
            Document.SetMargins(_PageSettings.Margins.Top.ToPoints() + StartPageHandler.GetHeaderHeight(),
                _PageSettings.Margins.Right.ToPoints(),
                _PageSettings.Margins.Bottom.ToPoints() + EndPageHandler.GetFooterHeight(),
                _PageSettings.Margins.Left.ToPoints());

            // Parts are added in reading order: the data table, then the place and date, then the
            // signature built from Profesor.
            Document.Add(new TablePart(_ReportData.TableDatos, PdfDocument, Document).Compose());
            Document.Add(new PlaceDatePart(_ReportData.LugarFecha).Compose());
            Document.Add(new SignPart(_ReportData.Profesor).Compose());
        }

        protected override void AddMetadata()
        {
            base.AddMetadata();
            // These are set after the base call, so they replace any title, subject or creator the
            // base already set.
            PdfDocument.GetDocumentInfo()
                       .SetTitle("Filiacion")
                       .SetSubject("Filiacion")
                       .SetCreator("JALVIVIK");
        }
    }
}
