/*
 * One data or total row: its values in column order, an optional row style and a flag marking it
 * as a total row.
 */
using System.Collections.Generic;
using System.Linq;

namespace Reporting.Spreadsheet
{
    public class TableRow
    {
        private List<object> _data = new List<object>();
        private CellStyle _rowStyle;
        private bool _isTotalRow;

        public TableRow(params object[] data)
        {
            // Copies the array into a new list, so later changes to the caller's array do not
            // reach the row; a null array makes ToList throw ArgumentNullException.
            Data = data.ToList();
        }

        public List<object> Data
        {
            get { return _data; }
            set { _data = value; }
        }

        public CellStyle RowStyle
        {
            get { return _rowStyle; }
            set { _rowStyle = value; }
        }

        public bool IsTotalRow
        {
            get { return _isTotalRow; }
            set { _isTotalRow = value; }
        }
    }
}
