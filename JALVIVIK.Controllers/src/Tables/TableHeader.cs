/*
 * Collects header cells placed by start and end row and column. It rejects any cell that overlaps
 * one already added and tracks the grid size as the largest end row and end column plus one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JALVIVIK.Controllers.Tables
{
    public class TableHeader
    {
        private readonly List<HeaderCell> _cells = new List<HeaderCell>();
        private int _totalRowsCount;
        private int _totalColumnsCount;

        public TableHeader()
        {

        }

        public List<HeaderCell> Cells => _cells;

        public int TotalRows => _totalRowsCount;

        private void SetTotalRowsCount(int value) => _totalRowsCount = value;

        public int TotalColumns => _totalColumnsCount;

        private void SetTotalColumnsCount(int value) => _totalColumnsCount = value;

        public void AddCell(HeaderCell cell)
        {
            // The check runs before the add, so a rejected cell leaves Cells and the totals
            // unchanged.
            CheckCellPosition(cell);

            Cells.Add(cell);

            // End positions are inclusive: a cell ending at row 2 makes TotalRows at least 3.
            SetTotalRowsCount(Math.Max(TotalRows, cell.EndRow + 1));
            SetTotalColumnsCount(Math.Max(TotalColumns, cell.EndColumn + 1));
        }

        private void CheckCellPosition(HeaderCell item)
        {
            foreach (var cell in Cells)
            {
                if (IsTwoCellsOverlaps(cell, item))
                    throw new InvalidOperationException($"Cell at row {item.Row} and column {item.Column} overlaps an existing cell at row {cell.Row} and column {cell.Column}.");
            }
        }

        private bool IsTwoCellsOverlaps(HeaderCell a, HeaderCell b)
        {
            // Cells overlap only when both their row ranges and their column ranges meet, each
            // starting no later than the other ends. For example, rows 0 to 1 and rows 1 to 2 meet
            // at row 1.
            if (a.Row <= b.EndRow && a.EndRow >= b.Row)
            {
                if (a.Column <= b.EndColumn && a.EndColumn >= b.Column)
                    return true;
            }

            return false;
        }
    }
}
