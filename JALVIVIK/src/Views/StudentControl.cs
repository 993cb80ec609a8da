/*
 * Hosts the editable grid of students for one course. The Data setter loads a table sorted by
 * surnames and names, then pads the grid with blank rows up to 60. Users then change cells by
 * editing, clearing with Delete, or pasting from the clipboard. Cell edits, clears and pastes are
 * each recorded in one shared ActionManager, after which UpdateButtons pushes the undo and redo
 * state to Command and CellChangeValue marks the Page title with an asterisk. A change to the
 * birth-date or name columns recomputes the age and full-name columns of the same row. Saving and
 * PDF output go through the StudentPresenter given to SetController.
 */
namespace JALVIVIK.Presentation.Views {
    using JALVIVIK.Models.DataModels;
    using JALVIVIK.Infrastructure;
    using JALVIVIK.Infrastructure.EAggregator;
    using JALVIVIK.Packages.Logger;
    using JALVIVIK.Packages.Unre;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using JALVIVIK.Presentation.Presenters;
    using JALVIVIK.Presentation.UnreAction;
    using JALVIVIK.Localization;
    using Powersoft.Controls.Toolkit;
    using JALVIVIK.Presentation.Views.ViewContracts;
    using Powersoft.Controls.Navigator;
    using DBNull = System.DBNull;
    using JALVIVIK.Controls;

    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.DotNetBar.SuperGrid.Style;
    using DevComponents.DotNetBar.SuperGrid.Primitives;
    using DevComponents.Editors;
    using DevComponents.DotNetBar.Data;
    using DevComponents.DotNetBar;

    /// <summary>
    /// The grid is the only child control and fills the whole area; keyboard shortcuts are wired to
    /// the grid's KeyDown, not to the control's own.
    /// </summary>
    internal class StudentControl: UserControl, IStudentControl {
        public StudentControl() {
            this.InitializeComponent();
        }
        /// <summary>
        /// Its Text gets a trailing asterisk from CellChangeValue once anything changes; while it
        /// is null, changes leave no mark.
        /// </summary>
        public PowersoftPage Page { get; set; }
        /// <summary>
        /// These three properties expose the grid's own collections, so changes made through them
        /// act on the live grid.
        /// </summary>
        public ColumnGroupHeaderCollection GroupHeaders => this.superGridControl1.PrimaryGrid.ColumnHeader.GroupHeaders;
        public GridColumnCollection Columns => this.superGridControl1.PrimaryGrid.Columns;
        public GridItemsCollection Rows => this.superGridControl1.PrimaryGrid.Rows;
        public Curso Curso { get; set; }
        /// <summary>
        /// The same manager records every cell edit, Delete-key clear and paste, and Undo and Redo
        /// step through it.
        /// </summary>
        public ActionManager Action { get { return _actionManager; } }
        public DataTable Data {
            // Clearing first means assigning a table replaces every row already in the grid,
            // padding rows included.
            set {
                this.superGridControl1.PrimaryGrid.Rows.Clear();
                this.students = value;
                // The sort is applied to the DefaultView, and ToTable copies the rows in that view
                // order, so grid rows follow the surnames and names rather than the order of the
                // incoming table.
                this.students.DefaultView.Sort = Constants.Paterno + ", " + Constants.Materno + ", " + Constants.Nombres;
                foreach(DataRow item in this.students.DefaultView.ToTable("alumnos").Rows) {
                    // The values are positional: the presenter builds one grid column per table
                    // column, in table order.
                    var row = new GridRow(item.ItemArray);
                    // The Tag holds the student's key so a student row can be told apart from a
                    // padding row, which gets no Tag.
                    row.Tag = item[Student.Column.Id];
                    this.superGridControl1.PrimaryGrid.Rows.Add(row);
                }

                // Pads with all-null rows until the grid holds 60. With 45 students, i runs from
                // 45 to 59 and adds 15 rows; with 60 or more students, none are added. Padding
                // rows get no Tag.
                for(var i = this.students.Rows.Count; i < 60; i++) {
                    var row = new GridRow(
                        DBNull.Value,
                        DBNull.Value,
                        DBNull.Value,
                        DBNull.Value,
                        DBNull.Value,
                        DBNull.Value,
                        DBNull.Value,
                        DBNull.Value,
                        DBNull.Value,
                        DBNull.Value,
                        DBNull.Value,
                        DBNull.Value,
                        DBNull.Value,
                        DBNull.Value,
                        DBNull.Value,
                        DBNull.Value,
                        DBNull.Value
                    );
                    
                    this.superGridControl1.PrimaryGrid.Rows.Add(row);
                }
            }
        }
        /// <summary>
        /// UpdateButtons uses this without a null check, so it has to be assigned before the first
        /// edit, clear, paste, undo or redo.
        /// </summary>
        public ISubjectCommand Command { get; set; }
        public IMessageService MessageService { get; set; }
        public IEventAggregator Aggregator { get; set; }

