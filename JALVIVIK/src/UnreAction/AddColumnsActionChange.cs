/*
 * Records the addition of several columns at once as one undoable step, passing the same
 * ColumnChange array to the remover on undo and to the adder on redo.
 */
using System;
using JALVIVIK.Packages.Unre;

namespace JALVIVIK.Presentation.UnreAction
{
    public class AddColumnsActionChange : AbstractAction
    {
        private Action<ColumnChange[]> adder;
        private Action<ColumnChange[]> remover;
        private ColumnChange[] items;
        private bool first = true;

        public AddColumnsActionChange(Action<ColumnChange[]> adder, Action<ColumnChange[]> remover, ColumnChange[] items)
        {
            Adder = adder;
            Remover = remover;
            // The array is kept by reference, not copied, so changing its elements after recording
            // changes what undo and redo replay.
            Items = items;
        }

        public Action<ColumnChange[]> Adder
        {
            get { return adder; }
            set { adder = value; }
        }

        public Action<ColumnChange[]> Remover
        {
            get { return remover; }
            set { remover = value; }
        }

        public ColumnChange[] Items
        {
            get { return items; }
            set { items = value; }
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
                // The first call only clears the flag, so the caller must already have added the
                // columns. From then on every call replays Adder with the whole array.
                first = false;
            }
            else
            {
                Adder(Items);
            }
        }

        protected override void UnExecuteCore()
        {
            Remover(Items);
        }
    }
}
