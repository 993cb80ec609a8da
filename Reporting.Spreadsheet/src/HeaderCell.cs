/*
 * A header cell can hold child cells, forming a tree whose leaves sit over the table's columns.
 * Its span methods recurse through the children: the total column span sums the leaves' ColSpan,
 * and the total row span adds one level for each parent.
 */
using System.Collections.Generic;
using System.Linq;

namespace Reporting.Spreadsheet
{

    public class HeaderCell : ITableCell
    {
        private object _value;
        private CellStyle _style;
        private int _rowSpan = 1;
        private int _colSpan = 1;
        private int _level;
        private List<HeaderCell> _children = new List<HeaderCell>();
        private ColumnDefinition _associatedColumn;
        private bool _isPlaceholder;

        public HeaderCell(object value, CellStyle style = null)
        {
            Value = value;
            // A null style falls back to TableStyles.Header, which builds a fresh instance on each
            // read, so cells do not share a style object.
            Style = style ?? TableStyles.Header;
        }

        public object Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public CellStyle Style
        {
            get { return _style; }
            set { _style = value; }
        }

        public int RowSpan
        {
            get { return _rowSpan; }
            set { _rowSpan = value; }
        }

        public int ColSpan
        {
            get { return _colSpan; }
            set { _colSpan = value; }
        }

        public int Level
        {
            get { return _level; }
            set { _level = value; }
        }

        public List<HeaderCell> Children
        {
            get { return _children; }
            set { _children = value; }
        }

        public ColumnDefinition AssociatedColumn
        {
            get { return _associatedColumn; }
            set { _associatedColumn = value; }
        }

        public bool IsPlaceholder
        {
            get { return _isPlaceholder; }
            set { _isPlaceholder = value; }
        }

        /// <summary>
        /// A parent's own ColSpan is ignored and only the leaves count. Example: children with
        /// ColSpan 1 and 2 give 3.
        /// </summary>
        public int CalculateTotalColSpan()
        {
            if (Children.Count == 0)
                return ColSpan;

            return Children.Sum(child => child.CalculateTotalColSpan());
        }

        /// <summary>
        /// A leaf gives its RowSpan, and a parent gives 1 plus its deepest child. Example: a parent
        /// over one leaf and over a subgroup that has one leaf gives 1 + max(1, 2) = 3.
        /// </summary>
        public int CalculateTotalRowSpan()
        {
            if (Children.Count == 0)
                return RowSpan;

            return 1 + Children.Max(child => child.CalculateTotalRowSpan());
        }
    }

}
