/*
 * Same undoable single-cell edit as CellActionChange, but without a callback: undo and redo only
 * write the stored value, clear the grid's selection and make the cell active.
 */
using JALVIVIK.Packages.Unre;
using DevComponents.DotNetBar.SuperGrid;

namespace JALVIVIK.Presentation.UnreAction
{
    public class CellActionChangeEx : AbstractAction
    {
        readonly GridCell cell;
        readonly object oldText;
        object newText;
        private bool first = true;

        public CellActionChangeEx(GridCell cell, object oldText)
        {
            this.oldText = oldText;
            // Captured at construction, so the step must be built after the cell already holds its
            // edited value.
            this.newText = cell.Value;
            this.cell = cell;
        }

        /// <summary>
        /// Por defecto se ejecuta al insertar el objeto Action en la colección CalculatorHistory.
        /// Para evitar el primer llamado al ejecutar el método, se hace en una especie de Bandera
        /// que pasa el control a false después de la primera iteración. 
        /// </summary>
        protected override void ExecuteCore()
        {
            if (first)
            {
                // Nothing is written on the first call, so the cell keeps the value it had when
                // the step was recorded.
                first = false;
            }
            else
            {
                Execute(newText);
            }
        }

        protected override void UnExecuteCore()
        {
            Execute(oldText);
        }

        private void Execute(object text)
        {
            cell.Value = text;
            cell.SuperGrid.PrimaryGrid.ClearSelectedCells();
            cell.SuperGrid.PrimaryGrid.SetActiveCell(cell);
        }
    }
}
