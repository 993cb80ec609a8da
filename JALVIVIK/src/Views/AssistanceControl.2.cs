/*
 * Shows an attendance grid in which each date column holds a single letter (I, F, X or T) per
 * student row, and keeps per-row summary columns and a grade up to date from those letters. Typed
 * edits, pasted blocks and undo/redo all go through the ActionManager, and the toolbar's undo/redo
 * buttons are refreshed through SubjectCommand after each change. XGridBeginEdit stores the cell's
 * value in _oldValue, and XGridEndEdit records that value as the undo point. Adding, editing and
 * deleting date columns, PDF export and change notification are passed to the AssistancePresenter,
 * so SetController must be called before the grid raises events. Most changes end with a full row
 * recalculation followed by a call to the presenter's CellChangeValue.
 */
using JALVIVIK.Core.Models;
using JALVIVIK.Core.Models.DataModels;
using JALVIVIK.Infrastructure;
using JALVIVIK.Infrastructure.EAggregator;
using JALVIVIK.Models.AppData;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Packages.Data.DataModels;
using JALVIVIK.Packages.Unre;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.UnreAction;
using JALVIVIK.Presentation.Views.ViewContracts;
using DevComponents.DotNetBar.SuperGrid;
using Powersoft.Controls.Toolkit;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views
{
    internal partial class AssistanceControl : UserControl, IAssistanceControl
    {
        /// <summary>
        /// Presenter used by EndEdit, paste, data binding, the date menus and Dispose; none of
        /// these checks it for null, so SetController must run first.
        /// </summary>
        private AssistancePresenter _controller;
        /// <summary>
        /// Single history shared by typed edits and pastes; the Action property exposes this same
        /// instance.
        /// </summary>
        private ActionManager _undoManager = new ActionManager();

        /// <summary>
        /// Value the cell held when editing began; XGridEndEdit hands it to CellActionChange as the
        /// value to restore, then overwrites it with the new value.
        /// </summary>
        object _oldValue;
        /// <summary>
        /// True only while Undo or Redo runs, so any EndEdit raised during a replay is not recorded
        /// as a new action.
        /// </summary>
        bool _ignoreUndo;

        private ISubjectCommand _SubjectCommand;
        private IEventAggregator _EventAggregator;
        private IMessageService _MessageService;
        private CursoMateria _cursoMateria;
        private int _periodo;
        private string _relation;
        private DataTable _DataClasses;

        /// <summary>
        /// Names of the six computed summary columns that the row calculations write.
        /// </summary>
        readonly string[] StudentsList =
        {
            "Inasistencias",
            "Convivencia",
            "Indisciplina",
            "Litigiosidad",
            "Puntaje",
            "Calificacion"
        };
        public AssistanceControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// These pass-through properties let holders of IAssistanceControl read and reshape the
        /// grid's group headers, columns, rows and selection.
        /// </summary>
        public ColumnGroupHeaderCollection GroupHeaders => xGrid.PrimaryGrid.ColumnHeader.GroupHeaders;

        public GridColumnCollection Columns => xGrid.PrimaryGrid.Columns;

        public SelectedElementCollection SelectedColumns => xGrid.GetSelectedColumns();

        public GridItemsCollection Rows => xGrid.PrimaryGrid.Rows;

        public int SelectedColumnsCount => xGrid.PrimaryGrid.SelectedColumnCount;
        public ISubjectCommand SubjectCommand { get => _SubjectCommand; set => _SubjectCommand = value; }
        public IEventAggregator EventAggregator { get => _EventAggregator; set => _EventAggregator = value; }
        public IMessageService MessageService { get => _MessageService; set => _MessageService = value; }
        public CursoMateria CursoMateria { get => _cursoMateria; set => _cursoMateria = value; }
        public int Periodo { get => _periodo; set => _periodo = value; }
        public string Relation { get => _relation; set => _relation = value; }
        public ActionManager Action => _undoManager;

        /// <summary>
        /// Write-only: binds the table straight to the grid, and OnDataBindingComplete does the
        /// recalculation once binding finishes.
        /// </summary>
        public DataTable Data
        {
            set
            {
                _DataClasses = value;
                xGrid.PrimaryGrid.DataSource = _DataClasses;
            }
        }

        public void SetController(AssistancePresenter c) {
            _controller = c; }

        /// <summary>
        /// Adds the sort only when the grid has none, so a user's existing sort is kept. Rows are
        /// ordered by first name, then second name, then last name, all ascending. Each column's
        /// SortDirection is set as well as adding the sort.
        /// </summary>
        public void AddSort()
        {
            if (xGrid.PrimaryGrid.SortColumns.Count == 0)
            {
                var cols = new[] {
                    xGrid.PrimaryGrid.Columns["Nombre"],
                    xGrid.PrimaryGrid.Columns["SegundoNombre"],
                    xGrid.PrimaryGrid.Columns["Apellido"],
                };
                xGrid.PrimaryGrid.Columns["Nombre"].SortDirection = SortDirection.Ascending;
                xGrid.PrimaryGrid.Columns["SegundoNombre"].SortDirection = SortDirection.Ascending;
                xGrid.PrimaryGrid.Columns["Apellido"].SortDirection = SortDirection.Ascending;
                xGrid.PrimaryGrid.AddSort(cols, SortDirection.Ascending);
            }

        }

        public void DataUpdate()
        {
            xGrid.PrimaryGrid.BeginDataUpdate();
            this.xGrid.PrimaryGrid.EndDataUpdate();
        }

        /// <summary>
        /// Blocks any printable key other than a digit, '|', ',' or one of I, F, X, T in either
        /// case; inside brackets '|' is a literal. Control keys such as Backspace pass through. For
        /// example 'a' is blocked, while 'f' is accepted and the editor's upper casing turns it
        /// into 'F'.
        /// </summary>
        private void ElementKeyPress(object sender, KeyPressEventArgs e)
        {
            if (Regex.IsMatch(e.KeyChar.ToString(), @"[^0-9|,IFXTifxt]") && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        //Undo and Redo

        public void Undo()
        {
            // An open editor is cancelled first so its uncommitted text is discarded rather than
            // written after the undo.
            if (xGrid.PrimaryGrid.ActiveCell != null && xGrid.PrimaryGrid.ActiveCell.IsEditorCell)
            {
                xGrid.ActiveCell.CancelEdit();
            }
            // The flag stays set across UpdateButtons and is cleared only after the history change
            // is finished.
            _ignoreUndo = true;
            _undoManager.Undo();
            UpdateButtons();
            _ignoreUndo = false;
        }

        public void Redo()
        {
            // Mirrors Undo: cancel any open editor, then replay with recording suppressed.
            if (xGrid.PrimaryGrid.ActiveCell != null && xGrid.PrimaryGrid.ActiveCell.IsEditorCell)
            {
                xGrid.ActiveCell.CancelEdit();
            }
            _ignoreUndo = true;
            _undoManager.Redo();
            UpdateButtons();
            _ignoreUndo = false;
        }

        /// <summary>
        /// Pushes CanUndo/CanRedo to the two named toolbar clients; SubjectCommand must be assigned
        /// before any edit, paste, undo or redo.
        /// </summary>
        public void UpdateButtons()
        {
            SubjectCommand.UpdateClient("undoToolStripButton1", _undoManager.CanUndo);
            SubjectCommand.UpdateClient("redoToolStripButton1", _undoManager.CanRedo);
        }
        
        /// <summary>
        /// Recomputes one row's summary; XGridEndEdit passes it to CellActionChange as the
        /// recalculation callback for the edited cell. Every cell is converted with ToString, so a
        /// null cell value throws here.
        /// </summary>
        private void CalculateRows(GridCell e)
        {
            var row = (GridRow)xGrid.PrimaryGrid.Rows[e.RowIndex];

            string[] list = row.Cells.Select(c => c.Value.ToString()).ToArray();

            int iCount = list.Count(o => o == "I");
            int fCount = list.Count(o => o == "F");
            int xCount = list.Count(o => o == "X");
            int tCount = list.Count(o => o == "T");
            // The 11 subtracted match the eleven static column names that OnDeleteDate refuses to
            // delete, leaving the count of the remaining date columns.
            int colCount = xGrid.PrimaryGrid.Columns.Count - 11;

            row["Inasistencias"].Value = iCount;
            row["Convivencia"].Value = fCount;
            row["Indisciplina"].Value = xCount;
            row["Litigiosidad"].Value = tCount;
            row["Puntaje"].Value = colCount;

            // X is counted and shown but left out of the total used for the grade.
            var count = iCount + tCount + fCount;

            // tCount / 3 is integer division before the cast, so it is already truncated: 7 T's
            // give 2, and 2 T's give 0.
            var div = (decimal)(tCount / 3);

            decimal greater;

            // Worked example: I=2, F=1, T=4 gives count 7 and div 1, so greater is 6. Each three
            // T's take one off the total.
            if (count <= 0)
            {
                greater = 0;
            }
            else if ((count - Math.Truncate(div)) < 1)
            {
                greater = 1;
            }
            else
            {
                greater = count - Math.Truncate(div);
            }

            // Reached only when count is 0, so a row with no I, F or T gets a grade of 0.
            if (greater < 1)
            {
                row["Calificacion"].Value = 0;
                return;
            }

            // With tipoCalificacion set the grade is a percentage of the date columns: 6 of 20
            // gives 30. Otherwise that value is scaled to 5: 30 × 5 / 100 = 1.5, which rounds away
            // from zero to 2. The arithmetic is decimal, so a colCount of 0 with a nonzero count
            // throws DivideByZeroException.
            if (Parametros.tipoCalificacion)
                row["Calificacion"].Value = Math.Round((100 * greater) / colCount,0, MidpointRounding.AwayFromZero);
            else
                row["Calificacion"].Value = Math.Round((100 * greater) / colCount * 5 / 100, 0, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Repeats CalculateRows' formula for the edited row, then records the edit for undo and
        /// notifies the presenter.
        /// </summary>
        private void XGridEndEdit(object sender, GridEditEventArgs e)
        {
            var row = (GridRow)xGrid.PrimaryGrid.Rows[e.GridCell.RowIndex];

            string[] list = row.Cells.Select(c => c.Value.ToString()).ToArray();

            var iCount = list.Count(o => o == "I");
            var fCount = list.Count(o => o == "F");
            var xCount = list.Count(o => o == "X");
            var tCount = list.Count(o => o == "T");

            var colCount = xGrid.PrimaryGrid.Columns.Count - 11;

            row["Inasistencias"].Value = iCount;
            row["Convivencia"].Value = fCount;
            row["Indisciplina"].Value = xCount;
            row["Litigiosidad"].Value = tCount;
            row["Puntaje"].Value = colCount;

            var count = iCount + tCount + fCount;

            var div = (decimal)(tCount / 3);

            decimal greater;

            if (count <= 0)
            {
                greater = 0;
            }
            else if ((count - Math.Truncate(div)) < 1)
            {
                greater = 1;
            }
            else
            {
                greater = count - Math.Truncate(div);
            }

            if (greater < 1)
            {
                row["Calificacion"].Value = 0;
            }
            else if (Parametros.tipoCalificacion)
                row["Calificacion"].Value = Math.Round((100 * greater) / colCount, 0, MidpointRounding.AwayFromZero);
            else
                row["Calificacion"].Value = Math.Round((100 * greater) / colCount * 5 / 100, 0, MidpointRounding.AwayFromZero);

            // Records the pre-edit value and then advances _oldValue to the committed value.
            // During Undo or Redo nothing is recorded, but the recalculation above and the
            // presenter call below still run.
            if (!_ignoreUndo)
            {
                CellActionChange cell = new CellActionChange(e.GridCell, _oldValue, CalculateRows);
                _undoManager.RecordAction(cell);
                _oldValue = e.GridCell.Value;
                UpdateButtons();
            }

            // Runs for every committed edit, including those raised while an action is being
            // replayed.
            _controller.CellChangeValue();
        }

        /// <summary>
        /// Gives the row that loses activation a background based on whether its index is odd or
        /// even, and paints the newly active row light blue.
        /// </summary>
        private void OnRowActivate(object sender, GridRowActivatedEventArgs e)
        {
            if (e.OldActiveRow != null)
            {
                if (e.OldActiveRow.RowIndex % 2 != 0)
                {
                    e.OldActiveRow.CellStyles.Default.Background.Color1 = Color.Transparent;
                }
                else
                {
                    e.OldActiveRow.CellStyles.Default.Background.Color1 = Color.White;
                }
            }
            if (e.NewActiveRow != null)
            {
                e.NewActiveRow.CellStyles.Default.Background.Color1 = Color.FromArgb(173, 216, 230);
            }
        }

        /// <summary>
        /// Any failure from Copy is discarded without a message.
        /// </summary>
        private void runCopyClipBoard(object sender, EventArgs e)
        {
            try
            {
                xGrid.Copy();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// The paste menu handler: paste, recompute every row, then notify the presenter. Any
        /// exception that escapes Paste2 is shown as an error dialog.
        /// </summary>
        private void RunPaste2(object sender, EventArgs e)
        {
            try
            {
                Paste2();
                CalculateRows2();
                _controller.CellChangeValue();
            }
            catch (Exception exc)
            {
                MessageError(exc.Message, "Advertencia");
            }
        }

        /// <summary>
        /// Writes tab-separated clipboard text into the grid starting at the active cell, one
        /// clipboard line per grid row. Lines and cells that fall past the last row or column are
        /// dropped. Values bypass the key filter, so any text is stored.
        /// </summary>
        public void Paste2()
        {
            try
            {
                if (xGrid.ActiveCell != null)         //test if the current cell is not null 
                {
                    //Get the clipboard and tokenize it
                    var range = new RangeActionChange();

                    string[] clipboardLines = Clipboard.GetText().Split('\n');

                    // The paste anchors at the active cell's row and column; each clipboard line
                    // moves one row down.
                    int row = xGrid.ActiveCell.RowIndex;
                    int col = xGrid.ActiveCell.ColumnIndex;

                    foreach (string lineStr in clipboardLines)
                    {
                        // Stops at the first empty line. For example, the trailing newline of a
                        // copied block leaves an empty last line that ends the loop.
                        if (row >= xGrid.PrimaryGrid.Rows.Count || lineStr.Length <= 0)
                        {
                            break;
                        }

                        // Stripping '\r' handles CRLF text, because the split is on '\n' alone.
                        string[] columns = lineStr.Replace("\r", String.Empty).Split('\t');

                        for (int i = 0; i < columns.GetLength(0); i++)
                        {
                            if (col + i >= xGrid.PrimaryGrid.Columns.Count)
                            {
                                break;
                            }

                            var currentRow = xGrid.PrimaryGrid.Rows[row] as GridRow;
                            
                            var oldValue = currentRow.Cells[col + i].Value;

                            currentRow.Cells[col + i].Value = columns[i];

                            // Each cell's previous value is collected so the whole block can be
                            // restored.
                            range.Add(currentRow.Cells[col + i], oldValue);
                        }
                        row++;
                    }

                    // The whole paste is one undo step, so a single Undo reverts every cell it
                    // changed.
                    _undoManager.RecordAction(range);

                    UpdateButtons();
                }
                else
                {
                    PowersoftMessageBox.Show(this, "No hay ninguna casilla seleccionada!", "Advertencia");
                }
            }
            catch (FormatException exc)
            {
                // Only FormatException is caught here. Other exceptions reach the caller:
                // RunPaste2 shows them, but the Ctrl+V path in OnKeyDown has no handler.
                PowersoftMessageBox.Show(this, "El contenido no se puede pegar en esa casilla. Debe ser solo del tipo 'T, F, X, I. Error: " + exc.ToString(), "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void XGridBeginEdit(object sender, GridEditEventArgs e)
        {
            // Saved before editing so XGridEndEdit can record it as the undo value.
            _oldValue = e.GridCell.Value;
            // The cast assumes every editor is a GridTextBoxXEditControl; any other editor type
            // throws InvalidCastException.
            var gridControl = (GridTextBoxXEditControl)e.EditControl;
            
            gridControl.CharacterCasing = CharacterCasing.Upper;
            // Together with upper casing, this limits a cell to one capital letter or digit.
            gridControl.MaxLength = 1;
            // Removing before adding leaves a reused editor with exactly one KeyPress
            // subscription.
            gridControl.KeyPress -= ElementKeyPress;
            gridControl.KeyPress += ElementKeyPress;
        }

        private void OnDataBindingComplete(object sender, GridDataBindingCompleteEventArgs e)
        {
            // The presenter is notified before every row is recalculated from the new data.
            _controller.DataComplete();
            CalculateRows2();
        }

        private void OnCellClick(object sender, GridCellClickEventArgs e)
        {
            // Right-clicking a cell opens the cell menu (copy, paste, erase, mark as T) at the
            // cursor.
            if (e.MouseEventArgs.Button == MouseButtons.Right)
            {
                contextMenuStrip.Show(Cursor.Position);
            }
        }

        /// <summary>
        /// Applies the single-row formula to every row; it is called after binding, pasting and
        /// erasing.
        /// </summary>
        public void CalculateRows2()
        {
            foreach (GridRow row in xGrid.PrimaryGrid.Rows)
            {
                string[] list = row.Cells.Select(c => c.Value.ToString()).ToArray();

                int iCount = list.Count(o => o == "I");
                int fCount = list.Count(o => o == "F"); 
                int xCount = list.Count(o => o == "X");
                int tCount = list.Count(o => o == "T");
                int colCount = xGrid.PrimaryGrid.Columns.Count - 11;

                row["Inasistencias"].Value = iCount;
                row["Convivencia"].Value = fCount;
                row["Indisciplina"].Value = xCount;
                row["Litigiosidad"].Value = tCount;
                row["Puntaje"].Value = colCount;

                var count = iCount + tCount + fCount;

                var div = (decimal)(tCount / 3);

                decimal greater;

                if (count <= 0)
                {
                    greater = 0;
                }
                else if ((count - Math.Truncate(div)) < 1)
                {
                    greater = 1;
                }
                else
                {
                    greater = count - Math.Truncate(div);
                }

                if (greater < 1)
                {
                    row["Calificacion"].Value = 0;
                }
                else if (Parametros.tipoCalificacion)
                    row["Calificacion"].Value = Math.Round((100 * greater) / colCount, 0, MidpointRounding.AwayFromZero);
                else
                    row["Calificacion"].Value = Math.Round((100 * greater) / colCount * 5 / 100, 0, MidpointRounding.AwayFromZero);
            }
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+P asks the presenter for a PDF and opens a preview only when a non-empty path
            // comes back.
            if (e.Control && e.KeyCode == Keys.P)
            {
                string filePath = _controller.GeneratePdf();

                if (!string.IsNullOrEmpty(filePath))
                {
                    PreviewPresenter presenter = new PreviewPresenter(new PreviewView());

                    presenter.OpenPdf(filePath);
                }
            }

            if (e.Control)
            {
                if (Keys.C.Equals(e.KeyCode))
                {
                    xGrid.Copy();
                }
            }

            if (e.Control)
            {
                if (Keys.V.Equals(e.KeyCode))
                {
                    // Same sequence as RunPaste2, but without its catch-all, so errors other than
                    // FormatException propagate.
                    Paste2();
                    CalculateRows2();
                    _controller.CellChangeValue();
                }
            }

            // Delete clears the selected date cells through RuneEraser.
            if (e.KeyCode == Keys.Delete)
            {
                RuneEraser();
            }
        }

        private void OnAddDate(object sender, EventArgs e)
        {
            ViewContracts.IMonthView date = new MonthView();

            // Uses the first selected column; with no selection, First() throws
            // InvalidOperationException.
            var column = xGrid.GetSelectedColumns().First() as GridColumn;

            // The presenter gets a new month view and the column name; any further change is
            // reported through CellChangeValue.
            _controller.AddDate(date, column.Name);

            _controller.CellChangeValue();
        }

        private void OnEditDate(object sender, EventArgs e)
        {
            // Like OnAddDate, but no CellChangeValue call follows.
            ViewContracts.IMonthView date = new MonthView();

            var column = xGrid.GetSelectedColumns().First() as GridColumn;

            _controller.EditDate(date, column.Name);
        }

        private void OnDeleteDate(object sender, EventArgs e)
        {
            // With no selection the user is warned. With one column, the eleven static names are
            // refused and anything else needs confirmation. With several, all selected names go to
            // DeleteDates, and filtering out static names is left to the presenter.
            if (xGrid.PrimaryGrid.SelectedColumnCount == 0)
            {
                MessageError("No hay ninguna columna seleccionada", "Advertencia");
                return;
            }

            if (xGrid.PrimaryGrid.SelectedColumnCount == 1)
            {
                var column = xGrid.GetSelectedColumns().First() as GridColumn;

                // These eleven names are the same columns excluded by the "- 11" in the row
                // calculations.
                switch (column.Name)
                {
                    //CASE STATIC COLUMN delete DATE
                    case "Codigo":
                        MessageError("No se puede eliminar esta columna estática", "Advertencia");
                        return;
                    case "NombreCompleto":
                        MessageError("No se puede eliminar esta columna estática", "Advertencia");
                        return;
                    case "Nombre":
                        MessageError("No se puede eliminar esta columna estática", "Advertencia");
                        return;
                    case "SegundoNombre":
                        MessageError("No se puede eliminar esta columna estática", "Advertencia");
                        return;
                    case "Apellido":
                        MessageError("No se puede eliminar esta columna estática", "Advertencia");
                        return;
                    case "Inasistencias":
                        MessageError("No se puede eliminar esta columna estática", "Advertencia");
                        return;
                    case "Convivencia":
                        MessageError("No se puede eliminar esta columna estática", "Advertencia");
                        return;
                    case "Indisciplina":
                        MessageError("No se puede eliminar esta columna estática", "Advertencia");
                        return;
                    case "Litigiosidad":
                        MessageError("No se puede eliminar esta columna estática", "Advertencia");
                        return;
                    case "Puntaje":
                        MessageError("No se puede eliminar esta columna estática", "Advertencia");
                        return;
                    case "Calificacion":
                        MessageError("No se puede eliminar esta columna estática", "Advertencia");
                        return;
                }  
                if (MessageQuestion("¿Estás seguro de eliminar la fecha?", "Advertencia") == DialogResult.Yes)
                {
                    _controller.DeleteDate(column.Name);
                }
                return;
            }

            if (MessageQuestion("¿Estás seguro de eliminar estas fechas?. Las fechas estáticas no se eliminaran.", "Advertencia") == DialogResult.Yes)
            {
                // Static columns are included here; the confirmation text says they are skipped,
                // which depends on DeleteDates.
                var dates = xGrid.GetSelectedColumns().Cast<GridColumn>().Select(n => n.Name).ToArray();

                _controller.DeleteDates(dates);
            }
        }

        /// <summary>
        /// Modal error box with OK only, owned by this control.
        /// </summary>
        public void MessageError(string message, string tittle)
        {
            PowersoftMessageBox.Show(this, message, tittle, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Modal Yes/No box; the caller checks for DialogResult.Yes.
        /// </summary>
        public DialogResult MessageQuestion(string message, string tittle)
        {
            return PowersoftMessageBox.Show(this, message, tittle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        private void OnColumnHeaderClick(object sender, GridColumnHeaderClickEventArgs e)
        {
            // Both items are re-enabled on every header click, so a lock from a previous static
            // column does not carry over.
            toolStripDelete.Enabled = true;
            toolStripMoreOptions.Enabled = true;

            if (e.MouseEventArgs.Button == MouseButtons.Right)
            {
                if (xGrid.PrimaryGrid.SelectedColumnCount == 0)
                {
                    // A right-click with no selected column is cancelled and no menu is shown.
                    e.Cancel = true;
                    return;
                }

                var selectedColumn = e.GridColumn;

                // Codigo must match exactly, but the other names match by Contains, so any column
                // whose name contains "Puntaje" is also locked. Nombre, SegundoNombre and Apellido
                // are not checked here; OnDeleteDate still refuses them.
                if (selectedColumn.Name.Equals("Codigo") || selectedColumn.Name.Contains("NombreCompleto") ||
                    selectedColumn.Name.Contains("Inasistencias") || selectedColumn.Name.Contains("Convivencia") ||
                    selectedColumn.Name.Contains("Indisciplina") || selectedColumn.Name.Contains("Litigiosidad") ||
                    selectedColumn.Name.Contains("Puntaje") || selectedColumn.Name.Contains("Calificacion"))
                {
                    toolStripDelete.Enabled = false;
                    toolStripMoreOptions.Enabled = false;
                }
                ShowMenu(e.GridPanel.Bounds, powersoftContextMenu);
            }
        }

        private void ShowMenu(Rectangle bounds, PowersoftContextMenu contextMenu)
        {
            // Parsing "Right" and "Bottom" gives the same result as using those enum members
            // directly: the menu opens right of and below the given bounds.
            contextMenu.Show(bounds, (PowersoftContextMenuPositionH)Enum.Parse(typeof(PowersoftContextMenuPositionH), "Right"), (PowersoftContextMenuPositionV)Enum.Parse(typeof(PowersoftContextMenuPositionV), "Bottom"));
        }

        /// <summary>
        /// Clears only selected cells whose column Tag is a DateTime, so static columns are left
        /// untouched. The rows are recalculated afterwards.
        /// </summary>
        private void RuneEraser()
        {
            foreach (GridCell cell in xGrid.PrimaryGrid.GetSelectedElements().GetCells())
            {
                if (!cell.IsEmptyCell && ((GridElement)cell.GridColumn).Tag is DateTime)
                {
                    cell.Value = string.Empty;
                }
            }

            CalculateRows2();
        }

        /// <summary>
        /// Menu entry for the same clearing that the Delete key performs.
        /// </summary>
        private void OnEraser(object sender, EventArgs e)
        {
            RuneEraser();
        }

        private void OnGetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
        }

        /// <summary>
        /// Sets every selected date-column cell to "T" using the same date-column test as
        /// RuneEraser, then recalculates the rows.
        /// </summary>
        private void OnDateEraser(object sender, EventArgs e)
        {
            foreach (GridCell cell in xGrid.PrimaryGrid.GetSelectedElements().GetCells())
            {
                if (!cell.IsEmptyCell && ((GridElement)cell.GridColumn).Tag is DateTime)
                {
                    cell.Value = "T";
                }
            }

            CalculateRows2();
        }

        /// <summary>
        /// The presenter is disposed together with the designer components, and only when disposing
        /// is true and components exists.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                _controller.Dispose();
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