        /// <summary>
        /// Ends the edit only when the active cell has an open editor; with no active cell, or one
        /// not being edited, nothing happens.
        /// </summary>
        public void EndEdit() {
            if(superGridControl1.PrimaryGrid.ActiveCell != null && superGridControl1.PrimaryGrid.ActiveCell.IsEditorCell)
                superGridControl1.ActiveCell.EndEdit();
        }
        /// <summary>
        /// Holds the last table given to Data; its DefaultView keeps the name sort set there.
        /// </summary>
        DataTable students;
        /// <summary>
        /// Value of the cell as it was when editing began, kept between BeginEdit and EndEdit so
        /// the edit can be undone to it.
        /// </summary>
        object cellValue = null;
        ActionManager _actionManager = new ActionManager();
        public void SetController(StudentPresenter presenter) {
            _presenter = presenter;
        }
        void GridPrimaryDataSource_AddingNew(object sender, AddingNewEventArgs e) {
            this.CellChangeValue();
        }
        /// <summary>
        /// The EndsWith check keeps the mark single: a title "Grupo A" becomes "Grupo A*", and
        /// later calls leave it unchanged.
        /// </summary>
        public void CellChangeValue() {
            if(this.Page != null && !this.Page.Text.EndsWith("*"))
                this.Page.Text += "*";
        }
        /// <summary>
        /// Set by SetController; Ctrl+P and DeleteStudentTransfer call it directly, so it must be
        /// assigned before either is used.
        /// </summary>
        public StudentPresenter _presenter;

        public void DataUpdate() {
            superGridControl1.PrimaryGrid.BeginDataUpdate();
            superGridControl1.PrimaryGrid.EndDataUpdate();
        }
        public void RemoveSort() {
            this.superGridControl1.PrimaryGrid.ClearSort();
        }

        /// <summary>
        /// Sorts by paternal surname, then maternal surname, then given name, all ascending, which
        /// matches the order the Data setter loads rows in.
        /// </summary>
        public void AddSort() {
            var aux = new[] { superGridControl1.PrimaryGrid.Columns[ESTADOS.nombreColumna.Paterno], superGridControl1.PrimaryGrid.Columns[ESTADOS.nombreColumna.Materno], superGridControl1.PrimaryGrid.Columns[ESTADOS.nombreColumna.Nombre] };
            superGridControl1.PrimaryGrid.Columns[ESTADOS.nombreColumna.Paterno].SortDirection = SortDirection.Ascending;
            superGridControl1.PrimaryGrid.Columns[ESTADOS.nombreColumna.Materno].SortDirection = SortDirection.Ascending;
            superGridControl1.PrimaryGrid.Columns[ESTADOS.nombreColumna.Nombre].SortDirection = SortDirection.Ascending;
            this.superGridControl1.PrimaryGrid.AddSort(aux, SortDirection.Ascending);
        }

