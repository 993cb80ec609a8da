/*
 * Builds ready-made TableStyle presets for the Excel table renderer. Each method creates and
 * returns a new instance, so a caller may change its result without affecting other callers. A
 * preset sets a header CellStyle and a table border. FinancialReportStyle also adds column styles
 * keyed by 1-based column index and a conditional style for negative values. TableXlComponent
 * looks up column styles by a header cell's starting column.
 */
using System.Drawing;
using OfficeOpenXml.Style;

namespace JALVIVIK.Controllers
{
    public static class TableStyleFactory
    {
        public static TableStyle ModernStyle()
        {
            return new TableStyle
            {
                Name = "Modern",
                DefaultHeaderStyle = new CellStyle
                {
                    BackgroundColor = Color.FromArgb(59, 89, 152),
                    FontColor = Color.White,
                    Bold = true,
                    HorizontalAlignment = ExcelHorizontalAlignment.Center,
                    VerticalAlignment = ExcelVerticalAlignment.Center,
                    Border = BorderStyle.AllThin
                },
                TableBorder = BorderStyle.AllThin
            };
        }

        /// <summary>
        /// Each column style is stored under the same key as its ColumnIndex. Lookups use the
        /// dictionary key, so the two must stay equal when a column is added or moved.
        /// </summary>
        public static TableStyle FinancialReportStyle()
        {
            var style = new TableStyle { Name = "FinancialReport" };

            style.DefaultHeaderStyle = new CellStyle
            {
                BackgroundColor = Color.FromArgb(238, 238, 238),
                FontColor = Color.Black,
                Bold = true,
                HorizontalAlignment = ExcelHorizontalAlignment.Center,
                VerticalAlignment = ExcelVerticalAlignment.Center,
                Border = BorderStyle.AllThin
            };

            style.TableBorder = BorderStyle.AllThin;

            // ✅ Колонка 1 (Найменування) — з двойною межею справа
            style.ColumnStyles[1] = new ColumnStyle
            {
                ColumnIndex = 1,
                RightBorder = BorderStyle.DoubleRight,
                HorizontalAlignment = ExcelHorizontalAlignment.Left,
                Width = 25.0,
                AutoFit = false
            };

            // ✅ Колонки з товстими межами справа
            style.ColumnStyles[3] = new ColumnStyle
            {
                ColumnIndex = 3,
                RightBorder = BorderStyle.ThickRight,
                BackgroundColor = Color.FromArgb(242, 242, 242),
                Bold = true,
                NumberFormat = "#,##0.00"
            };

            // Column 5 repeats column 3's look. The format "#,##0.00" shows thousands separators
            // and two decimals, so 1234.5 displays as 1,234.50.
            style.ColumnStyles[5] = new ColumnStyle
            {
                ColumnIndex = 5,
                RightBorder = BorderStyle.ThickRight,
                BackgroundColor = Color.FromArgb(242, 242, 242),
                Bold = true,
                NumberFormat = "#,##0.00"
            };

            // ✅ Умовне форматування для від'ємних значень у колонці 3
            style.ConditionalStyles.Add(new ConditionalStyle
            {
                ColumnIndex = 3,
                Condition = v => v is decimal d && d < 0,
                Style = new CellStyle
                {
                    FontColor = Color.Red,
                    Bold = true
                }
            });

            // The negative-value predicate registered above matches only boxed decimal values, so
            // a negative double or int in column 3 does not satisfy it.
            return style;
        }


        /// <summary>
        /// Unlike the other presets, this header sets neither Border nor VerticalAlignment, so
        /// those keep whatever defaults CellStyle gives them.
        /// </summary>
        public static TableStyle ZebraStyle()
        {
            return new TableStyle
            {
                Name = "Zebra",

                DefaultHeaderStyle = new CellStyle
                {
                    BackgroundColor = Color.FromArgb(64, 64, 64), // Тёмно-серый фон
                    FontColor = Color.White,                      // Белый текст
                    Bold = true,                                  // Жирный шрифт
                    HorizontalAlignment = ExcelHorizontalAlignment.Center,
                },

                TableBorder = BorderStyle.AllThin
            };
        }
    }
}
