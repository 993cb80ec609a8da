/*
 * Holds one value at a row and column, refusing values that the column's DataType cannot accept.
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
                // Null always passes. Otherwise the value's runtime type must be DataType or
                // derive from or implement it, so an int column rejects a long.
                if (value != null && !Column.DataType.IsAssignableFrom(value.GetType()))
                    throw new ArgumentException($"The type of the value does not match the data type of the column {Column.Name}");

                _value = value;
            }
        }

        public T GetValue<T>()
        {
            // Converts IConvertible values, so a stored 5 reads back as the string "5". A null
            // value read as a value type throws InvalidCastException.
            return (T)Convert.ChangeType(Value, typeof(T));
        }
    }
}
