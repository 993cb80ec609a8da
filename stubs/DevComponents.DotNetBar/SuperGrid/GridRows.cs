// Stand-in for DotNetBar SuperGrid's element model: elements, containers, rows, cells and their collections.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace DevComponents.DotNetBar.SuperGrid
{
    /// <summary>Any part of the grid (row, cell, column, header).</summary>
    public class GridElement
    {
        public object Tag { get; set; }
    }

    /// <summary>An element that holds rows.</summary>
    public class GridContainer : GridElement
    {
        private GridItemsCollection rows;

        public GridItemsCollection Rows
        {
            get
            {
                PrepareRows();
                return rows ?? (rows = new GridItemsCollection(this));
            }
        }

        /// <summary>Rows are never collapsed here, so every row is already expanded.</summary>
        public void ExpandAll()
        {
            PrepareRows();
        }

        internal virtual void PrepareRows()
        {
        }

        internal virtual void OnRowsChanged()
        {
        }
    }

    /// <summary>The rows of a container, in display order.</summary>
    public class GridItemsCollection : IEnumerable<GridElement>
    {
        private readonly GridContainer owner;
        internal readonly List<GridElement> Items = new List<GridElement>();

        internal GridItemsCollection(GridContainer owner)
        {
            this.owner = owner;
        }

        public int Count => Items.Count;

        public GridElement this[int index] => Items[index];

        public void Add(GridElement item)
        {
            Items.Add(item);
            owner.OnRowsChanged();
        }

        public void Clear()
        {
            Items.Clear();
            owner.OnRowsChanged();
        }

        public IEnumerator<GridElement> GetEnumerator()
        {
            // A copy, so rows may be added or rebound while a caller walks the collection.
            return ((IEnumerable<GridElement>)Items.ToArray()).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A row: unbound rows hold their own values, bound rows read and write their data item.</summary>
    public class GridRow : GridContainer
    {
        internal GridPanel Panel;
        internal int Index = -1;
        internal object DataItem;
        internal readonly List<GridCell> CellList = new List<GridCell>();
        private GridCellCollection cells;
        private CellVisualStyles cellStyles;
        private bool deleted;
        private int rowHeight;

        internal GridRow()
        {
        }

        /// <summary>A row whose cells take <paramref name="values"/> in column order.</summary>
        public GridRow(params object[] values)
        {
            if (values != null)
            {
                foreach (object value in values)
                    CellList.Add(new GridCell(this, value, false));
            }
        }

        public GridCellCollection Cells => cells ?? (cells = new GridCellCollection(this));

        public GridCell this[string columnName] => Cells[columnName];

        /// <summary>The row's position in its panel's Rows; -1 while it belongs to none.</summary>
        public int RowIndex => Panel == null ? -1 : Index;

        /// <summary>Height in pixels; 0 takes the panel's default.</summary>
        public int RowHeight
        {
            get { return rowHeight; }
            set
            {
                rowHeight = value;
                Panel?.InvalidateView();
            }
        }

        /// <summary>Set when a user edit changed one of the row's values.</summary>
        public bool RowDirty { get; set; }

        /// <summary>A deleted row stays in Rows but is no longer shown.</summary>
        public bool IsDeleted
        {
            get { return deleted; }
            set
            {
                if (deleted == value)
                    return;
                deleted = value;
                Panel?.OnRowsChanged();
            }
        }

        public CellVisualStyles CellStyles => cellStyles ?? (cellStyles = new CellVisualStyles());

        internal bool HasCellStyles => cellStyles != null;

        internal GridCell GetCell(int columnIndex)
        {
            if (Panel != null && (columnIndex < 0 || columnIndex >= Panel.Columns.Count))
                throw new ArgumentOutOfRangeException(nameof(columnIndex));
            while (CellList.Count <= columnIndex)
                CellList.Add(new GridCell(this, null, DataItem == null));
            return CellList[columnIndex];
        }

        internal int CellCount => Panel != null ? Panel.Columns.Count : CellList.Count;

        internal void RenumberCells()
        {
            for (int i = 0; i < CellList.Count; i++)
                CellList[i].Index = i;
        }
    }

    /// <summary>The cells of a row, one per column.</summary>
    public class GridCellCollection : IEnumerable<GridCell>
    {
        private readonly GridRow row;

        internal GridCellCollection(GridRow row)
        {
            this.row = row;
        }

        public GridCell this[int index] => row.GetCell(index);

        /// <summary>The cell under the column named <paramref name="columnName"/>, or null when there is none.</summary>
        public GridCell this[string columnName]
        {
            get
            {
                GridColumn column = row.Panel?.Columns[columnName];
                return column == null ? null : row.GetCell(column.ColumnIndex);
            }
        }

        public IEnumerator<GridCell> GetEnumerator()
        {
            int count = row.CellCount;
            for (int i = 0; i < count; i++)
                yield return row.GetCell(i);
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>One cell: its value lives in the row (unbound) or in the row's data item (bound column).</summary>
    public class GridCell : GridElement
    {
        private readonly GridRow row;
        private readonly bool emptyCell;
        private object value;
        private CellVisualStyles cellStyles;
        internal int Index;

        internal GridCell(GridRow row, object value, bool emptyCell)
        {
            this.row = row;
            this.value = value;
            this.emptyCell = emptyCell;
            Index = row.CellList.Count;
        }

        public object Value
        {
            get
            {
                GridPanel panel = row.Panel;
                if (panel != null && row.DataItem != null)
                {
                    GridColumn column = GridColumn;
                    if (column?.BoundName != null)
                        return panel.Binder.GetValue(row.DataItem, column.BoundName);
                }
                return value;
            }
            set
            {
                object old = Value;
                GridPanel panel = row.Panel;
                GridColumn column = GridColumn;
                if (panel != null && row.DataItem != null && column?.BoundName != null)
                    panel.Binder.SetValue(row.DataItem, column.BoundName, value);
                else
                    this.value = value;
                panel?.OnCellValueChanged(this, old);
            }
        }

        /// <summary>The value as text: empty for null and DBNull, the date alone for a midnight date.</summary>
        public string FormattedValue
        {
            get
            {
                object v = Value;
                if (v == null || v is DBNull)
                    return string.Empty;
                if (v is DateTime date && date.TimeOfDay == TimeSpan.Zero)
                    return date.ToShortDateString();
                return Convert.ToString(v);
            }
        }

        public int ColumnIndex => Index;

        public int RowIndex => row.RowIndex;

        public GridRow GridRow => row;

        public GridColumn GridColumn
        {
            get
            {
                GridPanel panel = row.Panel;
                return panel != null && Index < panel.Columns.Count ? panel.Columns[Index] : null;
            }
        }

        public SuperGridControl SuperGrid => row.Panel?.SuperGrid;

        /// <summary>True for a filler cell under a column the row was given no value for.</summary>
        public bool IsEmptyCell => emptyCell;

        /// <summary>True while this cell's editor is open.</summary>
        public bool IsEditorCell => row.Panel?.EditingCell == this;

        public bool IsValueNull
        {
            get
            {
                object v = Value;
                return v == null || v is DBNull;
            }
        }

        public IGridCellEditControl EditControl => GridColumn?.EditControl;

        public CellVisualStyles CellStyles => cellStyles ?? (cellStyles = new CellVisualStyles());

        internal bool HasCellStyles => cellStyles != null;

        /// <summary>Closes this cell's editor and stores what it holds.</summary>
        public void EndEdit()
        {
            if (IsEditorCell)
                row.Panel.SuperGrid?.View.CommitEdit();
        }

        /// <summary>Closes this cell's editor and drops what it holds.</summary>
        public void CancelEdit()
        {
            if (IsEditorCell)
                row.Panel.SuperGrid?.View.CancelEditing();
        }
    }

    /// <summary>A set of selected elements (cells, rows or columns).</summary>
    public class SelectedElementCollection : IEnumerable<GridElement>
    {
        private readonly GridPanel panel;
        private readonly List<GridElement> items;

        internal SelectedElementCollection(GridPanel panel, IEnumerable<GridElement> items)
        {
            this.panel = panel;
            this.items = items.ToList();
        }

        public int Count => items.Count;

        /// <summary>Every selected cell: the cells themselves, the cells of selected rows and of selected columns.</summary>
        public List<GridCell> GetCells()
        {
            var result = new List<GridCell>();
            foreach (GridElement item in items)
            {
                if (item is GridCell cell)
                    result.Add(cell);
                else if (item is GridRow row)
                    result.AddRange(row.Cells);
                else if (item is GridColumn column && panel != null)
                    result.AddRange(panel.DisplayRows.Select(r => r.GetCell(column.ColumnIndex)));
            }
            return result.Distinct().ToList();
        }

        public IEnumerator<GridElement> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The filter row of a panel.</summary>
    public class GridFilter : GridElement
    {
        public bool Visible { get; set; }
    }

    /// <summary>A row that shows one line of text.</summary>
    public class GridTextRow : GridElement
    {
        private string text;
        internal Action Changed;

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                Changed?.Invoke();
            }
        }
    }

    /// <summary>The text line under a panel's rows; shown while it holds text.</summary>
    public class GridFooter : GridTextRow
    {
    }
}
