/*
 * Produces the final grade-centralization PDF through iText on top of PdfReportGenerator. The
 * constructor converts PageSettings margins to points for the base and creates header and footer
 * handlers from PdfReportData. Later, AddContent pushes the body margins past the header and
 * footer and stacks a data table, a place-and-date line and a signature block. AddMetadata sets
 * the document info after the base's own metadata. Both constructor arguments are kept in fields
 * for use after construction.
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
  public class AnnualCentralizerReport : PdfReportGenerator
  {
        private  PageSettings pageSettings;
        private  PdfReportData reportData;

        /// <summary>
        /// The page size uses PaperSize width and height as given. The four margins are converted
        /// with Util.ToPoints for the base.
        /// </summary>
        public AnnualCentralizerReport(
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

            // Margins reach this handler raw, without Util.ToPoints. Alongside them it gets both
            // logos as arrays and reportData's text fields, from Distrito through Titulo.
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


            // Only the footer text PiePagina comes from reportData; the margins are again
            // unconverted.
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
        /// Margins are converted with Util.ToPoints before they are subtracted, so the result is in
        /// points.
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
        /// Subtracts the converted top and bottom margins from the default page height. Header and
        /// footer heights are left in.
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
            // The argument order is top, right, bottom, left. Header height is added to the top
            // and footer height to the bottom, so flowing content stays between them. For example,
            // a 40-point bottom margin with a 30-point footer reserves 70 points. It is set before
            // anything is added.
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


            // Follows the table in flow order; the signature for Profesor is added after it.
            Document.Add(new PlaceDatePart(
                       this.reportData.LugarFecha
                        
                        ).Compose());


            Document.Add(new SignPart(
                       this.reportData.Profesor
                        
                        ).Compose());
        }


        protected override void AddMetadata()
    {
        // Called before the three setters, so the title, subject and creator chosen here replace
        // any base values for those fields.
        base.AddMetadata();

        // Metadatos adicionales opcionales
        var info = PdfDocument.GetDocumentInfo();
        info.SetTitle("CUADRO DE CENTRALIZACIÓN DE CALIFICACIONES FINAL");
        info.SetSubject("CUADRO DE CENTRALIZACIÓN DE CALIFICACIONES FINAL");
        info.SetCreator("Plataforma Educativa");
    }


    }


}
