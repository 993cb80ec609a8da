// Stand-in for DotNetBar SuperGrid's columns, column header and grouped column headers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace DevComponents.DotNetBar.SuperGrid
{
    /// <summary>A column of a panel; a bound column reads the data property named like it.</summary>
    public class GridColumn : GridElement
    {
        private string name;
        private string headerText;
        private int width = 100;
        private bool visible = true;
        private bool directionVertical;
        private Type editorType;
        private Type dataType;
        private IGridCellEditControl editControl;
        internal GridPanel Panel;
        internal int Index = -1;
        internal string BoundName;

        public GridColumn()
        {
        }

        public GridColumn(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
            set { name = value; Changed(); }
        }

        public string HeaderText
        {
            get { return headerText ?? name; }
            set { headerText = value; Changed(); }
        }

        public int Width
        {
            get { return width; }
            set { width = value; Changed(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Changed(); }
        }

        /// <summary>A read-only column's cells open no editor.</summary>
        public bool ReadOnly { get; set; }

        /// <summary>Header text is drawn bottom to top.</summary>
        public bool DirectionVertical
        {
            get { return directionVertical; }
            set { directionVertical = value; Changed(); }
        }

        public Type DataType
        {
            get { return dataType; }
            set { dataType = value; Changed(); }
        }

        /// <summary>The editor class of the column's cells; unset, it follows the data type.</summary>
        public Type EditorType
        {
            get { return editorType; }
            set { editorType = value; Changed(); }
        }

        /// <summary>
        /// Setting this in this stub only stores the number: the column does not move and no change
        /// is raised, because columns show in collection order. In SuperGrid, DisplayIndex sets
        /// where the column is shown.
        /// </summary>
        public int DisplayIndex { get; set; }

        public int ColumnIndex => Index;

        public Tbool EnableFiltering { get; set; }

        public bool FilterAutoScan { get; set; }

        public ColumnSortMode ColumnSortMode { get; set; } = ColumnSortMode.Single;

        public SortDirection SortDirection { get; set; }

        public CellMergeMode CellMergeMode { get; set; }

        public SelectedElements SelectedCells { get; set; }

        public CellVisualStyles CellStyles { get; } = new CellVisualStyles();

        public ColumnHeaderVisualStyles HeaderStyles { get; } = new ColumnHeaderVisualStyles();

        /// <summary>The column's editor; one instance serves every cell of the column.</summary>
        internal IGridCellEditControl EditControl
        {
            get
            {
                Type type = EffectiveEditorType;
                if (editControl == null || editControl.GetType() != type)
                    editControl = (IGridCellEditControl)Activator.CreateInstance(type);
                return editControl;
            }
        }

        internal Type EffectiveEditorType
        {
            get
            {
                if (editorType != null)
                    return editorType;
                Type type = dataType ?? (BoundName != null ? Panel?.Binder?.GetPropertyType(BoundName) : null);
                type = type == null ? null : Nullable.GetUnderlyingType(type) ?? type;
                if (type == typeof(int) || type == typeof(long) || type == typeof(short) || type == typeof(byte))
                    return typeof(GridIntegerInputEditControl);
                if (type == typeof(bool))
                    return typeof(GridCheckBoxXEditControl);
                if (type == typeof(DateTime))
                    return typeof(GridDateTimeInputEditControl);
                return typeof(GridTextBoxXEditControl);
            }
        }

        private void Changed()
        {
            Panel?.OnColumnChanged(this);
        }
    }

    /// <summary>The columns of a panel, in display order.</summary>
    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        private readonly GridPanel panel;
        internal readonly List<GridColumn> Items = new List<GridColumn>();

        internal GridColumnCollection(GridPanel panel)
        {
            this.panel = panel;
        }

        public int Count => Items.Count;

        public GridColumn this[int index] => Items[index];

        /// <summary>The column with this name, or null when there is none.</summary>
        public GridColumn this[string name] => Items.FirstOrDefault(c => c.Name == name);

        public void Add(GridColumn column)
        {
            Insert(Items.Count, column);
        }

        public void Remove(GridColumn column)
        {
            int index = column == null ? -1 : Items.IndexOf(column);
            if (index >= 0)
                RemoveAt(index);
        }

        public void RemoveAt(int index)
        {
            GridColumn column = Items[index];
            Items.RemoveAt(index);
            column.Panel = null;
            column.Index = -1;
            Renumber();
            panel.OnColumnRemoved(index);
        }

        internal void Insert(int index, GridColumn column)
        {
            Items.Insert(index, column);
            column.Panel = panel;
            Renumber();
            panel.OnColumnInserted(index);
        }

        /// <summary>Puts the columns in <paramref name="order"/>; returns the old index of each new position.</summary>
        internal int[] Reorder(IList<GridColumn> order)
        {
            int[] oldIndex = order.Select(c => c.Index).ToArray();
            Items.Clear();
            Items.AddRange(order);
            Renumber();
            return oldIndex;
        }

        private void Renumber()
        {
            for (int i = 0; i < Items.Count; i++)
                Items[i].Index = i;
        }

        public IEnumerator<GridColumn> GetEnumerator() => ((IEnumerable<GridColumn>)Items.ToArray()).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The header row of a panel's columns, with the grouped headers above it.</summary>
    public class GridColumnHeader : GridElement
    {
        private readonly GridPanel panel;
        private int rowHeight;

        internal GridColumnHeader(GridPanel panel)
        {
            this.panel = panel;
            GroupHeaders = new ColumnGroupHeaderCollection(panel.OnHeaderLayoutChanged);
        }

        public Alignment FilterImageAlignment { get; set; }

        /// <summary>Height of the column header row itself; 0 takes the default.</summary>
        public int RowHeight
        {
            get { return rowHeight; }
            set
            {
                rowHeight = value;
                panel.OnHeaderLayoutChanged();
            }
        }

        /// <summary>Headers spanning runs of columns, drawn in bands above the column headers.</summary>
        public ColumnGroupHeaderCollection GroupHeaders { get; }
    }

    /// <summary>A header spanning the columns from StartDisplayIndex to EndDisplayIndex; it may hold nested headers.</summary>
    public class ColumnGroupHeader : GridElement
    {
        private string name;
        private string headerText;
        private int startDisplayIndex;
        private int endDisplayIndex;
        private int rowHeight;
        internal Action Changed;

        public ColumnGroupHeader()
        {
            GroupHeaders = new ColumnGroupHeaderCollection(() => Changed?.Invoke());
        }

        public string Name
        {
            get { return name; }
            set { name = value; Changed?.Invoke(); }
        }

        public string HeaderText
        {
            get { return headerText; }
            set { headerText = value; Changed?.Invoke(); }
        }

        public int StartDisplayIndex
        {
            get { return startDisplayIndex; }
            set { startDisplayIndex = value; Changed?.Invoke(); }
        }

        public int EndDisplayIndex
        {
            get { return endDisplayIndex; }
            set { endDisplayIndex = value; Changed?.Invoke(); }
        }

        /// <summary>Height of the header's band; 0 takes the default.</summary>
        public int RowHeight
        {
            get { return rowHeight; }
            set { rowHeight = value; Changed?.Invoke(); }
        }

        public string ToolTip { get; set; }

        public ColumnHeaderVisualStyles HeaderStyles { get; } = new ColumnHeaderVisualStyles();

        public ColumnGroupHeaderCollection GroupHeaders { get; }
    }

    /// <summary>Grouped headers of one level.</summary>
    public class ColumnGroupHeaderCollection : IEnumerable<ColumnGroupHeader>
    {
        private readonly List<ColumnGroupHeader> items = new List<ColumnGroupHeader>();
        private readonly Action changed;

        internal ColumnGroupHeaderCollection(Action changed)
        {
            this.changed = changed;
        }

        public int Count => items.Count;

        public ColumnGroupHeader this[int index] => items[index];

        /// <summary>The header with this name, or null when there is none.</summary>
        public ColumnGroupHeader this[string name] => items.FirstOrDefault(h => h.Name == name);

        public void Add(ColumnGroupHeader header)
        {
            items.Add(header);
            header.Changed = changed;
            changed();
        }

        public void Remove(ColumnGroupHeader header)
        {
            if (items.Remove(header))
            {
                header.Changed = null;
                changed();
            }
        }

        public void Clear()
        {
            foreach (ColumnGroupHeader header in items)
                header.Changed = null;
            items.Clear();
            changed();
        }

        public IEnumerator<ColumnGroupHeader> GetEnumerator() => ((IEnumerable<ColumnGroupHeader>)items.ToArray()).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
