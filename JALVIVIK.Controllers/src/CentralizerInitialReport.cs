/*
 * Writes the initial-level summary as a PDF. The page size, orientation and margins come from the
 * page settings. The constructor installs a header handler with the logos, school and course
 * fields, and a footer handler with the page-foot text. AddContent then widens the document
 * margins by the header and footer heights, so the table, place/date line and signature flow
 * between them in that order. The metadata adds a fixed title, subject and creator on top of the
 * base values.
 */
using JALVIVIK.Controllers.Models;
using JALVIVIK.Infrastructure;
using JALVIVIK.Models.Models;
using iText.Kernel.Geom;

namespace JALVIVIK.Controllers
{
    public class CentralizerInitialReport : PdfReportGenerator
    {
        private readonly PageSettings __pageSettings;
        private readonly PdfReportData __reportData;

        /// <summary>
        /// Margins are converted with Util.ToPoints for the base document but passed unconverted to
        /// the page handlers.
        /// </summary>
        public CentralizerInitialReport(string filePath, PageSettings pageSettings, PdfReportData reportData) : base(filePath, new PageSize(pageSettings.PaperSize.Width, pageSettings.PaperSize.Height), pageSettings.Landscape, Util.ToPoints(pageSettings.Margins.Left), Util.ToPoints(pageSettings.Margins.Top), Util.ToPoints(pageSettings.Margins.Right), Util.ToPoints(pageSettings.Margins.Bottom)) {
            this.__pageSettings = pageSettings;
            this.__reportData = reportData;
            // Logo1 and Logo2 are turned into byte arrays here, so the handlers hold arrays rather
            // than the report data's logo objects.
            this.StartPageHandler = new DefaultStartPageHandler(this.Document, pageSettings.Margins.Left, pageSettings.Margins.Top, pageSettings.Margins.Right, pageSettings.Margins.Bottom, this.__reportData.Logo1.ToArray(), this.__reportData.Logo2.ToArray(), this.__reportData.Distrito, this.__reportData.UnidadEducativa, this.__reportData.Nivel, this.__reportData.Grado, this.__reportData.Area, this.__reportData.Profesor, this.__reportData.Idc, this.__reportData.Titulo);
            this.EndPageHandler = new DefaultEndPageHandler(this.Document, pageSettings.Margins.Left, pageSettings.Margins.Top, pageSettings.Margins.Right, pageSettings.Margins.Bottom, this.__reportData.PiePagina);
        }

        /// <summary>
        /// Default page width minus the left and right margins, converted to points to match the
        /// page size.
        /// </summary>
        protected float GetEffectivePageWidth() {
            return this.PdfDocument.GetDefaultPageSize().GetWidth() - Util.ToPoints(this.__pageSettings.Margins.Left) - Util.ToPoints(this.__pageSettings.Margins.Right);
        }

        protected float GetEffectivePageHeight() {
            return this.PdfDocument.GetDefaultPageSize().GetHeight() - Util.ToPoints(this.__pageSettings.Margins.Top) - Util.ToPoints(this.__pageSettings.Margins.Bottom);
        }

        protected override void AddContent() {
            // iText takes the margins as top, right, bottom, left. Adding the header and footer
            // heights keeps body content from overlapping what the page handlers draw.
            this.Document.SetMargins(Util.ToPoints(this.__pageSettings.Margins.Top) + this.StartPageHandler.GetHeaderHeight(), Util.ToPoints(this.__pageSettings.Margins.Right), Util.ToPoints(this.__pageSettings.Margins.Bottom) + this.EndPageHandler.GetFooterHeight(), Util.ToPoints(this.__pageSettings.Margins.Left));
            this.Document.Add(new TablePart(this.__reportData.TableDatos, this.PdfDocument, this.Document).Compose());
            this.Document.Add(new PlaceDatePart(this.__reportData.LugarFecha).Compose());
            this.Document.Add(new SignPart(this.__reportData.Profesor).Compose());
        }

        protected override void AddMetadata() {
            // The base metadata is set first, so the title, subject and creator below replace any
            // base values.
            base.AddMetadata();
            this.PdfDocument.GetDocumentInfo().SetTitle("CENTRALIZADOR INICIAL").SetSubject("CENTRALIZADOR INICIAL").SetCreator("CPdigital V3.0");
        }
    }
}
