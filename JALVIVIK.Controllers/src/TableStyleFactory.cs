 /*
  * Builds preset spreadsheet table styles and writes a multi-level table header into an EPPlus
  * worksheet using them. TableStyleFactory returns a fresh TableStyle on every call. Each style
  * has a header cell style and a table border, and the financial preset also has overrides keyed
  * by column number plus a negative-amount rule. TableXlComponent always uses the financial
  * preset. For each header cell it writes the text, widens and merges the range when the cell
  * spans rows or columns, then applies the header style followed by the column override, so the
  * override wins wherever both set a property.
  */
 using JALVIVIK.Controllers.Pdf;
using JALVIVIK.Controllers.Tables;
 using JALVIVIK.Models;
 using iText.IO.Font.Constants;
 using iText.Kernel.Font;
 using iText.Kernel.Geom;
 using iText.Kernel.Pdf;
 using iText.Layout;
 using iText.Layout.Element;
 using iText.Layout.Properties;
using OfficeOpenXml;
 using OfficeOpenXml.Style;
using OfficeOpenXml.Table;
 using QuestPDF.Elements;
using QuestPDF.Helpers;
 using System.Drawing;
 using static JALVIVIK.Controllers.ReportHandler;

namespace JALVIVIK.Controllers
{
        // Фабрика стилей
    public static class TableStyleFactory
    {
        /// <summary>
        /// Header with a solid fill, white bold centred text and thin borders on every side, with
        /// no column overrides.
        /// </summary>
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
        /// Column overrides are looked up by the dictionary key, which is the worksheet column
        /// number a header cell starts in, not by the ColumnIndex property inside the value.
        /// </summary>
        public static TableStyle FinancialReportStyle()
        {
            var style = new TableStyle
            {
                Name = "FinancialReport",
                DefaultHeaderStyle = new CellStyle
                {
                    BackgroundColor = Color.FromArgb(238, 238, 238),
                    FontColor = Color.Black,
                    Bold = true,
                    HorizontalAlignment = ExcelHorizontalAlignment.Center,
                    VerticalAlignment = ExcelVerticalAlignment.Center,
                    Border = BorderStyle.AllThin
                },
                TableBorder = BorderStyle.AllThin
            };

            // Only the Right member of DoubleRight matters here, because ApplyColumnStyle reads
            // just that side from RightBorder.
            style.ColumnStyles[1] = new ColumnStyle
            {
                ColumnIndex = 1,
                RightBorder = BorderStyle.DoubleRight,
                HorizontalAlignment = ExcelHorizontalAlignment.Left,
                Width = 25,
                AutoFit = false
            };

            // "#,##0.00" shows thousands separators and two decimals, so 1234.5 displays as
            // 1,234.50.
            style.ColumnStyles[3] = new ColumnStyle
            {
                ColumnIndex = 3,
                RightBorder = BorderStyle.ThickRight,
                BackgroundColor = Color.FromArgb(242, 242, 242),
                Bold = true,
                NumberFormat = "#,##0.00"
            };

            style.ColumnStyles[5] = new ColumnStyle
            {
                ColumnIndex = 5,
                RightBorder = BorderStyle.ThickRight,
                BackgroundColor = Color.FromArgb(242, 242, 242),
                Bold = true,
                NumberFormat = "#,##0.00"
            };

            // The rule matches only boxed decimal values below zero: -5m matches, while a double
            // -5.0 or an int -5 fails the pattern test.
            style.ConditionalStyles.Add(new ConditionalStyle
            {
                ColumnIndex = 3,
                Condition = value => value is decimal d && d < 0,
                Style = new CellStyle
                {
                    FontColor = Color.Red,
                    Bold = true
                }
            });

            return style;
        }

        /// <summary>
        /// No vertical alignment is set, so header text keeps whatever the CellStyle default is.
        /// </summary>
        public static TableStyle ZebraStyle()
        {
            return new TableStyle
            {
                Name = "ZebraReport",
                DefaultHeaderStyle = new CellStyle
                {
                    BackgroundColor = Color.FromArgb(64, 64, 64),
                    FontColor = Color.White,
                    Bold = true,
                    HorizontalAlignment = ExcelHorizontalAlignment.Center
                },
                TableBorder = BorderStyle.AllThin
            };
        }
    }

 
     /// <summary>
     /// Renders one table header onto a worksheet using the financial preset.
     /// </summary>
     public class TableXlComponent : ReportComponent
     {
         private readonly Tables.TableHeader _header;
        private readonly TableStyle _tableStyle;
        private readonly int _headerStartRow;

        /// <summary>
        /// The style is fixed to FinancialReportStyle, so callers choose only the header layout.
        /// </summary>
        public TableXlComponent( Tables.TableHeader header, int headerStartRow = 0)
         {
             _header = header;
            _headerStartRow = headerStartRow;
            _tableStyle = TableStyleFactory.FinancialReportStyle();
        }

        public override void Render(ExcelWorksheet worksheet, ExcelReportContext context)
        {
            RenderHeader(worksheet);
            RenderBody(worksheet, _header.TotalRows);
        }

