using System.Collections.Generic;
using System.Linq;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Controllers.Tables;

namespace JALVIVIK.Controllers
{
    /// <summary>A fluent builder class for configuring table headers.</summary>
    public class TableHeaderBuilder
    {
        private readonly TableHeader header = new TableHeader();
        /// <summary>
        /// Rows and columns are 1-based; the constructor treats 0 as "use the default of 1".
        /// </summary>
        private int nextRow = 1;
        private int nextColumn = 1;

        /// <summary>Ctor.</summary>
        /// <param Name="row">The row index (optional).</param>
        /// <param Name="column">The column index (optional).</param>
        public TableHeaderBuilder(int row = 0, int column = 0)
        {
            if (row != 0)
                nextRow = row;
            if (column != 0)
                nextColumn = column;
        }

        /// <summary>Adds a group header which spans over multiple columns.</summary>
        /// <param Name="text">The header text.</param>
        /// <param Name="colSpan">The span over multiple columns.</param>
        /// <param Name="rowSpan">The span over multiple rows (optional).</param>
        /// <param Name="style">The header style (optional).</param>
        /// <returns>The table header builder itself.</returns>
        public TableHeaderBuilder AddGroupHeader(string text, int colSpan, int rowSpan, string style = null)
        {
            // The style argument is not stored on the cell.
            header.AddCell(new HeaderCell { Text = text, Row = nextRow, Column = nextColumn, ColSpan = colSpan, RowSpan = rowSpan });
            // Moves past every column this group covers so the next header starts right after it.
            nextColumn += colSpan;
            return this;
        }

        /// <summary>Adds a simple sub header to the header rows.</summary>
        /// <param Name="text">The header text.</param>
        /// <param Name="style">The header style (optional).</param>
        /// <returns>The table header builder itself.</returns>
        public TableHeaderBuilder AddSubHeader(string text, string style = null)
        {
            header.AddCell(new HeaderCell { Text = text, Row = nextRow, Column = nextColumn });
            nextColumn++;
            return this;
        }

        /// <summary>Complete the current row and calculate the next row and column position based on the added cells.</summary>
        /// <returns>The table header builder itself.</returns>
        public TableHeaderBuilder NewRow()
        {
            nextRow++;
            // Finds the first column not already covered by a cell spanning down into the new row.
            nextColumn = CalculateNextColumn();
            return this;
        }

        /// <summary>Calculate next column.</summary>
        /// <returns>The next column</returns>
        private int CalculateNextColumn()
        {
            var list = new List<HeaderCell>();

            foreach (var headerCell in header.Cells)
            {
                // Cells that begin below the current row cannot block it.
                if (headerCell.Row > nextRow)
                    continue;

                // A cell covers rows Row to Row + RowSpan - 1; e.g. Row 1, RowSpan 2 still covers
                // row 2 but not row 3.
                if ((headerCell.Row + headerCell.RowSpan) > nextRow)
                    list.Add(headerCell);
            }

            // With nothing spanning into this row, it starts at column 1.
            if (!list.Any())
                return 1;

            HashSet<int> hashSet = new HashSet<int>();

            // Collects every column covered by a spanning cell, from Column through EndColumn
            // inclusive.
            foreach (var item in list)
                for (int index = item.Column; index <= item.EndColumn; ++index)
                    hashSet.Add(index);

            int column;

            // Stops at the lowest free column; e.g. with columns 1-3 taken, the result is 4. Gaps
            // after the first free column are not looked at.
            for (column = 1; hashSet.Contains(column); ++column)
            {
            }

            return column;
        }

        /// <summary>Resets the next column.</summary>
        /// <param Name="column">The index of the next column</param>
        /// <returns>The table header builder itself.</returns>
        public TableHeaderBuilder ResetColumn(int column)
        {
            // Sets the next column directly, bypassing the span calculation.
            nextColumn = column;
            return this;
        }

        /// <summary>Shifts the next column.</summary>
        /// <param Name="count">The number of the columns to shift from the current next column.</param>
        /// <returns>The table header builder itself.</returns>
        public TableHeaderBuilder SkipColumns(int count)
        {
            // Leaves the skipped columns empty; the count may be negative.
            nextColumn += count;
            return this;
        }

        /// <summary>Builds the table structured table header object.</summary>
        /// <returns>The table header.</returns>
        public TableHeader Build()
        {
            // Returns the same instance each time, so cells added later also show up in headers
            // returned earlier.
            return header;
        }
    }
}
