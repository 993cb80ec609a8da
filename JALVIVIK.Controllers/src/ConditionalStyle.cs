/*
 * Pairs a column index with a predicate on a cell value and the style to use when that predicate
 * returns true.
 */
using System;

namespace JALVIVIK.Controllers
{
    public class ConditionalStyle
    {
        private int _columnIndex;
        /// <summary>
        /// Receives the raw cell value as an object, so the predicate must handle its type and null
        /// itself.
        /// </summary>
        private Func<object, bool> _condition;
        private CellStyle _style;

        public int ColumnIndex
        {
            get => this._columnIndex;
            set => this._columnIndex = value;
        }

        public Func<object, bool> Condition
        {
            get => this._condition;
            set => this._condition = value;
        }

        public CellStyle Style
        {
            get => this._style;
            set => this._style = value;
        }
    }
}
