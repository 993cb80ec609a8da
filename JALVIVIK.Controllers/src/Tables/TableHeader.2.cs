using System;
using System.Collections.Generic;

namespace JALVIVIK.Controllers.Tables
{
    /// <summary>
    /// Defines the top row of a data grid.
    /// </summary>
    public class TableHeader
    {
        private readonly List<HeaderCell> _cells = new List<HeaderCell>();
        private int _rows;

        private int _columns;

        public List<HeaderCell> Cells => _cells;

        /// <summary>
        /// Gets the total number of rows in this header;
        /// </summary>
        public int TotalRows => _rows;

        private void SetTotalRows(int value)
        {
            _rows = value;
        }

        /// <summary>
        /// Gets the total number of columns in this header;
        /// </summary>
        public int TotalColumns => _columns;

        private void SetTotalColumns(int value)
        {
            _columns = value;
        }

        /// <summary>
        /// Adds a cell to the header.
        /// </summary>
        /// <param name="cell"></param>
        public void AddCell(HeaderCell cell)
        {
            // The check runs before the add, so a conflicting cell throws and leaves Cells and the
            // totals unchanged.
            ValidateCellDoesntConflict(cell);
            Cells.Add(cell);

            // Totals only grow; with zero-based EndRow 2 the header reports 3 rows.
            SetTotalRows(Math.Max(TotalRows, cell.EndRow + 1));
            SetTotalColumns(Math.Max(TotalColumns, cell.EndColumn + 1));
        }

        private void ValidateCellDoesntConflict(HeaderCell cell)
        {
            // Holds the cell being compared so the message can report its start position.
            HeaderCell prevCell = null;
            foreach (HeaderCell c in Cells)
            {
                prevCell = c;
                if (!ValidateCells(prevCell, cell))
                    continue;

                throw new InvalidOperationException($"Specified header create a conflict. Second header which " +
                    $"starts at row: {cell.Row}, column: {cell.Column} conflicts in its " +
                    $"start position or span with header which starts at row: {prevCell.Row} and column: {prevCell.Column}.");
            }
        }

        private bool ValidateCells(HeaderCell cell1, HeaderCell cell2)
        {
            // Two cells conflict when their inclusive row ranges and their inclusive column ranges
            // both overlap; cells sharing only an edge value, such as EndRow 1 and Row 1, do
            // overlap.
            if (cell1.Row <= cell2.EndRow && cell1.EndRow >= cell2.Row && cell1.Column <= cell2.EndColumn && cell1.EndColumn >= cell2.Column)
                return true;

            return false;
        }
    }
}
