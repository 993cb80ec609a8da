/*
 * Shows a SuperGrid bound to a DataTable with one row per student, date columns holding one-digit
 * attendance codes (1 to 4), and six total columns. Every path that changes cells (an edit ending,
 * a paste, an erase, data binding) ends by recomputing the totals of that row or of every row.
 * Most of these paths then tell the presenter through CellChangeValue. Edits and pastes are
 * recorded in an ActionManager so Undo and Redo can replay them, and the cursorVisible flag keeps
 * replayed changes from being recorded again. Column header right clicks open a menu whose date
 * and holiday actions go to the presenter, so SetController and SubjectCommand must be set before
 * data is bound or edited.
 */
namespace JALVIVIK.Presentation.Views
{
    using JALVIVIK.Core;
    using JALVIVIK.Core.SuperGrid;
    using JALVIVIK.Infrastructure;
    using JALVIVIK.Infrastructure.EAggregator;
    using JALVIVIK.Localization;
    using JALVIVIK.Models;
    using JALVIVIK.Models.DataModels;
    using JALVIVIK.Packages.Unre;
    using JALVIVIK.Presentation;
    using JALVIVIK.Presentation.Presenters;
    using JALVIVIK.Presentation.UnreAction;
    using JALVIVIK.Presentation.Views;
    using JALVIVIK.Presentation.Views.ViewContracts;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.DotNetBar.SuperGrid.Style;
    using Powersoft.Controls.Toolkit;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    internal class AssistanceControl : UserControl, IAssistanceControl
    {
        /// <summary>
        /// Undo history shared by single cell edits (CellActionChange) and whole pastes
        /// (RangeActionChange); exposed through Action, and its CanUndo and CanRedo drive the
        /// toolbar through UpdateButtons.
        /// </summary>
        private ActionManager actionManager = new ActionManager();
        private readonly string[] calculatedFields = new string[] {
            "Asistencia",
            "Falta",
            "Permiso",
            "Atraso",
            "DiasTrabajados",
            "Porcentaje"
        };
        private AssistancePresenter controller;
        /// <summary>
        /// True only while Undo or Redo is running; RecalculateSum checks it and skips recording,
        /// so changes replayed from the history are not pushed back onto it.
        /// </summary>
        private bool cursorVisible;
        private ISubjectCommand subjectCommand;
        private IEventAggregator eventAggregator;
        private IMessageService messageService;
        private CursoMateria cursoMateria;
        private int periodo;
        private string relation;
        /// <summary>
        /// Cell value captured in superGridControl_BeginEdit; RecalculateSum records it as the old
        /// value of the edit and then replaces it with the committed value.
        /// </summary>
        private object Value;
        /// <summary>
        /// The bound table is kept so header clicks can read per-column ExtendedProperties such as
        /// iferiado, which the grid columns do not carry.
        /// </summary>
        private DataTable wholeTable;
        private IContainer components = null;
        private SuperGridControl superGridControl1;
        private ContextMenuStrip winMenu;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private PowersoftContextMenu colmenu;
        private PowersoftContextMenuItems colmenu_items;
        private PowersoftContextMenuItem colmenu_item_add;
        private PowersoftContextMenuItem colmenu_item_delete;
        private PowersoftContextMenuItem colmenu_item_delete_more;
        private ToolStripMenuItem eraseToolStripMenuItem;
        private ToolStripMenuItem oTRONombramientoToolStripMenuItem;
        private PowersoftContextMenuSeparator colmenu_item_delete_more_1;
        private PowersoftContextMenuItem colmenu_item_delete_more_2;

        /// <summary>
        /// Initialize
        /// </summary>
        public AssistanceControl()
        {
            this.InitializeComponent();
        }

        public ColumnGroupHeaderCollection GroupHeaders
        {
            get { return this.superGridControl1.PrimaryGrid.ColumnHeader.GroupHeaders; }
        }

        public GridColumnCollection Columns
        {
            get { return this.superGridControl1.PrimaryGrid.Columns; }
        }

        public SelectedElementCollection SelectedColumns
        {
            get { return this.superGridControl1.GetSelectedColumns(); }
        }

        public GridItemsCollection Rows
        {
            get { return (this.superGridControl1.PrimaryGrid as GridContainer).Rows; }
        }

        public int SelectedColumnsCount
        {
            get { return this.superGridControl1.PrimaryGrid.SelectedColumnCount; }
        }

        public ISubjectCommand SubjectCommand
        {
            get { return this.subjectCommand; }
            set { this.subjectCommand = value; }
        }

        public IEventAggregator EventAggregator
        {
            get { return this.eventAggregator; }
            set { this.eventAggregator = value; }
        }

        public IMessageService MessageService
        {
            get { return this.messageService; }
            set { this.messageService = value; }
        }

        public CursoMateria CursoMateria
        {
            get { return this.cursoMateria; }
            set { this.cursoMateria = value; }
        }

        public int Periodo
        {
            get { return this.periodo; }
            set { this.periodo = value; }
        }

        public string Relation
        {
            get { return this.relation; }
            set { this.relation = value; }
        }

        public ActionManager Action { get { return this.actionManager; } }
        /// <summary>
        /// After the grid binds to the new table, the DataBindingComplete handler runs the
        /// presenter's DataComplete and then recomputes the totals of every row.
        /// </summary>
        public DataTable Data
        {
            set
            {
                this.wholeTable = value;
                this.superGridControl1.PrimaryGrid.DataSource = this.wholeTable;
            }
        }

        /// <summary>
        /// Must be called before data is bound or any cell is edited, because the binding, edit,
        /// paste and menu handlers all call into the presenter.
        /// </summary>
        public void SetController(AssistancePresenter presenter)
        {
            this.controller = presenter;
        }

        /// <summary>
        /// Only adds a sort when none exists, so repeated calls do not stack sorts; rows are
        /// ordered by Asistencia, then Falta, then IdEstudiante, all ascending.
        /// </summary>
        public void AddSort()
        {
            if (superGridControl1.PrimaryGrid.SortColumns.Count == 0)
            {
                GridColumn[] columns = { superGridControl1.PrimaryGrid.Columns["Asistencia"], superGridControl1.PrimaryGrid.Columns["Falta"], superGridControl1.PrimaryGrid.Columns["IdEstudiante"] };
                superGridControl1.PrimaryGrid.Columns["Asistencia"].SortDirection = SortDirection.Ascending;
                superGridControl1.PrimaryGrid.Columns["Falta"].SortDirection = SortDirection.Ascending;
                superGridControl1.PrimaryGrid.Columns["IdEstudiante"].SortDirection = SortDirection.Ascending;
                superGridControl1.PrimaryGrid.AddSort(columns, SortDirection.Ascending);
            }
        }

        public void DataUpdate()
        {
            this.superGridControl1.PrimaryGrid.BeginDataUpdate();
            this.superGridControl1.PrimaryGrid.EndDataUpdate();
        }

        /// <summary>
        /// Attached to the cell editor in BeginEdit: any key that is not a digit 0 to 9 and not a
        /// control character such as backspace is marked handled and never reaches the editor.
        /// </summary>
        private void superGridControl1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Regex.IsMatch(e.KeyChar.ToString(), @"[^0-9]") && (!char.IsControl(e.KeyChar)))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// An open editor is cancelled first, so its uncommitted text is dropped before the history
        /// is replayed.
        /// </summary>
        public void Undo()
        {
            if (this.superGridControl1.PrimaryGrid.ActiveCell != null &&
            this.superGridControl1.PrimaryGrid.ActiveCell.IsEditorCell)
            {
                this.superGridControl1.ActiveCell.CancelEdit();
            }
            // Raised around the replay so RecalculateSum, if it runs during the replay, does not
            // record a new action; it is lowered again once the toolbar is updated.
            this.cursorVisible = true;
            this.actionManager.Undo();
            this.UpdateButtons();
            this.cursorVisible = false;
        }

