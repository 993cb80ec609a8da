/*
 * Shows a course's table in a SuperGrid with Excel-like editing and undo/redo. Setting Data binds
 * the table, and when binding completes the presenter is notified and a default sort is applied.
 * Cell edits and clipboard pastes are recorded as actions in one history, and after each change
 * the Undo and Redo commands are enabled or disabled through SubjectCommand. The grid's handlers
 * call the presenter and SubjectCommand directly, so SetController and SubjectCommand must be set
 * before data is bound or edited.
 */
using JALVIVIK.Models.DataModels;
using JALVIVIK.Packages.Unre;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.UnreAction;
using JALVIVIK.Presentation.Views.ViewContracts;
using DevComponents.DotNetBar.SuperGrid;
using Powersoft.Controls.Toolkit;
using System;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using JALVIVIK.Infrastructure.EAggregator;
using JALVIVIK.Infrastructure;

namespace JALVIVIK.Presentation.Views
{
    internal partial class AntropometricaControl : UserControl, IAntropometricaControl
    {
        /// <summary>
        /// Set through SetController; binding, edit and key handlers all dereference it.
        /// </summary>
        private AntropometricaPresenter _controller;
        readonly ActionManager _unre = new ActionManager();
        /// <summary>
        /// The cell's value when its editor opened, paired with the cell in EndEdit to form the
        /// undoable change.
        /// </summary>
        object _currentValue;

        /// <summary>
        /// True only while a history step is applied, so EndEdit raised meanwhile records nothing
        /// new.
        /// </summary>
        bool _isUndoRedo = false;
        DataTable _dt;
        CursoMateria _curso_Materia;

        ISubjectCommand _command;
        IEventAggregator _event;
        IMessageService _messageService;

        public AntropometricaControl()
        {
            InitializeComponent();
        }

        #region Properties

        public ColumnGroupHeaderCollection GroupHeaders { get => gridControl1.PrimaryGrid.ColumnHeader.GroupHeaders; }

        public DevComponents.DotNetBar.SuperGrid.GridColumnCollection Columns { get => gridControl1.PrimaryGrid.Columns; }

        public SelectedElementCollection SelectedColumns { get => gridControl1.GetSelectedColumns(); }

        public GridItemsCollection Rows => gridControl1.PrimaryGrid.Rows;

        public int SelectedColumnsCount { get => gridControl1.PrimaryGrid.SelectedColumnCount; }

        /// <summary>
        /// Write-only: the table is kept in _dt and bound as the grid's data source.
        /// </summary>
        public DataTable Data { set { _dt = value; gridControl1.PrimaryGrid.DataSource = _dt; } }

        public CursoMateria CursoMateria { get => _curso_Materia; set => _curso_Materia = value; }

        public ISubjectCommand SubjectCommand { get => _command; set { _command = value; } }

        public IEventAggregator EventAggregator { get => _event; set => _event = value; }

        public IMessageService MessageService { get => _messageService; set => _messageService = value; }

        #endregion

        #region Methods

        public void SetController(AntropometricaPresenter presenter) => _controller = presenter;

        #endregion

        #region Events

        private void EventosGrid_DataBindingComplete(object sender, GridDataBindingCompleteEventArgs e)
        {
            _controller.DataComplete();
            AddSort();
        }
        private void AddSort()
        {
            // The default sort is added only when no sort exists, so a sort the user chose
            // survives rebinding.
            if (gridControl1.PrimaryGrid.SortColumns.Count == 0)
            {
                // Students in their order in the course.
                GridColumn[] columns = new GridColumn[]{ gridControl1.PrimaryGrid.Columns["Orden"] };
                gridControl1.PrimaryGrid.Columns["Orden"].SortDirection = SortDirection.Ascending;

                gridControl1.PrimaryGrid.AddSort(columns, SortDirection.Ascending);
            }
        }
        #endregion

        #region Undo/Redo
        public void Undo()
        {
            // An open editor is cancelled, not committed, before the history step is applied to
            // the cells.
            if (gridControl1.PrimaryGrid.ActiveCell != null && gridControl1.PrimaryGrid.ActiveCell.IsEditorCell)
            {
                gridControl1.ActiveCell.CancelEdit();
            }

            // The flag is cleared only after UpdateButtons, covering every edit event raised while
            // the step runs.
            _isUndoRedo = true;
            _unre.Undo();
            UpdateButtons();
            _isUndoRedo = false;
        }
        public void Redo()
        {
            if (gridControl1.PrimaryGrid.ActiveCell != null && gridControl1.PrimaryGrid.ActiveCell.IsEditorCell)
            {
                gridControl1.ActiveCell.CancelEdit();
            }

            _isUndoRedo = true;
            _unre.Redo();
            UpdateButtons();
            _isUndoRedo = false;
        }

