/*
 * Undoable edits of SuperGrid cell values, each holding the cell, the value before the edit and
 * the value the cell held at construction. CellActionChange and CellActionChangeEx skip their
 * first ExecuteCore call and afterwards write the stored value, clear the grid's selection and
 * make the cell active; only CellActionChange then runs an optional recalculation callback.
 * CellChange writes values without that skip and leaves selection to a separate call.
 */
using System;
using JALVIVIK.Packages.Unre;
using DevComponents.DotNetBar.SuperGrid;

namespace JALVIVIK.Presentation.UnreAction
{
    public class CellActionChange : AbstractAction
    {
        private Action<GridCell> _calculate;
        private readonly GridCell _cell;
        private readonly object _oldText;
        private readonly object _newText;
        private bool _firstExecution = true;

        /// <summary>
        /// The cell must already hold the new value when this is built, because cell.Value is
        /// captured as the redo value; oldText is the value restored on undo.
        /// </summary>
        public CellActionChange(GridCell cell, object oldText, Action<GridCell> calculate)
        {
            _oldText = oldText;
            _newText = cell.Value;
            _cell = cell;
            Calculate = calculate;
        }

        public Action<GridCell> Calculate
        {
            get => _calculate;
            set => _calculate = value;
        }

        protected override void ExecuteCore()
        {
            if (_firstExecution)
            {
                _firstExecution = false;
                return;
            }
            Execute(_newText);

            // Runs after the value is written, so the callback sees the reapplied value; a null
            // callback is skipped.
            Calculate?.Invoke(_cell);
        }

        protected override void UnExecuteCore()
        {
            Execute(_oldText);

            Calculate?.Invoke(_cell);
        }


        private void Execute(object c)
        {
            _cell.Value = c;
            // Earlier selected cells are cleared before the edited cell is made active.
            _cell.SuperGrid.PrimaryGrid.ClearSelectedCells();
            _cell.SuperGrid.PrimaryGrid.SetActiveCell(_cell);
        }
    }

    public class CellActionChangeEx : AbstractAction
    {
        private readonly GridCell _cell;

        private readonly object _oldText;
        private readonly object _newText;
        private bool _firstExecution = true;

        public CellActionChangeEx(GridCell cell, object oldText)
        {
            _oldText = oldText;
            _newText = cell.Value;
            _cell = cell;
        }


        protected override void ExecuteCore()
        {
            if (_firstExecution)
            {
                _firstExecution = false;
                return;
            }
            Execute(_newText);
        }

        protected override void UnExecuteCore()
        {
            Execute(_oldText);
        }


        private void Execute(object c)
        {
            _cell.Value = c;
            _cell.SuperGrid.PrimaryGrid.ClearSelectedCells();
            _cell.SuperGrid.PrimaryGrid.SetActiveCell(_cell);
        }
    }

    public class CellChange
    {
        private readonly GridCell _cell;
        private readonly object _oldText;
        private readonly object _newText;

        public CellChange(GridCell cell, object oldText)
        {
            _oldText = oldText;
            _newText = cell.Value;
            _cell = cell;
        }

        /// <summary>
        /// Unlike the action classes, this applies the new value on every call, including the
        /// first.
        /// </summary>
        public void ExecuteCore()
        {
            Execute(_newText);
        }

        public void UnExecuteCore()
        {
            Execute(_oldText);
        }


        private void Execute(object c)
        {
            _cell.Value = c;
        }


        /// <summary>
        /// This is separate from the value writes and touches only the selection, not cell.Value.
        /// </summary>
        public void SelectedCell()
        {
            _cell.SuperGrid.PrimaryGrid.ClearSelectedCells();
            _cell.SuperGrid.PrimaryGrid.SetActiveCell(_cell);
        }
    }
}
