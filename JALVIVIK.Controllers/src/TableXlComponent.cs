/*
 * Writes a table header into an EPPlus worksheet and styles it from the FinancialReportStyle
 * preset. Render calls RenderHeader, which visits every HeaderCell and writes its text at (Row +
 * headerStartRow, Column). It merges the covered range when the cell spans more than one row or
 * column. It then applies the preset's header style, followed by the column style for the cell's
 * starting column. ApplyCellStyle and ApplyBorderStyle turn CellStyle and BorderStyle settings
 * into EPPlus style properties, and later writes overwrite earlier ones.
 */
using JALVIVIK.Controllers.Tables;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace JALVIVIK.Controllers
{
    public class TableXlComponent : ReportComponent
    {
        private readonly TableHeader tableHeader;
        private readonly TableStyle tableStyle;
        /// <summary>
        /// Added to every HeaderCell.Row, so the header can start lower on the sheet without
        /// changing the cells' own numbering.
        /// </summary>
        private readonly int headerStartRow;

        /// <summary>
        /// The header cells are placed at their own Row values shifted down by headerStartRow.
        /// </summary>
        public TableXlComponent(TableHeader header, int headerStartRow = 0)
        {
            tableHeader = header;
            this.headerStartRow = headerStartRow;
            tableStyle = TableStyleFactory.FinancialReportStyle(); // или другой стиль
        }

        public override void Render(ExcelWorksheet worksheet, ExcelReportContext context)
        {
            RenderHeader(worksheet);
            RenderData(worksheet, tableHeader.TotalRows);
        }

        /// <summary>
        /// Only a cell's starting column is used to find a column style. A header spanning columns
        /// 2 to 4 gets column 2's style, if any, across the whole merged range, even if column 3
        /// has its own.
        /// </summary>
        private void RenderHeader(ExcelWorksheet ws)
        {
            // ✅ Рендеринг заголовків з обліком RowSpan та ColSpan
            foreach (var cell in tableHeader.Cells)
            {
                // EPPlus cell addresses are 1-based, so a HeaderCell left at Column 0, or at Row 0
                // with no start row, gives an invalid address.
                int currentRow = cell.Row + headerStartRow;
                int currentCol = cell.Column;

                // The text goes into the top-left cell before merging, and that cell's value is
                // the one a merged area shows.
                var excelCell = ws.Cells[currentRow, currentCol];
                excelCell.Value = cell.Text;

                if (cell.IsMerged)
                {
                    // Объединяем ячейки заголовка
                    excelCell = ws.Cells[currentRow, currentCol, currentRow + cell.RowSpan - 1, currentCol + cell.ColSpan - 1];
                    excelCell.Merge = true;
                }

                // ✅ Применяем стиль заголовка
                ApplyCellStyle(excelCell, tableStyle.DefaultHeaderStyle);

                // ✅ Применяем стиль колонки
                ApplyColumnStyle(excelCell, cell.Column);
            }
        }

        private void RenderData(ExcelWorksheet ws, int totalRows)
        {
        }

        // ✅ Применение стиля к ячейке
        private void ApplyCellStyle(ExcelRange range, CellStyle style)
        {
            if (style == null) return;

            // ✅ Фон
            if (style.BackgroundColor.HasValue)
            {
                // EPPlus needs a fill pattern before a background colour can be set, so the
                // pattern is made Solid first.
                range.Style.Fill.PatternType = ExcelFillStyle.Solid;
                range.Style.Fill.BackgroundColor.SetColor(style.BackgroundColor.Value);
            }

            // ✅ Шрифт
            range.Style.Font.Name = style.FontName;
            // Font name, size, bold, italic and both alignments are always written, not only when
            // set. A column style applied after the header style therefore replaces them with its
            // own values, defaults included. Fill, font colour and number format are written only
            // when set, so they keep the header's values.
            range.Style.Font.Size = style.FontSize;
            range.Style.Font.Bold = style.Bold;
            range.Style.Font.Italic = style.Italic;

            if (style.FontColor.HasValue)
                range.Style.Font.Color.SetColor(style.FontColor.Value);

            // ✅ Выравнивание
            range.Style.HorizontalAlignment = style.HorizontalAlignment;
            range.Style.VerticalAlignment = style.VerticalAlignment;

            // ✅ Формат чисел
            if (!string.IsNullOrEmpty(style.NumberFormat))
                range.Style.Numberformat.Format = style.NumberFormat;

            // ✅ Границы
            ApplyBorderStyle(range, style.Border);

            // ✅ Дополнительно
            range.Style.WrapText = style.WrapText;
            range.Style.TextRotation = style.TextRotation;
        }

        // ✅ Применение стиля границ
        private void ApplyBorderStyle(ExcelRange range, BorderStyle borderStyle)
        {
            // Each side is written only when its style is not None, so a None side leaves any
            // border already on the range. One Color is used for all four sides.
            if (borderStyle == null) return;

            if (borderStyle.Top!= ExcelBorderStyle.None)
            {
                range.Style.Border.Top.Style = borderStyle.Top;
                range.Style.Border.Top.Color.SetColor(borderStyle.Color);
            }

            if (borderStyle.Bottom != ExcelBorderStyle.None)
            {
                range.Style.Border.Bottom.Style = borderStyle.Bottom;
                range.Style.Border.Bottom.Color.SetColor(borderStyle.Color);
            }

            if (borderStyle.Left != ExcelBorderStyle.None)
            {
                range.Style.Border.Left.Style = borderStyle.Left;
                range.Style.Border.Left.Color.SetColor(borderStyle.Color);
            }

            if (borderStyle.Right != ExcelBorderStyle.None)
            {
                range.Style.Border.Right.Style = borderStyle.Right;
                range.Style.Border.Right.Color.SetColor(borderStyle.Color);
            }
        }

        private void ApplyColumnStyle(ExcelRange range, int columnIndex)
        {
            if (tableStyle.ColumnStyles.TryGetValue(columnIndex, out var columnStyle))
            {
                // Применяем базовый стиль
                ApplyCellStyle(range, columnStyle);

                // Применяем правую границу колонки
                if (columnStyle.RightBorder != null)
                {
                    // The right edge is written even when it is None. This runs after
                    // ApplyCellStyle has applied the column's Border, so it overrides that edge.
                    range.Style.Border.Right.Style = columnStyle.RightBorder.Right;
                    range.Style.Border.Right.Color.SetColor(columnStyle.RightBorder.Color);
                }

                // Применяем левую границу колонки
                if (columnStyle.LeftBorder != null)
                {
                    range.Style.Border.Left.Style = columnStyle.LeftBorder.Left;
                    range.Style.Border.Left.Color.SetColor(columnStyle.LeftBorder.Color);
                }
            }
        }
    }
}