        /// <summary>
        /// Header cells are written at their own Row shifted by the header start row and at their
        /// own Column, so with the default offset header positions are worksheet coordinates.
        /// </summary>
        private void RenderHeader(ExcelWorksheet worksheet)
        {
            foreach (var cell in _header.Cells)
            {
                var r = cell.Row + _headerStartRow;
                var c = cell.Column;
                var excelCell = worksheet.Cells[r, c];

                // The text goes into the top-left cell before the range is widened, so after
                // merging that cell's value is what the merged block shows.
                excelCell.Value = cell.Text;

                if (cell.IsMerged)
                {
                    // The end corner is the start plus the span minus one: a cell at row 2, column
                    // 3 with RowSpan 1 and ColSpan 3 covers row 2, columns 3 to 5.
                    excelCell = worksheet.Cells[r, c, r + cell.RowSpan - 1, c + cell.ColSpan - 1];
                    excelCell.Merge = true;
                }

                // Styling the whole merged range, not just its top-left cell, puts the fill and
                // borders on every covered cell.
                ApplyCellStyle(excelCell, _tableStyle.DefaultHeaderStyle);
                // The column override is picked by the starting column only and then applied to
                // every cell of the range. A header spanning columns 3 to 5 therefore gets column
                // 3's thick right border on each covered cell.
                ApplyColumnStyle(excelCell, cell.Column);
            }
        }

        private void RenderBody(ExcelWorksheet worksheet, int headerRowsCount)
        {
        }

        /// <summary>
        /// Fill, font colour and number format are set only when the style provides them. Font
        /// name, size, bold, italic, alignment, wrap and rotation are always assigned, so a second
        /// style applied to the same range replaces those values from the first.
        /// </summary>
        private void ApplyCellStyle(ExcelRange range, CellStyle style)
        {
            if (style == null) return;

            if (style.BackgroundColor.HasValue)
            {
                range.Style.Fill.PatternType = ExcelFillStyle.Solid;
                range.Style.Fill.BackgroundColor.SetColor(style.BackgroundColor.Value);
            }

            range.Style.Font.Name = style.FontName;
            range.Style.Font.Size = style.FontSize;
            range.Style.Font.Bold = style.Bold;
            range.Style.Font.Italic = style.Italic;

            if (style.FontColor.HasValue)
                range.Style.Font.Color.SetColor(style.FontColor.Value);

            range.Style.HorizontalAlignment = style.HorizontalAlignment;
            range.Style.VerticalAlignment = style.VerticalAlignment;

            if (!string.IsNullOrEmpty(style.NumberFormat))
                range.Style.Numberformat.Format = style.NumberFormat;

            ApplyBorders(range, style.Border);
            range.Style.WrapText = style.WrapText;
            range.Style.TextRotation = style.TextRotation;
        }

        /// <summary>
        /// A side whose style is None is left as it was rather than cleared, so borders from an
        /// earlier style survive; all four sides share one colour.
        /// </summary>
        private void ApplyBorders(ExcelRange range, BorderStyle border)
        {
            if (border == null) return;

            if (border.Top != OfficeOpenXml.Style.ExcelBorderStyle.None)
            {
                range.Style.Border.Top.Style = border.Top;
                range.Style.Border.Top.Color.SetColor(border.Color);
            }

            if (border.Bottom != OfficeOpenXml.Style.ExcelBorderStyle.None)
            {
                range.Style.Border.Bottom.Style = border.Bottom;
                range.Style.Border.Bottom.Color.SetColor(border.Color);
            }

            if (border.Left != OfficeOpenXml.Style.ExcelBorderStyle.None)
            {
                range.Style.Border.Left.Style = border.Left;
                range.Style.Border.Left.Color.SetColor(border.Color);
            }

            if (border.Right != OfficeOpenXml.Style.ExcelBorderStyle.None)
            {
                range.Style.Border.Right.Style = border.Right;
                range.Style.Border.Right.Color.SetColor(border.Color);
            }
        }

        /// <summary>
        /// Columns without an entry keep the header style. The column's own right and left borders
        /// are written after ApplyCellStyle, so they override the sides set there, and unlike
        /// ApplyBorders they are assigned even when the side is None.
        /// </summary>
        private void ApplyColumnStyle(ExcelRange range, int columnIndex)
        {
            if (_tableStyle.ColumnStyles.TryGetValue(columnIndex, out var columnStyle))
            {
                ApplyCellStyle(range, columnStyle);

                if (columnStyle.RightBorder != null)
                {
                    range.Style.Border.Right.Style = columnStyle.RightBorder.Right;
                    range.Style.Border.Right.Color.SetColor(columnStyle.RightBorder.Color);
                }
                if (columnStyle.LeftBorder != null)
                {
                    range.Style.Border.Left.Style = columnStyle.LeftBorder.Left;
                    range.Style.Border.Left.Color.SetColor(columnStyle.LeftBorder.Color);
                }
            }
        }
    }
}
