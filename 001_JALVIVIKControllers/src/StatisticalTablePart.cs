/*
 * Holds an attendance model together with regular and bold Helvetica fonts and a light gray color,
 * for drawing attendance statistics with iText. Both fonts are created once in the constructor and
 * reused by the instance.
 */
using JALVIVIK.Models.DataModels;
using iText.IO.Font.Constants;
using iText.Kernel.Colors;
using iText.Kernel.Font;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;

namespace JALVIVIK.Controllers
{
    public class StatisticalTablePart
    {
        private readonly PdfFont boldFont;
        private readonly PdfFont font;
        private readonly CuadroAsistencia model;
        private readonly Color Gray = new DeviceRgb(238, 238, 238);

        public StatisticalTablePart(CuadroAsistencia model)
        {
            this.model = model;
            font = PdfFontFactory.CreateRegisteredFont(StandardFonts.HELVETICA, string.Empty, PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, FontStyles.NORMAL);
            // Both fonts come from the same standard family and differ only in FontStyles, so
            // regular and bold text keep matching metrics.
            boldFont = PdfFontFactory.CreateRegisteredFont(StandardFonts.HELVETICA, string.Empty, PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, FontStyles.BOLD);
        }
    }
}