        public void UpdateButtons()
        {
            // The commands are addressed by the names "Undo" and "Redo"; each is enabled when the
            // history can move that way.
            SubjectCommand.UpdateClient("Undo", _unre.CanUndo);
            SubjectCommand.UpdateClient("Redo", _unre.CanRedo);
        }

        private void EventosGrid_BeginEdit(object sender, GridEditEventArgs e)
        {
            //Valor antes de editar una celda
            _currentValue = e.GridCell.Value;
        }

        /// <summary>
        /// The presenter is told of every finished edit, including those raised during undo or
        /// redo, but only user edits are recorded.
        /// </summary>
        private void EventosGrid_EndEdit(object sender, GridEditEventArgs e)
        {
            //Si estoy haciendo undo(); o redo() no registrar la accion de nuevo
            if (!_isUndoRedo)
            {
                //Creo un objeto CellActionChange y guardo los valores
                //Valor editado y valor anterior
                var valueEdited = new CellActionChangeEx(
                    e.GridCell,
                    _currentValue);
                //Registro el objeto a la pila
                _unre.RecordAction(valueEdited);
                UpdateButtons();
            }
            //Lama al metodo CellChangeValue() que esta en el presentador
            _controller.CellChangeValue();
        }

        private void AntropometricaControl_KeyDown(object sender, KeyEventArgs e)
        {
            // PreviewPdf returns the file to show; a null or empty path means there is nothing to
            // preview.
            if (e.Control && e.KeyCode == Keys.P)
            {
                var path = _controller.PreviewPdf();
                if (!string.IsNullOrEmpty(path))
                {
                    var p = new PreviewPresenter(new PreviewView());
                    p.OpenPdf(path);
                }
            }

            if (e.Control)
            {
                if (Keys.C.Equals(e.KeyCode))
                {
                    gridControl1.Copy();
                }
            }
            //Pegado dentro del DataGrid
            if (e.Control)
            {
                if (Keys.V.Equals(e.KeyCode))
                {
                    Paste2();
                    // Paste2 sets cell values in code, so the presenter is told once here, after
                    // the whole paste.
                    _controller.CellChangeValue();
                }
            }
        }
        //Pegado dentro del SuperGrid desde el portapapeles
        public void Paste2()
        {
            // Gathers every cell the paste changes, with its old value, so one undo reverts the
            // whole paste.
            RangeActionChange actions = new RangeActionChange();
            bool pasted = false;
            try
            {
                //Si estoy en una ActiveCell
                if (gridControl1.ActiveCell != null)
                {
                    int i, r, c;
                    GridRow gridRow;
                    //Almacena en un array lo que copie en el portapapeles
                    string[] pastedRows = Clipboard.GetText().Replace("\r\n", "\n").Split('\n');

                    // Pasting starts at the active cell: with "1\t2\r\n3\t4" and the active cell
                    // at row 5, column 3, row 5 gets 1 and 2 in columns 3 and 4, and row 6 gets 3
                    // and 4.
                    r = gridControl1.ActiveCell.RowIndex;
                    c = gridControl1.ActiveCell.ColumnIndex;

                    foreach (string pasteRow in pastedRows)
                    {
                        // Pasting stops at the grid's last row or at the first empty line, such as
                        // the one a trailing line break leaves.
                        if (r >= gridControl1.PrimaryGrid.Rows.Count || pasteRow.Length <= 0)
                        {
                            break;
                        }
                        string[] pasteRowData = pasteRow.Split('\t');
                        for (i = 0; i < pasteRowData.GetLength(0); i++)
                        {
                            // Values past the grid's last column are dropped for this row, and the
                            // next clipboard line continues.
                            if (c + i >= gridControl1.PrimaryGrid.Columns.Count)
                            {
                                break;
                            }
                            gridRow = gridControl1.PrimaryGrid.Rows[r] as GridRow;
                            object oldValue = gridRow.Cells[c + i].Value;
                            gridRow.Cells[c + i].Value = pasteRowData[i];
                            // A cell is added only after its new value is accepted, so a rejected
                            // cell is never part of the step.
                            actions.Add(gridRow.Cells[c + i], oldValue);
                            pasted = true;
                        }
                        r++;
                    }
                    _unre.RecordAction(actions);
                    UpdateButtons();
                }
                else
                {
                    PowersoftMessageBox.Show("Debe seleccionar la celda de inicio.");
                }
            }
            catch (FormatException)
            {
                // The cells pasted before the invalid value keep their new values, so they are
                // recorded as one step that an undo reverts; a step with no cell can't be undone.
                if (pasted)
                {
                    _unre.RecordAction(actions);
                    UpdateButtons();
                }
                PowersoftMessageBox.Show(this, "El valor que intenta pagar es inválido, solo se aceptan valores numéricos en esta columna.", "ERROR EN FORMATO", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
