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

        /// <summary>
        /// The attendance statistics box: a row of column titles, then the totals, the averages
        /// and the percentages, each under its title.
        /// </summary>
        public Table Compose()
        {
            var table = new Table(UnitValue.CreatePercentArray(new float[] { 25, 15, 15, 15, 15, 15 }))
                .SetWidth(UnitValue.CreatePercentValue(60))
                .SetHorizontalAlignment(HorizontalAlignment.RIGHT)
                .SetMarginTop(5);
            string[][] rows =
            {
                new[] { string.Empty, "Asistencia", "Licencia", "Falta", "Atraso", "Días trab." },
                new[] { "Sumatoria", model.GetSumAsis(), model.GetSumLice(), model.GetSumFalta(), model.GetSumAtra(), model.GetSumDT() },
                new[] { "Promedio Acumulado", model.GetPromAsis(), model.GetPromLice(), model.GetPromFalta(), model.GetPromAtra(), model.GetPromDT() },
                new[] { "% Acumulado", model.GetPerAsis(), model.GetPerLice(), model.GetPerFalta(), model.GetPerAtra(), model.GetPerDT() }
            };
            for (int i = 0; i < rows.Length; i++)
            {
                for (int j = 0; j < rows[i].Length; j++)
                {
                    var cell = new Cell().Add(new Paragraph(rows[i][j]))
                        .SetFont(i == 0 || j == 0 ? boldFont : font).SetFontSize(7)
                        .SetTextAlignment(j == 0 ? TextAlignment.LEFT : TextAlignment.RIGHT)
                        .SetBorder(new SolidBorder(0.5f));
                    if (i == 0) cell.SetBackgroundColor(Gray);
                    table.AddCell(cell);
                }
            }
            return table;
        }
    }
}
