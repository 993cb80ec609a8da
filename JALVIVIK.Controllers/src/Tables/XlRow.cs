/*
 * One row of an XlTable, holding a cell for each column the table had when the row was added.
 */
using System.Collections.Generic;

namespace JALVIVIK.Controllers.Tables
{
    public class XlRow
    {
        private readonly XlTable _table;
        private readonly List<XlCell> _cells = new List<XlCell>();
        private readonly int _index;

        public XlRow(XlTable table)
        {
            _table = table;
            _index = table.Rows.Count;
            foreach (var column in table.Columns)
            {
                _cells.Add(new XlCell(this, column));
            }
        }

        public XlTable Table => _table;

        public int Index => _index;

        public XlCell this[int columnIndex] => _cells[columnIndex];

        public XlCell this[string columnName] => _cells[_table.Columns.FindIndex(i => i.Name == columnName)];
    }
}
