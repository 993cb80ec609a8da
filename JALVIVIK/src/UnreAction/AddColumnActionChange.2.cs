/*
 * Records a single column addition as an undoable action: undo calls the supplied remover with the
 * stored column, and redo calls the adder with that column and its stored position. The first
 * ExecuteCore call only clears a flag and invokes nothing, so only later executions re-add the
 * column.
 */
using System;
using System.Data;
using JALVIVIK.Packages.Unre;

namespace JALVIVIK.Presentation.UnreAction
{
    public class AddColumnActionChange : AbstractAction
    {
        private Action<DataColumn, int> _adder;
        private Action<DataColumn> _remover;
        private DataColumn _item;
        private int _index;
        /// <summary>
        /// Cleared by the first ExecuteCore call; while it is true, that call does nothing.
        /// </summary>
        private bool _firstExecution = true;

        public AddColumnActionChange(Action<DataColumn, int> adder, Action<DataColumn> remover, DataColumn item)
        {
            Adder = adder;
            Remover = remover;
            Item = item;
            // Ordinal is read only once, here, so re-adding uses the position the column had when
            // the action was built (for example 2), even after removing the column changes its
            // Ordinal.
            Index = item.Ordinal;
        }
        public Action<DataColumn, int> Adder
        {
            get => _adder;
            set => _adder = value;
        }
        public Action<DataColumn> Remover
        {
            get => _remover;
            set => _remover = value;
        }

        public DataColumn Item
        {
            get => _item;
            set => _item = value;
        }

        public int Index
        {
            get => _index;
            set => _index = value;
        }

        protected override void ExecuteCore()
        {
            if (_firstExecution)
            {
                _firstExecution = false;
                return;
            }
            Adder.Invoke(Item, Index);
        }

        protected override void UnExecuteCore()
        {
            Remover.Invoke(Item);
        }
    }
}
