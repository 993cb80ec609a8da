/*
 * Mirror of AddColumnsActionChange for a batch removal: redo passes the ColumnValue array to the
 * remover, and undo passes the same array to the adder. The first ExecuteCore only clears the
 * flag, so the columns must already be removed when the step is recorded.
 */
using System;
using JALVIVIK.Packages.Unre;
using JALVIVIK.Presentation.Models;

namespace JALVIVIK.Presentation.UnreAction
{
    public class RemoveColumnsActionChange : AbstractAction
    {
        private Action<ColumnValue[]> adder;
        private Action<ColumnValue[]> remover;
        private ColumnValue[] item;
        private bool first = true;

        public RemoveColumnsActionChange(Action<ColumnValue[]> adder, Action<ColumnValue[]> remover, ColumnValue[] item)
        {
            Adder = adder;
            Remover = remover;
            // Kept by reference, so undo restores from whatever the array holds at that time
            // rather than from a snapshot.
            Item = item;
        }

        public Action<ColumnValue[]> Adder
        {
            get { return adder; }
            set { adder = value; }
        }

        public Action<ColumnValue[]> Remover
        {
            get { return remover; }
            set { remover = value; }
        }

        public ColumnValue[] Item
        {
            get { return item; }
            set { item = value; }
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
                Remover(Item);
            }
        }

        protected override void UnExecuteCore()
        {
            Adder(Item);
        }
    }
}
