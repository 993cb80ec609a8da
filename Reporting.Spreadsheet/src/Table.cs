/*
 * Holds what a table is built from: a title, the top-level header cells, column definitions, data
 * and total rows, and a default style. TableBuilder fills it, and GetHeaderGrid reads its header
 * cells.
 */
namespace Reporting.Spreadsheet
{
    using System.Collections.Generic;

    public class Table
    {
        private string _title;
        /// <summary>
        /// A flat list of top-level header cells, each possibly with children, laid side by side
        /// from the left rather than grouped by row.
        /// </summary>
        private List<HeaderCell> _headerRows = new List<HeaderCell>();
        private List<ColumnDefinition> _columns = new List<ColumnDefinition>();
        private List<TableRow> _rows = new List<TableRow>();
        private CellStyle _defaultStyle = new CellStyle();

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public List<HeaderCell> HeaderRows
        {
            get { return _headerRows; }
            set { _headerRows = value; }
        }

        public List<ColumnDefinition> Columns
        {
            get { return _columns; }
            set { _columns = value; }
        }

        public List<TableRow> Rows
        {
            get { return _rows; }
            set { _rows = value; }
        }

        public CellStyle DefaultStyle
        {
            get { return _defaultStyle; }
            set { _defaultStyle = value; }
        }
    }
}