        /// <summary>
        /// Same steps as Undo in the other direction, including the editor cancel and the
        /// suppression of recording.
        /// </summary>
        public void Redo()
        {
            if (this.superGridControl1.PrimaryGrid.ActiveCell != null &&
            this.superGridControl1.PrimaryGrid.ActiveCell.IsEditorCell)
            {
                this.superGridControl1.ActiveCell.CancelEdit();
            }
            this.cursorVisible = true;
            this.actionManager.Redo();
            this.UpdateButtons();
            this.cursorVisible = false;
        }
        /// <summary>
        /// SubjectCommand must be assigned before any edit, paste, undo or redo, since every one of
        /// them ends here.
        /// </summary>
        public void UpdateButtons()
        {
            this.SubjectCommand.UpdateClient("Undo", this.actionManager.CanUndo);
            this.SubjectCommand.UpdateClient("Redo", this.actionManager.CanRedo);
        }

        /// <summary>
        /// Computes the same per-row totals as RecalculateSum for the row holding gridCell, but
        /// without undo recording or the presenter notification; it is the callback handed to each
        /// CellActionChange.
        /// </summary>
        private void RecalculateSum2(GridCell gridCell)
        {
            var gridRow = superGridControl1.PrimaryGrid.Rows[gridCell.RowIndex] as GridRow;
            // Only class-date cells (a DateTime in the column's Tag) whose column has
            // CellMergeMode.None are counted; holiday columns are switched to AlwaysMerged in
            // editarFeriadoToolStripMenuItem_Click, so they drop out of every total including
            // DiasTrabajados.
            var faltasCondition = gridRow.Cells.Where(x => x.GridColumn.Tag is DateTime && x.GridColumn.CellMergeMode == CellMergeMode.None).Select(x => x.Value?.ToString());

            var countFaltasCondition = gridRow.CountColumnsWithValue("1", faltasCondition);
            var countRetardoCondition = gridRow.CountColumnsWithValue("2", faltasCondition);
            var countJustificadoCondition = gridRow.CountColumnsWithValue("3", faltasCondition);
            var countParticipaciones = gridRow.CountColumnsWithValue("4", faltasCondition);
            var countClases = faltasCondition.Count();

            //columns
            gridRow["Asistencia"].Value = countFaltasCondition;
            gridRow["Falta"].Value = countRetardoCondition;
            gridRow["Permiso"].Value = countJustificadoCondition;
            gridRow["Atraso"].Value = countParticipaciones;
            gridRow["DiasTrabajados"].Value = countClases;

            // Codes 1, 4 and 2 are summed before the code-4 credit is taken off; for 1=2, 2=1, 4=4
            // this sum is 7.
            var countInasistenciasCondition = countFaltasCondition + countParticipaciones + countRetardoCondition;
            // The division is on integers before the decimal cast, so 4 codes 4 give 1, 2 give 0
            // and 6 give 2; in the example inasistencias becomes 7 - 1 = 6.
            var dividiendo = (decimal)(countParticipaciones / 3);
            decimal inasistencias = 0;
            if (countInasistenciasCondition <= 0)
            {
                inasistencias = 0M;
            }
            else if (countInasistenciasCondition - Math.Truncate(dividiendo) < 1)
            {
                inasistencias = 1;
            }
            else
            {
                inasistencias = countInasistenciasCondition - Math.Truncate(dividiendo);
            }

            // Reached with 0 only when the row has no code 1, 2 or 4, and the percentage is then 0.
            if (inasistencias < 1)
            {
                gridRow["Porcentaje"].Value = 0;
            }
            else
            {
                // With inasistencias 6 over 20 counted cells, the first branch gives 100 * 6 / 20
                // = 30 and the second gives 30 * 10 / 100 = 3; both round halves away from zero.
                if (JALVIVIK.Models.AppData.Parametros.tipoCalificacion)
                {
                    gridRow["Porcentaje"].Value = Math.Round(100 * inasistencias / countClases, 0, MidpointRounding.AwayFromZero);
                }
                else
                {
                    gridRow["Porcentaje"].Value = Math.Round(100 * inasistencias / countClases * 10 / 100, 0, MidpointRounding.AwayFromZero);
                }

            }
        }

