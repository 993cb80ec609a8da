/*
 * Holds an attendance model together with the colour and fonts for drawing it with iText: a light
 * grey header background and two Times Roman fonts.
 */
using JALVIVIK.Models.DataModels;
using iText.IO.Font.Constants;
using iText.Kernel.Font;
using iText.Kernel.Colors;
using iText.Kernel.Pdf;

namespace JALVIVIK.Controllers
{
    public class StatisticalTablePart
    {
        private readonly Color headerBackgroundColor = new DeviceRgb(238, 238, 238);
        private readonly PdfFont cachedFont;
        private readonly PdfFont font;
        private readonly CuadroAsistencia model;

        public StatisticalTablePart(CuadroAsistencia model)
        {
            this.model = model;
            // The final argument is iText's cache flag: this font is created uncached, while
            // cachedFont below may be reused from iText's font cache.
            font = PdfFontFactory.CreateRegisteredFont(FontConstants.TIMES_ROMAN, "",
                PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, false);
            cachedFont = PdfFontFactory.CreateRegisteredFont(FontConstants.TIMES_ROMAN, "",
                PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, true);
        }

        private CuadroAsistencia GetModel() { return model; }
    }
}
