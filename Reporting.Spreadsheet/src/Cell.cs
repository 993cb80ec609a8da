/*
 * Holds one table cell's value, its style and its row and column spans, which start at 1, and
 * exposes them through the ITableCell properties.
 */
namespace Reporting.Spreadsheet
{
    /// <summary>
    /// Represents a generic table cell
    /// </summary>
    public class Cell : ITableCell
    {
        private object _value;
        private CellStyle _style;
        private int _rowSpan = 1;
        private int _colSpan = 1;
        
        public Cell(object value, CellStyle style = null)
        {
            Value = value;
            // A null style is replaced with a fresh default CellStyle, so Style is not null after
            // construction, though the setter still accepts null.
            Style = style ?? new CellStyle();
        }
        
        // Interface implementation
        public object Value { get => _value; set => _value = value; }
        public CellStyle Style { get => _style; set => _style = value; }
        public int RowSpan { get => _rowSpan; set => _rowSpan = value; }
        public int ColSpan { get => _colSpan; set => _colSpan = value; }
    }
}
