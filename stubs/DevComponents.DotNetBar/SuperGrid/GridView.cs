// Stand-in for DotNetBar SuperGrid's drawing and input: a virtual-mode DataGridView that shows a GridPanel.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace DevComponents.DotNetBar.SuperGrid
{
    /// <summary>
    /// Shows a GridPanel: one view column per grid column (same order), one view row per shown grid row.
    /// Values are read through CellValueNeeded; edits open the column's editor over the cell.
    /// </summary>
    internal sealed class GridView : DataGridView
    {
        private static readonly Color AlternateRowColor = Color.FromArgb(238, 243, 250);
        private readonly SuperGridControl owner;
        private readonly HashSet<Control> hookedEditors = new HashSet<Control>();
        private GridPanel panel;
        private Control editorControl;
        private bool committing;
        private bool rebuilding;
        private bool refreshQueued;

        public GridView(SuperGridControl owner)
        {
            this.owner = owner;
            VirtualMode = true;
            ReadOnly = true;
            EditMode = DataGridViewEditMode.EditProgrammatically;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            AllowUserToOrderColumns = false;
            SelectionMode = DataGridViewSelectionMode.CellSelect;
            MultiSelect = true;
            ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            BackgroundColor = SystemColors.Window;
            BorderStyle = BorderStyle.None;
            DoubleBuffered = true;
        }

        public GridCell EditingCell { get; private set; }

        public void Attach(GridPanel gridPanel)
        {
            panel = gridPanel;
            ApplyOptions();
            UpdateHeaderLayout();
        }

        #region Columns and rows

        /// <summary>Recreates the view columns from the grid columns, then the rows.</summary>
        public void RebuildColumns()
        {
            if (panel == null || rebuilding)
                return;
            CommitEdit();
            GridCell active = panel.ActiveCell;
            rebuilding = true;
            try
            {
                RowCount = 0;
                Columns.Clear();
                var columns = new List<DataGridViewColumn>();
                foreach (GridColumn column in panel.Columns)
                {
                    DataGridViewColumn viewColumn = CreateViewColumn(column);
                    Apply(viewColumn, column);
                    columns.Add(viewColumn);
                }
                if (columns.Count > 0)
                    Columns.AddRange(columns.ToArray());
                int frozen = Math.Min(panel.FrozenColumnCount, Columns.Count);
                if (frozen > 0)
                    Columns[frozen - 1].Frozen = true;
                ApplyOptions();
                UpdateHeaderLayout();
                SetRowCount();
            }
            finally
            {
                rebuilding = false;
            }
            if (active != null)
                MoveTo(active);
            Invalidate();
        }

        /// <summary>Matches the row count to the shown rows and repaints.</summary>
        public void SyncRows()
        {
            if (panel == null || rebuilding)
                return;
            SetRowCount();
            Invalidate();
        }

        public void UpdateColumn(GridColumn column)
        {
            if (rebuilding || column.Index < 0 || column.Index >= Columns.Count)
                return;
            DataGridViewColumn viewColumn = Columns[column.Index];
            if (viewColumn.Tag != column || viewColumn.GetType() != CreateViewColumn(column).GetType())
            {
                RebuildColumns();
                return;
            }
            Apply(viewColumn, column);
            UpdateHeaderLayout();
            Invalidate();
        }

        public void ApplyOptions()
        {
            if (panel == null)
                return;
            RowHeadersVisible = panel.ShowRowHeaders;
            AllowUserToResizeRows = panel.AllowRowResize;
            if (panel.DefaultRowHeight > 0)
                RowTemplate.Height = panel.DefaultRowHeight;
            AlternatingRowsDefaultCellStyle.BackColor = panel.UseAlternateRowStyle ? AlternateRowColor : Color.Empty;
            Invalidate();
        }

        /// <summary>Reads pending data changes once the current message is done.</summary>
        public void RequestRefresh()
        {
            if (refreshQueued || !IsHandleCreated)
                return;
            refreshQueued = true;
            BeginInvoke(new Action(() =>
            {
                refreshQueued = false;
                panel.RefreshView();
            }));
        }

        private void SetRowCount()
        {
            int count = Columns.Count == 0 ? 0 : panel.DisplayRows.Count;
            if (RowCount != count)
            {
                CommitEdit();
                RowCount = count;
            }
            if (count > 0 && (panel.DefaultRowHeight > 0 || panel.DisplayRows.Any(r => r.RowHeight > 0)))
                UpdateRowHeightInfo(0, true);
        }

        private static DataGridViewColumn CreateViewColumn(GridColumn column)
        {
            Type editor = column.EffectiveEditorType;
            DataGridViewColumn viewColumn;
            if (typeof(GridCheckBoxXEditControl).IsAssignableFrom(editor))
                viewColumn = new DataGridViewCheckBoxColumn();
            else if (typeof(GridButtonXEditControl).IsAssignableFrom(editor))
                viewColumn = new DataGridViewButtonColumn();
            else
                viewColumn = new DataGridViewTextBoxColumn();
            viewColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            viewColumn.Tag = column;
            return viewColumn;
        }

        private static void Apply(DataGridViewColumn viewColumn, GridColumn column)
        {
            viewColumn.Name = column.Name ?? string.Empty;
            viewColumn.HeaderText = column.HeaderText ?? string.Empty;
            viewColumn.Width = Math.Max(column.Width, viewColumn.MinimumWidth);
            viewColumn.Visible = column.Visible;
        }

        private GridRow DisplayRow(int rowIndex)
        {
            List<GridRow> rows = panel?.DisplayRows;
            return rows != null && rowIndex >= 0 && rowIndex < rows.Count ? rows[rowIndex] : null;
        }

        private GridCell CellAt(int rowIndex, int columnIndex)
        {
            GridRow row = DisplayRow(rowIndex);
            GridColumn column = columnIndex >= 0 && columnIndex < Columns.Count ? Columns[columnIndex].Tag as GridColumn : null;
            if (row == null || column == null || column.Panel != panel)
                return null;
            return row.GetCell(column.ColumnIndex);
        }

        private bool IsCheckColumn(int columnIndex) => columnIndex >= 0 && columnIndex < Columns.Count && Columns[columnIndex] is DataGridViewCheckBoxColumn;

        private bool IsButtonColumn(int columnIndex) => columnIndex >= 0 && columnIndex < Columns.Count && Columns[columnIndex] is DataGridViewButtonColumn;

        private static bool ToBool(object value)
        {
            if (value is bool flag)
                return flag;
            if (value is string text && bool.TryParse(text, out bool parsed))
                return parsed;
            return value is int number && number != 0;
        }

        #endregion

        #region Selection

        /// <summary>Makes <paramref name="cell"/> the current cell when it is shown.</summary>
        public void MoveTo(GridCell cell)
        {
            if (panel == null || cell == null)
                return;
            int row = panel.DisplayRows.IndexOf(cell.GridRow);
            int column = cell.ColumnIndex;
            if (row < 0 || row >= RowCount || column < 0 || column >= Columns.Count || !Columns[column].Visible)
                return;
            try
            {
                CurrentCell = this[column, row];
                this[column, row].Selected = true;
            }
            catch (InvalidOperationException)
            {
                // The view is in the middle of a change of its own current cell.
            }
        }

        public IEnumerable<GridElement> SelectedGridCells()
        {
            var cells = new List<GridCell>();
            foreach (DataGridViewCell viewCell in SelectedCells)
            {
                GridCell cell = CellAt(viewCell.RowIndex, viewCell.ColumnIndex);
                if (cell != null)
                    cells.Add(cell);
            }
            return cells.OrderBy(c => c.RowIndex).ThenBy(c => c.ColumnIndex).Cast<GridElement>().ToList();
        }

        private void SelectColumns(IList<GridColumn> columns, bool extend)
        {
            CommitEdit();
            if (!extend)
            {
                ClearSelection();
                panel.SelectedRowList.Clear();
                panel.SelectedColumnList.Clear();
            }
            foreach (GridColumn column in columns)
            {
                if (!panel.SelectedColumnList.Contains(column))
                    panel.SelectedColumnList.Add(column);
                if (column.Index < Columns.Count && Columns[column.Index].Visible)
                {
                    for (int row = 0; row < RowCount; row++)
                        this[column.Index, row].Selected = true;
                }
            }
        }

        private void SelectRows(IList<GridRow> rows, bool extend)
        {
            CommitEdit();
            DataGridViewColumn first = Columns.GetFirstColumn(DataGridViewElementStates.Visible);
            int firstRow = rows.Count == 0 ? -1 : panel.DisplayRows.IndexOf(rows[0]);
            if (first != null && firstRow >= 0 && !extend)
                CurrentCell = this[first.Index, firstRow];
            if (!extend)
            {
                ClearSelection();
                panel.SelectedRowList.Clear();
                panel.SelectedColumnList.Clear();
            }
            foreach (GridRow row in rows)
            {
                int index = panel.DisplayRows.IndexOf(row);
                if (index < 0)
                    continue;
                if (!panel.SelectedRowList.Contains(row))
                    panel.SelectedRowList.Add(row);
                foreach (DataGridViewColumn column in Columns)
                {
                    if (column.Visible)
                        this[column.Index, index].Selected = true;
                }
            }
        }

        private void DeleteSelectedRows()
        {
            SelectedElementCollection rows = panel.GetSelectedRows();
            foreach (GridRow row in rows.OfType<GridRow>())
                row.IsDeleted = true;
            owner.OnRowDeleted(new GridRowDeletedEventArgs(panel, rows));
        }

        #endregion

        #region Editing

        /// <summary>Opens the column's editor over <paramref name="cell"/> after BeginEdit; <paramref name="initialText"/> replaces its text.</summary>
        public bool BeginEditing(GridCell cell, string initialText)
        {
            if (cell == null || committing)
                return false;
            CommitEdit();
            GridColumn column = cell.GridColumn;
            if (column == null || column.ReadOnly)
                return false;
            IGridCellEditControl editor = column.EditControl;
            if (!(editor is ICellEditor cellEditor) || !(editor is Control control))
                return false;
            int row = panel.DisplayRows.IndexOf(cell.GridRow);
            if (row < 0 || row >= RowCount || column.Index >= Columns.Count)
                return false;
            cellEditor.LoadValue(cell.Value);
            var args = new GridEditEventArgs(panel, cell, editor);
            owner.OnBeginEdit(args);
            if (args.Cancel)
                return false;
            if (CurrentCell == null || CurrentCell.RowIndex != row || CurrentCell.ColumnIndex != column.Index)
                MoveTo(cell);
            Rectangle bounds = GetCellDisplayRectangle(column.Index, row, false);
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return false;
            if (initialText != null)
                cellEditor.StartWith(initialText);
            if (hookedEditors.Add(control))
            {
                control.KeyDown += OnEditorKeyDown;
                control.Leave += OnEditorLeave;
            }
            control.Font = panel.ResolveStyle(cell).Font ?? Font;
            if (control.Parent != owner)
                owner.Controls.Add(control);
            int height = Math.Min(control.Height, bounds.Height);
            control.Bounds = new Rectangle(Left + bounds.X + 1, Top + bounds.Y + (bounds.Height - height) / 2, bounds.Width - 2, height);
            EditingCell = cell;
            editorControl = control;
            control.Visible = true;
            control.BringToFront();
            control.Focus();
            return true;
        }

        /// <summary>Stores the editor's value in the cell (unless unchanged or unparsable) and raises EndEdit.</summary>
        public void CommitEdit()
        {
            if (EditingCell == null || committing)
                return;
            committing = true;
            try
            {
                GridCell cell = EditingCell;
                Control control = editorControl;
                object value = ((ICellEditor)control).ReadValue();
                CloseEditor();
                object old = cell.Value;
                if (!SameValue(old, value))
                {
                    try
                    {
                        cell.Value = value;
                        cell.GridRow.RowDirty = true;
                    }
                    catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException)
                    {
                        // The text does not fit the cell's type: the old value stays.
                    }
                }
                owner.OnEndEdit(new GridEditEventArgs(panel, cell, (IGridCellEditControl)control));
            }
            finally
            {
                committing = false;
            }
            Invalidate();
        }

        /// <summary>Closes the editor and keeps the cell's value.</summary>
        public void CancelEditing()
        {
            if (EditingCell == null || committing)
                return;
            CloseEditor();
            Invalidate();
        }

        private void CloseEditor()
        {
            Control control = editorControl;
            bool hadFocus = control.ContainsFocus;
            EditingCell = null;
            editorControl = null;
            control.Visible = false;
            if (hadFocus)
                Focus();
        }

        private static bool SameValue(object old, object value)
        {
            bool oldEmpty = old == null || old is DBNull || (old is string s && s.Length == 0);
            bool newEmpty = value == null || value is DBNull || (value is string t && t.Length == 0);
            if (oldEmpty || newEmpty)
                return oldEmpty == newEmpty;
            return Equals(old, value) || Convert.ToString(old) == Convert.ToString(value);
        }

        private void ToggleCheck(GridCell cell)
        {
            GridColumn column = cell.GridColumn;
            if (column == null || column.ReadOnly)
                return;
            var args = new GridEditEventArgs(panel, cell, column.EditControl);
            owner.OnBeginEdit(args);
            if (args.Cancel)
                return;
            cell.Value = !ToBool(cell.Value);
            cell.GridRow.RowDirty = true;
            owner.OnEndEdit(new GridEditEventArgs(panel, cell, column.EditControl));
        }

        private void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            if (sender != editorControl)
                return;
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = e.SuppressKeyPress = true;
                CommitEdit();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.Handled = e.SuppressKeyPress = true;
                CancelEditing();
            }
        }

        private void OnEditorLeave(object sender, EventArgs e)
        {
            if (sender == editorControl)
                CommitEdit();
        }

        #endregion

        #region View events

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            panel?.RefreshView();
        }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValueNeeded(e);
            GridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (cell == null)
            {
                e.Value = null;
                return;
            }
            object value = cell.Value;
            if (IsCheckColumn(e.ColumnIndex))
                e.Value = ToBool(value);
            else
                e.Value = value is DBNull ? null : value;
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            GridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (cell == null)
                return;
            var args = new GridGetCellFormattedValueEventArgs(panel, cell, cell.FormattedValue);
            owner.OnGetCellFormattedValue(args);
            if (!IsCheckColumn(e.ColumnIndex))
            {
                e.Value = args.FormattedValue;
                e.FormattingApplied = true;
            }
            ResolvedStyle style = panel.ResolveStyle(cell);
            e.CellStyle.Alignment = style.ContentAlignment;
            e.CellStyle.WrapMode = style.Wrap ? DataGridViewTriState.True : DataGridViewTriState.False;
            if (style.Font != null)
                e.CellStyle.Font = style.Font;
            if (!style.ForeColor.IsEmpty)
                e.CellStyle.ForeColor = style.ForeColor;
            if (!style.BackColor.IsEmpty)
                e.CellStyle.BackColor = style.BackColor;
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (e.Handled || panel == null)
                return;
            if (e.RowIndex == -1 && e.ColumnIndex >= 0)
            {
                PaintColumnHeader(e);
                return;
            }
            GridCell cell = e.RowIndex >= 0 ? CellAt(e.RowIndex, e.ColumnIndex) : null;
            if (cell == null)
                return;
            ResolvedStyle style = panel.ResolveStyle(cell);
            if (style.Image != null)
            {
                e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.SelectionBackground);
                Rectangle bounds = e.CellBounds;
                int size = Math.Min(style.Image.Height, bounds.Height - 2);
                int width = style.Image.Height == 0 ? 0 : style.Image.Width * size / style.Image.Height;
                e.Graphics.DrawImage(style.Image, bounds.X + 2, bounds.Y + (bounds.Height - size) / 2, width, size);
                bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
                var textBounds = new Rectangle(bounds.X + width + 6, bounds.Y, Math.Max(0, bounds.Width - width - 8), bounds.Height);
                TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font ?? Font, textBounds,
                    selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor, style.TextFlags);
                e.Handled = true;
            }
            if (style.RightBorder > 1)
            {
                if (!e.Handled)
                {
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
                    e.Handled = true;
                }
                DrawRightBorder(e.Graphics, e.CellBounds, style.RightBorder);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (panel == null)
                return;
            PaintGroupHeaders(e.Graphics);
            if (RowCount == 0 && !string.IsNullOrEmpty(panel.NoRowsText))
            {
                var area = new Rectangle(0, ColumnHeadersVisible ? ColumnHeadersHeight : 0, ClientSize.Width, Math.Max(0, ClientSize.Height - ColumnHeadersHeight));
                TextRenderer.DrawText(e.Graphics, panel.NoRowsText, Font, area, SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            }
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);
            if (panel == null || !panel.ShowRowGridIndex || !RowHeadersVisible)
                return;
            var bounds = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, RowHeadersWidth - 4, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + panel.RowHeaderIndexOffset).ToString(), RowHeadersDefaultCellStyle.Font ?? Font,
                bounds, RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }

        protected override void OnRowHeightInfoNeeded(DataGridViewRowHeightInfoNeededEventArgs e)
        {
            base.OnRowHeightInfoNeeded(e);
            GridRow row = DisplayRow(e.RowIndex);
            int height = row != null && row.RowHeight > 0 ? row.RowHeight : panel != null && panel.DefaultRowHeight > 0 ? panel.DefaultRowHeight : RowTemplate.Height;
            e.Height = Math.Max(height, e.MinimumHeight);
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (rebuilding || panel == null)
                return;
            DataGridViewCell current = CurrentCell;
            panel.SetActive(current == null ? null : CellAt(current.RowIndex, current.ColumnIndex));
        }

        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            CommitEdit();
            base.OnCellMouseDown(e);
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            if (e.Button == MouseButtons.Right)
            {
                if (!this[e.ColumnIndex, e.RowIndex].Selected)
                {
                    CurrentCell = this[e.ColumnIndex, e.RowIndex];
                    ClearSelection();
                    this[e.ColumnIndex, e.RowIndex].Selected = true;
                    panel.SelectedRowList.Clear();
                    panel.SelectedColumnList.Clear();
                }
            }
            else if ((ModifierKeys & (Keys.Control | Keys.Shift)) == 0)
            {
                panel.SelectedRowList.Clear();
                panel.SelectedColumnList.Clear();
            }
        }

        protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseClick(e);
            GridCell cell = e.RowIndex >= 0 ? CellAt(e.RowIndex, e.ColumnIndex) : null;
            if (cell == null)
                return;
            owner.OnCellClick(new GridCellClickEventArgs(panel, cell, e));
            if (e.Button != MouseButtons.Left)
                return;
            if (IsCheckColumn(e.ColumnIndex))
                ToggleCheck(cell);
            else if (IsButtonColumn(e.ColumnIndex))
                (cell.GridColumn?.EditControl as GridButtonXEditControl)?.ClickFor(cell);
        }

        protected override void OnCellMouseDoubleClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseDoubleClick(e);
            GridCell cell = e.RowIndex >= 0 ? CellAt(e.RowIndex, e.ColumnIndex) : null;
            if (cell == null)
                return;
            owner.OnCellDoubleClick(new GridCellDoubleClickEventArgs(panel, cell));
            if (e.Button == MouseButtons.Left && !IsCheckColumn(e.ColumnIndex) && !IsButtonColumn(e.ColumnIndex))
                BeginEditing(cell, null);
        }

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);
            GridColumn column = e.ColumnIndex >= 0 && e.ColumnIndex < Columns.Count ? Columns[e.ColumnIndex].Tag as GridColumn : null;
            if (column == null || column.Panel != panel)
                return;
            bool extend = (ModifierKeys & Keys.Control) != 0;
            ColumnGroupHeader group = GroupHeaderAt(column.Index, e.Y);
            if (group != null)
            {
                if (e.Button == MouseButtons.Left && panel.ColumnGroupHeaderClickBehavior != ColumnHeaderClickBehavior.None)
                {
                    SelectColumns(panel.Columns.Where(c => c.Index >= group.StartDisplayIndex && c.Index <= group.EndDisplayIndex).ToList(), extend);
                }
                return;
            }
            var args = new GridColumnHeaderClickEventArgs(panel, column, e);
            owner.OnColumnHeaderClick(args);
            // Any behavior other than None only selects the clicked columns in this stub, and
            // every view column is NotSortable, so a header click never sorts; in SuperGrid, the
            // SortAndReorder behavior sorts the panel by the clicked column.
            if (args.Cancel || e.Button != MouseButtons.Left || panel.ColumnHeaderClickBehavior == ColumnHeaderClickBehavior.None)
                return;
            var columns = new List<GridColumn> { column };
            GridColumn last = panel.SelectedColumnList.LastOrDefault(c => c.Panel == panel);
            if ((ModifierKeys & Keys.Shift) != 0 && last != null)
            {
                int from = Math.Min(last.Index, column.Index);
                int to = Math.Max(last.Index, column.Index);
                columns = panel.Columns.Where(c => c.Index >= from && c.Index <= to).ToList();
                extend = true;
            }
            SelectColumns(columns, extend);
        }

        /// <summary>
        /// A click on a row header, found by hit test: Mono's DataGridView raises no
        /// RowHeaderMouseClick.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs mouse)
        {
            base.OnMouseClick(mouse);
            HitTestInfo hit = HitTest(mouse.X, mouse.Y);
            if (hit.Type != DataGridViewHitTestType.RowHeader)
                return;
            var e = new DataGridViewCellMouseEventArgs(-1, hit.RowIndex, mouse.X - hit.ColumnX, mouse.Y - hit.RowY, mouse);
            GridRow row = DisplayRow(e.RowIndex);
            if (row == null)
                return;
            if (e.Button == MouseButtons.Left)
            {
                var rows = new List<GridRow> { row };
                GridRow last = panel.SelectedRowList.LastOrDefault();
                bool extend = (ModifierKeys & Keys.Control) != 0;
                if ((ModifierKeys & Keys.Shift) != 0 && last != null)
                {
                    int from = Math.Min(last.Index, row.Index);
                    int to = Math.Max(last.Index, row.Index);
                    rows = panel.DisplayRows.Where(r => r.Index >= from && r.Index <= to).ToList();
                    extend = true;
                }
                SelectRows(rows, extend);
            }
            else if (!panel.SelectedRowList.Contains(row))
            {
                SelectRows(new[] { row }, false);
            }
            owner.OnRowHeaderClick(new GridRowHeaderClickEventArgs(panel, e));
        }

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            if (!rebuilding && e.Column.Tag is GridColumn column && column.Width != e.Column.Width)
                column.Width = e.Column.Width;
        }

        protected override void OnScroll(ScrollEventArgs e)
        {
            CommitEdit();
            base.OnScroll(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            owner.RaiseKeyDown(e);
            if (e.Handled || panel == null)
                return;
            if (e.KeyCode == Keys.F2 && CurrentCell != null)
            {
                BeginEditing(CellAt(CurrentCell.RowIndex, CurrentCell.ColumnIndex), null);
                e.Handled = true;
                return;
            }
            if (e.KeyCode == Keys.Delete && panel.AllowRowDelete && panel.SelectedRowCount > 0)
            {
                DeleteSelectedRows();
                e.Handled = true;
                return;
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            owner.RaiseKeyUp(e);
            if (!e.Handled)
                base.OnKeyUp(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            owner.RaiseKeyPress(e);
            if (e.Handled || panel == null)
                return;
            if (!char.IsControl(e.KeyChar) && CurrentCell != null)
            {
                GridCell cell = CellAt(CurrentCell.RowIndex, CurrentCell.ColumnIndex);
                if (IsCheckColumn(CurrentCell.ColumnIndex))
                {
                    if (e.KeyChar == ' ' && cell != null)
                        ToggleCheck(cell);
                }
                else if (!IsButtonColumn(CurrentCell.ColumnIndex))
                {
                    BeginEditing(cell, e.KeyChar.ToString());
                }
                e.Handled = true;
                return;
            }
            base.OnKeyPress(e);
        }

        #endregion

        #region Headers

        /// <summary>Sets the header height to the group bands plus the column header row.</summary>
        public void UpdateHeaderLayout()
        {
            if (panel == null)
                return;
            int height = LevelHeights().Sum() + (panel.ColumnHeader.RowHeight > 0 ? panel.ColumnHeader.RowHeight : Font.Height + 10);
            height = Math.Max(4, Math.Min(height, 32768));
            if (ColumnHeadersHeight != height)
                ColumnHeadersHeight = height;
            Invalidate();
        }

        private int DefaultBandHeight => Font.Height + 8;

        private List<int> LevelHeights()
        {
            var heights = new List<int>();
            Walk(panel.ColumnHeader.GroupHeaders, 0, (header, level) =>
            {
                while (heights.Count <= level)
                    heights.Add(0);
                heights[level] = Math.Max(heights[level], header.RowHeight > 0 ? header.RowHeight : DefaultBandHeight);
            });
            return heights;
        }

        private static void Walk(ColumnGroupHeaderCollection headers, int level, Action<ColumnGroupHeader, int> visit)
        {
            foreach (ColumnGroupHeader header in headers)
            {
                visit(header, level);
                Walk(header.GroupHeaders, level + 1, visit);
            }
        }

        /// <summary>Height of the group bands over a column (the column header text goes below it).</summary>
        private int CoveredHeight(int columnIndex, List<int> heights)
        {
            int depth = 0;
            Walk(panel.ColumnHeader.GroupHeaders, 0, (header, level) =>
            {
                if (columnIndex >= header.StartDisplayIndex && columnIndex <= header.EndDisplayIndex)
                    depth = Math.Max(depth, level + 1);
            });
            return heights.Take(depth).Sum();
        }

        private ColumnGroupHeader GroupHeaderAt(int columnIndex, int y)
        {
            List<int> heights = LevelHeights();
            ColumnGroupHeader found = null;
            Walk(panel.ColumnHeader.GroupHeaders, 0, (header, level) =>
            {
                int top = heights.Take(level).Sum();
                if (columnIndex >= header.StartDisplayIndex && columnIndex <= header.EndDisplayIndex && y >= top && y < top + heights[level])
                    found = header;
            });
            return found;
        }

        private void PaintColumnHeader(DataGridViewCellPaintingEventArgs e)
        {
            GridColumn column = Columns[e.ColumnIndex].Tag as GridColumn;
            if (column == null)
                return;
            e.PaintBackground(e.ClipBounds, false);
            ColumnHeaderVisualStyle style = column.HeaderStyles.Default;
            Rectangle bounds = e.CellBounds;
            if (!style.Background.Color1.IsEmpty && style.Background.Color1.A != 0)
            {
                using (var brush = new SolidBrush(style.Background.Color1))
                    e.Graphics.FillRectangle(brush, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            }
            int top = CoveredHeight(column.Index, LevelHeights());
            var text = new Rectangle(bounds.X + 2, bounds.Y + top + 2, Math.Max(0, bounds.Width - 4), Math.Max(0, bounds.Height - top - 4));
            Font font = style.Font ?? ColumnHeadersDefaultCellStyle.Font ?? Font;
            Color color = style.TextColor.IsEmpty ? ColumnHeadersDefaultCellStyle.ForeColor : style.TextColor;
            if (column.DirectionVertical)
            {
                DrawVerticalText(e.Graphics, column.HeaderText, font, color, text);
            }
            else
            {
                var resolved = new ResolvedStyle { Alignment = Style.Alignment.MiddleCenter, Wrap = style.AllowWrap != Tbool.False };
                if (style.Alignment != Style.Alignment.NotSet)
                    resolved.Alignment = style.Alignment;
                TextRenderer.DrawText(e.Graphics, column.HeaderText, font, text, color, resolved.TextFlags);
            }
            if (style.BorderThickness.Right > 1)
                DrawRightBorder(e.Graphics, bounds, style.BorderThickness.Right);
            e.Handled = true;
        }

        private void PaintGroupHeaders(Graphics graphics)
        {
            if (!ColumnHeadersVisible || panel.ColumnHeader.GroupHeaders.Count == 0)
                return;
            List<int> heights = LevelHeights();
            int left = RowHeadersVisible ? RowHeadersWidth : 0;
            GraphicsState state = graphics.Save();
            graphics.SetClip(new Rectangle(left, 0, Math.Max(0, ClientSize.Width - left), ColumnHeadersHeight));
            Walk(panel.ColumnHeader.GroupHeaders, 0, (header, level) =>
            {
                Rectangle bounds = GroupBounds(header, heights.Take(level).Sum(), heights[level]);
                if (bounds.IsEmpty)
                    return;
                ColumnHeaderVisualStyle style = header.HeaderStyles.Default;
                Color back = !style.Background.Color1.IsEmpty && style.Background.Color1.A != 0 ? style.Background.Color1 : ColumnHeadersDefaultCellStyle.BackColor;
                using (var brush = new SolidBrush(back.IsEmpty ? SystemColors.Control : back))
                    graphics.FillRectangle(brush, bounds);
                graphics.DrawRectangle(SystemPens.ControlDark, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                Color color = style.TextColor.IsEmpty ? ColumnHeadersDefaultCellStyle.ForeColor : style.TextColor;
                var resolved = new ResolvedStyle { Alignment = Style.Alignment.MiddleCenter, Wrap = style.AllowWrap != Tbool.False };
                TextRenderer.DrawText(graphics, header.HeaderText, style.Font ?? ColumnHeadersDefaultCellStyle.Font ?? Font,
                    Rectangle.Inflate(bounds, -2, -1), color, resolved.TextFlags);
                if (style.BorderThickness.Right > 1)
                    DrawRightBorder(graphics, bounds, style.BorderThickness.Right);
            });
            graphics.Restore(state);
        }

        private Rectangle GroupBounds(ColumnGroupHeader header, int top, int height)
        {
            int left = int.MaxValue;
            int right = int.MinValue;
            for (int i = Math.Max(0, header.StartDisplayIndex); i <= header.EndDisplayIndex && i < Columns.Count; i++)
            {
                if (!Columns[i].Visible)
                    continue;
                Rectangle column = GetColumnDisplayRectangle(i, true);
                if (column.Width <= 0)
                    continue;
                left = Math.Min(left, column.Left);
                right = Math.Max(right, column.Right);
            }
            return left >= right ? Rectangle.Empty : new Rectangle(left, top, right - left, height);
        }

        private static void DrawVerticalText(Graphics graphics, string text, Font font, Color color, Rectangle bounds)
        {
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return;
            GraphicsState state = graphics.Save();
            graphics.TranslateTransform(bounds.Left, bounds.Bottom);
            graphics.RotateTransform(-90);
            using (var brush = new SolidBrush(color))
            using (var format = new StringFormat(StringFormatFlags.NoWrap) { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
                graphics.DrawString(text ?? string.Empty, font, brush, new RectangleF(0, 0, bounds.Height, bounds.Width), format);
            graphics.Restore(state);
        }

        private static void DrawRightBorder(Graphics graphics, Rectangle bounds, int width)
        {
            using (var brush = new SolidBrush(SystemColors.ControlDarkDark))
                graphics.FillRectangle(brush, bounds.Right - width, bounds.Top, width, bounds.Height);
        }

        #endregion
    }
}
