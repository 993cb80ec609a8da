/*
 * Spreadsheet form of a report table, the counterpart of SharpTable for the Excel generators:
 * columns first, then rows, each row getting one XlCell per existing column. Index of a column or
 * row is its place in the table's list.
 */
using System;
using System.Collections.Generic;

namespace JALVIVIK.Controllers.Tables
{
    public class XlTable
    {
        private readonly List<XlColumn> _columns = new List<XlColumn>();
        private readonly List<XlRow> _rows = new List<XlRow>();

        public List<XlColumn> Columns => _columns;

        public List<XlRow> Rows => _rows;

        public XlColumn AddColumn(string name, Type dataType)
        {
            var column = new XlColumn(this, name, dataType);
            Columns.Add(column);
            return column;
        }

        public XlRow AddRow()
        {
            var row = new XlRow(this);
            Rows.Add(row);
            return row;
        }
    }
}
