/*
 * Renders the initial-level summary report as a PDF through the PdfReportGenerator base, which
 * receives the paper size, the orientation and margins converted to points. The constructor keeps
 * the page settings and report data, then creates the header handler with both logos and the
 * school, course and teacher fields, and the footer handler with the page-foot text. AddContent
 * depends on those handlers already existing, because it reads their heights to enlarge the
 * document margins before it adds the data table, the place/date block and the signature, in that
 * order. AddMetadata writes a fixed title, subject and creator on top of the base metadata.
 */
using System.Data;
using iText.Kernel.Events;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Layout;
using iText.Layout.Properties;
using JALVIVIK.Infrastructure;
using JALVIVIK.Models.Models;
using JALVIVIK.Controllers.Models;
using iText.Layout.Borders;
using iText.Layout.Element;
using Cell = iText.Layout.Element.Cell;
using DataTable = System.Data.DataTable;

namespace JALVIVIK.Controllers
{
    public class CentralizerInitialReport : PdfReportGenerator
    {
        private readonly PageSettings _pageSettings;
        private readonly PdfReportData _centralizerInitialreportData;

        /// <summary>
        /// The base document gets margins converted with ToPoints(), while the page handlers below
        /// receive the raw margin values from the page settings.
        /// </summary>
        public CentralizerInitialReport(string filePath, PageSettings pageSettings,
            PdfReportData reportData): base(filePath, 
            new PageSize(pageSettings.PaperSize.Width,
            pageSettings.PaperSize.Height), pageSettings.Landscape,
            pageSettings.Margins.Left.ToPoints(), pageSettings.Margins.Top.ToPoints(),
            pageSettings.Margins.Right.ToPoints(), pageSettings.Margins.Bottom.ToPoints())

        {
            _pageSettings = pageSettings;
            _centralizerInitialreportData = reportData;
            // The header and footer handlers are built in the constructor so that AddContent can
            // read their heights.
            StartPageHandler = new DefaultStartPageHandler(Document, pageSettings.Margins.Left, pageSettings.Margins.Top,
                pageSettings.Margins.Right, pageSettings.Margins.Bottom,_centralizerInitialreportData.Logo1.ToArray(),
                _centralizerInitialreportData.Logo2.ToArray(), _centralizerInitialreportData.Distrito,
                _centralizerInitialreportData.UnidadEducativa,
                _centralizerInitialreportData.Nivel, _centralizerInitialreportData.Grado,
                _centralizerInitialreportData.Area, _centralizerInitialreportData.Profesor,
                _centralizerInitialreportData.Idc,_centralizerInitialreportData.Titulo);


            EndPageHandler = new DefaultEndPageHandler(Document, pageSettings.Margins.Left, pageSettings.Margins.Top, pageSettings.Margins.Right,
                pageSettings.Margins.Bottom,
                _centralizerInitialreportData.PiePagina);
        }

        /// <summary>
        /// These helpers subtract the margins converted with ToPoints(), as AddContent does.
        /// </summary>
        protected float GetEffectivePageWidth()
        {
            return PdfDocument.GetDefaultPageSize().GetWidth() - _pageSettings.Margins.Left.ToPoints() - _pageSettings.Margins.Right.ToPoints();
        }

        protected float GetEffectivePageHeight()
        {
            return PdfDocument.GetDefaultPageSize().GetHeight() - _pageSettings.Margins.Top.ToPoints() - _pageSettings.Margins.Bottom.ToPoints();
        }

        /// <summary>
        /// SetMargins takes top, right, bottom, left; for example, a 36-point top margin with a
        /// 50-point header height gives an 86-point top margin for the body.
        /// </summary>
        protected override void AddContent()
        {
            // The document margins grow by the header and footer heights so that body content
            // never overlaps the page decorations.
            Document.SetMargins(_pageSettings.Margins.Top.ToPoints() +
            StartPageHandler.GetHeaderHeight(), _pageSettings.Margins.Right.ToPoints(),
            _pageSettings.Margins.Bottom.ToPoints() + EndPageHandler.GetFooterHeight(),
                _pageSettings.Margins.Left.ToPoints());


                // The table part gets both the PdfDocument and the layout Document, and its
                // composed element is added while the enlarged margins are in force.
                var table2 = new TablePart(_centralizerInitialreportData.TableDatos, PdfDocument,Document).Compose();
                Document.Add(table2);
           

            // The place, date and signature are appended after the table, so they follow the last
            // table page.
            var placeDate = new PlaceDatePart(_centralizerInitialreportData.LugarFecha).Compose();
            Document.Add(placeDate);
            // The signature reuses Profesor, the same value that was passed to the header handler.
            var sign = new SignPart(_centralizerInitialreportData.Profesor).Compose();
            Document.Add(sign);
        }

        protected override void AddMetadata()
        {
            // The base call runs first, so the fixed title, subject and creator set on the next
            // line replace whatever it wrote for those fields.
            base.AddMetadata();
            
            PdfDocument.GetDocumentInfo().SetTitle("Tabla Positiva Completa").SetSubject("Tabla Positiva Completa").SetCreator("Carlos Mendoza");
            
        }
    }
}
