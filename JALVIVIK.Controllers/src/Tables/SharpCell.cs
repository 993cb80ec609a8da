/*
 * Models one cell of a printed table, tied to its row and column. A new cell starts from a copy of
 * the table's default style, and values are checked against the column's DataType. IsSpanned scans
 * every cell of the table to find one whose span covers this position.
 */
using System;
using System.Linq;

namespace JALVIVIK.Controllers.Tables
{
    public class SharpCell
    {
        private readonly SharpRow _row;
        private readonly SharpColumn _column;
        private uint _rowSpan = 1;
        private uint _columnSpan = 1;
        private SharpCellStyle _style = new SharpCellStyle();
        private object _value;

        public SharpCell(SharpRow row,SharpColumn column)
        {
            this._row = row;
            this._column = column;
            // The row must already belong to a table. The default style is cloned so that per-cell
            // edits don't change it for other cells.
            Style = row.Table.DefaultCellStyle.Clone();
        }

        public SharpRow Row => this._row;
        public SharpColumn Column => this._column;

        public uint RowSpan { get => this._rowSpan; set => this._rowSpan = value; }

        public uint ColSpan { get => this._columnSpan; set => _columnSpan = value; }

        /// <summary>
        /// Assigning null stores a new default style instead.
        /// </summary>
        public SharpCellStyle Style { get => this._style; set => this._style = (value ?? new SharpCellStyle()); }

        public object Value
        {
            get => this._value;
            set
            {
                // Null is always accepted; otherwise the value's runtime type must be assignable
                // to the column type, so a decimal column rejects an int.
                if (value!=null && !Column.DataType.IsAssignableFrom(value.GetType()))
                    throw new ArgumentException("Value type must be accepted by column type, column name=" + Column.Name);
                // A value equal to NullPlaceholder formatted with a null argument is stored as an
                // empty string.
                if(value != null && value.Equals(string.Format(JALVIVIK.Controllers.PdfDocument.NullPlaceholder,(object)null)))
                {
                    this._value = string.Empty;
                }
                else
                this._value = value;
            }
        }

        public T GetValue<T>()
        {
            // Uses Convert.ChangeType, so a null value becomes null for reference types and throws
            // for value types.
            return (T)Convert.ChangeType(this.Value,typeof(T));
        }

        public bool IsSpanned()
        {
            if (Row.Table == null)
                return false;

            foreach (SharpRow row in Row.Table.Rows)
                foreach (SharpCell cell in row.Cells)
                {
                    // Only other cells with a span above 1 can cover this one; for example, a cell
                    // at row 1, column 0 with RowSpan 2 covers the cell at row 2, column 0.
                    if (cell == this || cell.RowSpan <= 1 && cell.ColSpan <= 1)
                        continue;

                    if (Row.Index >= cell.Row.Index && Row.Index < cell.Row.Index + cell.RowSpan && Column.Index >= cell.Column.Index && Column.Index < cell.Column.Index + cell.ColSpan)
                        return true;
                }

            return false;
        }
    }
}
