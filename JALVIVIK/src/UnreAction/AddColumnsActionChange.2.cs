/*
 * Records the addition of several columns as one undoable action: undo passes the whole
 * ColumnChange array to the remover, and redo passes the same array to the adder. As with the
 * single-column action, the first ExecuteCore call only clears a flag and invokes nothing.
 */
using System;
using JALVIVIK.Packages.Unre;

namespace JALVIVIK.Presentation.UnreAction
{
    public class AddColumnsActionChange : AbstractAction
    {
        private Action<ColumnChange[]> _adder;
        private Action<ColumnChange[]> _remover;
        private ColumnChange[] _items;
        private bool _firstExecution = true;

        public AddColumnsActionChange(Action<ColumnChange[]> adder, Action<ColumnChange[]> remover, ColumnChange[] items)
        {
            Adder = adder;
            Remover = remover;
            Items = items;
        }
        public Action<ColumnChange[]> Adder
        {
            get => _adder;
            set => _adder = value;
        }
        public Action<ColumnChange[]> Remover
        {
            get => _remover;
            set => _remover = value;
        }

        public ColumnChange[] Items
        {
            get => _items;
            set => _items = value;
        }

        protected override void ExecuteCore()
        {
            // The first call is skipped; every later call, such as a redo after an undo, re-adds
            // the same array.
            if (_firstExecution)
            {
                _firstExecution = false;
                return;
            }
            Adder.Invoke(Items);
        }

        protected override void UnExecuteCore()
        {
            Remover.Invoke(Items);
        }
    }
}
