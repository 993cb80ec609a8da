/*
 * Builds a grade-centralization PDF with iText. The constructor turns PageSettings into a page
 * size and point margins for the PdfReportGenerator base, and builds the header and footer
 * handlers from PdfReportData. AddContent then enlarges the document margins by the header and
 * footer heights and adds a data table, a place-and-date block and a signature block. AddMetadata
 * fills in the document info. pageSettings and reportData are kept in fields because the overrides
 * and size helpers read them after construction.
 */
using iText.Kernel.Colors;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;

using JALVIVIK.Controllers.Models;
using JALVIVIK.Controllers.Tables;
using JALVIVIK.Infrastructure;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Models;
using System.Linq;
using iText.Layout.Font;

namespace JALVIVIK.Controllers
{
  public class AnnualCentralizerInitialReport : PdfReportGenerator
  {
        private  PageSettings pageSettings;
        private  PdfReportData reportData;

        /// <summary>
        /// The paper width and height go to PageSize unchanged. Each margin is passed through
        /// Util.ToPoints before it reaches the base.
        /// </summary>
        public AnnualCentralizerInitialReport(
            string filePath,
            PageSettings pageSettings,
            PdfReportData reportData
        ) : base(
                filePath: filePath,
                // ⭐ PAGE SETUP
                pageSize:
                    new PageSize(
                        pageSettings.PaperSize.Width,
                        pageSettings.PaperSize.Height),
                isLandscape: pageSettings.Landscape,

                marginLeft: Util.ToPoints(pageSettings.Margins.Left),
                marginTop: Util.ToPoints(pageSettings.Margins.Top),
                marginRight: Util.ToPoints(pageSettings.Margins.Right),
                marginBottom: Util.ToPoints(pageSettings.Margins.Bottom)
        )
        {

            this.pageSettings = pageSettings;
            this.reportData = reportData;

            // The header handler gets the margins unconverted, as stored in PageSettings. It also
            // gets both logos copied into arrays and the text fields of reportData.
            StartPageHandler= new DefaultStartPageHandler(
                Document,
                pageSettings.Margins.Left,
                pageSettings.Margins.Top,
                pageSettings.Margins.Right,
                pageSettings.Margins.Bottom,
                this.reportData.Logo1.ToArray(),
                this.reportData.Logo2.ToArray(),
                this.reportData.Distrito,
                this.reportData.UnidadEducativa,
                this.reportData.Nivel,
                this.reportData.Grado,
                this.reportData.Area,
                this.reportData.Profesor,
                this.reportData.Idc,
                this.reportData.Titulo
        );


            // The footer handler gets the same unconverted margins and only the PiePagina text.
            EndPageHandler =  new DefaultEndPageHandler(
            Document, 
            pageSettings.Margins.Left, 
            pageSettings.Margins.Top, 
            pageSettings.Margins.Right, 
            pageSettings.Margins.Bottom, 
            this.reportData.PiePagina
            );

        }
        /// <summary>
        /// Subtracts the Margins values, converted with Util.ToPoints as in the constructor, from a
        /// page width in points.
        /// </summary>
        protected float GetEffectivePageWidth()
        {
            var pageWidth = PdfDocument.GetDefaultPageSize().GetWidth();

            var effectiveWidth = pageWidth
                - Util.ToPoints(this.pageSettings.Margins.Left)
                - Util.ToPoints(this.pageSettings.Margins.Right);

            return effectiveWidth;
        }
        /// <summary>
        /// Top and Bottom go through Util.ToPoints before they are subtracted. Header and footer
        /// heights are not taken off here.
        /// </summary>
        protected float GetEffectivePageHeight()
        {
            var pageHeight = PdfDocument.GetDefaultPageSize().GetHeight();

            var effectiveHeight = pageHeight
                - Util.ToPoints(this.pageSettings.Margins.Top)
                - Util.ToPoints(this.pageSettings.Margins.Bottom);

            return effectiveHeight;
        }

        protected override void AddContent()
    {
            // iText takes margins in the order top, right, bottom, left. Top and bottom grow by
            // the handlers' heights, so body content clears the header and footer. For example, a
            // 56-point top plus an 80-point header starts text 136 points down. This must run
            // before the first Add.
            Document.SetMargins(Util.ToPoints( this.pageSettings.Margins.Top) + StartPageHandler.GetHeaderHeight(),
                Util.ToPoints( pageSettings.Margins.Right), 
                Util.ToPoints( pageSettings.Margins.Bottom) + EndPageHandler.GetFooterHeight(),
                Util.ToPoints( pageSettings.Margins.Left)
                );

            //agregar el contenido del documento
            Document.Add(new TablePart(
                       this.reportData.TableDatos,
                        this.PdfDocument,
                        this.Document
                        ).Compose());


            // Added after the table, so the place and date follow it in the flow, and the
            // signature comes last.
            Document.Add(new PlaceDatePart(
                       this.reportData.LugarFecha
                        
                        ).Compose());
            

            Document.Add(new SignPart(
                       this.reportData.Profesor
                        
                        ).Compose());
    }


    protected override void AddMetadata()
    {
        // The base runs first, so the title, subject and creator set below overwrite any values it
        // wrote to those fields.
        base.AddMetadata();

        // Metadatos adicionales opcionales
        var info = PdfDocument.GetDocumentInfo();
        info.SetTitle("CUADRO DE CENTRALIZACIÓN DE CALIFICACIONES INICIAL");
        info.SetSubject("CUADRO DE CENTRALIZACIÓN DE CALIFICACIONES INICIAL");
        info.SetCreator("Plataforma Educativa");
    }


    }


}
