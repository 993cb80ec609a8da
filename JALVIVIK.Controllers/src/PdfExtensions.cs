/*
 * Holds two iText fonts, one bold and one normal, created from the registered names "Arial-Bold" and
 * "Arial", or from the standard Helvetica fonts when those names are not registered,
 * in field initializers that run before the empty constructor body; each new instance creates its
 * own pair of font objects.
 */
using iText.IO.Font;
using iText.IO.Font.Constants;
using iText.Kernel.Events;
using System.Net.Http;
using iText.IO.Image;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Layout.Element;
using iText.Layout.Properties;
using iText.Kernel.Pdf.Canvas.Draw;
using JALVIVIK.Controllers.Models;
using ImageData = iText.IO.Image.ImageData;

namespace JALVIVIK.Controllers
{
    public class PdfExtensions
    {
        public readonly PdfFont arialBold = PdfFontFactory.IsRegistered("Arial-Bold")
            ? PdfFontFactory.CreateRegisteredFont("Arial-Bold")
            : PdfFontFactory.CreateFont(StandardFonts.HELVETICA_BOLD);
        public readonly PdfFont arialNormal = PdfFontFactory.IsRegistered("Arial")
            ? PdfFontFactory.CreateRegisteredFont("Arial")
            : PdfFontFactory.CreateFont(StandardFonts.HELVETICA);

        public PdfExtensions()
        {

        }

        /// <summary>
        /// The signatures block that closes a printed list: a rule over the teacher's and the
        /// director's title, side by side.
        /// </summary>
        public Table AgregarFooter()
        {
            var table = new Table(UnitValue.CreatePercentArray(new float[] { 50f, 50f })).UseAllAvailableWidth();
            foreach (var firma in new[] { "PROFESOR(A)", "DIRECTOR(A)" })
            {
                table.AddCell(new Cell()
                    .Add(new Paragraph("____________________________").SetFont(arialNormal).SetFontSize(8))
                    .Add(new Paragraph(firma).SetFont(arialBold).SetFontSize(8))
                    .SetTextAlignment(TextAlignment.CENTER)
                    .SetBorder(iText.Layout.Borders.Border.NO_BORDER));
            }
            return table;
        }
    }
}
