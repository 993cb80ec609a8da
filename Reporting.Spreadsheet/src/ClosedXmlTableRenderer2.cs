/*
 * Lays out a table's header tree as a grid and copies CellStyle settings onto ClosedXML cells and
 * ranges. GetHeaderGrid places the top-level header cells from left to right. FillHeaderGrid puts
 * each cell, and recursively its children, at the slot where it starts, so the grid's first index
 * is header depth and its second is leaf column. CalculateRowSpan reads that grid to see how
 * far down an entry reaches. The ApplyStyle overloads map fonts, fill, alignment, borders and
 * rotation through enum casts that depend on matching member order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClosedXML.Excel;
using HorizontalAlignment = Reporting.Spreadsheet.HorizontalAlignment;
using VerticalAlignment = Reporting.Spreadsheet.VerticalAlignment;

namespace Reporting.Spreadsheet
{
    public class ClosedXmlTableRenderer2
    {
        private Dictionary<CellStyle, IXLStyle> _styleCache = new Dictionary<CellStyle, IXLStyle>();

        public ClosedXmlTableRenderer2()
        {
        }

        /// <summary>
        /// With no header cells the result is an empty 0 by 0 grid. Example: cell "A" with no
        /// children and cell "B" with two leaf children give 2 rows by 3 columns, with A at [0,0],
        /// B at [0,1] and B's children at [1,1] and [1,2].
        /// </summary>
        private HeaderCell[,] GetHeaderGrid(Table table)
        {
            if (table.HeaderRows.Count == 0)
                return new HeaderCell[0, 0];

            // Calculate total width needed
            int maxDepth = 1;
            int totalWidth = 0;
            foreach (var row in table.HeaderRows)
            {
                totalWidth += row.CalculateTotalColSpan();
                maxDepth = Math.Max(maxDepth, CalculateHeaderRowSpan(row));
            }

            // Slots that a cell covers but does not start in stay null.
            var grid = new HeaderCell[maxDepth, totalWidth];

            int currentCol = 0;
            foreach (var headerCell in table.HeaderRows)
            {
                FillHeaderGrid(grid, headerCell, 0, currentCol);
                currentCol += headerCell.CalculateTotalColSpan();
            }

            return grid;
        }

        /// <summary>
        /// Only each cell's starting slot is written. A child goes one row lower, and each sibling
        /// starts where the previous sibling's total column span ends, so a leaf with ColSpan 2
        /// leaves the slot to its right null.
        /// </summary>
        private void FillHeaderGrid(HeaderCell[,] grid, HeaderCell cell, int startRow, int startCol)
        {
            grid[startRow, startCol] = cell;

            if (cell.Children.Count > 0)
            {
                int childCol = startCol;
                foreach (var child in cell.Children)
                {
                    FillHeaderGrid(grid, child, startRow + 1, childCol);
                    childCol += child.CalculateTotalColSpan();
                }
            }
        }

        /// <summary>
        /// Counts 1 for the entry plus one for each consecutive null slot below it, stopping at the
        /// last row or at the first filled slot. Example: in a 3-row grid, a childless cell at
        /// [0,0] with nulls at [1,0] and [2,0] gets 3, and a cell with a child directly below gets
        /// 1.
        /// </summary>
        private int CalculateRowSpan(HeaderCell[,] grid, int row, int col)
        {
            if (row + 1 >= grid.GetLength(0))
                return 1;

            if (grid[row + 1, col] == null)
                return 1 + CalculateRowSpan(grid, row + 1, col);

            return 1;
        }

        /// <summary>
        /// Returns tree depth: 1 for a leaf, otherwise 1 plus the deepest child; unlike
        /// HeaderCell.CalculateTotalRowSpan it ignores RowSpan on leaves.
        /// </summary>
        private int CalculateHeaderRowSpan(HeaderCell cell)
        {
            if (cell.Children.Count == 0)
                return 1;

            return 1 + cell.Children.Max(CalculateHeaderRowSpan);
        }

        /// <summary>
        /// A null style leaves the range untouched. Colours go through XLColor.FromHtml as HTML
        /// colour strings such as "#ECEEF2", and the single BorderColor is used on all four sides.
        /// </summary>
        private void ApplyStyle(IXLRange range, CellStyle style)
        {
            if (style == null) return;

            var xlStyle = range.Style;
            xlStyle.Font.FontName = style.FontName;
            xlStyle.Font.FontSize = style.FontSize;
            xlStyle.Font.Bold = style.FontWeight == FontWeight.Bold;
            xlStyle.Font.Italic = style.Italic;
            xlStyle.Font.Underline = style.Underline ? XLFontUnderlineValues.Single : XLFontUnderlineValues.None;
            xlStyle.Font.FontColor = XLColor.FromHtml(style.ForegroundColor);

            xlStyle.Fill.BackgroundColor = XLColor.FromHtml(style.BackgroundColor);

            // These casts convert by numeric value, so the local alignment enums must keep the
            // same member order as the ClosedXML ones.
            xlStyle.Alignment.Horizontal = (ClosedXML.Excel.XLAlignmentHorizontalValues)style.HorizontalAlignment;
            xlStyle.Alignment.Vertical = (ClosedXML.Excel.XLAlignmentVerticalValues)style.VerticalAlignment;

            // Border styles also convert by numeric value, which relies on BorderStyle's member
            // order.
            xlStyle.Border.TopBorder = (ClosedXML.Excel.XLBorderStyleValues)style.BorderTop;
            xlStyle.Border.BottomBorder = (ClosedXML.Excel.XLBorderStyleValues)style.BorderBottom;
            xlStyle.Border.LeftBorder = (ClosedXML.Excel.XLBorderStyleValues)style.BorderLeft;
            xlStyle.Border.RightBorder = (ClosedXML.Excel.XLBorderStyleValues)style.BorderRight;

            xlStyle.Border.TopBorderColor = XLColor.FromHtml(style.BorderColor);
            xlStyle.Border.BottomBorderColor = XLColor.FromHtml(style.BorderColor);
            xlStyle.Border.LeftBorderColor = XLColor.FromHtml(style.BorderColor);
            xlStyle.Border.RightBorderColor = XLColor.FromHtml(style.BorderColor);

            // TextRotation values equal their angle in degrees, so 0 to 90 is passed straight
            // through.
            xlStyle.Alignment.SetTextRotation((int)style.Rotation);
        }

        private void ApplyStyle(IXLCell cell, CellStyle style)
        {
            if (style == null) return;

            var xlStyle = cell.Style;
            xlStyle.Font.FontName = style.FontName;
            xlStyle.Font.FontSize = style.FontSize;
            xlStyle.Font.Bold = style.FontWeight == FontWeight.Bold;
            xlStyle.Font.Italic = style.Italic;
            xlStyle.Font.Underline = style.Underline ? XLFontUnderlineValues.Single : XLFontUnderlineValues.None;
            xlStyle.Font.FontColor = XLColor.FromHtml(style.ForegroundColor);
            
            xlStyle.Fill.BackgroundColor = XLColor.FromHtml(style.BackgroundColor);
            
            xlStyle.Alignment.Horizontal = (ClosedXML.Excel.XLAlignmentHorizontalValues)style.HorizontalAlignment;
            xlStyle.Alignment.Vertical = (ClosedXML.Excel.XLAlignmentVerticalValues)style.VerticalAlignment;
            
            xlStyle.Border.TopBorder = (ClosedXML.Excel.XLBorderStyleValues)style.BorderTop;
            xlStyle.Border.BottomBorder = (ClosedXML.Excel.XLBorderStyleValues)style.BorderBottom;
            xlStyle.Border.LeftBorder = (ClosedXML.Excel.XLBorderStyleValues)style.BorderLeft;
            xlStyle.Border.RightBorder = (ClosedXML.Excel.XLBorderStyleValues)style.BorderRight;
            
            xlStyle.Border.TopBorderColor = XLColor.FromHtml(style.BorderColor);
            xlStyle.Border.BottomBorderColor = XLColor.FromHtml(style.BorderColor);
            xlStyle.Border.LeftBorderColor = XLColor.FromHtml(style.BorderColor);
            xlStyle.Border.RightBorderColor = XLColor.FromHtml(style.BorderColor);

            xlStyle.Alignment.SetTextRotation((int)style.Rotation);
        }
    }
}
