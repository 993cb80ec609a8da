/*
 * Records the addition of one DataColumn as an undoable step: undo hands the column to the remover
 * callback, and redo hands it back to the adder with the position it had when the step was
 * recorded. The table changes themselves happen only inside the supplied callbacks.
 */
using System;
using System.Data;
using JALVIVIK.Packages.Unre;

namespace JALVIVIK.Presentation.UnreAction
{
    public class AddColumnActionChange : AbstractAction
    {
        private Action<DataColumn, int> adder;
        private Action<DataColumn> remover;
        private DataColumn item;
        private int index;
        private bool first = true;

        public AddColumnActionChange(Action<DataColumn, int> adder, Action<DataColumn> remover, DataColumn item)
        {
            Adder = adder;
            Remover = remover;
            Item = item;
            // Ordinal is read once here, so the column must already be in its table when the step
            // is built, since a detached column reports -1. Later shifts of other columns do not
            // update this index.
            Index = item.Ordinal;
        }

        public Action<DataColumn, int> Adder
        {
            get { return adder; }
            set { adder = value; }
        }

        public Action<DataColumn> Remover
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
                Adder(Item, Index);
            }
        }

        protected override void UnExecuteCore()
        {
            Remover(Item);
        }
    }
}
