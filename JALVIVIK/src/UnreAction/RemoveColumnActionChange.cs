/*
 * Records the removal of one DataColumn as an undoable step. Redo removes the column again at the
 * stored index. Undo gives the adder the same column, its index and the saved cell values so it
 * can be put back. The callbacks do the table work, and this class only keeps what they need.
 */
using System;
using System.Data;
using JALVIVIK.Packages.Unre;

namespace JALVIVIK.Presentation.UnreAction
{
    public class RemoveColumnActionChange : AbstractAction
    {
        private Action<DataColumn, int, object[]> adder;
        private Action<DataColumn, int> remover;
        private DataColumn item;
        private int index;
        private object[] values;
        private bool first = true;

        public RemoveColumnActionChange(Action<DataColumn, int, object[]> adder, Action<DataColumn, int> remover, DataColumn item, int index, object[] values)
        {
            Adder = adder;
            Remover = remover;
            Item = item;
            Index = index;
            // Index and Values come from the caller rather than the column, so they must be taken
            // before the removal, while Ordinal and the cell data are still available. The array
            // is kept by reference.
            Values = values;
        }

        public Action<DataColumn, int, object[]> Adder
        {
            get { return adder; }
            set { adder = value; }
        }

        public Action<DataColumn, int> Remover
        {
            get { return remover; }
            set { remover = value; }
        }

        public DataColumn Item
        {
            get { return item; }
            set { item = value; }
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public object[] Values
        {
            get { return values; }
            set { values = value; }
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
            }
            else
            {
                Remover(Item, Index);
            }
        }

        protected override void UnExecuteCore()
        {
            // Undo always passes the values saved at recording time, even after several rounds of
            // undo and redo.
            Adder(Item, Index, Values);
        }
    }
}
