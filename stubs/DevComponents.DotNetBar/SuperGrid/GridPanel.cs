// Stand-in for DotNetBar SuperGrid's GridPanel: columns, rows, data binding, sorting, selection and options.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace DevComponents.DotNetBar.SuperGrid
{
    /// <summary>The grid's main panel; its columns and rows are shown by the SuperGridControl's view.</summary>
    public class GridPanel : GridContainer
    {
        private readonly SuperGridControl superGrid;
        private readonly List<GridRow> naturalOrder = new List<GridRow>();
        private readonly HashSet<string> knownNames = new HashSet<string>();
        private List<GridRow> displayRows;
        private object dataSource;
        private bool schemaDirty;
        private bool columnsDirty;
        private bool rowsDirty;
        private bool binding;
        private bool raisingBindingComplete;
        private int updateDepth;
        private bool showRowHeaders = true;
        private int frozenColumnCount;
        private int defaultRowHeight;
        private bool allowRowResize;
        private bool useAlternateRowStyle;
        private string noRowsText;
        private GridCell activeCell;
        internal DataBinder Binder;
        internal readonly List<GridRow> SelectedRowList = new List<GridRow>();
        internal readonly List<GridColumn> SelectedColumnList = new List<GridColumn>();

        internal GridPanel(SuperGridControl superGrid)
        {
            this.superGrid = superGrid;
            Columns = new GridColumnCollection(this);
            ColumnHeader = new GridColumnHeader(this);
            Footer = new GridFooter();
            Footer.Changed = () => superGrid?.OnFooterChanged();
        }

        internal SuperGridControl SuperGrid => superGrid;

        public GridColumnCollection Columns { get; }

        public GridColumnHeader ColumnHeader { get; }

        public GridFooter Footer { get; }

        public GridFilter Filter { get; } = new GridFilter();

        /// <summary>The columns the rows are sorted by, first key first.</summary>
        public List<GridColumn> SortColumns { get; } = new List<GridColumn>();

        #region Data

        /// <summary>A DataTable, DataView, BindingSource or list; setting it binds at once and raises DataBindingComplete.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (Binder != null)
                {
                    Binder.ListChanged -= OnListChanged;
                    Binder.Detach();
                }
                dataSource = value;
                Binder = value == null ? null : new DataBinder(value);
                knownNames.Clear();
                if (Binder == null)
                {
                    foreach (GridColumn column in Columns)
                        column.BoundName = null;
                    SetRows(new List<GridRow>());
                    return;
                }
                Binder.ListChanged += OnListChanged;
                Bind(false);
            }
        }

        /// <summary>Bound data columns that have no grid column get one.</summary>
        public bool AutoGenerateColumns { get; set; } = true;

        public void BeginDataUpdate()
        {
            updateDepth++;
        }

        /// <summary>Ends an update; a bound panel then re-reads its data (new data columns included) and raises DataBindingComplete.</summary>
        public void EndDataUpdate()
        {
            if (updateDepth > 0)
                updateDepth--;
            if (updateDepth > 0)
                return;
            if (Binder != null)
                Bind(true);
            else
                SyncView();
        }

        #endregion

        #region Selection

        public GridCell ActiveCell
        {
            get
            {
                if (activeCell != null && (activeCell.GridRow.Panel != this || activeCell.GridColumn == null))
                    activeCell = null;
                return activeCell;
            }
        }

        /// <summary>Makes <paramref name="cell"/> the active cell and selects it.</summary>
        public void SetActiveCell(GridCell cell)
        {
            superGrid?.View.MoveTo(cell);
            SetActive(cell);
        }

        public void ClearSelectedCells()
        {
            SelectedRowList.Clear();
            SelectedColumnList.Clear();
            superGrid?.View.ClearSelection();
        }

        /// <summary>The selected cells.</summary>
        public SelectedElementCollection GetSelectedElements()
        {
            IEnumerable<GridElement> cells = superGrid == null ? Enumerable.Empty<GridElement>() : superGrid.View.SelectedGridCells();
            return new SelectedElementCollection(this, cells);
        }

        /// <summary>The rows selected through their row headers.</summary>
        public SelectedElementCollection GetSelectedRows()
        {
            return new SelectedElementCollection(this, SelectedRowList.Where(r => r.Panel == this));
        }

        public int SelectedRowCount => SelectedRowList.Count(r => r.Panel == this);

        public int SelectedColumnCount => SelectedColumnList.Count(c => c.Panel == this);

        internal SelectedElementCollection GetSelectedColumns()
        {
            return new SelectedElementCollection(this, SelectedColumnList.Where(c => c.Panel == this));
        }

        #endregion

        #region Sorting

        /// <summary>Adds sort keys and sorts the rows; a key column without its own direction takes <paramref name="direction"/>.</summary>
        public void AddSort(GridColumn[] columns, SortDirection direction)
        {
            foreach (GridColumn column in columns)
            {
                if (column == null || SortColumns.Contains(column))
                    continue;
                if (column.SortDirection == SortDirection.None)
                    column.SortDirection = direction;
                SortColumns.Add(column);
            }
            SetRows(new List<GridRow>(naturalOrder));
        }

        /// <summary>Drops the sort keys; the rows go back to their data (or insertion) order.</summary>
        public void ClearSort()
        {
            foreach (GridColumn column in SortColumns)
                column.SortDirection = SortDirection.None;
            SortColumns.Clear();
            SetRows(new List<GridRow>(naturalOrder));
        }

        private List<GridRow> Sorted(List<GridRow> rows)
        {
            List<GridColumn> keys = SortColumns.Where(c => c.Panel == this).ToList();
            if (keys.Count == 0)
                return rows;
            return rows.OrderBy(r => r, Comparer<GridRow>.Create((a, b) =>
            {
                foreach (GridColumn key in keys)
                {
                    int result = CompareValues(a.GetCell(key.ColumnIndex).Value, b.GetCell(key.ColumnIndex).Value);
                    if (result != 0)
                        return result;
                }
                return 0;
            })).ToList();
        }

        private static int CompareValues(object a, object b)
        {
            bool aNull = a == null || a is DBNull;
            bool bNull = b == null || b is DBNull;
            if (aNull || bNull)
                return aNull == bNull ? 0 : aNull ? -1 : 1;
            if (a.GetType() == b.GetType() && a is IComparable comparable)
                return comparable.CompareTo(b);
            if (IsNumber(a) && IsNumber(b))
                return Convert.ToDouble(a).CompareTo(Convert.ToDouble(b));
            return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCulture);
        }

        private static bool IsNumber(object value)
        {
            return value is int || value is long || value is short || value is byte || value is decimal || value is double || value is float;
        }

        #endregion

        #region Options

        /// <summary>Where the panel's rows are drawn, in the grid control's coordinates.</summary>
        public Rectangle Bounds => superGrid == null ? Rectangle.Empty : superGrid.View.Bounds;

        public bool ShowRowHeaders
        {
            get { return showRowHeaders; }
            set { showRowHeaders = value; InvalidateView(); }
        }

        /// <summary>Draws each row's number (plus RowHeaderIndexOffset) in its row header.</summary>
        public bool ShowRowGridIndex { get; set; }

        public int RowHeaderIndexOffset { get; set; }

        /// <summary>The leftmost columns that stay in place while the rest scroll.</summary>
        public int FrozenColumnCount
        {
            get { return frozenColumnCount; }
            set { frozenColumnCount = value; OnColumnsLayoutChanged(); }
        }

        /// <summary>Height of rows that set none; 0 takes the default.</summary>
        public int DefaultRowHeight
        {
            get { return defaultRowHeight; }
            set { defaultRowHeight = value; InvalidateView(); }
        }

        public bool AllowRowResize
        {
            get { return allowRowResize; }
            set { allowRowResize = value; InvalidateView(); }
        }

        /// <summary>Every other row gets a tinted background.</summary>
        public bool UseAlternateRowStyle
        {
            get { return useAlternateRowStyle; }
            set { useAlternateRowStyle = value; InvalidateView(); }
        }

        /// <summary>Shown in place of the rows while there are none.</summary>
        public string NoRowsText
        {
            get { return noRowsText; }
            set { noRowsText = value; InvalidateView(); }
        }

        /// <summary>The Delete key deletes the rows selected through their row headers.</summary>
        public bool AllowRowDelete { get; set; }

        public ColumnHeaderClickBehavior ColumnHeaderClickBehavior { get; set; } = ColumnHeaderClickBehavior.Select;

        public ColumnHeaderClickBehavior ColumnGroupHeaderClickBehavior { get; set; } = ColumnHeaderClickBehavior.Select;

        public ActiveRowIndicatorStyle ActiveRowIndicatorStyle { get; set; }

        /// <summary>
        /// This stub only stores these filtering options. DisplayRows drops only deleted rows, so
        /// no row is ever filtered out, whereas SuperGrid hides rows that fail the column and panel
        /// filters when filtering is on.
        /// </summary>
        public bool EnableColumnFiltering { get; set; }

        public bool EnableFiltering { get; set; }

        public bool EnableRowFiltering { get; set; }

        public FilterMatchType FilterMatchType { get; set; }

        public bool ImmediateResize { get; set; }

        public bool IndentGroups { get; set; }

        public RelativeRow InitialActiveRow { get; set; }

        public RelativeSelection InitialSelection { get; set; }

        public ProcessChildRelations ProcessChildRelations { get; set; }

        public RowFocusMode RowFocusMode { get; set; }

        public RowHighlightType RowHighlightType { get; set; }

        public RowWhitespaceClickBehavior RowWhitespaceClickBehavior { get; set; }

        public bool ShowGroupExpand { get; set; }

        public SortLevel SortLevel { get; set; }

        #endregion

        #region Internals

        internal GridCell EditingCell => superGrid?.View.EditingCell;

        /// <summary>The rows shown, in order (deleted rows left out).</summary>
        internal List<GridRow> DisplayRows
        {
            get
            {
                PrepareRows();
                if (displayRows == null)
                    displayRows = Rows.Items.OfType<GridRow>().Where(r => !r.IsDeleted).ToList();
                return displayRows;
            }
        }

        internal override void PrepareRows()
        {
            if (binding || Binder == null || !(schemaDirty || rowsDirty))
                return;
            binding = true;
            try
            {
                if (schemaDirty)
                    BindColumns(true);
                BindRows();
            }
            finally
            {
                binding = false;
            }
        }

        internal override void OnRowsChanged()
        {
            if (binding)
                return;
            var current = new HashSet<GridRow>(Rows.Items.OfType<GridRow>());
            foreach (GridRow row in naturalOrder)
            {
                if (!current.Contains(row) && row.Panel == this)
                    row.Panel = null;
            }
            naturalOrder.RemoveAll(r => !current.Contains(r));
            var known = new HashSet<GridRow>(naturalOrder);
            foreach (GridRow row in current)
            {
                if (row.Panel != this)
                {
                    row.Panel = this;
                    row.RenumberCells();
                }
                if (known.Add(row))
                    naturalOrder.Add(row);
            }
            AfterRowsChanged();
        }

        internal void SetActive(GridCell cell)
        {
            GridRow oldRow = ActiveCell?.GridRow;
            activeCell = cell;
            GridRow newRow = cell?.GridRow;
            if (oldRow != newRow && superGrid != null)
            {
                superGrid.OnRowActivated(new GridRowActivatedEventArgs(this, oldRow, newRow));
                InvalidateView();
            }
        }

        internal void OnCellValueChanged(GridCell cell, object oldValue)
        {
            if (!Equals(oldValue, cell.Value))
                superGrid?.OnCellValueChanged(new GridCellValueChangedEventArgs(this, cell, oldValue));
            InvalidateView();
        }

        internal void OnColumnInserted(int index)
        {
            foreach (GridRow row in AllRows())
            {
                if (row.CellList.Count > index)
                {
                    row.CellList.Insert(index, CreateCell(row));
                    row.RenumberCells();
                }
            }
            OnColumnsLayoutChanged();
        }

        internal void OnColumnRemoved(int index)
        {
            SortColumns.RemoveAll(c => c.Panel != this);
            SelectedColumnList.RemoveAll(c => c.Panel != this);
            foreach (GridRow row in AllRows())
            {
                if (row.CellList.Count > index)
                {
                    row.CellList.RemoveAt(index);
                    row.RenumberCells();
                }
            }
            OnColumnsLayoutChanged();
        }

        internal void OnColumnChanged(GridColumn column)
        {
            superGrid?.View.UpdateColumn(column);
        }

        internal void OnColumnsLayoutChanged()
        {
            columnsDirty = true;
            SyncView();
        }

        internal void OnHeaderLayoutChanged()
        {
            superGrid?.View.UpdateHeaderLayout();
        }

        internal void InvalidateView()
        {
            superGrid?.View.Invalidate();
        }

        /// <summary>The style a cell is drawn with: column, then row, then cell styles, the later winning.</summary>
        internal ResolvedStyle ResolveStyle(GridCell cell)
        {
            var style = new ResolvedStyle();
            GridColumn column = cell.GridColumn;
            column?.CellStyles.Default.ApplyTo(style);
            if (cell.GridRow.HasCellStyles)
                cell.GridRow.CellStyles.Default.ApplyTo(style);
            if (cell.HasCellStyles)
                cell.CellStyles.Default.ApplyTo(style);
            return style;
        }

        private IEnumerable<GridRow> AllRows()
        {
            return Rows.Items.OfType<GridRow>().Concat(naturalOrder).Distinct();
        }

        private GridCell CreateCell(GridRow row)
        {
            return new GridCell(row, null, row.DataItem == null);
        }

        private void AfterRowsChanged()
        {
            displayRows = null;
            for (int i = 0; i < Rows.Items.Count; i++)
            {
                if (Rows.Items[i] is GridRow row)
                    row.Index = i;
            }
            SelectedRowList.RemoveAll(r => r.Panel != this || r.IsDeleted || !Rows.Items.Contains(r));
            SyncView();
        }

        /// <summary>Replaces the rows with <paramref name="rows"/>, sorted by the sort keys.</summary>
        private void SetRows(List<GridRow> rows)
        {
            foreach (GridRow old in Rows.Items.OfType<GridRow>())
            {
                if (!rows.Contains(old))
                    old.Panel = null;
            }
            naturalOrder.Clear();
            naturalOrder.AddRange(rows);
            foreach (GridRow row in rows)
                row.Panel = this;
            Rows.Items.Clear();
            Rows.Items.AddRange(Sorted(rows));
            AfterRowsChanged();
        }

        /// <summary>Brings the view up to date: columns when they changed, else the row count.</summary>
        internal void SyncView()
        {
            GridView view = superGrid?.View;
            if (updateDepth > 0 || binding || view == null)
                return;
            if (columnsDirty)
            {
                columnsDirty = false;
                view.RebuildColumns();
            }
            else
            {
                view.SyncRows();
            }
        }

        /// <summary>Reads pending data changes and shows them.</summary>
        internal void RefreshView()
        {
            PrepareRows();
            SyncView();
        }

        private void Bind(bool onlyNewColumns)
        {
            binding = true;
            try
            {
                BindColumns(onlyNewColumns);
                BindRows();
            }
            finally
            {
                binding = false;
            }
            columnsDirty = true;
            SyncView();
            if (!raisingBindingComplete && superGrid != null)
            {
                raisingBindingComplete = true;
                try
                {
                    superGrid.OnDataBindingComplete(new GridDataBindingCompleteEventArgs(this));
                }
                finally
                {
                    raisingBindingComplete = false;
                }
                columnsDirty = true;
                SyncView();
            }
        }

        /// <summary>Links columns to the data properties named like them; new properties get columns in data order.</summary>
        private void BindColumns(bool onlyNewColumns)
        {
            schemaDirty = false;
            List<string> names = Binder.Names;
            foreach (GridColumn column in Columns)
                column.BoundName = names.Contains(column.Name) ? column.Name : null;
            if (AutoGenerateColumns)
            {
                foreach (string name in names)
                {
                    if (Columns[name] != null || (onlyNewColumns && knownNames.Contains(name)))
                        continue;
                    var column = new GridColumn(name) { BoundName = name };
                    Columns.Insert(Columns.Count, column);
                }
                // Bound columns follow the data order, so a column's index is its data ordinal.
                List<GridColumn> order = names.Select(n => Columns[n]).Where(c => c != null)
                    .Concat(Columns.Where(c => c.BoundName == null)).ToList();
                if (!order.SequenceEqual(Columns))
                {
                    columnsDirty = true;
                    int[] oldIndex = Columns.Reorder(order);
                    foreach (GridRow row in AllRows())
                    {
                        List<GridCell> cells = oldIndex.Select(i => i < row.CellList.Count ? row.CellList[i] : null).ToList();
                        row.CellList.Clear();
                        foreach (GridCell cell in cells)
                            row.CellList.Add(cell ?? CreateCell(row));
                        row.RenumberCells();
                    }
                }
            }
            knownNames.Clear();
            knownNames.UnionWith(names);
        }

        /// <summary>One row per data item, in the list's order; rows of items already shown are kept.</summary>
        private void BindRows()
        {
            rowsDirty = false;
            var existing = new Dictionary<object, GridRow>();
            foreach (GridRow row in naturalOrder)
            {
                if (row.DataItem != null)
                    existing[Key(row.DataItem)] = row;
            }
            var rows = new List<GridRow>();
            foreach (object item in Binder.List)
            {
                if (!existing.TryGetValue(Key(item), out GridRow row))
                    row = new GridRow();
                row.DataItem = item;
                rows.Add(row);
            }
            SetRows(rows);
        }

        private static object Key(object item)
        {
            return item is DataRowView view ? view.Row : item;
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemChanged:
                    InvalidateView();
                    return;
                case ListChangedType.PropertyDescriptorAdded:
                case ListChangedType.PropertyDescriptorDeleted:
                case ListChangedType.PropertyDescriptorChanged:
                    schemaDirty = true;
                    break;
            }
            rowsDirty = true;
            superGrid?.View.RequestRefresh();
        }

        #endregion
    }
}
