/*
 * A fluent builder that fills one Table: every method changes the same instance and returns the
 * builder for chaining. Header cells collect in a working list between BeginHeaderRow and
 * EndHeaderRow, which appends them to the table. Data and total rows go straight to Rows in call
 * order.
 */
using System;
using System.Collections.Generic;

namespace Reporting.Spreadsheet
{
    public class TableBuilder
    {
        protected Table _table;
        protected List<HeaderCell> _currentHeaderRow;
        /// <summary>
        /// Counts completed header rows. AddHeaderCell stamps this value on new cells, but
        /// EndHeaderRow overwrites Level.
        /// </summary>
        protected int _currentHeaderLevel;

        public TableBuilder()
        {
            _table = new Table();
            _currentHeaderLevel = 0;
        }

        /// <summary>
        ///  Define the columns with simple names (strings)
        /// </summary>
        public TableBuilder DefineColumns(params string[] columnNames)
        {
            foreach (var name in columnNames)
            {
                _table.Columns.Add(new ColumnDefinition(name));
            }
            return this;
        }

        /// <summary>
        /// Define columns with full column definitions
        /// </summary>
        public TableBuilder DefineColumn(ColumnDefinition column)
        {
            _table.Columns.Add(column);
            return this;
        }

        /// <summary>
        /// Start a new header row. This can be used if we want to have multiple levels of headers
        /// </summary>
        public TableBuilder BeginHeaderRow()
        {
            // Must run before any AddHeaderCell, since the list is null until then. It must also
            // run again before each further row, because EndHeaderRow keeps the list and a second
            // EndHeaderRow would append the same cells again.
            _currentHeaderRow = new List<HeaderCell>();
            return this;
        }

        public TableBuilder AddHeaderCell(object value, CellStyle style = null, int colSpan = 1, int rowSpan = 1)
        {
            var cell = new HeaderCell(value, style) { ColSpan = colSpan, RowSpan = rowSpan, Level = _currentHeaderLevel };
            _currentHeaderRow.Add(cell);
            return this;
        }

        public TableBuilder AddHeaderCell(object value, Action<HeaderCell> config)
        {
            var cell = new HeaderCell(value, null);
            // The callback runs before the cell is added, so it can set spans, style or children;
            // Level is left for EndHeaderRow.
            config(cell);
            _currentHeaderRow.Add(cell);
            return this;
        }

        public TableBuilder AddHeaderCellWithChildren(object value, params HeaderCell[] children)
        {
            var parent = new HeaderCell(value, null);
            parent.Children.AddRange(children);
            // Stores the children's summed span, so children with ColSpan 1, 1 and 2 give 4; the
            // children's Level is not set here.
            parent.ColSpan = parent.CalculateTotalColSpan();
            _currentHeaderRow.Add(parent);
            return this;
        }

        public TableBuilder EndHeaderRow()
        {
            // Set levels for the cells of the current row
            foreach (var cell in _currentHeaderRow)
            {
                // Every cell in the row gets the number of header rows already completed,
                // counted before this row is appended.
                cell.Level = _currentHeaderLevel;
            }

            _table.HeaderRows.AddRange(_currentHeaderRow);
            _currentHeaderLevel++;
            return this;
        }

        public TableBuilder AddDataRow(params object[] data)
        {
            var row = new TableRow(data);
            _table.Rows.Add(row);
            return this;
        }

        public TableBuilder AddTotalRow(params object[] data)
        {
            // Marks the row as a total row; it gets no RowStyle.
            var row = new TableRow(data) { IsTotalRow = true };
            _table.Rows.Add(row);
            return this;
        }

        public TableBuilder AddDataRow(CellStyle rowStyle, params object[] data)
        {
            // When the first argument is a CellStyle this overload is chosen, so the style becomes
            // RowStyle and is not stored as a data value.
            var row = new TableRow(data) { RowStyle = rowStyle };
            _table.Rows.Add(row);
            return this;
        }

        public Table Build()
        {
            // Returns the builder's own Table, so later builder calls still change it.
            return _table;
        }
    }
}
