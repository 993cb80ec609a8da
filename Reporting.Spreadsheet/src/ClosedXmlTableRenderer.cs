/*
 * Writes a Table onto a ClosedXML worksheet from a given top-left cell, moving down in one pass:
 * an optional bold title merged across the table width, then a header block built from header cell
 * trees, then column widths, data and total rows, and finally auto-fit for columns without a fixed
 * width. Header trees are first laid out in a grid whose rows are tree levels and whose columns
 * are leaf positions; merges come from each cell's column span and from placeholder cells below
 * it. Every styled cell goes through ApplyCellStyle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClosedXML.Excel;

namespace Reporting.Spreadsheet
{
    /// <summary>
    /// Renders generic Table to a ClosedXML worksheet
    /// </summary>
    public class ClosedXmlTableRenderer
    {
        private Dictionary<CellStyle, IXLStyle> _styleCache = new Dictionary<CellStyle, IXLStyle>();
        
        public ClosedXmlTableRenderer()
        {
        }
        
        /// <summary>
        /// Renders a table to the specified worksheet
        /// </summary>
        public void Render(Table table, IXLWorksheet worksheet, int startRow = 1, int startCol = 1)
        {
            // currentRow advances as each block is written, while startCol stays fixed so every
            // block shares the same left edge.
            var currentRow = startRow;
            
            // Render title if present
            if (!string.IsNullOrEmpty(table.Title))
            {
                var titleCell = worksheet.Cell(currentRow, startCol);
                titleCell.Value = table.Title;
                titleCell.Style.Font.Bold = true;
                titleCell.Style.Font.FontSize = 16;
                
                // The title spans the wider of the header width and the column count; root spans 3
                // and 2 with four columns give 5, merging startCol to startCol + 4.
                int titleWidth = CalculateHeaderRowColSpan(table);
                worksheet.Range(currentRow, startCol, currentRow, startCol + titleWidth - 1).Merge();
                
                // Leaves one empty row between the title and the table.
                currentRow += 2;
            }
            
            // Calculate header grid if headers exist
            HeaderCell[,] headerGrid = null;
            if (table.HeaderRows.Count > 0)
            {
                headerGrid = CalculateHeaderGrid(table);
                
                // Render header cells
                for (int row = 0; row < headerGrid.GetLength(0); row++)
                {
                    for (int col = 0; col < headerGrid.GetLength(1); col++)
                    {
                        var headerCell = headerGrid[row, col];
                        // Null slots are positions covered by a cell to their left in the same
                        // row, and placeholders are covered from above; both fall inside an
                        // earlier merge.
                        if (headerCell == null || headerCell.IsPlaceholder)
                            continue;
                            
                        var cell = worksheet.Cell(currentRow + row, startCol + col);
                        cell.Value = headerCell.Value?.ToString() ?? string.Empty;
                        
                        // Apply header style
                        var style = headerCell.Style ?? TableStyles.Header;
                        ApplyCellStyle(cell, style);
                        
                        // Handle merging for cells with rowspan/colspan
                        int rowSpan = CalculateRowSpan(headerGrid, row, col);
                        int colSpan = headerCell.CalculateTotalColSpan();
                        
                        if (rowSpan > 1 || colSpan > 1)
                        {
                            var mergeRange = worksheet.Range(
                                currentRow + row, startCol + col,
                                currentRow + row + rowSpan - 1, startCol + col + colSpan - 1
                            );
                            mergeRange.Merge();
                            
                            // Reapply style to ensure it's applied to merged range
                            ApplyCellStyle(mergeRange.FirstCell(), style);
                        }
                    }
                }
                
                // Moves below the header block, whose height is the depth of the deepest header
                // tree.
                currentRow += headerGrid.GetLength(0);
            }
            
            // Set column widths
            for (int colIndex = 0; colIndex < table.Columns.Count; colIndex++)
            {
                // Only positive widths are set here; the rest are auto-fitted after the data is
                // written, so the fit measures the data.
                if (table.Columns[colIndex].Width > 0)
                {
                    worksheet.Column(startCol + colIndex).Width = table.Columns[colIndex].Width;
                }
            }
            
            // Render data rows
            foreach (var row in table.Rows)
            {
                int dataCol = startCol; // Start from first column
        
                // Render each cell in the row
                for (int i = 0; i < row.Data.Count; i++)
                {
                    // Values fill consecutive columns from startCol, one per item in row.Data,
                    // however many columns the table defines.
                    var cell = worksheet.Cell(currentRow, dataCol + i);
                    // Numbers, dates and booleans keep their type, so sums and number formats work.
                    cell.Value = XLCellValue.FromObject(row.Data[i] ?? string.Empty);
            
                    // Apply style - row style takes precedence, then column style, then defaults
                    var style = row.RowStyle;
                    // Column styles apply only to indexes that have a column definition; for a
                    // total row the TotalRow style is the base with the column's DataStyle layered
                    // over it, and Merge returns TotalRow itself when DataStyle is null.
                    if (style == null && i < table.Columns.Count)
                    {
                        style = row.IsTotalRow ? 
                            TableStyles.TotalRow.Merge(table.Columns[i].DataStyle) : 
                            table.Columns[i].DataStyle;
                    }
            
                    // Reached when there is no row style and either the index is past the defined
                    // columns or that column has no DataStyle.
                    if (style == null)
                    {
                        style = row.IsTotalRow ? TableStyles.TotalRow : TableStyles.DataCell;
                    }
            
                    ApplyCellStyle(cell, style);
                }
        
                currentRow++;
            }
            
            // Auto-fit columns that don't have fixed widths
            for (int i = 0; i < (table.Columns.Count > 0 ? table.Columns.Count : 10); i++)
            {
                // With no columns defined, the loop auto-fits the first ten worksheet columns from
                // startCol; otherwise it auto-fits each defined column whose width is zero or
                // negative.
                if (table.Columns.Count <= i || table.Columns[i].Width <= 0)
                {
                    worksheet.Column(startCol + i).AdjustToContents();
                }
            }
        }
        
        /// <summary>
        /// Calculates the row span for a cell in the header grid
        /// </summary>
        private int CalculateRowSpan(HeaderCell[,] grid, int rowIndex, int colIndex)
        {
            // Walks down the column while the next grid row holds a placeholder; a leaf with
            // RowSpan 3 in a three-row grid gives 1 + 1 + 1 = 3.
            if (rowIndex + 1 >= grid.GetLength(0))
                return 1;
                
            if (grid[rowIndex + 1, colIndex]?.IsPlaceholder == true)
                return 1 + CalculateRowSpan(grid, rowIndex + 1, colIndex);
                
            return 1;
        }
        
        /// <summary>
        /// Calculates the total number of columns needed for the table header
        /// </summary>
        private int CalculateHeaderRowColSpan(Table table)
        {
            int totalCols = 0;
            
            foreach (var headerCell in table.HeaderRows)
            {
                totalCols += headerCell.CalculateTotalColSpan();
            }
            
            // The width is never narrower than the defined columns, even when the header roots
            // span fewer.
            return Math.Max(totalCols, table.Columns.Count);
        }
        
        /// <summary>
        /// Calculates a grid showing where each header cell belongs
        /// </summary>
        private HeaderCell[,] CalculateHeaderGrid(Table table)
        {
            if (table.HeaderRows.Count == 0)
                return new HeaderCell[0, 0];
                
            // Calculate total rows and columns
            int totalCols = 0;
            foreach (var headerCell in table.HeaderRows)
            {
                totalCols += headerCell.CalculateTotalColSpan();
            }
            
            // Grid height is the depth of the deepest root tree, counting the root itself as level
            // 1.
            int totalRows = 0;
            foreach (var headerCell in table.HeaderRows)
            {
                totalRows = Math.Max(totalRows, CalculateMaxDepth(headerCell));
            }
            
            // Create grid
            HeaderCell[,] grid = new HeaderCell[totalRows, totalCols];
            
            // Fill the grid
            int currentCol = 0;
            // Roots sit side by side in row 0: root A with two children and span 2, next to leaf D
            // with RowSpan 2 and span 1, give a 2x3 grid with A at [0,0], its children at [1,0]
            // and [1,1], D at [0,2] and a placeholder at [1,2].
            foreach (var headerCell in table.HeaderRows)
            {
                FillHeaderGrid(grid, headerCell, 0, currentCol);
                currentCol += headerCell.CalculateTotalColSpan();
            }
            
            return grid;
        }
        
        /// <summary>
        /// Recursively fills the grid with header cells
        /// </summary>
        private void FillHeaderGrid(HeaderCell[,] grid, HeaderCell cell, int row, int startCol)
        {
            // Add this cell to the grid
            grid[row, startCol] = cell;
            
            // Place children in the next row
            if (cell.Children.Count > 0)
            {
                // Each child starts where the previous child's span ended, one row down.
                int currentCol = startCol;
                foreach (var child in cell.Children)
                {
                    FillHeaderGrid(grid, child, row + 1, currentCol);
                    currentCol += child.CalculateTotalColSpan();
                }
            }
            // If no children, and row span is greater than 1, fill placeholders
            else if (cell.RowSpan > 1)
            {
                for (int i = 1; i < cell.RowSpan; i++)
                {
                    // Placeholders that would fall below the grid are dropped, since its height
                    // comes from tree depth, so a leaf's row span is capped at the rows remaining.
                    if (row + i < grid.GetLength(0))
                    {
                        grid[row + i, startCol] = new HeaderCell(string.Empty) { IsPlaceholder = true };
                    }
                }
            }
        }
        
        /// <summary>
        /// Calculates the maximum depth of a header cell tree
        /// </summary>
        private int CalculateMaxDepth(HeaderCell cell)
        {
            if (cell.Children.Count == 0)
                return 1;
                
            // A leaf counts as depth 1, and each level adds one above its deepest child.
            return 1 + cell.Children.Max(CalculateMaxDepth);
        }
        
        /// <summary>
        /// Applies a cell style to a ClosedXML cell
        /// </summary>
        private void ApplyCellStyle(IXLCell cell, CellStyle style)
        {
            if (style == null) return;
            
            cell.Style.Font.FontName = style.FontName;
            cell.Style.Font.FontSize = style.FontSize;
            // Only FontWeight.Bold turns bold on; any other weight gives regular text.
            cell.Style.Font.Bold = style.FontWeight == FontWeight.Bold;
            cell.Style.Font.Italic = style.Italic;
            cell.Style.Font.Underline = style.Underline ? 
                XLFontUnderlineValues.Single : XLFontUnderlineValues.None;
            cell.Style.Font.FontColor = XLColor.FromHtml(style.ForegroundColor);
            
            // Background
            cell.Style.Fill.BackgroundColor = XLColor.FromHtml(style.BackgroundColor);
            
            // Alignment
            cell.Style.Alignment.Horizontal = (ClosedXML.Excel.XLAlignmentHorizontalValues)style.HorizontalAlignment;
            // These casts convert by underlying integer value, so the alignment and border enums
            // must keep the same numbering as the matching ClosedXML enums.
            cell.Style.Alignment.Vertical = (ClosedXML.Excel.XLAlignmentVerticalValues)style.VerticalAlignment;
            
            // Borders
            cell.Style.Border.TopBorder = (XLBorderStyleValues)style.BorderTop;
            cell.Style.Border.BottomBorder = (XLBorderStyleValues)style.BorderBottom;
            cell.Style.Border.LeftBorder = (XLBorderStyleValues)style.BorderLeft;
            cell.Style.Border.RightBorder = (XLBorderStyleValues)style.BorderRight;
            
            // One BorderColor is used for all four sides, and it is set even when a side's border
            // style is None.
            cell.Style.Border.TopBorderColor = XLColor.FromHtml(style.BorderColor);
            cell.Style.Border.BottomBorderColor = XLColor.FromHtml(style.BorderColor);
            cell.Style.Border.LeftBorderColor = XLColor.FromHtml(style.BorderColor);
            cell.Style.Border.RightBorderColor = XLColor.FromHtml(style.BorderColor);
        }
    }
}
