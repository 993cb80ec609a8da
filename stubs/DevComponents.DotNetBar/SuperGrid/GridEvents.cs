// Stand-in for DotNetBar SuperGrid's event argument classes.
using System;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridEventArgs : EventArgs
    {
        internal GridEventArgs(GridPanel gridPanel)
        {
            GridPanel = gridPanel;
        }

        public GridPanel GridPanel { get; }
    }

    /// <summary>Raised when an editor opens (BeginEdit; Cancel keeps it shut) or closes (EndEdit).</summary>
    public class GridEditEventArgs : GridEventArgs
    {
        public GridEditEventArgs(GridPanel gridPanel, GridCell gridCell, IGridCellEditControl editControl)
            : base(gridPanel)
        {
            GridCell = gridCell;
            EditControl = editControl;
        }

        public GridCell GridCell { get; }

        public IGridCellEditControl EditControl { get; }

        public bool Cancel { get; set; }
    }

    public class GridCellClickEventArgs : GridEventArgs
    {
        internal GridCellClickEventArgs(GridPanel gridPanel, GridCell gridCell, MouseEventArgs e)
            : base(gridPanel)
        {
            GridCell = gridCell;
            MouseEventArgs = e;
        }

        public GridCell GridCell { get; }

        public MouseEventArgs MouseEventArgs { get; }
    }

    public class GridCellDoubleClickEventArgs : GridEventArgs
    {
        internal GridCellDoubleClickEventArgs(GridPanel gridPanel, GridCell gridCell)
            : base(gridPanel)
        {
            GridCell = gridCell;
        }

        public GridCell GridCell { get; }
    }

    /// <summary>Raised after a cell's value changed, by an edit or by code.</summary>
    public class GridCellValueChangedEventArgs : GridEventArgs
    {
        internal GridCellValueChangedEventArgs(GridPanel gridPanel, GridCell gridCell, object oldValue)
            : base(gridPanel)
        {
            GridCell = gridCell;
            OldValue = oldValue;
        }

        public GridCell GridCell { get; }

        public object OldValue { get; }
    }

    /// <summary>Raised on a click on a column header; Cancel skips the column selection.</summary>
    public class GridColumnHeaderClickEventArgs : GridEventArgs
    {
        internal GridColumnHeaderClickEventArgs(GridPanel gridPanel, GridColumn gridColumn, MouseEventArgs e)
            : base(gridPanel)
        {
            GridColumn = gridColumn;
            MouseEventArgs = e;
        }

        public GridColumn GridColumn { get; }

        public MouseEventArgs MouseEventArgs { get; }

        public bool Cancel { get; set; }
    }

    /// <summary>Raised once the panel has read its data source.</summary>
    public class GridDataBindingCompleteEventArgs : GridEventArgs
    {
        internal GridDataBindingCompleteEventArgs(GridPanel gridPanel)
            : base(gridPanel)
        {
        }
    }

    /// <summary>Raised before a cell's text is drawn; the handler may restyle the cell or replace the text.</summary>
    public class GridGetCellFormattedValueEventArgs : GridEventArgs
    {
        internal GridGetCellFormattedValueEventArgs(GridPanel gridPanel, GridCell gridCell, string formattedValue)
            : base(gridPanel)
        {
            GridCell = gridCell;
            FormattedValue = formattedValue;
        }

        public GridCell GridCell { get; }

        public string FormattedValue { get; set; }
    }

    /// <summary>Raised when the active row moves.</summary>
    public class GridRowActivatedEventArgs : GridEventArgs
    {
        internal GridRowActivatedEventArgs(GridPanel gridPanel, GridRow oldActiveRow, GridRow newActiveRow)
            : base(gridPanel)
        {
            OldActiveRow = oldActiveRow;
            NewActiveRow = newActiveRow;
        }

        public GridRow OldActiveRow { get; }

        public GridRow NewActiveRow { get; }
    }

    /// <summary>Raised after the user deleted the selected rows.</summary>
    public class GridRowDeletedEventArgs : GridEventArgs
    {
        internal GridRowDeletedEventArgs(GridPanel gridPanel, SelectedElementCollection selectedRows)
            : base(gridPanel)
        {
            SelectedRows = selectedRows;
        }

        public SelectedElementCollection SelectedRows { get; }
    }

    public class GridRowHeaderClickEventArgs : GridEventArgs
    {
        internal GridRowHeaderClickEventArgs(GridPanel gridPanel, MouseEventArgs e)
            : base(gridPanel)
        {
            MouseEventArgs = e;
        }

        public MouseEventArgs MouseEventArgs { get; }
    }

    public class GridAfterCheckEventArgs : GridEventArgs
    {
        internal GridAfterCheckEventArgs(GridPanel gridPanel)
            : base(gridPanel)
        {
        }
    }
}
