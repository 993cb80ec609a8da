/*
 * Represents one cell of a SharpTable, tied to its row and column. A new cell starts with a copy
 * of its table's default style. The Value setter checks each value against the column's DataType.
 * IsSpanned scans the whole table to tell whether the cell lies under another cell's merged area.
 */
using System;

namespace JALVIVIK.Controllers.Tables
{
    /// <summary>
    /// Ячейка таблицы в SharpTable (аналог TableCell)
    /// </summary>
    public class SharpCell
    {
        private object _value;
        private readonly SharpRow _row;
        private readonly SharpColumn _column;
        private uint _rowSpan = 1;
        private uint _colSpan = 1;
        private SharpCellStyle _style = new SharpCellStyle();

        public SharpCell(SharpRow row, SharpColumn column)
        {
            _row = row;
            _column = column;
            // Cloning keeps later edits to this cell's style, padding and border widths included,
            // from changing the table default or other cells.
            Style = row.Table.DefaultCellStyle.Clone();
        }

        public SharpRow Row => _row;
        public SharpColumn Column => _column;

        public uint RowSpan { get => _rowSpan; set => _rowSpan = value; }
        public uint ColSpan { get => _colSpan; set => _colSpan = value; }
        public SharpCellStyle Style { get => _style; set => _style = value ?? new SharpCellStyle(); }

        public object Value
        {
            get => _value;
            set
            {
                // A value whose type is not assignable to Column.DataType is rejected, and null
                // always passes. After this check, the string "NULL" is stored as an empty string.
                if (value != null && !Column.DataType.IsAssignableFrom(value.GetType()))
                {
                    throw new ArgumentException("Type of data doesn't match to column type of data: " + Column.Name);
                }

                if (value != null && value.Equals("NULL"))
                {
                    _value = string.Empty;
                    return;
                }
                else
                {
                    _value = value;
                }
            }
        }

        public T GetValue<T>()
        {
            return (T)Convert.ChangeType(Value, typeof(T));
        }

        /// <summary>
        /// Проверяет, занимает ли ячейка объединенная область, начинающаяся в другой ячейке
        /// </summary>
        public bool IsSpanned()
        {
            if (Row.Table == null) return false;

            foreach (var row in Row.Table.Rows)
            {
                foreach (var cell in row.Cells)
                {
                    if (cell == this) continue;

                    if (cell.RowSpan > 1 || cell.ColSpan > 1)
                    {
                        // Example: a cell at row index 2 and column index 1 with RowSpan 2 and
                        // ColSpan 3 covers rows 2 to 3 and columns 1 to 3. A cell at row 3, column
                        // 3 is spanned; one at row 4 is not.
                        if (Row.Index >= cell.Row.Index && Row.Index < cell.Row.Index + cell.RowSpan &&
                            Column.Index >= cell.Column.Index && Column.Index < cell.Column.Index + cell.ColSpan)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

    }
}
