// Stand-in for DotNetBar SuperGrid's SuperGridControl: a grid control whose PrimaryGrid is shown by a DataGridView.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.SuperGrid
{
    /// <summary>The grid control: PrimaryGrid holds the columns and rows, an inner DataGridView shows and edits them.</summary>
    public class SuperGridControl : Control
    {
        private readonly Label footer;

        public SuperGridControl()
        {
            View = new GridView(this);
            PrimaryGrid = new GridPanel(this);
            View.Attach(PrimaryGrid);
            View.Dock = DockStyle.Fill;
            footer = new Label { Dock = DockStyle.Bottom, Height = 20, Visible = false, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
            Controls.Add(View);
            Controls.Add(footer);
        }

        public event EventHandler<GridEditEventArgs> BeginEdit;

        public event EventHandler<GridEditEventArgs> EndEdit;

        public event EventHandler<GridCellClickEventArgs> CellClick;

        public event EventHandler<GridCellDoubleClickEventArgs> CellDoubleClick;

        public event EventHandler<GridCellValueChangedEventArgs> CellValueChanged;

        public event EventHandler<GridColumnHeaderClickEventArgs> ColumnHeaderClick;

        public event EventHandler<GridDataBindingCompleteEventArgs> DataBindingComplete;

        public event EventHandler<GridGetCellFormattedValueEventArgs> GetCellFormattedValue;

        public event EventHandler<GridRowActivatedEventArgs> RowActivated;

        public event EventHandler<GridRowDeletedEventArgs> RowDeleted;

        public event EventHandler<GridRowHeaderClickEventArgs> RowHeaderClick;

        /// <summary>Raised when rows are grouped by a column; this grid does not group rows.</summary>
        public event EventHandler<GridEventArgs> RowsGrouped;

        public GridPanel PrimaryGrid { get; }

        public GridCell ActiveCell => PrimaryGrid.ActiveCell;

        public FilterExprColors FilterExprColors { get; } = new FilterExprColors();

        /// <summary>
        /// This, ShowCustomFilterHelp and TouchEnabled are only stored in this stub, and nothing
        /// here reads them. In DotNetBar's SuperGrid these settings change how the grid scrolls,
        /// shows filter help and handles touch input.
        /// </summary>
        public bool EnableFastScrolling { get; set; }

        public bool ShowCustomFilterHelp { get; set; }

        public bool TouchEnabled { get; set; }

        internal GridView View { get; }

        /// <summary>The columns selected through their headers.</summary>
        public SelectedElementCollection GetSelectedColumns() => PrimaryGrid.GetSelectedColumns();

        /// <summary>Puts the selected cells (else the active cell) on the clipboard as tab-separated lines.</summary>
        public void Copy()
        {
            List<GridCell> cells = PrimaryGrid.GetSelectedElements().GetCells();
            if (cells.Count == 0 && ActiveCell != null)
                cells.Add(ActiveCell);
            if (cells.Count == 0)
                return;
            var selected = new HashSet<GridCell>(cells);
            List<GridRow> rows = cells.Select(c => c.GridRow).Distinct().OrderBy(r => r.RowIndex).ToList();
            List<int> columns = cells.Select(c => c.ColumnIndex).Distinct()
                .Where(i => PrimaryGrid.Columns[i].Visible).OrderBy(i => i).ToList();
            var lines = rows.Select(r => string.Join("\t", columns.Select(i => selected.Contains(r.GetCell(i)) ? r.GetCell(i).FormattedValue : string.Empty)));
            Clipboard.SetText(string.Join("\r\n", lines) + "\r\n");
        }

        internal void OnBeginEdit(GridEditEventArgs e) => BeginEdit?.Invoke(this, e);

        internal void OnEndEdit(GridEditEventArgs e) => EndEdit?.Invoke(this, e);

        internal void OnCellClick(GridCellClickEventArgs e) => CellClick?.Invoke(this, e);

        internal void OnCellDoubleClick(GridCellDoubleClickEventArgs e) => CellDoubleClick?.Invoke(this, e);

        internal void OnCellValueChanged(GridCellValueChangedEventArgs e) => CellValueChanged?.Invoke(this, e);

        internal void OnColumnHeaderClick(GridColumnHeaderClickEventArgs e) => ColumnHeaderClick?.Invoke(this, e);

        internal void OnDataBindingComplete(GridDataBindingCompleteEventArgs e) => DataBindingComplete?.Invoke(this, e);

        internal void OnGetCellFormattedValue(GridGetCellFormattedValueEventArgs e) => GetCellFormattedValue?.Invoke(this, e);

        internal void OnRowActivated(GridRowActivatedEventArgs e) => RowActivated?.Invoke(this, e);

        internal void OnRowDeleted(GridRowDeletedEventArgs e) => RowDeleted?.Invoke(this, e);

        internal void OnRowHeaderClick(GridRowHeaderClickEventArgs e) => RowHeaderClick?.Invoke(this, e);

        internal void RaiseKeyDown(KeyEventArgs e) => OnKeyDown(e);

        internal void RaiseKeyUp(KeyEventArgs e) => OnKeyUp(e);

        internal void RaiseKeyPress(KeyPressEventArgs e) => OnKeyPress(e);

        internal void OnFooterChanged()
        {
            footer.Text = PrimaryGrid.Footer.Text;
            footer.Visible = !string.IsNullOrEmpty(footer.Text);
        }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            View.ContextMenuStrip = ContextMenuStrip;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            View.Focus();
        }
    }
}
