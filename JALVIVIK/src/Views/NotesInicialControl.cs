/*
 * Shows a grid whose rows carry fixed columns such as IdEstudiante, Apellidos, Nombres, Orden,
 * Promedio and TotalTemas, plus criteria cells that take the codes ED, DA, DO or DP. Whenever
 * cells change, each row's codes are averaged and the band of that average is written to Promedio.
 * Typed edits, pastes and deletions are recorded in an ActionManager so they can be undone and
 * redone, and SubjectCommand is told after each change whether Undo and Redo are available. A
 * presenter, set through SetController, handles adding, editing and removing criteria columns and
 * builds a PDF on Ctrl+P. It is told through CellChangeValue after cell changes and through
 * DataComplete once binding has finished. The cellValue field carries a cell's value from
 * BeginEdit to the end of the edit, and the update flag keeps changes made during undo or redo
 * from being recorded again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Infrastructure.EAggregator;
using JALVIVIK.Infrastructure;
using JALVIVIK.Packages.Unre;
using JALVIVIK.Presentation.UnreAction;
using System.Text.RegularExpressions;
using System.Drawing;
using Powersoft.Controls.Toolkit;
using DevComponents.DotNetBar.SuperGrid;

namespace JALVIVIK.Presentation.Views
{
    class NotesInicialControl : UserControl, INotesInicialControl
    {
        /// <summary>
        /// Holds the value a cell had before its edit began. BeginEdit stores it and EditComplete
        /// hands it to the undo record as the old value; CalculateRows overwrites it with the
        /// cell's current value before replaying EditComplete.
        /// </summary>
        object cellValue = null;
        #region Field1
        private NotesInicialPresenter presenter;
        private ActionManager actionManager = new ActionManager();
        #endregion
        #region Field2
        /// <summary>
        /// True only while Undo or Redo runs. EditComplete checks it so that cell changes made then
        /// are not recorded as new actions.
        /// </summary>
        bool update = false;
        #endregion
        #region Field3
        CursoMateria cursoMateria;
        Periodo periodo;
        #endregion
        #region Field4
        ISubjectCommand subjectCommand;
        IEventAggregator eventAggregator;
        IMessageService messageService;
        #endregion
        #region Field5
        DataTable table;
        #endregion
        #region Field6
        /// <summary>
        /// Keys are the codes a criterion cell accepts: EditComplete and ChangeCellValue blank any
        /// other value. The list under a key supplies the combo choices for a row whose Promedio
        /// holds that key.
        /// </summary>
        IDictionary<string, List<string>> valoraciones = new Dictionary<string, List<string>>();
        #endregion
        #region Designer fields
        private System.ComponentModel.IContainer components = null;
        private PowersoftContextMenu contextMenu1;
        private PowersoftContextMenuItems contextMenuItems1;
        private PowersoftContextMenuItem agregarCriterioToolStripMenuItem;
        private PowersoftContextMenuItem editarCriterioToolStripMenuItem;
        private PowersoftContextMenuItem quitarCriterioToolStripMenuItem;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private SuperGridControl superGridControl1;
        private PowersoftContextMenuItem agregarCriterio3ToolStripMenuItem;
        private ToolStripMenuItem eraseToolStripMenuItem;
        #endregion
        #region Constructor1
        public NotesInicialControl() : base()
        {
            InitializeComponent();
        }
        #endregion
        #region Property1
        public ColumnGroupHeaderCollection GroupHeaders
        {
            get { return superGridControl1.PrimaryGrid.ColumnHeader.GroupHeaders; }
        }
        public GridColumnCollection Columns
        {
            get { return superGridControl1.PrimaryGrid.Columns; }
        }
        public SelectedElementCollection SelectedColumns
        {
            get { return superGridControl1.GetSelectedColumns(); }
        }
        public GridItemsCollection Rows
        {
            get { return superGridControl1.PrimaryGrid.Rows; }
        }
        public int SelectedColumnsCount
        {
            get { return superGridControl1.PrimaryGrid.SelectedColumnCount; }
        }
        #endregion
        #region Property2
        public CursoMateria CursoMateria
        {
            get { return cursoMateria; }
            set { cursoMateria = value; }
        }
        public Periodo Periodo
        {
            get { return periodo; }
            set { periodo = value; }
        }
        public ActionManager Action
        {
            get { return actionManager; }
        }
        #endregion
        #region Property3
        public ISubjectCommand SubjectCommand
        {
            get { return subjectCommand; }
            set { subjectCommand = value; }
        }
        public IEventAggregator EventAggregator
        {
            get { return eventAggregator; }
            set { eventAggregator = value; }
        }
        public IMessageService MessageService
        {
            get { return messageService; }
            set { messageService = value; }
        }
        #endregion
        #region Property4
        /// <summary>
        /// Setting Data rebinds the grid to the new table; the table is also kept in the table
        /// field.
        /// </summary>
        public DataTable Data
        {
            set
            {
                table = value;
                superGridControl1.PrimaryGrid.DataSource = table;
            }
        }
        #endregion
        #region Property5
        public IDictionary<string, List<string>> Valoraciones
        {
            get { return valoraciones; }
            set { valoraciones = value; }
        }
        #endregion
        #region Method1
        /// <summary>
        /// Must be called before any edit, paste, delete or criteria menu action, since all of them
        /// call into the presenter; Dispose also disposes it.
        /// </summary>
        public void SetController(NotesInicialPresenter presenter)
        {
            this.presenter = presenter;
        }
        public void DataUpdate()
        {
            superGridControl1.PrimaryGrid.BeginDataUpdate();
            superGridControl1.PrimaryGrid.EndDataUpdate();
        }
        /// <summary>
        /// Runs when a cell edit ends, and from CalculateRows with a null sender. For text-box
        /// cells it blanks a value that is not a key of valoraciones, then averages the row's
        /// criteria codes into Promedio. For every cell it records an undo action unless an undo or
        /// redo is running, and it always tells the presenter a value changed.
        /// </summary>
        private void PrimaryGrid_EditComplete(object sender, GridEditEventArgs e)
        {
            if (e.EditControl is GridTextBoxXEditControl)
            {
                if (!valoraciones.ContainsKey(e.GridCell.Value.ToString()))
                {
                    e.GridCell.Value = string.Empty;
                }
                List<int> items = new List<int>();
                String value, cal_final;
                GridRow row = superGridControl1.PrimaryGrid.Rows[e.GridCell.RowIndex] as GridRow;
                // The criteria are the cells from position 2 through Columns.Count - 6, so the
                // first two cells and the last five are left out. With 12 columns this reads cells
                // 2 to 6.
                foreach (object valueOption in row.Cells.Skip(2).Take(superGridControl1.PrimaryGrid.Columns.Count-7).Select(s => s.Value).ToArray())
                {
                    cal_final = valueOption as string;
                    // ED, DA, DO and DP score 1 to 4. Any other value, including empty or
                    // non-string values (which become null here), adds nothing to the list.
                    switch (cal_final)
                    {
                        case "ED":
                            items.Add(1);
                            break;
                        case "DA":
                            items.Add(2);
                            break;
                        case "DO":
                            items.Add(3);
                            break;
                        case "DP":
                            items.Add(4);
                            break;
                        default:
                            break;
                    }
                }
                value = string.Empty;
                double valoracion = 0;
                if (items.Count > 0)
                {
                    // The average runs only over the recognised codes, so blank criteria do not
                    // pull it down. Scores 2, 3 and 3 give 8 / 3 = 2.67, which falls in the "DO"
                    // band.
                    valoracion = items.Average();
                }
                // The bands overlap (1.40 to 1.50 and so on), but the checks run top to bottom, so
                // the lower code always wins: 1.45 gives "ED". An average of 0 (nothing rated)
                // gives an empty overall rating.
                if (valoracion > 0 && valoracion < 1.50)
                {
                    value = "ED";
                }
                else if (valoracion > 1.40 && valoracion < 2.50)
                {
                    value = "DA";
                }
                else if (valoracion > 2.40 && valoracion < 3.50)
                {
                    value = "DO";
                }
                else if (valoracion > 3.40 && valoracion < 4.10)
                {
                    value = "DP";
                }
                else
                {
                    value = string.Empty;
                }
                // Promedio is looked up by name, so every row must have a column with that name.
                row.Cells["Promedio"].Value = value;
            }       
            if (!update)
            {
                //Records the action to allow undo an redo instructions
                UnreAction.CellActionChange action = new UnreAction.CellActionChange(e.GridCell, cellValue, ChangeCellValue);
                actionManager.RecordAction(action);
                //Updates the undo and redo buttons state
                UpdateButtons();
            }
            // The presenter is notified for every edit, including edits made while undoing or
            // redoing.
            presenter.CellChangeValue();
        }
        /// <summary>
        /// Applies the same validation and rating as EditComplete to any cell type, but records no
        /// action and does not notify the presenter. It is the callback handed to each
        /// CellActionChange.
        /// </summary>
        private void ChangeCellValue(GridCell cell)
        {
            if (!valoraciones.ContainsKey(cell.Value.ToString()))
            {
                cell.Value = string.Empty;
            }
            List<int> items = new List<int>();
            String value, cal_final;
            GridRow row = superGridControl1.PrimaryGrid.Rows[cell.RowIndex] as GridRow;
            foreach (object valueOption in row.Cells.Skip(2).Take(superGridControl1.PrimaryGrid.Columns.Count - 7).Select(s => s.Value).ToArray())
            {
                cal_final = valueOption as string;
                switch (cal_final)
                {
                    case "ED":
                        items.Add(1);
                        break;
                    case "DA":
                        items.Add(2);
                        break;
                    case "DO":
                        items.Add(3);
                        break;
                    case "DP":
                        items.Add(4);
                        break;
                    default:
                        break;
                }
            }
            value = string.Empty;
            double valoracion = 0;
            if (items.Count > 0)
            {
                valoracion = items.Average();
            }
            // Scores 1 and 2 average 1.5, which fails the first test (below 1.50) and lands in DA.
            // An average of exactly 3.5 gives DP, and 4, the highest possible average, also gives
            // DP.
            if (valoracion > 0 && valoracion < 1.50)
            {
                value = "ED";
            }
            else if (valoracion > 1.40 && valoracion < 2.50)
            {
                value = "DA";
            }
            else if (valoracion > 2.40 && valoracion < 3.50)
            {
                value = "DO";
            }
            else if (valoracion > 3.40 && valoracion < 4.10)
            {
                value = "DP";
            }
            else
            {
                value = string.Empty;
            }
            row.Cells["Promedio"].Value = value;
        }
        /// <summary>
        /// Any cell open in its editor is cancelled first, so the pending edit is dropped rather
        /// than completed on top of the undone values.
        /// </summary>
        public void Undo()
        {
            if (this.superGridControl1.PrimaryGrid.ActiveCell != null && this.superGridControl1.PrimaryGrid.ActiveCell.IsEditorCell)
                this.superGridControl1.ActiveCell.CancelEdit();
            // Set before and cleared after the undo, so an EditComplete fired in between skips
            // recording.
            update = true;
            actionManager.Undo();
            UpdateButtons();
            update = false;
        }
        /// <summary>
        /// Mirrors Undo: it cancels an open editor and raises the update flag around the redo.
        /// </summary>
        public void Redo()
        {
            if (this.superGridControl1.PrimaryGrid.ActiveCell != null && this.superGridControl1.PrimaryGrid.ActiveCell.IsEditorCell)
                this.superGridControl1.ActiveCell.CancelEdit();
            update = true;
            actionManager.Redo();
            UpdateButtons();
            update = false;
        }
        /// <summary>
        /// Sets the undo and redo buttons availability
        /// </summary>
        public void UpdateButtons()
        {
            //Enables or disables the Undo and Redo menus based on ActionManager
            SubjectCommand.UpdateClient("Undo", actionManager.CanUndo);
            // SubjectCommand must be assigned before any change is made, since every recorded
            // change ends here.
            SubjectCommand.UpdateClient("Redo", actionManager.CanRedo);
        }
        private void PrimaryGrid_KeyPressed(object sender, KeyPressEventArgs e)
        {
            // Blocks digits in the criterion text editor: marking the key press as handled keeps
            // the character from being typed, while control keys such as Backspace still pass.
            if (Regex.IsMatch(e.KeyChar.ToString(), @"[0-9]") && !char.IsControl(e.KeyChar))
                e.Handled = true;
        }
        /// <summary>
        /// Replays EditComplete on the cell at column index columns in every row. This recomputes
        /// each row's rating for text-box cells, records one undo action per row outside undo or
        /// redo (old and new value both the current value), and notifies the presenter once per
        /// row.
        /// </summary>
        public void CalculateRows(int columns)
        {
            superGridControl1.Refresh();
            foreach (GridRow row in Rows)
            {
                cellValue = row.Cells[columns].Value;
                PrimaryGrid_EditComplete(null, new GridEditEventArgs(superGridControl1.PrimaryGrid, row.Cells[columns], row.Cells[columns].EditControl));
            }
        }
        /// <summary>
        /// Returns the previous active row to its alternating background (odd indexes transparent,
        /// even indexes white) and gives the new active row a fixed highlight colour.
        /// </summary>
        private void PrimaryGrid_Activated(object sender, GridRowActivatedEventArgs e)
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
        /// All four criteria items are re-enabled on every header click, so a previous click on a
        /// fixed column does not leave them disabled.
        /// </summary>
        private void PrimaryGrid_ColumnHeaderClick(object sender, GridColumnHeaderClickEventArgs e)
        {
            agregarCriterioToolStripMenuItem.Enabled = true;
            editarCriterioToolStripMenuItem.Enabled = true;
            quitarCriterioToolStripMenuItem.Enabled = true;
            agregarCriterio3ToolStripMenuItem.Enabled = true;
            if (e.MouseEventArgs.Button == MouseButtons.Left)
            {

            }
            else if (e.MouseEventArgs.Button == MouseButtons.Right)
            {
                // A right-click with no column selected is cancelled and shows no menu. The menu
                // handlers take First() of the selected columns, so they need at least one.
                if (superGridControl1.PrimaryGrid.SelectedColumnCount == 0)
                {
                    e.Cancel = true;
                    return;
                }
                GridColumn col = e.GridColumn as GridColumn;
                // Apellidos, Promedio and TotalTemas get no menu: the items are disabled and the
                // method returns before showing it.
                if (col.Name.Equals("Apellidos") || col.Name.Equals("Promedio") || col.Name.Equals("TotalTemas"))
                {
                    agregarCriterioToolStripMenuItem.Enabled = false;
                    editarCriterioToolStripMenuItem.Enabled = false;
                    quitarCriterioToolStripMenuItem.Enabled = false;
                    agregarCriterio3ToolStripMenuItem.Enabled = false;
                    return;
                }
                // The menu is placed against the whole grid panel's bounds, not against the
                // clicked header.
                showContextMenu(e.GridPanel.Bounds, contextMenu1);
            }
        }
        private void showContextMenu(System.Drawing.Rectangle bounds, PowersoftContextMenu contextMenu)
        {
            // Both positions are obtained by parsing member names, so a name absent from its enum
            // throws when the menu is shown.
            contextMenu.Show(bounds, (PowersoftContextMenuPositionH)Enum.Parse(typeof(PowersoftContextMenuPositionH), "RightInside"), (PowersoftContextMenuPositionV)Enum.Parse(typeof(PowersoftContextMenuPositionV), "BottomInside"));
        }
        private void agregarCriterioToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The first selected column is the reference point. Its index goes to the presenter
            // with false, whereas the Insertar criterio item passes true.
            ICriterioInicialView row = new CriterioInicialView();
            GridColumn c = superGridControl1.GetSelectedColumns().First() as GridColumn;
            presenter.AddCriterio(row, c.ColumnIndex,false);
        }
        private void editarCriterioToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ICriterioInicialView row = new CriterioInicialView();
            GridColumn c = superGridControl1.GetSelectedColumns().First() as GridColumn;
            // Editing identifies the criterion by column name, not by index.
            presenter.EditCriterio(row, c.Name);
        }
        private void quitarCriterioToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Zero, one and several selected columns are handled separately.
            if (superGridControl1.PrimaryGrid.SelectedColumnCount == 0)
            {
                MessageError("Porfavor seleccione una columna.", "SISEP..::Aviso::..");
            }
            else if (superGridControl1.PrimaryGrid.SelectedColumnCount == 1)
            {
                GridColumn column = superGridControl1.GetSelectedColumns().First() as GridColumn;
                string name = column.Name;
                // Fixed columns cannot be removed, one at a time or several at once.
                switch (name)
                {
                    case "IdEstudiante":
                        MessageError("No puede quitar la columna de identificación.", "SISEP..::Aviso::..");
                        return;
                    case "Apellidos":
                    case "Codigo":
                    case "Nombres":
                    case "Orden":
                        MessageError("No puede quitar estas columnas.", "SISEP..::Aviso::..");
                        return;
                    case "Promedio":
                        MessageError("No puede quitar la columna de valoración.", "SISEP..::Aviso::..");
                        return;
                    case "TotalTemas":
                        MessageError("No puede quitar la columna de hoja.", "SISEP..::Aviso::..");
                        return;
                }
                // Removing a column still requires a Yes answer.
                if (MessageQuestion("Seguro que quiere quitar esta columna.", "SISEP..::Aviso::..") == DialogResult.Yes)
                {
                    presenter.DeleteCriterio(column.Name);
                }
            }
            else
            {
                // If any fixed column is among the selection, nothing is removed.
                if (superGridControl1.GetSelectedColumns().Cast<GridColumn>().Any(c => new[] { "IdEstudiante", "Apellidos", "Codigo", "Nombres", "Orden", "Promedio", "TotalTemas" }.Contains(c.Name)))
                {
                    MessageError("No puede quitar estas columnas.", "SISEP..::Aviso::..");
                    return;
                }
                if (MessageQuestion("Seguro que quiere quitar las columnas seleccionadas.", "SISEP.::Pregunta::..") == DialogResult.Yes)
                {
                    String[] columns = superGridControl1.GetSelectedColumns().Cast<GridColumn>().Select(c => c.Name).ToArray();
                    // All selected names go to the presenter in one call.
                    presenter.DeleteCriterios(columns);
                }
            }
        }
        /// <summary>
        /// Both message helpers show their dialog owned by this control.
        /// </summary>
        public void MessageError(String message, String title)
        {
            PowersoftMessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }
        public DialogResult MessageQuestion(String message, String title)
        {
            return PowersoftMessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from the copy is swallowed, so a failed copy shows nothing.
                superGridControl1.Copy();
            }
            catch (Exception)
            {
            }
        }
        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Paste2 reports format errors itself. Any other exception from it, or from the
                // presenter notification, is swallowed here.
                Paste2();
                presenter.CellChangeValue();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Writes clipboard text into the grid starting at the active cell, moving right across
        /// columns and down across rows. For example, with the active cell at row 3, column 4, the
        /// text DA, tab, DO, newline, ED puts DA and DO into row 3 at columns 4 and 5, and ED into
        /// row 4 at column 4. The first empty line, or running past the last row, ends the paste,
        /// so a trailing newline simply stops it.
        /// </summary>
        public void Paste2()
        {
            try
            {
                if (superGridControl1.ActiveCell != null)
                {
                    int i, j, r, c;
                    GridRow vrow;
                    // Every pasted cell goes into this one range action, so a single undo reverts
                    // the whole paste.
                    UnreAction.RangeActionChange action = new RangeActionChange();
                    // Clipboard text is read as tab-separated cells and newline-separated rows, as
                    // spreadsheets copy it. A carriage return before each newline is dropped with it.
                    string[] lines = Clipboard.GetText().Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);//get las lines of clipboard text
                    r = superGridControl1.ActiveCell.RowIndex;//get the current row index
                    c = superGridControl1.ActiveCell.ColumnIndex;//get the current column index
                    //loop through the lines, split them into cells and place the values in the corresponding cell.
                    foreach (string line in lines)
                    {
                        if (r < Rows.Count && line.Length > 0)//if row doesn't exceeds the number of available rows and the line isn't empty
                        {
                            string[] cellsInLine = line.Split('\t');//get the cell contents of line
                            for (i = 0; i < cellsInLine.GetLength(0); i++)//loop through cells 
                            {
                                // A value that falls past the last column or on a read-only column
                                // is skipped, not shifted, so the next value still lands in its
                                // own column.
                                if (c + i < Columns.Count && !Columns[c + i].ReadOnly)//if the cell counter doesn't exceed the number of columns and the column is not read-only
                                {
                                    vrow = superGridControl1.PrimaryGrid.Rows[r] as GridRow;//get the current row
                                    object oldValue = vrow.Cells[c + i].Value;
                                    vrow.Cells[c + i].Value = cellsInLine[i];//set cell value
                                    action.Add(vrow.Cells[c + i], oldValue);
                                }
                            }
                            // The row advances only after a non-empty line has been used.
                            r++; //increment r
                        }
                        else
                            break;
                    }
                    // The action is recorded only after all cells are written. Every row's rating
                    // is then recomputed, because a paste can span many rows.
                    actionManager.RecordAction(action);
                    UpdateButtons();
                    CalculateRows2();
                }
                else
                {
                    // With no active cell, nothing is pasted or recorded.
                    PowersoftMessageBox.Show("Por favor, selecione una celda");
                }
            }
            catch (FormatException ex)
            {
                PowersoftMessageBox.Show(this, "Error en Formato" + ex.ToString(), "SISEP.::Error::..", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Recomputes Promedio for every row using the same criteria range and bands as
        /// EditComplete. It does not validate cells, record undo actions or notify the presenter. A
        /// row with no recognised code gets an empty rating.
        /// </summary>
        public void CalculateRows2()
        {
            foreach (GridRow row in Rows)
            {
                List<int> items = new List<int>();
                string cal_final;
                foreach (object valueOption in row.Cells.Skip(2).Take(superGridControl1.PrimaryGrid.Columns.Count - 7).Select(s => s.Value).ToArray())
                {
                    cal_final = valueOption as string;
                    switch (cal_final)
                    {
                        case "ED":
                            items.Add(1);
                            break;
                        case "DA":
                            items.Add(2);
                            break;
                        case "DO":
                            items.Add(3);
                            break;
                        case "DP":
                            items.Add(4);
                            break;
                        default:
                            break;
                    }
                }
                String value= string.Empty;
                double valoracion = 0;
                if (items.Count > 0)
                {
                    valoracion = items.Average();
                }
                if (valoracion > 0 && valoracion < 1.50)
                {
                    value = "ED";
                }
                else if (valoracion > 1.40 && valoracion < 2.50)
                {
                    value = "DA";
                }
                else if (valoracion > 2.40 && valoracion < 3.50)
                {
                    value = "DO";
                }
                else if (valoracion > 3.40 && valoracion < 4.10)
                {
                    value = "DP";
                }
                else
                {
                    value = string.Empty;
                }
                row.Cells["Promedio"].Value = value;
            }
        }
        /// <summary>
        /// Runs the presenter's step first, then the default sort, and only then computes every
        /// row's rating from the freshly bound cells.
        /// </summary>
        private void PrimaryGrid_DataBindingComplete(object sender, GridDataBindingCompleteEventArgs e)
        {
            presenter.DataComplete();
            
            OrderGridColumns();
            
            CalculateRows2();
        }
        private void OrderGridColumns()
        {
            // The default sort by the students' order in the course is applied only when no sort
            // is already set, so a sort the user chose is kept.
            if (superGridControl1.PrimaryGrid.SortColumns.Count == 0)
            {
                // A column named Orden must exist. The ascending direction is set on the column
                // itself and the column is also added to the grid's sort list.
                GridColumn[] grid = { superGridControl1.PrimaryGrid.Columns["Orden"] };
                superGridControl1.PrimaryGrid.Columns["Orden"].SortDirection = SortDirection.Ascending;
                superGridControl1.PrimaryGrid.AddSort(grid, SortDirection.Ascending);
            }
        }
        /// <summary>
        /// Captures the old value for the undo record before anything else, then configures the
        /// editor according to its type.
        /// </summary>
        private void PrimaryGrid_BeginEdit(object sender, GridEditEventArgs e)
        {
            cellValue = e.GridCell.Value;
            if (e.EditControl is GridTextBoxXEditControl)
            {
                GridTextBoxXEditControl aux = e.EditControl as GridTextBoxXEditControl;
                // Two letters fit the codes exactly. Typed letters are upper-cased, so da becomes
                // DA, and autocomplete offers the four codes.
                aux.MaxLength = 2;
                aux.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                aux.AutoCompleteSource = AutoCompleteSource.CustomSource;
                aux.AutoCompleteCustomSource = new AutoCompleteStringCollection()
                    {"ED","DA","DO","DP"};
                aux.CharacterCasing = CharacterCasing.Upper;
                // Removing the handler before adding it keeps it attached only once, even when the
                // same editor instance is set up again on a later edit.
                aux.KeyPress-=new KeyPressEventHandler(this.PrimaryGrid_KeyPressed);
                aux.KeyPress+=new KeyPressEventHandler(this.PrimaryGrid_KeyPressed);
            }
            // Combo cells offer the choices listed under the row's current Promedio code. An empty
            // Promedio leaves the list empty, blank entries are skipped, and DropDownList limits
            // the cell to the listed choices.
            if (e.EditControl is GridComboBoxExEditControl)
            {
                GridComboBoxExEditControl aux = e.EditControl as GridComboBoxExEditControl;
                aux.ItemHeight = 28;
                aux.AutoItemHeight = false;
                aux.Height = 28;
                aux.DropDownStyle = ComboBoxStyle.DropDownList;
                aux.Items.Clear();
                // The row's Promedio text is the lookup key, so its rating must already be
                // computed when editing starts.
                string p_principal = (superGridControl1.PrimaryGrid.Rows[e.GridCell.RowIndex] as GridRow).Cells["Promedio"].FormattedValue;
                if (!String.IsNullOrEmpty(p_principal))
                {
                    foreach (string item in valoraciones[p_principal])
                    {
                        if (!String.IsNullOrEmpty(item))
                        {
                            aux.Items.Add(item);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Keyboard shortcuts on the grid: Ctrl+P previews a generated PDF, Ctrl+C copies, Ctrl+V
        /// pastes and notifies the presenter, and Delete clears the selected cells.
        /// </summary>
        private void PrimaryGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.P)
            {
                String file = presenter.GeneratePdf();
                // A null or empty path from the presenter means no file was produced, and no
                // preview opens.
                if (!String.IsNullOrEmpty(file))
                {
                    PreviewPresenter c = new PreviewPresenter(new PreviewView());
                    c.OpenPdf(file);
                }
            }
            if (e.Control)         
            {
                if (Keys.C.Equals(e.KeyCode))
                {
                     superGridControl1.Copy();
                }
            }
            if (e.Control)
            {
                if (Keys.V.Equals(e.KeyCode))
                {
                    Paste2();
                    presenter.CellChangeValue();
                }
            }
            if (e.KeyCode == Keys.Delete)
            {
                deleteCellValues();
            }
        }
        /// <summary>
        /// Clears every selected cell as one undoable range action, then recomputes all ratings and
        /// notifies the presenter once.
        /// </summary>
        private void deleteCellValues()
        {
            UnreAction.RangeActionChange action = new RangeActionChange();
            foreach (GridCell cell in superGridControl1.PrimaryGrid.GetSelectedElements().GetCells())
            {
                // Read-only columns and empty cells are skipped. Cleared cells are recorded for
                // undo and the ratings are recalculated afterwards.
                if (!cell.IsEmptyCell && !cell.GridColumn.ReadOnly)
                {
                    action.Add(cell, cell.Value);
                    cell.Value = string.Empty;
                }
            }
            actionManager.RecordAction(action);
            UpdateButtons();
            CalculateRows2();
            presenter.CellChangeValue();
        }
        /// <summary>
        /// Same as Agregar criterio, but passes true to the presenter.
        /// </summary>
        private void agregarCriterio3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ICriterioInicialView row = new CriterioInicialView();
            GridColumn c = superGridControl1.GetSelectedColumns().First() as GridColumn;
            presenter.AddCriterio(row, c.ColumnIndex,true);
        }
        /// <summary>
        /// Handler for the Borrar menu item, which does the same as pressing Delete.
        /// </summary>
        private void eliminarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            deleteCellValues();
        }
        #endregion
        /// <summary>
        /// Components always exist after InitializeComponent, so disposing also calls
        /// presenter.Dispose; the presenter therefore has to be set by then.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                presenter.Dispose();
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary>
        /// Builds the context strip (Copiar, Pegar and Borrar with their shortcut keys), the
        /// four-item criteria menu and the grid. In the grid, header clicks select columns, the
        /// first two columns are frozen, and BeginEdit, EndEdit, RowActivated, ColumnHeaderClick,
        /// DataBindingComplete and KeyDown are wired to this control's handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new ToolStripMenuItem();
            this.pasteToolStripMenuItem = new ToolStripMenuItem();
            this.eraseToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenu1 = new PowersoftContextMenu();
            this.contextMenuItems1 = new PowersoftContextMenuItems();
            this.agregarCriterioToolStripMenuItem = new PowersoftContextMenuItem();
            this.agregarCriterio3ToolStripMenuItem = new PowersoftContextMenuItem();
            this.editarCriterioToolStripMenuItem = new PowersoftContextMenuItem();
            this.quitarCriterioToolStripMenuItem = new PowersoftContextMenuItem();
            this.superGridControl1 = new SuperGridControl();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Font = new Font("Segoe UI", 9F);
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.eraseToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(152, 70);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Image = global::JALVIVIK.Presentation.Properties.Resources.copyToolStripMenuItem_Image;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.C;
            this.copyToolStripMenuItem.Size = new Size(151, 22);
            this.copyToolStripMenuItem.Text = "Copiar";
            this.copyToolStripMenuItem.Click += new EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Image = global::JALVIVIK.Presentation.Properties.Resources.pasteToolStripMenuItem_Image;
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.V;
            this.pasteToolStripMenuItem.Size = new Size(151, 22);
            this.pasteToolStripMenuItem.Text = "Pegar";
            this.pasteToolStripMenuItem.Click += new EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // eraseToolStripMenuItem
            // 
            this.eraseToolStripMenuItem.Image = global::JALVIVIK.Presentation.Properties.Resources.eraseToolStripMenuItem_Image;
            this.eraseToolStripMenuItem.Name = "eraseToolStripMenuItem";
            this.eraseToolStripMenuItem.ShortcutKeys = Keys.Delete;
            this.eraseToolStripMenuItem.Size = new Size(151, 22);
            this.eraseToolStripMenuItem.Text = "Borrar";
            this.eraseToolStripMenuItem.Click += new EventHandler(this.eliminarToolStripMenuItem_Click);
            // 
            // contextMenu1
            // 
            this.contextMenu1.Items.AddRange(new PowersoftContextMenuItemBase[] {
            this.contextMenuItems1});
            // 
            // contextMenuItems1
            // 
            this.contextMenuItems1.Items.AddRange(new PowersoftContextMenuItemBase[] {
            this.agregarCriterioToolStripMenuItem,
            this.agregarCriterio3ToolStripMenuItem,
            this.editarCriterioToolStripMenuItem,
            this.quitarCriterioToolStripMenuItem});
            // 
            // agregarCriterioToolStripMenuItem
            // 
            this.agregarCriterioToolStripMenuItem.Text = "Agregar criterio";
            this.agregarCriterioToolStripMenuItem.Click += new EventHandler(this.agregarCriterioToolStripMenuItem1_Click);
            // 
            // agregarCriterio3ToolStripMenuItem
            // 
            this.agregarCriterio3ToolStripMenuItem.Text = "Insertar criterio";
            this.agregarCriterio3ToolStripMenuItem.Click += new EventHandler(this.agregarCriterio3ToolStripMenuItem_Click);
            // 
            // editarCriterioToolStripMenuItem
            // 
            this.editarCriterioToolStripMenuItem.Text = "Editar criterio";
            this.editarCriterioToolStripMenuItem.Click += new EventHandler(this.editarCriterioToolStripMenuItem1_Click);
            // 
            // quitarCriterioToolStripMenuItem
            // 
            this.quitarCriterioToolStripMenuItem.Text = "Quitar criterio";
            this.quitarCriterioToolStripMenuItem.Click += new EventHandler(this.quitarCriterioToolStripMenuItem1_Click);
            // 
            // superGridControl1
            // 
            this.superGridControl1.Dock = DockStyle.Fill;
            this.superGridControl1.EnableFastScrolling = false;
            this.superGridControl1.FilterExprColors.SysFunction = Color.DarkRed;
            this.superGridControl1.Location = new Point(0, 0);
            this.superGridControl1.Name = "superGridControl1";
            this.superGridControl1.PrimaryGrid.ActiveRowIndicatorStyle = ActiveRowIndicatorStyle.None;
            this.superGridControl1.PrimaryGrid.AllowRowResize = true;
            this.superGridControl1.PrimaryGrid.ColumnGroupHeaderClickBehavior = ColumnHeaderClickBehavior.None;
            this.superGridControl1.PrimaryGrid.ColumnHeader.RowHeight = 160;
            this.superGridControl1.PrimaryGrid.ColumnHeaderClickBehavior = ColumnHeaderClickBehavior.Select;
            this.superGridControl1.PrimaryGrid.DefaultRowHeight = 80;
            this.superGridControl1.PrimaryGrid.EnableColumnFiltering = true;
            this.superGridControl1.PrimaryGrid.EnableFiltering = true;
            this.superGridControl1.PrimaryGrid.EnableRowFiltering = true;
            this.superGridControl1.PrimaryGrid.Filter.Visible = true;
            this.superGridControl1.PrimaryGrid.FilterMatchType = FilterMatchType.Wildcards;
            this.superGridControl1.PrimaryGrid.FrozenColumnCount = 2;
            this.superGridControl1.PrimaryGrid.NoRowsText = "No hay registros";
            this.superGridControl1.PrimaryGrid.RowFocusMode = RowFocusMode.FullRow;
            this.superGridControl1.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.superGridControl1.PrimaryGrid.RowHighlightType = RowHighlightType.PrimaryColumnOnly;
            this.superGridControl1.PrimaryGrid.RowWhitespaceClickBehavior = RowWhitespaceClickBehavior.ExtendSelection;
            this.superGridControl1.PrimaryGrid.ShowRowGridIndex = true;
            this.superGridControl1.PrimaryGrid.UseAlternateRowStyle = true;
            this.superGridControl1.ShowCustomFilterHelp = false;
            this.superGridControl1.Size = new Size(700, 400);
            this.superGridControl1.TabIndex = 2;
            this.superGridControl1.Text = "superGridControl1";
            this.superGridControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.superGridControl1.ColumnHeaderClick += new EventHandler<GridColumnHeaderClickEventArgs>(this.PrimaryGrid_ColumnHeaderClick);
            this.superGridControl1.DataBindingComplete += new EventHandler<GridDataBindingCompleteEventArgs>(this.PrimaryGrid_DataBindingComplete);
            this.superGridControl1.BeginEdit += new EventHandler<GridEditEventArgs>(this.PrimaryGrid_BeginEdit);
            this.superGridControl1.EndEdit += new EventHandler<GridEditEventArgs>(this.PrimaryGrid_EditComplete);
            this.superGridControl1.RowActivated += new EventHandler<GridRowActivatedEventArgs>(this.PrimaryGrid_Activated);
            this.superGridControl1.KeyDown += new KeyEventHandler(this.PrimaryGrid_KeyDown);
            // 
            // NotesInicialControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.superGridControl1);
            this.Name = "NotesInicialControl";
            this.Size = new Size(700, 400);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