        /// <summary>
        /// Modifiers must be exactly Control, so Ctrl+Shift+C and the like are ignored. The Delete
        /// check stands outside the Control branch and runs whatever modifiers are held.
        /// </summary>
        void StudentControl_KeyDown(object sender, KeyEventArgs e) {
            if(e.Modifiers == Keys.Control) {
                switch(e.KeyCode) {
                    case Keys.C:
                        this.superGridControl1.Copy();
                        break;
                    case Keys.V:
                        this.Paste();
                        break;
                    case Keys.P:
                        // GeneratePdf returns a path; a null or empty result means there is
                        // nothing to preview and no window opens.
                        var pdf = this._presenter.GeneratePdf();
                        
                        if(!string.IsNullOrEmpty(pdf)) {
                            var presenter = new PreviewPresenter(new PreviewView());
                            presenter.OpenPdf(pdf);
                        }
                        break;
                }
            }
            if(e.KeyCode == Keys.Delete) this.DeleteSelectToolStripMenuItem_Click();
        }

        /// <summary>
        /// Only cells that hold a value and sit in writable columns are cleared. All the old values
        /// go into one RangeActionChange, so a single undo restores the whole selection.
        /// </summary>
        void DeleteSelectToolStripMenuItem_Click() {
            RangeActionChange undoableAction = new RangeActionChange();
            var changed = false;
            foreach(var item in this.superGridControl1.PrimaryGrid.GetSelectedElements().GetCells()) {

                if(!item.IsEmptyCell && !item.GridColumn.ReadOnly) {
                    var cellValueBeforeChange = item.Value;
                    item.Value = DBNull.Value;
                    item.GridRow.RowDirty = true;
                    undoableAction.Add(item, cellValueBeforeChange);
                    // Clearing a birth date or name part also clears or rebuilds the age or full
                    // name of that row.
                    this.CalculateAge(item);
                    changed = true;
                }
            }
            // When every selected cell was empty or read-only, nothing is recorded, so the undo
            // history and the page title stay as they were.
            if(changed) {
                _actionManager.RecordAction(undoableAction);
                this.UpdateButtons();
                this.CellChangeValue();
            }
        }

        void FindValueToolStripMenuItem_Click() {

        }