        /// <summary>
        /// Re-calcule values for the student of the edited row
        /// </summary>
        private void RecalculateSum(object sender, GridEditEventArgs e)
        {
            var gridRow = superGridControl1.PrimaryGrid.Rows[e.GridCell.RowIndex] as GridRow;
            var faltasCondition = gridRow.Cells.Where(x => x.GridColumn.Tag is DateTime && x.GridColumn.CellMergeMode == CellMergeMode.None).Select(x => x.Value?.ToString());

            var countFaltasCondition = gridRow.CountColumnsWithValue("1", faltasCondition);
            var countRetardoCondition = gridRow.CountColumnsWithValue("2", faltasCondition);
            var countJustificadoCondition = gridRow.CountColumnsWithValue("3", faltasCondition);
            var countParticipaciones = gridRow.CountColumnsWithValue("4", faltasCondition);
            var countClases = faltasCondition.Count();

            //columns
            gridRow["Asistencia"].Value = countFaltasCondition;
            gridRow["Falta"].Value = countRetardoCondition;
            gridRow["Permiso"].Value = countJustificadoCondition;
            gridRow["Atraso"].Value = countParticipaciones;
            gridRow["DiasTrabajados"].Value = countClases;

            var countInasistenciasCondition = countFaltasCondition + countParticipaciones + countRetardoCondition;
            var dividiendo = (decimal)(countParticipaciones / 3);
            decimal inasistencias = 0;
            if (countInasistenciasCondition <= 0)
            {
                inasistencias = 0M;
            }
            else if (countInasistenciasCondition - Math.Truncate(dividiendo) < 1)
            {
                inasistencias = 1;
            }
            else
            {
                inasistencias = countInasistenciasCondition - Math.Truncate(dividiendo);
            }

            if (inasistencias < 1)
            {
                gridRow["Porcentaje"].Value = 0;
            }
            else
            {
                if (JALVIVIK.Models.AppData.Parametros.tipoCalificacion)
                {
                    gridRow["Porcentaje"].Value = Math.Round(100 * inasistencias / countClases, 0, MidpointRounding.AwayFromZero);
                }
                else
                {
                    gridRow["Porcentaje"].Value = Math.Round(100 * inasistencias / countClases * 10 / 100, 0, MidpointRounding.AwayFromZero);
                }

            }

            if (!this.cursorVisible)
            {
                // The old value comes from superGridControl_BeginEdit, and RecalculateSum2 goes
                // along as the row recompute callback.
                var record = new CellActionChange(e.GridCell, this.Value, RecalculateSum2);

                this.actionManager.RecordAction(record);
                this.Value = e.GridCell.Value;
                this.UpdateButtons();
            }

            // Called even while Undo or Redo is replaying, so the presenter hears about every
            // committed change.
            this.controller.CellChangeValue();
        }

        /// <summary>
        /// Restores the background of the row losing focus by index parity (odd transparent, even
        /// white), keeping the striping, then paints the newly active row with a fixed highlight
        /// colour.
        /// </summary>
        private void superGridControl1_RowActivated(object sender, GridRowActivatedEventArgs e)
        {
            if (e.OldActiveRow is not null)
            {
                if (e.OldActiveRow.RowIndex % 2 != 0)
                {
                    ((e.OldActiveRow.CellStyles.Default as CellVisualStyle).Background as Background).Color1 = Color.Transparent;
                }
                else
                {
                    ((e.OldActiveRow.CellStyles.Default as CellVisualStyle).Background as Background).Color1 = Color.White;
                }
            }
            if (e.NewActiveRow is not null)
            {
                ((e.NewActiveRow.CellStyles.Default as CellVisualStyle).Background as Background).Color1 = Color.FromArgb(173, 216, 230);
            }
        }

