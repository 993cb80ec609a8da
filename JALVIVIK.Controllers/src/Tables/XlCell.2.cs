/*
 * Holds one cell of an XlRow under an XlColumn, checking every non-null value against the column's
 * DataType.
 */
using System;

namespace JALVIVIK.Controllers.Tables
{
    public class XlCell
    {
        private readonly XlRow _row;
        private readonly XlColumn _column;
        private object _value;

        public XlCell(XlRow row, XlColumn column)
        {
            _row = row;
            _column = column;
        }

        public XlRow Row => _row;

        public XlColumn Column => _column;

        public object Value
        {
            get => _value;
            set
            {
                // Null always passes; otherwise the runtime type must be assignable, so an int is
                // rejected by a long column.
                if (value != null && !Column.DataType.IsAssignableFrom(value.GetType()))
                    throw new ArgumentException("Value doesn't match column's data type: " + Column.Name);

                _value = value;
            }
        }

        /// <summary>
        /// Gets the value of the cell and do a cast on it.
        /// </summary>
        public T GetValue<T>()
        {
            // Converts rather than casts, so a stored 5 read as string gives "5".
            return (T)Convert.ChangeType(Value, typeof(T));
        }
    }
}
