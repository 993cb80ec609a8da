/*
 * Groups many cell edits into one undoable step. CellChange pairs a cell with its old value and
 * the value the cell holds when recorded, and it only writes a value back. RangeActionChange
 * collects CellChange objects through Add, replays all of them in Add order and undoes them in
 * reverse order. It then sets the
 * dirty flag of every row touched and makes the first recorded cell the active one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JALVIVIK.Packages.Unre;
using DevComponents.DotNetBar.SuperGrid;

namespace JALVIVIK.Presentation.UnreAction
{
    public class CellChange
    {
        readonly GridCell cell;
        readonly object oldText;
        readonly object newText;

        public CellChange(GridCell cell, object oldText)
        {
            this.oldText = oldText;
            // Read at construction, so each cell must already hold its edited value when it is
            // passed to Add.
            this.newText = cell.Value;
            this.cell = cell;
        }

        public void ExecuteCore()
        {
            Execute(newText);
        }

        public void UnExecuteCore()
        {
            Execute(oldText);
        }

        private void Execute(object text)
        {
            cell.Value = text;
        }

        /// <summary>
        /// Se selecciona la celda actual.
        /// </summary>
        public void SelectedCell()
        {
            cell.SuperGrid.PrimaryGrid.ClearSelectedCells();
            cell.SuperGrid.PrimaryGrid.SetActiveCell(cell);
        }
    }

    public class RangeActionChange : AbstractAction
    {
        readonly IList<CellChange> cells;
        readonly IList<GridRow> rows;
        readonly DateTime dateTime;
        private bool first = true;

        public RangeActionChange()
            : base()
        {
            cells = new List<CellChange>();
            rows = new List<GridRow>();
            dateTime = DateTime.Now;
        }

        public void Add(GridCell cell, object oldText)
        {
            cells.Add(new CellChange(cell, oldText));
            // Rows are kept once each, by reference, so a row with several edited cells is flagged
            // once; the cells themselves are not deduplicated.
            if (!rows.Contains(cell.GridRow))
                rows.Add(cell.GridRow);
        }

        protected override void ExecuteCore()
        {
            if (first)
            {
                first = false;
            }
            else
            {
                foreach (CellChange cc in cells)
                {
                    cc.ExecuteCore();
                }

                foreach (GridRow r in rows)
                {
                    r.RowDirty = true;
                }

                // First throws if Add was never called, so a step with no cells cannot be redone
                // or undone.
                cells.First().SelectedCell();
            }
        }

        protected override void UnExecuteCore()
        {
            foreach (CellChange cc in cells.Reverse())
            {
                cc.UnExecuteCore();
            }

            foreach (GridRow r in rows)
            {
                r.RowDirty = false;
            }

            cells.First().SelectedCell();
        }
    }
}
