/*
 * Describes one column: its name, its width, and header and data styles built in the constructor
 * from the shared Header and DataCell styles merged with the column's alignments.
 */
namespace Reporting.Spreadsheet
{
    public class ColumnDefinition
    {
        private string _name;
        private CellStyle _headerStyle;
        private CellStyle _dataStyle;
        private double _width = -1;
        private HorizontalAlignment _headerAlignment;
        /// <summary>
        /// Defaults to Left; _headerAlignment has no initializer, so it starts as Center, the first
        /// HorizontalAlignment member.
        /// </summary>
        private HorizontalAlignment _dataAlignment = HorizontalAlignment.Left;

        /// <summary>
        /// The styles are computed once, from the alignments as they stand here: Center for the
        /// header and Left for data. Setting HeaderAlignment later does not change HeaderStyle;
        /// setting DataAlignment also sets DataStyle's alignment.
        /// </summary>
        public ColumnDefinition(string name)
        {
            Name = name;
            HeaderStyle = TableStyles.Header.Merge(new CellStyle { HorizontalAlignment = HeaderAlignment });
            DataStyle = TableStyles.DataCell.Merge(new CellStyle { HorizontalAlignment = DataAlignment });
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public CellStyle HeaderStyle
        {
            get { return _headerStyle; }
            set { _headerStyle = value; }
        }

        public CellStyle DataStyle
        {
            get { return _dataStyle; }
            set { _dataStyle = value; }
        }

        public double Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public HorizontalAlignment HeaderAlignment
        {
            get { return _headerAlignment; }
            set { _headerAlignment = value; }
        }

        public HorizontalAlignment DataAlignment
        {
            get { return _dataAlignment; }
            set
            {
                _dataAlignment = value;
                if (DataStyle != null) DataStyle.HorizontalAlignment = value;
            }
        }
    }
}