        void ReplaceValueToolStripMenuItem_Click() {
            if((this.superGridControl1.PrimaryGrid.ActiveCell == null)) {
                PowersoftMessageBox.Show("No ha seleccionado una celda para realizar el pegado.", "Notificación", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            var dataGridViewActiveCell = this.GetMinSelectedCell(null);

            var valuesDictionary = this.CopyDataFromClipboard(Clipboard.GetText());
            var selectRow = dataGridViewActiveCell.RowIndex;// default row pointer
            foreach (var iR in valuesDictionary.Keys) {
                int selectColumn = dataGridViewActiveCell.ColumnIndex;//default column pointer

                foreach (var iC in valuesDictionary[iR].Keys) {
                    if ((selectColumn <= (this.superGridControl1.PrimaryGrid.Columns.Count - 1)) && (selectRow <= (this.superGridControl1.PrimaryGrid.Rows.Count - 1))) {

                        this.superGridControl1.PrimaryGrid.Rows[selectRow].Tag = true;
                    }
                    selectColumn++;
                }
                selectRow++;
            }
        }

        /// <summary>
        /// Returns the top-left corner of the selection, taking the smallest row and the smallest
        /// column separately. For selected cells at (row 4, column 2) and (row 2, column 5) it
        /// returns the cell at row 2, column 2, which may not be selected itself. With nothing
        /// selected it returns null.
        /// </summary>
        private DataGridViewCell GetMinSelectedCell(DataGridView grid) {
            if (grid.SelectedCells.Count == 0)
                return null;

            var minRow = grid.Rows.Count - 1;
            var minCol = grid.Columns.Count - 1;

            foreach (DataGridViewCell item in grid.SelectedCells) {
                if (item.RowIndex < minRow)
                    minRow = item.RowIndex;
                if (item.ColumnIndex < minCol)
                    minCol = item.ColumnIndex;
            }
            return grid[minCol, minRow];
        }

        /// <summary>
        /// Splits text into a row-by-column dictionary, rows on '\n' and columns on '\t', with both
        /// keys starting at 0. A '\r' before each newline stays at the end of the row's last value.
        /// Text that ends with a newline gets a last row holding one empty string.
        /// </summary>
        Dictionary<int, Dictionary<int, string>> CopyDataFromClipboard(string clipboardData) {
            var valuesDictionary = new Dictionary<int, Dictionary<int, string>>();
            var rowValues = clipboardData.Split(new char[] { '\n' });
            for (var iRow = 0; iRow <= rowValues.Length - 1; iRow++) {
                valuesDictionary[iRow] = new Dictionary<int, string>();

                var columnValues = rowValues[iRow].Split('\t');

                if (columnValues.Length == 0) {
                    valuesDictionary[iRow][0] = string.Empty;
                } else {
                    for (var iCol = 0; iCol <= columnValues.Length - 1; iCol++) {
                        valuesDictionary[iRow][iCol] = columnValues[iCol];
                    }
                }
            }
            return valuesDictionary;
        }

        public void MessageError(string message, string caption) {
            PowersoftMessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        public void MessageOk(string message, string caption) {
            PowersoftMessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// The overloads with no caption use this control's Text as the caption.
        /// </summary>
        public void MessageError(string message) {
            MessageError(message, Text);
        }
        public void MessageOk(string message) {
            MessageOk(message, Text);
        }
        public SelectedElementCollection SelectedRows => this.superGridControl1.PrimaryGrid.GetSelectedRows();

        /// <summary>
        /// Takes the selected students, just copied to another course, out of this course and
        /// saves it.
        /// </summary>
        public void DeleteStudentTransfer() {
            // The rows are flagged before SaveData runs, so the flags are already in place when
            // the save reads the grid.
            foreach (GridRow row in this.SelectedRows)
                row.IsDeleted = true;
            _presenter.SaveData();
        }
        /// <summary>
        /// An open editor is closed before undoing, so a pending cell edit is not left on top of
        /// the restored value. UpdateButtons then refreshes the undo and redo state.
        /// </summary>
        public void Undo() {
            if(superGridControl1.PrimaryGrid.ActiveCell != null && superGridControl1.PrimaryGrid.ActiveCell.IsEditorCell)
                superGridControl1.ActiveCell.EndEdit();
            _actionManager.Undo();
            this.UpdateButtons();

        }
        public void Redo() {
            if (superGridControl1.PrimaryGrid.ActiveCell != null && superGridControl1.PrimaryGrid.ActiveCell.IsEditorCell)
                superGridControl1.ActiveCell.EndEdit();
            _actionManager.Redo();
            this.UpdateButtons();

        }

        /// <summary>
        /// Called after every record, undo and redo, so the undo and redo commands follow the state
        /// of _actionManager.
        /// </summary>
        public void UpdateButtons() {
            Command.UpdateClient(CommandSubjectNames.cmdSubjectUndoEnabled, _actionManager.CanUndo);
            Command.UpdateClient(CommandSubjectNames.cmdSubjectRedoEnabled, _actionManager.CanRedo);
        }



        /// <summary>
        /// Only the birth-date and name columns trigger work; edits in any other column change
        /// nothing here. An unparsable birth date gives a null age, just as an empty one does.
        /// </summary>
        void CalculateAge(GridCell gridCell) {
            var columnName = this.superGridControl1.PrimaryGrid.Columns[gridCell.ColumnIndex].Name;
            var row = this.superGridControl1.PrimaryGrid.Rows[gridCell.RowIndex] as GridRow;
            switch (columnName) {
                case ESTADOS.nombreColumna.Nacimiento: {
                    if (row[ESTADOS.nombreColumna.Nacimiento].IsValueNull) {
                        row[ESTADOS.nombreColumna.Edad].Value = DBNull.Value;
                    } else {
                        DateTime date;
                        if (DateTime.TryParse(row[ESTADOS.nombreColumna.Nacimiento].Value.ToString(), out date))
                            row[ESTADOS.nombreColumna.Edad].Value = Util.GetAge(date);
                        else
                            row[ESTADOS.nombreColumna.Edad].Value = DBNull.Value;
                    }
                }
                break;
                case ESTADOS.nombreColumna.Paterno:
                case ESTADOS.nombreColumna.Materno:
                case ESTADOS.nombreColumna.Nombre: {

                    // DBNull turns into an empty string when concatenated. "Lopez", "Diaz" and
                    // "Ana" give "Lopez Diaz, Ana". With an empty maternal surname, "Lopez " is
                    // trimmed, giving "Lopez, Ana". With both surnames empty, full is a single
                    // space, and the full name is just the given name.
                    var full = row[ESTADOS.nombreColumna.Paterno].Value + " " + row[ESTADOS.nombreColumna.Materno].Value;
                    if (string.IsNullOrWhiteSpace(full))
                        row[ESTADOS.nombreColumna.NombreCompleto].Value = row[ESTADOS.nombreColumna.Nombre].Value;
                    else {
                        row[ESTADOS.nombreColumna.NombreCompleto].Value = full.Trim() + ", " + row[ESTADOS.nombreColumna.Nombre].Value;
                    }
                }
                break;
            }
        }
        /// <summary>
        /// Recomputes age and full name for every row; Paste uses it because a paste can touch any
        /// number of rows at once.
        /// </summary>
        void CalculateAge() {
            foreach (GridRow item in superGridControl1.PrimaryGrid.Rows) {
                if (item[ESTADOS.nombreColumna.Nacimiento].IsValueNull) {
                    item[ESTADOS.nombreColumna.Edad].Value = DBNull.Value;
                } else {
                    DateTime date;
                    if (DateTime.TryParse(item[ESTADOS.nombreColumna.Nacimiento].Value.ToString(), out date))
                        item[ESTADOS.nombreColumna.Edad].Value = Util.GetAge(date);
                    else
                        item[ESTADOS.nombreColumna.Edad].Value = DBNull.Value;
                }

                // Rows whose three name cells all format as blank, such as padding rows, get a
                // null full name and skip the name join.
                if (string.IsNullOrWhiteSpace(item[ESTADOS.nombreColumna.Paterno].FormattedValue)
                    && string.IsNullOrWhiteSpace(item[ESTADOS.nombreColumna.Materno].FormattedValue)
                    && string.IsNullOrWhiteSpace(item[ESTADOS.nombreColumna.Nombre].FormattedValue)) {
                    item[ESTADOS.nombreColumna.NombreCompleto].Value = DBNull.Value;
                    continue;
                }

                var full = item[ESTADOS.nombreColumna.Paterno].Value + " " + item[ESTADOS.nombreColumna.Materno].Value;
                if (string.IsNullOrWhiteSpace(full))
                    item[ESTADOS.nombreColumna.NombreCompleto].Value = item[ESTADOS.nombreColumna.Nombre].Value;
                else {
                    item[ESTADOS.nombreColumna.NombreCompleto].Value = full.Trim() + ", " + item[ESTADOS.nombreColumna.Nombre].Value;
                }
            }
        }


        void superGridControl1_BeginEdit(object sender, GridEditEventArgs e) {
            this.cellValue = e.GridCell.Value;
        }
        /// <summary>
        /// The derived cells are recomputed before the action is recorded. The undo action then
        /// gets the value saved in BeginEdit, plus CellActionChange as the callback that recomputes
        /// the age or full name for a given cell.
        /// </summary>
        void superGridControl1_EndEdit_1(object sender, GridEditEventArgs e) {
            this.CalculateAge(e.GridCell);

            var action = new CellActionChange(e.GridCell, this.cellValue, this.CellActionChange);

            _actionManager.RecordAction(action);
            // Keeps cellValue in step with the value just committed.
            this.cellValue = e.GridCell.Value;
            this.UpdateButtons();
            this.CellChangeValue();
        }

        /// <summary>
        /// Repeats the derived-column rules of CalculateAge(GridCell) for one cell: birth date to
        /// age, or the surnames and given name to the full name.
        /// </summary>
        private void CellActionChange(GridCell cell) {
            var columnName = this.superGridControl1.PrimaryGrid.Columns[cell.ColumnIndex].Name;
            var row = this.superGridControl1.PrimaryGrid.Rows[cell.RowIndex] as GridRow;

            if (columnName == ESTADOS.nombreColumna.Nacimiento) {

                if (row[ESTADOS.nombreColumna.Nacimiento].IsValueNull) {
                    row[ESTADOS.nombreColumna.Edad].Value = DBNull.Value;
                } else {
                    DateTime date;
                    if (DateTime.TryParse(row[ESTADOS.nombreColumna.Nacimiento].Value.ToString(), out date))
                        row[ESTADOS.nombreColumna.Edad].Value = Util.GetAge(date);
                    else
                        row[ESTADOS.nombreColumna.Edad].Value = DBNull.Value;
                }
            } else if (columnName == ESTADOS.nombreColumna.Paterno
                || columnName == ESTADOS.nombreColumna.Materno
                || columnName == ESTADOS.nombreColumna.Nombre) {

                var full = row[ESTADOS.nombreColumna.Paterno].Value + " " + row[ESTADOS.nombreColumna.Materno].Value;

                if (string.IsNullOrWhiteSpace(full))
                    row[ESTADOS.nombreColumna.NombreCompleto].Value = row[ESTADOS.nombreColumna.Nombre].Value;
                else {
                    row[ESTADOS.nombreColumna.NombreCompleto].Value = full.Trim() + ", " + row[ESTADOS.nombreColumna.Nombre].Value;
                }
            }
        }

        /// <summary>
        /// A right click on a row header opens the menu holding only the delete item, at the mouse
        /// position.
        /// </summary>
        void superGridControl1_RowHeaderClick(object sender, GridRowHeaderClickEventArgs e) {

            if (e.MouseEventArgs.Button == System.Windows.Forms.MouseButtons.Right)
                this.contextMenuStrip_RH.Show(Cursor.Position);

        }

        /// <summary>
        /// Each selected row is flagged deleted and one blank row is added in its place, so the
        /// padding grows by as many rows as were removed. This is not recorded in _actionManager,
        /// so undo does not bring the rows back.
        /// </summary>
        void deleteToolSctripMenuItem_Click(object sender, EventArgs e) {
            if (this.superGridControl1.PrimaryGrid.SelectedRowCount > 0) {

                foreach (GridRow item in this.superGridControl1.PrimaryGrid.GetSelectedRows()) {
                    item.IsDeleted = true;
                    var empty = new GridRow(
                        DBNull.Value,
                        DBNull.Value,
                        DBNull.Value,
                        DBNull.Value,
                        DBNull.Value,
                        DBNull.Value,
                        DBNull.Value,
                        DBNull.Value,
                        DBNull.Value,
                        DBNull.Value,
                        DBNull.Value,
                        DBNull.Value,
                        DBNull.Value,
                        DBNull.Value,
                        DBNull.Value,
                        DBNull.Value,
                        DBNull.Value
                    );
                    this.superGridControl1.PrimaryGrid.Rows.Add(empty);
                }
                this.CellChangeValue();
            }
        }

        /// <summary>
        /// A right click on a cell opens the copy and paste menu at the mouse position.
        /// </summary>
        void superGridControl1_CellClick(object sender, GridCellClickEventArgs e) {

            if (e.MouseEventArgs.Button == System.Windows.Forms.MouseButtons.Right)
                this.contextMenuStrip_C.Show(Cursor.Position);
        }

        void copyToolStripMenuItem_Click(object sender, EventArgs e) {
            this.superGridControl1.Copy();
        }

        void pasteToolStripMenuItem_Click(object sender, EventArgs e) {
            this.Paste();
        }

        /// <summary>
        /// Pastes from the active cell down and to the right: each line of the clipboard fills one
        /// row, and each tab-separated value fills one column. Reading stops at the first empty
        /// line or once past the last row. Values beyond the last column are dropped. All old
        /// values go into one RangeActionChange.
        /// </summary>
        public void Paste() {
            try {
                if (this.superGridControl1.ActiveCell != null) {

                    RangeActionChange undoableAction = new RangeActionChange();
                    string[] cells = Clipboard.GetText().Split('\n');

                    var row = this.superGridControl1.ActiveCell.RowIndex;
                    var cellActiveIndex = this.superGridControl1.ActiveCell.ColumnIndex;

                    foreach (string t in cells) {
                        if (((row >= this.superGridControl1.PrimaryGrid.Rows.Count) || (t.Length <= 0))) {
                            break;
                        }
                        // The '\r' is stripped so that text copied from a spreadsheet does not
                        // leave it in the last value of each line.
                        var lines = t.Replace("\r", string.Empty).Split('\t');
                        int icells;
                        for (icells = 0; (icells < lines.GetLength(0)); icells++) {
                            if (((cellActiveIndex + icells) >= this.superGridControl1.PrimaryGrid.Columns.Count)) {
                                break;
                            }
                            // Read-only columns, such as the computed age and full name, keep their value.
                            if (this.superGridControl1.PrimaryGrid.Columns[cellActiveIndex + icells].ReadOnly) {
                                // A read-only column still uses up its clipboard value: anchored
                                // at column 2, "A\tB\tC" with column 3 read-only writes A to
                                // column 2 and C to column 4.
                                continue;
                            }

                            var gridrow = this.superGridControl1.PrimaryGrid.Rows[row] as GridRow;
                            gridrow.RowDirty = true;
                            var cellValueBeforeChange = gridrow.Cells[cellActiveIndex + icells].Value;
                            // The pasted text is stored as a string; the age and full name are
                            // brought up to date afterwards by CalculateAge().
                            gridrow.Cells[cellActiveIndex + icells].Value = lines[icells];

                            undoableAction.Add(gridrow.Cells[cellActiveIndex + icells], cellValueBeforeChange);
                        }
                        row++;
                    }
                    _actionManager.RecordAction(undoableAction);
                    this.UpdateButtons();
                    this.CalculateAge();
                    this.CellChangeValue();
                } else {
                    MessageBox.Show("Ninguna ceda ha sido seleccionada.");
                }
            } catch(FormatException err) {
                PowersoftMessageBox.Show(this, "El portapapeles no contiene datos correctos para este proceso." + err.ToString(), "Padron Web", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }
        /// <summary>
        /// Raised when the grid removes rows by itself, since AllowRowDelete is on. Adds one blank
        /// row per selected row, as the context-menu delete does, and marks the page modified.
        /// </summary>
        void superGridControl1_RowDeleted(object sender, GridRowDeletedEventArgs e) {
            for (int i = 0; (i < e.SelectedRows.Count); i++) {
                var empty = new GridRow(
                    DBNull.Value,
                    DBNull.Value,
                    DBNull.Value,
                    DBNull.Value,
                    DBNull.Value,
                    DBNull.Value,
                    DBNull.Value,
                    DBNull.Value,
                    DBNull.Value,
                    DBNull.Value,
                    DBNull.Value,
                    DBNull.Value,
                    DBNull.Value,
                    DBNull.Value,
                    DBNull.Value,
                    DBNull.Value,
                    DBNull.Value
                );
                this.superGridControl1.PrimaryGrid.Rows.Add(empty);
            }
            this.CellChangeValue();
        }

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl superGridControl1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_RH;
        private System.Windows.Forms.ToolStripMenuItem deleteToolSctripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_C;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;

        /// <summary>
        /// Disposes the designer container, which owns both context menus, before the base control
        /// is disposed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Columns are not generated from data, so the grid shows only the columns added through
        /// Columns. The first six columns stay frozen during horizontal scrolling, and row numbers
        /// start at 1. Grid events are wired here to the handlers above, including KeyDown.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.superGridControl1 = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.contextMenuStrip_RH = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolSctripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip_C = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip_RH.SuspendLayout();
            this.contextMenuStrip_C.SuspendLayout();
            this.SuspendLayout();
            // 
            // superGridControl1
            // 
            this.superGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superGridControl1.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.superGridControl1.Location = new System.Drawing.Point(0, 0);
            this.superGridControl1.Name = "superGridControl1";
            this.superGridControl1.PrimaryGrid.ActiveRowIndicatorStyle = DevComponents.DotNetBar.SuperGrid.ActiveRowIndicatorStyle.None;
            this.superGridControl1.PrimaryGrid.AllowRowDelete = true;
            this.superGridControl1.PrimaryGrid.AutoGenerateColumns = false;
            this.superGridControl1.PrimaryGrid.ColumnGroupHeaderClickBehavior = DevComponents.DotNetBar.SuperGrid.ColumnHeaderClickBehavior.None;
            this.superGridControl1.PrimaryGrid.ColumnHeader.FilterImageAlignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.TopLeft;
            this.superGridControl1.PrimaryGrid.ColumnHeader.RowHeight = 36;
            this.superGridControl1.PrimaryGrid.ColumnHeaderClickBehavior = DevComponents.DotNetBar.SuperGrid.ColumnHeaderClickBehavior.Select;
            this.superGridControl1.PrimaryGrid.EnableColumnFiltering = true;
            this.superGridControl1.PrimaryGrid.EnableFiltering = true;
            this.superGridControl1.PrimaryGrid.EnableRowFiltering = true;
            this.superGridControl1.PrimaryGrid.Filter.Visible = true;
            this.superGridControl1.PrimaryGrid.FilterMatchType = DevComponents.DotNetBar.SuperGrid.FilterMatchType.Wildcards;
            this.superGridControl1.PrimaryGrid.FrozenColumnCount = 6;
            this.superGridControl1.PrimaryGrid.NoRowsText = string.Empty;
            this.superGridControl1.PrimaryGrid.RowFocusMode = DevComponents.DotNetBar.SuperGrid.RowFocusMode.CellsOnly;
            this.superGridControl1.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.superGridControl1.PrimaryGrid.RowHighlightType = DevComponents.DotNetBar.SuperGrid.RowHighlightType.None;
            this.superGridControl1.PrimaryGrid.RowWhitespaceClickBehavior = DevComponents.DotNetBar.SuperGrid.RowWhitespaceClickBehavior.ExtendSelection;
            this.superGridControl1.PrimaryGrid.ShowRowGridIndex = true;
            this.superGridControl1.PrimaryGrid.UseAlternateRowStyle = true;
            this.superGridControl1.ShowCustomFilterHelp = false;
            this.superGridControl1.Size = new System.Drawing.Size(735, 434);
            this.superGridControl1.TabIndex = 1;
            this.superGridControl1.Text = "superGridControl1";
            this.superGridControl1.CellClick += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridCellClickEventArgs>(this.superGridControl1_CellClick);
            this.superGridControl1.BeginEdit += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(this.superGridControl1_BeginEdit);
            this.superGridControl1.EndEdit += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(this.superGridControl1_EndEdit_1);
            this.superGridControl1.RowDeleted += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridRowDeletedEventArgs>(this.superGridControl1_RowDeleted);
            this.superGridControl1.RowHeaderClick += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridRowHeaderClickEventArgs>(this.superGridControl1_RowHeaderClick);
            this.superGridControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.StudentControl_KeyDown);
            // 
            // contextMenuStrip_RH
            // 
            this.contextMenuStrip_RH.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.contextMenuStrip_RH.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolSctripMenuItem});
            this.contextMenuStrip_RH.Name = "contextMenuStrip_RH";
            this.contextMenuStrip_RH.Size = new System.Drawing.Size(185, 26);
            // 
            // deleteToolSctripMenuItem
            // 
            this.deleteToolSctripMenuItem.Image = global::JALVIVIK.Presentation.Properties.Resources.deleteToolSctripMenuItem_Image;
            this.deleteToolSctripMenuItem.Name = "deleteToolSctripMenuItem";
            this.deleteToolSctripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.deleteToolSctripMenuItem.Text = "Eliminar";
            this.deleteToolSctripMenuItem.Click += new System.EventHandler(this.deleteToolSctripMenuItem_Click);
            // 
            // contextMenuStrip_C
            // 
            this.contextMenuStrip_C.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.contextMenuStrip_C.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem});
            this.contextMenuStrip_C.Name = "contextMenuStrip_C";
            this.contextMenuStrip_C.Size = new System.Drawing.Size(152, 48);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Image = global::JALVIVIK.Presentation.Properties.Resources.copyToolStripMenuItem_Image;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.copyToolStripMenuItem.Text = "Copiar";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Image = global::JALVIVIK.Presentation.Properties.Resources.pasteToolStripMenuItem_Image;
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.pasteToolStripMenuItem.Text = "Pegar";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // StudentControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.superGridControl1);
            this.Name = "StudentControl";
            this.Size = new System.Drawing.Size(735, 434);
            this.contextMenuStrip_RH.ResumeLayout(false);
            this.contextMenuStrip_C.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