        /// <summary>
        /// Copy Cells Values or Text
        /// </summary>
        private void CopyCell(object sender, EventArgs e)
        {
            // Any exception from the grid copy is discarded, so a failed copy from the menu shows
            // nothing.
            try
            {
                this.superGridControl1.Copy();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Paste Cells Values or Text
        /// </summary>
        private void PasteCells(object sender, EventArgs e)
        {
            // Writes the clipboard into the grid, recomputes every row because a paste can touch
            // several, then notifies the presenter; any exception is shown to the user.
            try
            {
                this.Paste2();
                this.CalculateRows2();
                this.controller.CellChangeValue();
            }
            catch (Exception exception)
            {
                this.MessageError(exception.Message, CampusLocalization.Error);
            }
        }

        /// <summary>
        /// Pastes tab separated text starting at the active cell. For "1\t2\r\n3\r\n" with the
        /// active cell at row 3, column 4, it sets row 3 columns 4 and 5 to 1 and 2, row 4 column 4
        /// to 3, and stops at the trailing empty line.
        /// </summary>
        public void Paste2()
        {
            RangeActionChange recordAction = new RangeActionChange();
            bool pasted = false;
            try
            {
                if (superGridControl1.ActiveCell is not null)
                {
                    int j;
                    int RowInex, colInex;
                    GridRow gridRow;
                    // Rows split on \n; the \r of Windows line ends is stripped from each row
                    // below.
                    string[] str = Clipboard.GetText().Split(new char[] { '\n' });
                    RowInex = superGridControl1.ActiveCell.RowIndex;
                    colInex = superGridControl1.ActiveCell.ColumnIndex;
                    foreach (string str1 in str)
                    {
                        // Pasting stops at the first empty line or once the rows of the grid run
                        // out; lines past that point are ignored.
                        if (RowInex >= superGridControl1.PrimaryGrid.Rows.Count || str1.Length <= 0)
                        {
                            break;
                        }
                        string[] strArrays = str1.Replace("\r", string.Empty).Split(new char[] { '\t' });
                        for (j = 0; j < strArrays.GetLength(0); j++)
                        {
                            // Values beyond the last column are dropped for that line only; the
                            // next line still starts at the active cell's column.
                            if (colInex + j >= superGridControl1.PrimaryGrid.Columns.Count)
                            {
                                break;
                            }
                            gridRow = superGridControl1.PrimaryGrid.Rows[RowInex] as GridRow;
                            // The old value is taken before the overwrite so the range action can
                            // restore it; pasted text goes in as strings without passing the
                            // editor's key filter.
                            object value = gridRow.Cells[colInex + j].Value;
                            gridRow.Cells[colInex + j].Value = strArrays[j];

                            recordAction.Add(gridRow.Cells[colInex + j], value);
                            pasted = true;
                        }
                        RowInex++;
                    }

                    // The whole paste becomes one history entry, so a single Undo reverts all of
                    // its cells.
                    this.actionManager.RecordAction(recordAction);
                    this.UpdateButtons();
                }
                else
                {
                    // Without an active cell there is no anchor for the paste, so only an error
                    // message is shown.
                    PowersoftMessageBox.Show(this, CampusLocalization.Messages.Msg0029, CampusLocalization.Error);
                }
            }
            catch (FormatException exception)
            {
                // The cells pasted before the invalid value keep their new values, so they are
                // recorded as one step that an undo reverts; a step with no cell can't be undone.
                if (pasted)
                {
                    this.actionManager.RecordAction(recordAction);
                    this.UpdateButtons();
                }
                // Only FormatException is handled here; other exceptions reach the caller, where
                // PasteCells shows them while the Ctrl+V path in superGridControl1_KeyDown has no
                // catch.
                PowersoftMessageBox.Show(this, CampusLocalization.Messages.Msg0030 + exception.ToString(), CampusLocalization.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Captures the value before editing for undo and limits the editor to one upper-case
        /// character, filtered by superGridControl1_KeyPress.
        /// </summary>
        private void superGridControl_BeginEdit(object sender, GridEditEventArgs e)
        {
            this.Value = e.GridCell.Value;
            var _Sender = (GridTextBoxXEditControl)e.EditControl;
            _Sender.CharacterCasing = CharacterCasing.Upper;
            _Sender.MaxLength = 1;
            // Removing before adding keeps the handler attached once even when the grid reuses the
            // same editor control for later edits.
            _Sender.KeyPress -= new KeyPressEventHandler(this.superGridControl1_KeyPress);
            _Sender.KeyPress += new KeyPressEventHandler(this.superGridControl1_KeyPress);
        }

        /// <summary>
        /// The presenter's DataComplete runs before the totals are computed for all rows.
        /// </summary>
        private void superGridControl1_DataBindingComplete(object sender, GridDataBindingCompleteEventArgs e)
        {
            this.controller.DataComplete();
            this.CalculateRows2();
        }

        /// <summary>
        /// Any right click on a cell opens the copy, paste and erase menu at the mouse position.
        /// </summary>
        private void superGridControl1_CellClick(object sender, GridCellClickEventArgs e)
        {
            if (e.MouseEventArgs.Button == MouseButtons.Right)
            {
                this.winMenu.Show(Cursor.Position);
            }
        }

        /// <summary>
        /// Applies the formula of RecalculateSum2 to every row; used after binding, pasting and
        /// erasing, which can change many rows at once.
        /// </summary>
        public void CalculateRows2()
        {
            foreach (GridRow gridRow in superGridControl1.PrimaryGrid.Rows)
            {
                var faltasCondition = gridRow.Cells.Where(x => x.GridColumn.Tag is DateTime && x.GridColumn.CellMergeMode == CellMergeMode.None).Select(x => x.Value?.ToString());

                var countFaltasCondition = gridRow.CountColumnsWithValue("1", faltasCondition);
                var countRetardoCondition = gridRow.CountColumnsWithValue("2", faltasCondition);
                var countJustificadoCondition = gridRow.CountColumnsWithValue("3", faltasCondition);
                var countParticipaciones = gridRow.CountColumnsWithValue("4", faltasCondition);
                var countClases = faltasCondition.Count();

                //columns
                gridRow["Asistencia"].Value = countFaltasCondition;
                gridRow["Falta"].Value = countRetardoCondition;
                gridRow["Permiso"].Value = countJustificadoCondition;
                gridRow["Atraso"].Value = countParticipaciones;
                gridRow["DiasTrabajados"].Value = countClases;

                var countInasistenciasCondition = countFaltasCondition + countParticipaciones + countRetardoCondition;
                var dividiendo = (decimal)(countParticipaciones / 3);
                decimal inasistencias = 0;
                if (countInasistenciasCondition <= 0)
                {
                    inasistencias = 0M;
                }
                else if (countInasistenciasCondition - Math.Truncate(dividiendo) < 1)
                {
                    inasistencias = 1;
                }
                else
                {
                    inasistencias = countInasistenciasCondition - Math.Truncate(dividiendo);
                }

                if (inasistencias < 1)
                {
                    gridRow["Porcentaje"].Value = 0;
                }
                else
                {
                    if (JALVIVIK.Models.AppData.Parametros.tipoCalificacion)
                    {
                        gridRow["Porcentaje"].Value = Math.Round(100 * inasistencias / countClases, 0, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        gridRow["Porcentaje"].Value = Math.Round(100 * inasistencias / countClases * 10 / 100, 0, MidpointRounding.AwayFromZero);
                    }

                }
            }
        }

        /// <summary>
        /// Ctrl+P, Ctrl+C, Ctrl+V and Delete are each checked separately, so one key event can
        /// match only the combination it carries.
        /// </summary>
        private void superGridControl1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.P)
            {
                // The presenter writes the PDF; an empty or null path means nothing was produced,
                // and no preview opens.
                string filePath = this.controller.GeneratePdf();
                if (!String.IsNullOrEmpty(filePath))
                {
                    PreviewPresenter presenter = new PreviewPresenter(new PreviewView());
                    presenter.OpenPdf(filePath);
                }
            }

            if (e.Control)
            {
                if (Keys.C.Equals(e.KeyCode))
                {
                    this.superGridControl1.Copy();
                }
            }
            // Same sequence as PasteCells: paste, recompute all rows, then notify the presenter.
            if (e.Control)
            {
                if (Keys.V.Equals(e.KeyCode))
                {
                    this.Paste2();
                    this.CalculateRows2();
                    this.controller.CellChangeValue();
                }
            }

            // Delete empties the selected date cells through EraseData.
            if (e.KeyCode == Keys.Delete)
            {
                this.EraseData();
            }
        }

        /// <summary>
        /// Uses the first selected column as the position for the new date; First throws on an
        /// empty selection, which the column menu avoids because
        /// superGridControl1_ColumnHeaderClick cancels when nothing is selected.
        /// </summary>
        private void addDateToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            IMonthView child = new MonthView();
            GridColumn gridColumn = this.superGridControl1.GetSelectedColumns().First() as GridColumn;
            this.controller.AddDate(child, gridColumn.Name);
            this.controller.CellChangeValue();
        }

        /// <summary>
        /// Takes the same first selected column as the date to edit.
        /// </summary>
        private void editDateToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            IMonthView child = new MonthView();
            GridColumn gridColumn = this.superGridControl1.GetSelectedColumns().First() as GridColumn;
            this.controller.EditDate(child, gridColumn.Name);
        }

        /// <summary>
        /// No selection shows an error; a single column is checked against the fixed columns and
        /// needs a confirmation; several columns need one confirmation for all of them.
        /// </summary>
        private void deleteDateToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (this.superGridControl1.PrimaryGrid.SelectedColumnCount == 0)
            {
                this.MessageError(CampusLocalization.Messages.Msg0005, CampusLocalization.Advice);
                return;
            }
            if (this.superGridControl1.PrimaryGrid.SelectedColumnCount == 1)
            {
                GridColumn gridColumn = this.superGridControl1.GetSelectedColumns().First() as GridColumn;
                // IdEstudiante has its own refusal message, while the name and total columns share
                // another, and every other name is treated as a date column.
                switch (gridColumn.Name)
                {
                    case "IdEstudiante":
                        this.MessageError(CampusLocalization.Messages.Msg0006, CampusLocalization.Advice);
                        return;

                    case "Apellidos":
                    case "Asistencia":
                    case "Falta":
                    case "DiasTrabajados":
                    case "Permiso":
                    case "Atraso":
                    case "Porcentaje":
                        this.MessageError(CampusLocalization.Messages.Msg0007, CampusLocalization.Advice);
                        return;

                    default:
                        // When the answer is No, nothing is deleted and the handler ends after the
                        // switch.
                        if (MessageQuestion(CampusLocalization.Messages.Msg0008, CampusLocalization.Advice) == DialogResult.Yes)
                        {
                            this.controller.DeleteDate(gridColumn.Name);
                            return;
                        }
                        break;
                }
            }
            else if (MessageQuestion(CampusLocalization.Messages.Msg0009, CampusLocalization.Advice) == DialogResult.Yes)
            {
                // definir array
                string[] array = this.superGridControl1.GetSelectedColumns().Cast<GridColumn>().Select(c => c.Name).ToArray();
                this.controller.DeleteDates(array);
            }
        }

        /// <summary>
        /// Shared error box shown with OK and the hand icon.
        /// </summary>
        public void MessageError(string msg, string caption)
        {
            PowersoftMessageBox.Show(this, msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Yes or No box; callers act only on DialogResult.Yes.
        /// </summary>
        public DialogResult MessageQuestion(string msg, string caption)
        {
            return PowersoftMessageBox.Show(this, msg, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// The menu items are reset to enabled and the label to "Editar Columna" on every click, so
        /// a setting from an earlier header does not carry over.
        /// </summary>
        private void superGridControl1_ColumnHeaderClick(object sender, GridColumnHeaderClickEventArgs e)
        {
            this.colmenu_item_delete_more.Enabled = true;
            this.colmenu_item_delete.Enabled = true;
            this.colmenu_item_delete_more_2.Text = "Editar Columna";
            this.colmenu_item_delete_more_2.Enabled = true;
            if (e.MouseEventArgs.Button != MouseButtons.Left)
            {
                if (e.MouseEventArgs.Button == MouseButtons.Right)
                {
                    if (this.superGridControl1.PrimaryGrid.SelectedColumnCount == 0)
                    {
                        e.Cancel = true;
                        return;
                    }
                    GridColumn gridColumn = e.GridColumn;
                    // IdEstudiante is matched exactly while the others match by Contains, so any
                    // column whose name includes one of these texts also gets its delete, edit and
                    // holiday items disabled.
                    if (gridColumn.Name.Equals("IdEstudiante") ||
                        gridColumn.Name.Contains("Apellidos") ||
                        gridColumn.Name.Contains("Asistencia") ||
                        gridColumn.Name.Contains("Falta") ||
                        gridColumn.Name.Contains("Permiso") ||
                        gridColumn.Name.Contains("Atraso") ||
                        gridColumn.Name.Contains("DiasTrabajados") ||
                        gridColumn.Name.Contains("Porcentaje"))
                    {
                        this.colmenu_item_delete_more.Enabled = false;
                        this.colmenu_item_delete.Enabled = false;
                        this.colmenu_item_delete_more_2.Enabled = false;
                    }
                    // The "iferiado" extended property of the DataTable column marks a holiday;
                    // the changed label is what editarFeriadoToolStripMenuItem_Click reads to
                    // choose between setting and removing.
                    if (this.wholeTable.Columns[gridColumn.Name].ExtendedProperties["iferiado"] is not null)
                    {
                        this.colmenu_item_delete_more_2.Text = "Remover Feriado";
                    }
                    this.Show(e.GridPanel.Bounds, this.colmenu);
                }
            }
        }

        /// <summary>
        /// Opens the column menu at the given bounds, aligned left and below; the positions are
        /// parsed by enum member name.
        /// </summary>
        private void Show(Rectangle bounds, PowersoftContextMenu popup1)
        {
            popup1.Show(bounds,
                (PowersoftContextMenuPositionH)Enum.Parse(typeof(PowersoftContextMenuPositionH), "Left"),
                (PowersoftContextMenuPositionV)Enum.Parse(typeof(PowersoftContextMenuPositionV), "Bottom"));
        }

        /// <summary>
        /// Only non-empty cells in columns whose Tag is a DateTime are cleared, so ID, name and
        /// total cells stay intact; all rows are then recomputed.
        /// </summary>
        private void EraseData()
        {
            foreach (GridCell gridCell in this.superGridControl1.PrimaryGrid.GetSelectedElements().GetCells())
            {
                if (!(gridCell.IsEmptyCell) && gridCell.GridColumn.Tag is DateTime)
                {
                    gridCell.Value = string.Empty;
                }
            }
            this.CalculateRows2();
        }

        private void btnErase_Click(object sender, EventArgs e)
        {
            this.EraseData();
        }

        private void superGridControl1_GetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
        }

        /// <summary>
        /// Same selection rule as EraseData, but writes "1" into every selected date cell before
        /// recomputing all rows.
        /// </summary>
        private void btnErasePlus_Click(object sender, EventArgs e)
        {
            foreach (GridCell gridCell in this.superGridControl1.PrimaryGrid.GetSelectedElements().GetCells())
            {
                if (!(gridCell.IsEmptyCell) && gridCell.GridColumn.Tag is DateTime)
                {
                    gridCell.Value = "1";
                }
            }
            this.CalculateRows2();
        }

        /// <summary>
        /// The choice between setting and removing a holiday follows the label set in
        /// superGridControl1_ColumnHeaderClick, not the column's own state.
        /// </summary>
        private void editarFeriadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var gridColumn = this.superGridControl1.GetSelectedColumns().First() as GridColumn;
            if (this.colmenu_item_delete_more_2.Text.Equals("Editar Columna"))
            {
                IHolidayView holidayView = new HolidayView();
                this.controller.SetHoliday(holidayView, gridColumn.Name);
                // A cancelled dialog leaves the column as it was.
                if (this.wholeTable.Columns[gridColumn.Name].ExtendedProperties["iferiado"] is null)
                {
                    return;
                }
                gridColumn.HeaderStyles.Default.Background = new Background(Color.LightSalmon, Color.Salmon);
                gridColumn.HeaderStyles.MouseOver.Background = new Background(Color.Salmon, Color.LightSalmon);
                // AlwaysMerged takes the column out of the cells the totals count, which only look
                // at CellMergeMode.None.
                gridColumn.CellMergeMode = CellMergeMode.AlwaysMerged;
            }
            else
            {
                // The presenter removes the holiday; the column becomes editable again and counts
                // in the totals once more.
                this.controller.RemoveHoliday(gridColumn.Name);
                gridColumn.ReadOnly = false;
                gridColumn.CellMergeMode = CellMergeMode.None;
            }
            this.CalculateRows2();
        }

        /// <summary>
        /// The presenter is disposed together with the designer components before the base control
        /// is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components is not null)
            {
                this.controller.Dispose();
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: it docks the grid, freezes the first two columns, and enables column and
        /// row filtering. It wires BeginEdit to capture the old value and EndEdit to
        /// RecalculateSum, and it builds the cell menu (copy, paste, erase, erase plus 1) and the
        /// column menu (add, edit, delete date, holiday).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.superGridControl1 = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.winMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eraseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oTRONombramientoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colmenu = new Powersoft.Controls.Toolkit.PowersoftContextMenu();
            this.colmenu_items = new Powersoft.Controls.Toolkit.PowersoftContextMenuItems();
            this.colmenu_item_add = new Powersoft.Controls.Toolkit.PowersoftContextMenuItem();
            this.colmenu_item_delete = new Powersoft.Controls.Toolkit.PowersoftContextMenuItem();
            this.colmenu_item_delete_more = new Powersoft.Controls.Toolkit.PowersoftContextMenuItem();
            this.colmenu_item_delete_more_1 = new Powersoft.Controls.Toolkit.PowersoftContextMenuSeparator();
            this.colmenu_item_delete_more_2 = new Powersoft.Controls.Toolkit.PowersoftContextMenuItem();
            this.winMenu.SuspendLayout();
            this.SuspendLayout();
            //
            // superGridControl1
            //
            this.superGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superGridControl1.EnableFastScrolling = false;
            this.superGridControl1.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.superGridControl1.Location = new System.Drawing.Point(0, 0);
            this.superGridControl1.Name = "superGridControl1";
            this.superGridControl1.PrimaryGrid.ActiveRowIndicatorStyle = DevComponents.DotNetBar.SuperGrid.ActiveRowIndicatorStyle.None;
            this.superGridControl1.PrimaryGrid.ColumnHeader.FilterImageAlignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.Near;
            this.superGridControl1.PrimaryGrid.ColumnHeader.RowHeight = 85;
            this.superGridControl1.PrimaryGrid.ColumnHeaderClickBehavior = DevComponents.DotNetBar.SuperGrid.ColumnHeaderClickBehavior.SelectColumn;
            this.superGridControl1.PrimaryGrid.EnableColumnFiltering = true;
            this.superGridControl1.PrimaryGrid.EnableFiltering = true;
            this.superGridControl1.PrimaryGrid.EnableRowFiltering = true;
            this.superGridControl1.PrimaryGrid.Filter.Visible = true;
            this.superGridControl1.PrimaryGrid.FilterMatchType = DevComponents.DotNetBar.SuperGrid.FilterMatchType.ANDed;
            this.superGridControl1.PrimaryGrid.FrozenColumnCount = 2;
            this.superGridControl1.PrimaryGrid.NoRowsText = "No se encontraron estudiantes en este curso";
            this.superGridControl1.PrimaryGrid.RowFocusMode = DevComponents.DotNetBar.SuperGrid.RowFocusMode.Cell;
            this.superGridControl1.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.superGridControl1.PrimaryGrid.RowHighlightType = DevComponents.DotNetBar.SuperGrid.RowHighlightType.None;
            this.superGridControl1.PrimaryGrid.RowWhitespaceClickBehavior = DevComponents.DotNetBar.SuperGrid.RowWhitespaceClickBehavior.DeselectAllRows;
            this.superGridControl1.PrimaryGrid.ShowRowGridIndex = true;
            this.superGridControl1.PrimaryGrid.UseAlternateRowStyle = true;
            this.superGridControl1.ShowCustomFilterHelp = false;
            this.superGridControl1.Size = new System.Drawing.Size(700, 400);
            this.superGridControl1.TabIndex = 1;
            this.superGridControl1.Text = "superGridControl1";
            this.superGridControl1.CellClick += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridCellClickEventArgs>(this.superGridControl1_CellClick);
            this.superGridControl1.ColumnHeaderClick += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridColumnHeaderClickEventArgs>(this.superGridControl1_ColumnHeaderClick);
            this.superGridControl1.DataBindingComplete += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridDataBindingCompleteEventArgs>(this.superGridControl1_DataBindingComplete);
            this.superGridControl1.BeginEdit += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(this.superGridControl_BeginEdit);
            this.superGridControl1.EndEdit += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(this.RecalculateSum);
            this.superGridControl1.GetCellFormattedValue += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridGetCellFormattedValueEventArgs>(this.superGridControl1_GetCellFormattedValue);
            this.superGridControl1.RowActivated += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridRowActivatedEventArgs>(this.superGridControl1_RowActivated);
            this.superGridControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.superGridControl1_KeyDown);
            //
            // winMenu
            //
            this.winMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.winMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.copyToolStripMenuItem,
                this.pasteToolStripMenuItem,
                this.eraseToolStripMenuItem,
                this.oTRONombramientoToolStripMenuItem});
            this.winMenu.Name = "winMenu";
            this.winMenu.Size = new System.Drawing.Size(166, 92);
            //
            // copyToolStripMenuItem
            //
            this.copyToolStripMenuItem.Image = global::JALVIVIK.Presentation.Properties.Resources.copyToolStripMenuItem_Image;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C;
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.copyToolStripMenuItem.Text = "Copia";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.CopyCell);
            //
            // pasteToolStripMenuItem
            //
            this.pasteToolStripMenuItem.Image = global::JALVIVIK.Presentation.Properties.Resources.pasteToolStripMenuItem_Image;
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V;
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.pasteToolStripMenuItem.Text = "Pega";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.PasteCells);
            //
            // eraseToolStripMenuItem
            //
            this.eraseToolStripMenuItem.Image = global::JALVIVIK.Presentation.Properties.Resources.eraseToolStripMenuItem_Image;
            this.eraseToolStripMenuItem.Name = "eraseToolStripMenuItem";
            this.eraseToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.eraseToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.eraseToolStripMenuItem.Text = "Borrar";
            this.eraseToolStripMenuItem.Click += new System.EventHandler(this.btnErase_Click);
            //
            // oTRONombramientoToolStripMenuItem
            //
            this.oTRONombramientoToolStripMenuItem.Name = "oTRONombramientoToolStripMenuItem";
            this.oTRONombramientoToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.oTRONombramientoToolStripMenuItem.Text = "Borrar + \"1\"";
            this.oTRONombramientoToolStripMenuItem.Click += new System.EventHandler(this.btnErasePlus_Click);
            //
            // colmenu_items
            //
            this.colmenu.Items.AddRange(new Powersoft.Controls.Toolkit.PowersoftContextMenuItemBase[] {
                this.colmenu_items});
            this.colmenu_items.Items.AddRange(new Powersoft.Controls.Toolkit.PowersoftContextMenuItemBase[] {
                this.colmenu_item_add,
                this.colmenu_item_delete,
                this.colmenu_item_delete_more,
                this.colmenu_item_delete_more_1,
                this.colmenu_item_delete_more_2});
            //
            // colmenu_item_add
            //
            this.colmenu_item_add.Text = "Añadir Fecha";
            this.colmenu_item_add.Click += new System.EventHandler(this.addDateToolStripMenuItem_Click_1);
            //
            // colmenu_item_delete
            //
            this.colmenu_item_delete.Text = "Editar Fecha";
            this.colmenu_item_delete.Click += new System.EventHandler(this.editDateToolStripMenuItem1_Click);
            //
            // colmenu_item_delete_more
            //
            this.colmenu_item_delete_more.Text = "Eliminar Fecha";
            this.colmenu_item_delete_more.Click += new System.EventHandler(this.deleteDateToolStripMenuItem1_Click);
            //
            // colmenu_item_delete_more_1
            //
            this.colmenu_item_delete_more_1.Visible = true;
            //
            // colmenu_item_delete_more_2
            //
            this.colmenu_item_delete_more_2.Text = "Editar Columna";
            this.colmenu_item_delete_more_2.Visible = true;
            this.colmenu_item_delete_more_2.Click += new System.EventHandler(this.editarFeriadoToolStripMenuItem_Click);
            //
            // AssistanceControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.superGridControl1);
            this.Name = "AssistanceControl";
            this.Size = new System.Drawing.Size(700, 400);
            this.winMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
