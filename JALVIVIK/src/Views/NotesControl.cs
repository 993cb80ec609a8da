/*
 * Shows a table of marks in a grid bound to a DataTable and lets the user edit, copy, paste and
 * erase cells, with every change recorded in an ActionManager for undo and redo. Edits are
 * integers checked against a per-column maximum from MaxMark, and each accepted change is passed
 * to NotesPresenter through CellChangeValue. BeginEdit stores the old cell value in cellValue and
 * the EndEdit handler reads it back, while undoRedoRunning keeps undo and redo from recording new
 * history. A right-click on a column header opens a menu whose items ask the presenter to add,
 * insert, edit or delete grade columns. SetController, SubjectCommand, MessageService and
 * CursoMateria need to be set before the grid raises events or attendance events arrive, because
 * the handlers use them without checks.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JALVIVIK.Infrastructure;
using JALVIVIK.Infrastructure.EAggregator;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Events;
using JALVIVIK.Packages.Unre;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Properties;
using JALVIVIK.Presentation.UnreAction;
using JALVIVIK.Presentation.Views.ViewContracts;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using Powersoft.Controls.Toolkit;

namespace JALVIVIK.Presentation.Views
{
	/// <summary>
	/// Besides the view contract, it handles AddAttendance and RemoveAttendance events, acting only
	/// on those whose CursoMateria equals this control's.
	/// </summary>
	internal class NotesControl : System.Windows.Forms.UserControl, INotesControl, ISubscriber<AddAttendance>, ISubscriber<RemoveAttendance>
	{
        /// <summary>
        /// Set through SetController; cell edits, pastes, erases, data binding, the column menu,
        /// Ctrl+P and Dispose all call into it.
        /// </summary>
        private NotesPresenter presenter;
        /// <summary>
        /// The single undo/redo history for this grid; single edits, whole pastes and whole erases
        /// each become one entry here, and Action exposes this same instance.
        /// </summary>
        private ActionManager actionManager = new ActionManager();
        /// <summary>
        /// Written by BeginEdit and read by GridCellValueChanged when the edit ends, so it always
        /// holds the value from before the most recent edit started.
        /// </summary>
        private object cellValue;
        /// <summary>
        /// True only while Undo or Redo is running; GridCellValueChanged checks it so a cell edit
        /// that ends during an undo or redo is not recorded as a new action.
        /// </summary>
        private bool undoRedoRunning;
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl grid;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem copyStrip;
        private ToolStripMenuItem pasteStrip;
        private PowersoftContextMenu menu;
        private PowersoftContextMenuItems menuItems;
        private PowersoftContextMenuItem addCriterioItem;
        private PowersoftContextMenuItem editCriterioItem;
        private PowersoftContextMenuItem deleteCriterioItem;
        private PowersoftContextMenuItem insertarCriterioItem;
        private ToolStripMenuItem eraseStrip;
        private CursoMateria cursoMateria;
        private Periodo periodo;
        private ISubjectCommand subjectCommand;
        private IMessageService messageService;
        private IEventAggregator eventAggregator;
        /// <summary>
        /// The last DataTable passed to Data; the grid reads it through a BindingSource.
        /// </summary>
        private DataTable table;
        private IContainer components;

        public NotesControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// These pass-through properties return the primary grid's live collections, so changes
        /// made through them act on the grid directly.
        /// </summary>
        public ColumnGroupHeaderCollection GroupHeaders => this.grid.PrimaryGrid.ColumnHeader.GroupHeaders;

        public GridColumnCollection Columns => this.grid.PrimaryGrid.Columns;

        /// <summary>
        /// Queried from the grid on each read, so it reflects the current column selection.
        /// </summary>
        public SelectedElementCollection SelectedColumns => this.grid.GetSelectedColumns();

        public GridItemsCollection Rows => this.grid.PrimaryGrid.Rows;

        /// <summary>
        /// Compared with the CursoMateria of each attendance event to decide whether this control
        /// reacts.
        /// </summary>
        public CursoMateria CursoMateria
        {
            get
            {
                return this.cursoMateria;
            }
            set
            {
                this.cursoMateria = value;
            }
        }

        public Periodo Periodo
        {
            get
            {
                return this.periodo;
            }
            set
            {
                this.periodo = value;
            }
        }

        /// <summary>
        /// Receives the Undo/Redo enabled states from UpdateButtons, so it must be set before any
        /// edit, paste, erase, undo or redo.
        /// </summary>
        public ISubjectCommand SubjectCommand
        {
            get
            {
                return this.subjectCommand;
            }
            set
            {
                this.subjectCommand = value;
            }
        }

        /// <summary>
        /// Shows the range and format errors raised while typing or pasting, so it must be set
        /// before editing starts.
        /// </summary>
        public IMessageService MessageService
        {
            get
            {
                return this.messageService;
            }
            set
            {
                this.messageService = value;
            }
        }

        public IEventAggregator EventAggregator
        {
            get
            {
                return this.eventAggregator;
            }
            set
            {
                this.eventAggregator = value;
            }
        }

        /// <summary>
        /// Read-only access to the same ActionManager that Undo, Redo and the record calls use.
        /// </summary>
        public ActionManager Action => this.actionManager;

        public DataTable Data
        {
            set
            {
                // Write-only: each assignment wraps the table in a new BindingSource, and once the
                // grid finishes binding, GridDataBindingComplete hands control to the presenter.
                this.table = value;
                this.grid.PrimaryGrid.DataSource = new BindingSource(this.table, string.Empty);
            }
        }

        /// <summary>
        /// Must be called before the grid raises events that reach the presenter, since those
        /// handlers do not check for null.
        /// </summary>
        public void SetController(NotesPresenter presenter)
        {
            this.presenter = presenter;
        }

        public void AddSort()
        {
            // The default sort (the students' order in the course, ascending) is added only
            // when no sort exists, so repeated calls do not stack sort columns.
            bool flag = this.grid.PrimaryGrid.SortColumns.Count == 0;
            if (flag)
            {
                // The one-element array makes Orden the only sort key, and the column's own
                // SortDirection is set to match it.
                GridColumn[] columns = new GridColumn[]
                {
                    this.grid.PrimaryGrid.Columns["Orden"]
                };
                this.grid.PrimaryGrid.Columns["Orden"].SortDirection = SortDirection.Ascending;
                this.grid.PrimaryGrid.AddSort(columns, SortDirection.Ascending);
            }
        }

        public void DataUpdate()
        {
            // Calling BeginDataUpdate and EndDataUpdate with nothing between them makes the grid
            // refresh from its bound data; the attendance handlers rely on this.
            this.grid.PrimaryGrid.BeginDataUpdate();
            this.grid.PrimaryGrid.EndDataUpdate();
        }

        public void CalculateRows2()
        {
        }

        public void Undo()
        {
            // An open editor is closed first, while undoRedoRunning is still false, so its pending
            // value is committed and recorded before the history is rolled back.
            bool flag = this.grid.PrimaryGrid.ActiveCell != null && this.grid.PrimaryGrid.ActiveCell.IsEditorCell;
            if (flag)
            {
                this.grid.ActiveCell.EndEdit();
            }
            // The flag covers only the rollback and the button update, and it is cleared once both
            // finish.
            this.undoRedoRunning = true;
            this.actionManager.Undo();
            this.UpdateButtons();
            this.undoRedoRunning = false;
        }

        public void Redo()
        {
            // Same order as Undo: commit any open edit, then set the flag around the history step.
            bool flag = this.grid.PrimaryGrid.ActiveCell != null && this.grid.PrimaryGrid.ActiveCell.IsEditorCell;
            if (flag)
            {
                this.grid.ActiveCell.EndEdit();
            }
            this.undoRedoRunning = true;
            this.actionManager.Redo();
            this.UpdateButtons();
            this.undoRedoRunning = false;
        }

        public void UpdateButtons()
        {
            // Sends the two states under the keys "Undo" and "Redo", so controls bound to those
            // keys turn on or off with the history.
            this.SubjectCommand.UpdateClient("Undo", this.actionManager.CanUndo);
            this.SubjectCommand.UpdateClient("Redo", this.actionManager.CanRedo);
        }

        private void CellAction(GridCell cell)
        {
        }

        private void GridCellValueChanged(object sender, GridEditEventArgs e)
        {
            // A value that ends up as an empty string is stored as 0, so clearing a mark of 75
            // leaves 0 rather than a blank.
            bool flag = string.IsNullOrEmpty(e.GridCell.Value.ToString());
            if (flag)
            {
                e.GridCell.Value = 0;
            }
            // Recording is skipped during undo or redo, but the presenter is still notified below
            // in both cases.
            bool flag2 = !this.undoRedoRunning;
            if (flag2)
            {
                // cellValue holds the value captured in BeginEdit, so this action pairs the cell with
                // its value from before the edit. That is what Undo restores.
                actionManager.RecordAction(new CellActionChange(e.GridCell, this.cellValue, new Action<GridCell>(CellAction)));
                UpdateButtons();
            }
            // Called at the end of every edit, including edits that end during undo or redo, so
            // the presenter can react to each change.
            presenter.CellChangeValue();
        }

        private void GridGetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            // Only the column named Nota gets the banded colours; other cells fall through to the
            // zero check below.
            bool flag = e.GridCell.ColumnIndex == this.grid.PrimaryGrid.Columns["Nota"].ColumnIndex;
            if (flag)
            {
                int num;
                bool flag2 = int.TryParse(e.GridCell.Value.ToString(), out num);
                if (flag2)
                {
                    // Colour bands for the period's grade (Nota): 0 or 51 to 100 is black, above 100 is dark orange,
                    // and anything else is red. For example, 50 is red, 51 is black, 101 is dark
                    // orange and -3 is red. Values that do not parse as integers keep their
                    // current colour.
                    bool flag3 = num == 0 || (num >= 51 && num <= 100);
                    if (flag3)
                    {
                        e.GridCell.CellStyles.Default.TextColor = Color.Black;
                    }
                    else
                    {
                        bool flag4 = num > 100;
                        if (flag4)
                        {
                            e.GridCell.CellStyles.Default.TextColor = Color.DarkOrange;
                        }
                        else
                        {
                            e.GridCell.CellStyles.Default.TextColor = Color.Red;
                        }
                    }
                }
            }
            else
            {
                // Applies past the first two columns, which are the frozen ones, to any column
                // whose header text is not Nota: a value of exactly "0" is drawn in white and
                // anything else in black, so 0 shows white and 7 shows black.
                bool flag5 = e.GridCell.ColumnIndex > 1 && this.grid.PrimaryGrid.Columns[e.GridCell.ColumnIndex].HeaderText != "Nota";
                if (flag5)
                {
                    // A null value counts as non-zero here and gets black text.
                    bool flag6 = e.GridCell.Value != null && e.GridCell.Value.ToString().Equals("0");
                    if (flag6)
                    {
                        e.GridCell.CellStyles.Default.TextColor = Color.White;
                    }
                    else
                    {
                        e.GridCell.CellStyles.Default.TextColor = Color.Black;
                    }
                }
            }
        }

        private void GridKeyPress(object sender, KeyPressEventArgs e)
        {
            // Rejects any key that is neither a digit nor a control character, so '-', '.' and
            // letters are dropped while Backspace still works.
            bool flag = !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar);
            if (flag)
            {
                e.Handled = true;
            }
        }

        private void GridRowActivated(object sender, GridRowActivatedEventArgs e)
        {
            // Restores the row being left: rows with odd indexes go back to transparent, so the
            // alternate row style shows through, and rows with even indexes go back to white.
            // Leaving row 3 gives transparent and leaving row 4 gives white.
            bool flag = e.OldActiveRow != null;
            if (flag)
            {
                bool flag2 = e.OldActiveRow.RowIndex % 2 != 0;
                if (flag2)
                {
                    e.OldActiveRow.CellStyles.Default.Background.Color1 = Color.Transparent;
                }
                else
                {
                    e.OldActiveRow.CellStyles.Default.Background.Color1 = Color.White;
                }
            }
            bool flag3 = e.NewActiveRow != null;
            if (flag3)
            {
                // The newly active row gets a fixed highlight colour, which stays until the row is
                // left again.
                e.NewActiveRow.CellStyles.Default.Background.Color1 = Color.FromArgb(173, 216, 230);
            }
        }

        private void GridColumnHeaderClick(object sender, GridColumnHeaderClickEventArgs e)
        {
            // All four items are turned back on for every header click, so items disabled on an
            // earlier click do not stay disabled.
            this.insertarCriterioItem.Enabled = true;
            this.deleteCriterioItem.Enabled = true;
            this.editCriterioItem.Enabled = true;
            this.addCriterioItem.Enabled = true;
            bool flag = e.MouseEventArgs.Button == MouseButtons.Right;
            if (flag)
            {
                // A right-click with no selected columns is cancelled, so the menu opens only when
                // a column is selected.
                bool flag2 = this.grid.PrimaryGrid.SelectedColumnCount == 0;
                if (flag2)
                {
                    e.Cancel = true;
                }
                else
                {
                    GridColumn gridColumn = e.GridColumn;
                    // For these fixed columns the four items are disabled and no menu is shown;
                    // for any other column the menu opens at the panel's bounds.
                    bool flag3 = gridColumn.Name.Equals("VNOTA0") || gridColumn.Name.Equals("VNOTALETRAS") || gridColumn.Name.Equals("tipoEvaluacion") || gridColumn.Name.Equals("Acreedor") || gridColumn.Name.Equals("Anotacion") || gridColumn.Name.Equals("Observations");
                    if (flag3)
                    {
                        this.editCriterioItem.Enabled = false;
                        this.deleteCriterioItem.Enabled = false;
                        this.addCriterioItem.Enabled = false;
                        this.insertarCriterioItem.Enabled = false;
                    }
                    else
                    {
                        ShowMenu(e.GridPanel.Bounds, this.menu);
                    }
                }
            }
        }

        private void ShowMenu(Rectangle bounds, PowersoftContextMenu contextMenu)
        {
            // The two positions are parsed from their enum names, which places the menu to the
            // right of and below the given bounds.
            contextMenu.Show(bounds, (PowersoftContextMenuPositionH)Enum.Parse(typeof(PowersoftContextMenuPositionH), "Right"), (PowersoftContextMenuPositionV)Enum.Parse(typeof(PowersoftContextMenuPositionV), "Below"));
        }

        public void MessageError(string message, string title)
        {
            // Error form: a single OK button with the Hand icon.
            PowersoftMessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }

        public void Message(string message, string title)
        {
            PowersoftMessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Yes/No form; callers go ahead only when the result is DialogResult.Yes.
        /// </summary>
        public DialogResult MessageQuestion(string message, string title)
        {
            return PowersoftMessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        private void CopyStripClick(object sender, EventArgs e)
        {
            try
            {
                // Any exception from the grid copy is swallowed, so a failed copy does nothing
                // visible.
                grid.Copy();
            }
            catch (Exception)
            {
            }
        }

        private void PasteStripClick(object sender, EventArgs e)
        {
            try
            {
                // The presenter is notified only when Paste2 returns normally, and any exception
                // Paste2 lets through is swallowed here.
                Paste2();
                this.presenter.CellChangeValue();
            }
            catch (Exception)
            {
            }
        }

        public void Paste2()
        {
            try
            {
                // The paste is anchored at the active cell, which becomes the top-left corner of
                // the pasted block.
                if (grid.ActiveCell != null)
                {
                    int index;
                    int rowIndex;
                    int colIndex;
                    GridRow row;
                    RangeActionChange range = new RangeActionChange();

                    var text = Clipboard.GetText();
                    // Lines split on CRLF or LF and cells split on tab. For example,
                    // "10\t20\r\n30" pasted at row 2, column 3 writes 10 to (2,3), 20 to (2,4) and
                    // 30 to (3,3).
                    string[] rows = text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
                    rowIndex = grid.ActiveCell.RowIndex;
                    colIndex = grid.ActiveCell.ColumnIndex;

                    foreach (string r in rows)
                    {
                        // The paste stops at the grid's last row or at the first empty line, which
                        // also makes a trailing newline from a spreadsheet copy harmless.
                        if (rowIndex >= grid.PrimaryGrid.Rows.Count || r.Length <= 0)
                            break;

                        string[] cells = r.Split('\t');
                        for (index = 0; index < cells.GetLength(0); index++)
                        {
                            // Values past the last column are dropped. A read-only column still
                            // uses up its clipboard value, so values are not shifted into the next
                            // column.
                            if (colIndex + index >= this.grid.PrimaryGrid.Columns.Count)
                                break;
                            if (this.grid.PrimaryGrid.Columns[colIndex + index].ReadOnly)
                                continue;
                            row = this.grid.PrimaryGrid.Rows[rowIndex] as GridRow;
                            // The value before the paste is kept so the range action can restore
                            // it.
                            var value = row.Cells[colIndex + index].Value;
                            int mark;
                            // The range check runs only when the column's Tag is an int and the
                            // text parses. With a maximum of 100, "120" and "-5" each show an
                            // error and store 0, while text that does not parse is stored as it
                            // is.
                            if (this.grid.PrimaryGrid.Columns[colIndex + index].Tag is int && int.TryParse(cells[index], out mark) && (mark < 0 || mark > MaxMark(colIndex + index)))
                            {
                                this.MessageService.ShowError(string.Format("No se pueden ingresar valores fuera del rango (0 ... {0})", MaxMark(colIndex + index)));
                                cells[index] = "0";
                            }
                            row.Cells[colIndex + index].Value = cells[index];
                            range.Add(row.Cells[colIndex + index], value);
                        }
                        rowIndex = rowIndex + 1;
                    }

                    // The whole paste becomes one undo step, however many cells it touched.
                    actionManager.RecordAction(range);

                    UpdateButtons();
                    CalculateRows2();
                }
                else
                {
                    // With no active cell nothing is pasted and a message is shown instead.
                    PowersoftMessageBox.Show("Nunguna celda activa");
                }
            }
            catch (FormatException)
            {
                PowersoftMessageBox.Show(this, "Formato no valido", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The highest mark a column takes, in the editor (BeginEdit) and in a paste.
        /// </summary>
        private int MaxMark(int column)
        {
            // The column's Tag must hold an int, because the cast throws on anything else.
            GridColumn gridColumn = this.grid.PrimaryGrid.Columns[column];
            int num = (int)gridColumn.Tag;
            bool tipoCalificacion = AppData.Parametros.tipoCalificacion;
            // When AppData.Parametros.tipoCalificacion is true every column's limit becomes 100.
            // For example, a Tag of 20 gives 100.
            if (tipoCalificacion)
            {
                num = 100;
            }
            // VNOTA0 is checked last, so its limit is 5 whatever the Tag or the parameter says.
            bool flag = gridColumn.Name.Equals("VNOTA0");
            if (flag)
            {
                num = 5;
            }
            return num;
        }

        private void BeginEdit(object sender, GridEditEventArgs e)
        {
            // Captured before any typing, so the EndEdit handler can record this as the value to
            // restore.
            this.cellValue = e.GridCell.Value;
            int num = MaxMark(e.GridCell.ColumnIndex);
            // The cast assumes the column's editor is an integer input; any other editor type
            // throws here.
            GridIntegerInputEditControl editControl = (GridIntegerInputEditControl)e.EditControl;
            editControl.ForeColor = Color.Black;
            editControl.MinValue = 0;
            editControl.ShowUpDown = false;
            editControl.InputHorizontalAlignment = eHorizontalAlignment.Center;
            // The maximum is stored in the editor's Tag so EditControlValueChanged can check
            // values without looking up the column again.
            editControl.Tag = num;
            // Removing the handler before adding it keeps exactly one subscription when the same
            // editor instance is handed out again for later edits.
            editControl.ValueChanged -= this.EditControlValueChanged;
            editControl.ValueChanged += this.EditControlValueChanged;
        }

        private void EditControlValueChanged(object sender, EventArgs e)
        {
            GridIntegerInputEditControl editControl = sender as GridIntegerInputEditControl;
            bool flag = editControl.Tag != null;
            if (flag)
            {
                // With a Tag of 5, typing 7 resets the value to 0 and shows the range error.
                bool condition = editControl.Value < 0 || editControl.Value > (int)editControl.Tag;
                if (condition)
                {
                    editControl.Value = 0;
                    this.MessageService.ShowError(string.Format("No se pueden ingresar valores fuera del rango (0 ... {0})", editControl.Tag));
                }
            }
        }

        private void GridTextBoxXEditControl_TextChanged(object sender, EventArgs e)
        {
            // Text-box editors get the same check. A number outside 0 to Tag becomes "0" and is
            // fully selected, so the next keystroke replaces it.
            GridTextBoxXEditControl editControl = sender as GridTextBoxXEditControl;
            int num;
            bool flag = int.TryParse(editControl.Text, out num);
            if (flag)
            {
                bool condition = editControl.Tag != null && (num < 0 || num > (int)editControl.Tag);
                if (condition)
                {
                    editControl.Text = "0";
                    editControl.SelectAll();
                    this.MessageService.ShowError(string.Format("No se pueden ingresar valores fuera del rango (0 ... {0})", editControl.Tag));
                }
            }
            else
            {
                // Non-numeric text is replaced with "0" and a format error is shown, while empty
                // text is left as it is.
                bool flag2 = !string.IsNullOrEmpty(editControl.Text);
                if (flag2)
                {
                    editControl.Text = "0";
                    this.MessageService.ShowError("Formato no valido");
                }
            }
        }

        private void GridDataBindingComplete(object sender, GridDataBindingCompleteEventArgs e)
        {
            // Runs after every rebind, including the one started by assigning Data, so the
            // presenter can act on the freshly bound rows.
            this.presenter.DataComplete();
            CalculateRows2();
        }

        private void GridCellClick(object sender, GridCellClickEventArgs e)
        {
            bool flag = e.MouseEventArgs.Button == MouseButtons.Right;
            if (flag)
            {
                // A right-click on a cell opens the copy, paste and erase menu at the mouse
                // pointer.
                this.contextMenuStrip.Show(Cursor.Position);
            }
        }

        private void KeyDown(object sender, KeyEventArgs e)
        {
            bool flag = e.Control && e.KeyCode == Keys.P;
            if (flag)
            {
                // Ctrl+P asks the presenter for a PDF path, and a null or empty path means there
                // is nothing to preview.
                string path = this.presenter.GeneratePdf();
                bool flag2 = !string.IsNullOrEmpty(path);
                if (flag2)
                {
                    PreviewPresenter previewPresenter = new PreviewPresenter(new PreviewView());
                    previewPresenter.OpenPdf(path);
                }
            }
            // The key checks below are independent of each other: Ctrl+C copies, Ctrl+V pastes and
            // notifies the presenter, and Delete erases the selected cells.
            bool flag3 = e.Control;
            if (flag3)
            {
                bool flag4 = Keys.C.Equals(e.KeyCode);
                if (flag4)
                {
                    grid.Copy();
                }
            }
            bool flag5 = e.Control;
            if (flag5)
            {
                bool flag6 = Keys.V.Equals(e.KeyCode);
                if (flag6)
                {
                    Paste2();
                    this.presenter.CellChangeValue();
                }
            }
            bool flag7 = e.KeyCode == Keys.Delete;
            if (flag7)
            {
                EraseStripClick();
            }
        }

        private void EraseStripEvent(object sender, EventArgs e)
        {
            EraseStripClick();
        }

        private void EraseStripClick()
        {
            // Every selected cell that is not empty and not in a read-only column is set to 0, and
            // its old value joins one range action. Selecting 80, 90 and a read-only name cell
            // zeroes two cells in a single undo step.
            RangeActionChange range = new RangeActionChange();
            foreach (GridCell item in grid.PrimaryGrid.GetSelectedElements().GetCells())
            {
                if (!item.IsEmptyCell && !item.GridColumn.ReadOnly)
                {
                    var value = item.Value;
                    item.Value = 0;
                    range.Add(item, value);
                }
            }
            // The range is recorded even when no cell qualified.
            actionManager.RecordAction(range);
            UpdateButtons();
            this.presenter.CellChangeValue();
        }

        private void AddCriterioClick(object sender, EventArgs e)
        {
            ICriterioView view = new CriterioView();
            // Uses the first selected column's index, while the Insert item's
            // AddCriterioStripClick passes the index plus one.
            GridColumn gridColumn = this.grid.GetSelectedColumns().First() as GridColumn;
            this.presenter.AddCriterio(view, gridColumn.ColumnIndex);
        }

        private void EditCriterioClick(object sender, EventArgs e)
        {
            ICriterioView view = new CriterioView();
            GridColumn gridColumn = this.grid.GetSelectedColumns().First() as GridColumn;
            // Editing identifies the column by name rather than by index.
            this.presenter.EditCriterio(view, gridColumn.Name);
        }

        private void DeleteCriterioClick(object sender, EventArgs e)
        {
            // No selection gives an error. One column is refused if it is fixed, and otherwise
            // deleted after confirmation. Several columns are refused if any of them is fixed, and
            // otherwise deleted together after one confirmation.
            bool flag = this.grid.PrimaryGrid.SelectedColumnCount == 0;
            if (flag)
            {
                MessageError("Es necesario seleccionar una columna", "Información");
            }
            else
            {
                bool flag2 = this.grid.PrimaryGrid.SelectedColumnCount == 1;
                if (flag2)
                {
                    GridColumn col = this.grid.GetSelectedColumns().First() as GridColumn;
                    string name = col.Name;
                    // The single-column checks cover the same twelve fixed names as the array used
                    // for multiple columns below.
                    if (name == "VNOTA0")
                    {
                        this.MessageError("Esta columna no puede ser borrada\nEs aconsejable borrar los valores ingresados", "Información");
                        return;
                    }
                    if (name == "VNOTALETRAS" || name == "VNOTA1" || name == "VNOTA2" || name == "NombreCompleto")
                    {
                        this.MessageError("Esta columna no puede ser borrada\nEs aconsejable borrar los valores ingresados", "Información");
                        return;
                    }
                    if (name == "VNOTA4")
                    {
                        this.MessageError("Esta columna no puede ser borrada\nEs aconsejable borrar los valores ingresados", "Información");
                        return;
                    }
                    if (name == "VNOTA5")
                    {
                        this.MessageError("Esta columna no puede ser borrada\nEs aconsejable borrar los valores ingresados", "Información");
                        return;
                    }
                    if (name == "VNOTA6")
                    {
                        this.MessageError("Esta columna no puede ser borrada\nEs aconsejable borrar los valores ingresados", "Información");
                        return;
                    }
                    if (name == "VNOTA7")
                    {
                        this.MessageError("Esta columna no puede ser borrada\nEs aconsejable borrar los valores ingresados", "Información");
                        return;
                    }
                    if (name == "Acreedor")
                    {
                        this.MessageError("Esta columna no puede ser borrada\nEs aconsejable borrar los valores ingresados", "Información");
                        return;
                    }
                    if (name == "VNOTA3")
                    {
                        this.MessageError("Esta columna no puede ser borrada\nEs aconsejable borrar los valores ingresados", "Información");
                        return;
                    }
                    if (name == "Observations")
                    {
                        this.MessageError("Esta columna no puede ser borrada\nEs aconsejable borrar los valores ingresados", "Información");
                        return;
                    }
                    // Only a Yes answer deletes the column, identified by name.
                    bool flag4 = this.MessageQuestion("¿Desea borrar la columna?", "Información").Equals(DialogResult.Yes);
                    if (flag4)
                    {
                        this.presenter.DeleteCriterio(col.Name);
                    }
                }
                else
                {
                    bool fixedSelected = Enumerable.Any(Enumerable.Cast<GridColumn>(this.grid.GetSelectedColumns()), (x) => new[] { "VNOTA0", "VNOTALETRAS", "VNOTA1", "VNOTA2", "NombreCompleto", "VNOTA3", "VNOTA4", "VNOTA5", "VNOTA6", "VNOTA7", "Acreedor", "Observations" }.Contains(x.Name));
                    if (fixedSelected)
                    {
                        this.MessageError("Esta columna no puede ser borrada\nEs aconsejable borrar los valores ingresados", "Información");
                        return;
                    }
                    bool flag5 = this.MessageQuestion("¿Desea borrar las columnas seleccionas?", "Información") == DialogResult.Yes;
                    if (flag5)
                    {
                        // All selected names are passed in one call, so the presenter receives the
                        // whole set at once.
                        string[] names = Enumerable.ToArray(Enumerable.Select(Enumerable.Cast<GridColumn>(this.grid.GetSelectedColumns()), (x) => { return x.Name; }));
                        this.presenter.DeleteCriterios(names);
                    }
                }
            }
        }

        public void OnEventHandler(AddAttendance e)
        {
            // Events for other courses are ignored, and a matching event only refreshes the bound
            // data.
            bool flag = this.CursoMateria.Equals(e.CursoMateria);
            if (flag)
            {
                this.DataUpdate();
            }
        }

        public void OnEventHandler(RemoveAttendance e)
        {
            // The Observations column is removed only when it exists, so a repeated event finds no
            // column and does nothing.
            bool flag = this.CursoMateria.Equals(e.CursoMateria) && this.grid.PrimaryGrid.Columns["Observations"] != null;
            if (flag)
            {
                this.grid.PrimaryGrid.Columns.Remove(this.grid.PrimaryGrid.Columns["Observations"]);
                this.DataUpdate();
            }
        }

        private void AddCriterioStripClick(object sender, EventArgs e)
        {
            ICriterioView view = new CriterioView();
            GridColumn gridColumn = this.grid.GetSelectedColumns().First() as GridColumn;
            // Same as AddCriterioClick except that the index is one past the selected column.
            this.presenter.AddCriterio(view, gridColumn.ColumnIndex + 1);
        }

        protected override void Dispose(bool disposing)
        {
            // components is non-null only once InitializeComponent has run. The presenter is disposed
            // together with the designer components.
            bool flag = disposing && this.components != null;
            if (flag)
            {
                presenter.Dispose();
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the grid's BeginEdit to BeginEdit and EndEdit to GridCellValueChanged, which is
        /// what pairs cellValue with each edit. It also freezes the first two columns, turns on
        /// regex filtering and builds both menus.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grid = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.eraseStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.menu = new Powersoft.Controls.Toolkit.PowersoftContextMenu();
            this.menuItems = new Powersoft.Controls.Toolkit.PowersoftContextMenuItems();
            this.addCriterioItem = new Powersoft.Controls.Toolkit.PowersoftContextMenuItem();
            this.insertarCriterioItem = new Powersoft.Controls.Toolkit.PowersoftContextMenuItem();
            this.editCriterioItem = new Powersoft.Controls.Toolkit.PowersoftContextMenuItem();
            this.deleteCriterioItem = new Powersoft.Controls.Toolkit.PowersoftContextMenuItem();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.PrimaryGrid.ActiveRowIndicatorStyle = DevComponents.DotNetBar.SuperGrid.ActiveRowIndicatorStyle.None;
            this.grid.PrimaryGrid.ColumnGroupHeaderClickBehavior = DevComponents.DotNetBar.SuperGrid.ColumnHeaderClickBehavior.None;
            this.grid.PrimaryGrid.ColumnHeader.FilterImageAlignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.TopCenter;
            this.grid.PrimaryGrid.ColumnHeader.RowHeight = 140;
            this.grid.PrimaryGrid.ColumnHeaderClickBehavior = DevComponents.DotNetBar.SuperGrid.ColumnHeaderClickBehavior.Select;
            this.grid.PrimaryGrid.EnableColumnFiltering = true;
            this.grid.PrimaryGrid.EnableFiltering = true;
            this.grid.PrimaryGrid.EnableRowFiltering = true;
            this.grid.PrimaryGrid.Filter.Visible = true;
            this.grid.PrimaryGrid.FilterMatchType = DevComponents.DotNetBar.SuperGrid.FilterMatchType.RegularExpressions;
            this.grid.PrimaryGrid.FrozenColumnCount = 2;
            this.grid.PrimaryGrid.NoRowsText = "No hay datos";
            this.grid.PrimaryGrid.RowFocusMode = DevComponents.DotNetBar.SuperGrid.RowFocusMode.RowSelect;
            this.grid.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.grid.PrimaryGrid.RowHighlightType = DevComponents.DotNetBar.SuperGrid.RowHighlightType.None;
            this.grid.PrimaryGrid.RowWhitespaceClickBehavior = DevComponents.DotNetBar.SuperGrid.RowWhitespaceClickBehavior.ClearSelection;
            this.grid.PrimaryGrid.ShowRowGridIndex = true;
            this.grid.PrimaryGrid.UseAlternateRowStyle = true;
            this.grid.ShowCustomFilterHelp = false;
            this.grid.Size = new System.Drawing.Size(700, 400);
            this.grid.TabIndex = 0;
            this.grid.Text = "superGridControl1";
            this.grid.CellClick += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridCellClickEventArgs>(this.GridCellClick);
            this.grid.ColumnHeaderClick += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridColumnHeaderClickEventArgs>(this.GridColumnHeaderClick);
            this.grid.DataBindingComplete += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridDataBindingCompleteEventArgs>(this.GridDataBindingComplete);
            this.grid.BeginEdit += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(this.BeginEdit);
            this.grid.EndEdit += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(this.GridCellValueChanged);
            this.grid.GetCellFormattedValue += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridGetCellFormattedValueEventArgs>(this.GridGetCellFormattedValue);
            this.grid.RowActivated += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridRowActivatedEventArgs>(this.GridRowActivated);
            this.grid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDown);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyStrip,
            this.pasteStrip,
            this.eraseStrip});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(152, 70);
            // 
            // copyStrip
            // 
            this.copyStrip.Image = global::JALVIVIK.Presentation.Properties.Resources.copyToolStripMenuItem_Image;
            this.copyStrip.Name = "copyStrip";
            this.copyStrip.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyStrip.Size = new System.Drawing.Size(151, 22);
            this.copyStrip.Text = "&Copiar celdas";
            this.copyStrip.Click += new System.EventHandler(this.CopyStripClick);
            // 
            // pasteStrip
            // 
            this.pasteStrip.Image = global::JALVIVIK.Presentation.Properties.Resources.pasteToolStripMenuItem_Image;
            this.pasteStrip.Name = "pasteStrip";
            this.pasteStrip.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.pasteStrip.Size = new System.Drawing.Size(151, 22);
            this.pasteStrip.Text = "&Pegar celdas";
            this.pasteStrip.Click += new System.EventHandler(this.PasteStripClick);
            // 
            // eraseStrip
            // 
            this.eraseStrip.Image = global::JALVIVIK.Presentation.Properties.Resources.eraseToolStripMenuItem_Image;
            this.eraseStrip.Name = "eraseStrip";
            this.eraseStrip.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.eraseStrip.Size = new System.Drawing.Size(151, 22);
            this.eraseStrip.Text = "Borrar celdas";
            this.eraseStrip.Click += new System.EventHandler(this.EraseStripEvent);
            // 
            // menu
            // 
            this.menu.Items.AddRange(new Powersoft.Controls.Toolkit.PowersoftContextMenuItemBase[] {
            this.menuItems});
            // 
            // menuItems
            // 
            this.menuItems.Items.AddRange(new Powersoft.Controls.Toolkit.PowersoftContextMenuItemBase[] {
            this.addCriterioItem,
            this.insertarCriterioItem,
            this.editCriterioItem,
            this.deleteCriterioItem});
            // 
            // AddCriterioItem
            // 
            this.addCriterioItem.Text = "Agregar N&ota";
            this.addCriterioItem.Click += new System.EventHandler(this.AddCriterioClick);
            // 
            // InsertarCriterio
            // 
            this.insertarCriterioItem.Text = "&Insertar Nota";
            this.insertarCriterioItem.Click += new System.EventHandler(this.AddCriterioStripClick);
            // 
            // EditCriterioItem
            // 
            this.editCriterioItem.Text = "Editar N&ota";
            this.editCriterioItem.Click += new System.EventHandler(this.EditCriterioClick);
            // 
            // DeleteCriterioItem
            // 
            this.deleteCriterioItem.Text = "&Borrar Nota";
            this.deleteCriterioItem.Click += new System.EventHandler(this.DeleteCriterioClick);
            // 
            // NotesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grid);
            this.Name = "NotesControl";
            this.Size = new System.Drawing.Size(700, 400);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }
	}
}
