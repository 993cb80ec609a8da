/*
 * Records one edited grid cell as an undoable step: undo writes the old value back and redo writes
 * the new one. After either, the cell becomes the grid's only selection and its active cell, and
 * the optional Calculate callback receives the cell.
 */
using System;
using JALVIVIK.Packages.Unre;
using DevComponents.DotNetBar.SuperGrid;

namespace JALVIVIK.Presentation.UnreAction
{
    public class CellActionChange : AbstractAction
    {
        private Action<GridCell> calculate;
        readonly GridCell cell;
        readonly object oldText;
        object newText;
        private bool first = true;

        public CellActionChange(GridCell cell, object oldText, Action<GridCell> calculate)
        {
            this.oldText = oldText;
            // The new value is read from the cell here, so the step must be built after the edit
            // is in the cell, with the prior value passed as oldText.
            this.newText = cell.Value;
            this.cell = cell;
            this.Calculate = calculate;
        }

        public Action<GridCell> Calculate
        {
            get { return calculate; }
            set { calculate = value; }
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
                first = false;
                // Returning here also skips Calculate, so recording the step never triggers the
                // callback.
                return;
            }
            else
            {
                Execute(newText);
            }

            if (Calculate != null)
                Calculate(cell);
        }

        protected override void UnExecuteCore()
        {
            Execute(oldText);
            if (Calculate != null)
                Calculate(cell);
        }

        private void Execute(object text)
        {
            cell.Value = text;
            cell.SuperGrid.PrimaryGrid.ClearSelectedCells();
            cell.SuperGrid.PrimaryGrid.SetActiveCell(cell);
        }
    }
}
