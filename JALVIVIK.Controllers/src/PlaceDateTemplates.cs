/*
 * Provides two renderers for the right-aligned place-and-date line: a QuestPDF component and an
 * iText paragraph. Both use Times New Roman at size 8, so the QuestPDF and iText versions of the
 * attendance register print this line the same way.
 */
using System.Drawing;
using OfficeOpenXml;
using QuestPDF;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;
using iText.IO.Font.Constants;
using iText.Layout.Element;
using iText.Layout.Properties;
using iText.Kernel.Font;

namespace JALVIVIK.Controllers
{
    public class PlaceDateComponent : IComponent
    {
        private readonly string lugarFecha;

        public PlaceDateComponent(string lugarFecha)
        {
            this.lugarFecha = lugarFecha;
        }

        private string LugarFecha => lugarFecha;

        public void Compose(IContainer container)
        {
            container.AlignRight()
                .Text(LugarFecha)
                .FontSize(8)
                .FontFamily("Times New Roman");
        }
    }

    public class PlaceDatePart
    {
        private readonly PdfFont font;
        private readonly string lugarFecha;

        public PlaceDatePart(string lugarFecha)
        {
            this.lugarFecha = lugarFecha;
            // Each PlaceDatePart creates its own font, which depends on "Times New Roman" being
            // registered with PdfFontFactory.
            font = PdfFontFactory.CreateRegisteredFont("Times New Roman", string.Empty, PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, FontStyles.NORMAL);
        }

        public string LugarFecha => lugarFecha;

        public Paragraph Compose()
        {
            // Zero padding keeps the paragraph tight against the surrounding content.
            return new Paragraph(LugarFecha)
                .SetTextAlignment(TextAlignment.RIGHT)
                .SetFont(font).SetFontSize(8).SetPaddings(0f, 0f, 0f, 0f);
        }
    }
}
