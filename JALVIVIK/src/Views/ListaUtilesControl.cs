/*
 * A WinForms user control shows a DataTable in a SuperGrid and gives it undo and redo, copy and
 * paste, and a column-header menu that hands add, edit and delete of columns to a
 * ListaUtilesPresenter. Cell changes reach the ActionManager history through three paths: editor
 * sessions (BeginEdit/EndEdit), direct value changes (CellValueChanged) and Paste2. The flags
 * isEditing, isPasting and isRedoOrUndo keep each change from being recorded twice. SetController
 * and SubjectCommand must be assigned before data is bound or edited, because the grid handlers
 * call the presenter and UpdateButtons calls SubjectCommand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar.SuperGrid;

using JALVIVIK.Models.DataModels;
using JALVIVIK.Packages.Unre;
using JALVIVIK.Infrastructure;
using JALVIVIK.Infrastructure.EAggregator;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;
using Powersoft.Controls.Toolkit;
using JALVIVIK.Models;
using JALVIVIK.Presentation.UnreAction;


namespace JALVIVIK.Presentation.Views
{
    /// <summary>
    /// View side of the presenter pair: the presenter reaches the grid through the
    /// IListaUtilesControl members, and the grid events call back into the presenter.
    /// </summary>
    internal class ListaUtilesControl : UserControl, IListaUtilesControl
    {
        /// <summary>
        /// Assigned by SetController; every grid handler below calls it without a null check.
        /// </summary>
        ListaUtilesPresenter _Controller;
        /// <summary>
        /// Single history shared by EndEdit, CellValueChanged and Paste2, and exposed through the
        /// Action property.
        /// </summary>
        ActionManager _Action = new ActionManager();

        /// <summary>
        /// Cell value taken in Data_BeginEdit and compared in Data_EndEdit to decide whether the
        /// edit is recorded.
        /// </summary>
        private System.Object oldValue;
        /// <summary>
        /// Set around ActionManager.Undo/Redo so the cell writes those calls make are not recorded
        /// again as new actions.
        /// </summary>
        private bool isRedoOrUndo = false;
        /// <summary>
        /// True only while Paste2 writes a cell value, so each cell is not recorded on its own.
        /// </summary>
        private bool isPasting = false;
        /// <summary>
        /// True from BeginEdit to EndEdit, so the value the editor writes is recorded by EndEdit only.
        /// </summary>
        private bool isEditing = false;

        private DataTable _Datos = null;

        private CursoMateria _CursoMateria = null;

        private ISubjectCommand _SubjectCommand;
        private IEventAggregator _EventAggregator;
        private IMessageService _MessageService;

        private System.ComponentModel.IContainer components = null;
        private SuperGridControl superGridControl1;
        private PowersoftContextMenu powersoftContextMenu1;
        private PowersoftContextMenuItems materialesContextMenuItems;
        private PowersoftContextMenuItem materialToolStripMenuItem;
        private PowersoftContextMenuItem editarMaterialToolStripMenuItem;
        private PowersoftContextMenuItem eliminarMaterialToolStripMenuItem;

        public ListaUtilesControl()
        {
            InitializeComponent();
        }

        #region Implementation of IListaUtilesControl

        public Image Check
        {
            get { return Properties.Resources.checkmark_16; }
        }

        public Image Uncheck
        {
            get { return Properties.Resources.x_mark_16; }
        }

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

        /// <summary>
        /// Once the grid finishes binding this table, Data_DataBindingComplete notifies the
        /// presenter and applies the default sort.
        /// </summary>
        public DataTable Data
        {
            set 
            { 
                this._Datos = value;
                superGridControl1.PrimaryGrid.DataSource = this._Datos;            
            }
        }

        public CursoMateria CursoMateria
        {
            get { return _CursoMateria; }
            set { _CursoMateria = value; }
        }

        public JALVIVIK.Packages.Unre.ActionManager Action
        {
            get { return _Action; }
        }

        #endregion

        #region Implementation of IView

        public ISubjectCommand SubjectCommand
        {
            get { return this._SubjectCommand; }
            set { this._SubjectCommand = value; }
        }

        public IEventAggregator EventAggregator
        {
            get { return this._EventAggregator; }
            set { this._EventAggregator = value; }
        }

        public IMessageService MessageService
        {
            get { return this._MessageService; }
            set { this._MessageService = value; }
        }

        #endregion

        #region Implementacion de UndoRedo

        public void Undo()
        {
            // An open editor is cancelled first, so its pending value is dropped instead of being
            // written over the value the undo restores.
            if (superGridControl1.PrimaryGrid.ActiveCell != null && superGridControl1.PrimaryGrid.ActiveCell.IsEditorCell)
            {
                superGridControl1.ActiveCell.CancelEdit();               
            }
            // Set before Undo and cleared after UpdateButtons, so both EndEdit and
            // CellValueChanged skip recording while the history is replayed.
            isRedoOrUndo = true;       
            _Action.Undo();            
            UpdateButtons();
            isRedoOrUndo = false;
        }

        public void Redo()
        {
            if (superGridControl1.PrimaryGrid.ActiveCell != null && superGridControl1.PrimaryGrid.ActiveCell.IsEditorCell)
            {                
                superGridControl1.ActiveCell.CancelEdit();                
            }                          
            isRedoOrUndo = true;  
            _Action.Redo();            
            UpdateButtons();
            isRedoOrUndo = false;
        }

        #endregion

        #region Botones UndoRedo

        /// <summary>
        /// Pushes CanUndo and CanRedo to the toolbar under the keys "Undo" and "Redo"; called after
        /// each record, undo and redo.
        /// </summary>
        public void UpdateButtons()
        {
            SubjectCommand.UpdateClient("Undo", _Action.CanUndo);
            SubjectCommand.UpdateClient("Redo", _Action.CanRedo);
        }

        #endregion
          
        public void SetController(ListaUtilesPresenter presenter){
            _Controller = presenter;
        }

        /// <summary>
        /// An empty Begin/End pair makes the grid reprocess its bound data after the presenter has
        /// changed the table.
        /// </summary>
        public void DataUpdate(){
            superGridControl1.PrimaryGrid.BeginDataUpdate();
            superGridControl1.PrimaryGrid.EndDataUpdate();
        }

        /// <summary>
        /// The presenter runs first, then the default order is applied to the freshly bound rows.
        /// </summary>
        private void Data_DataBindingComplete(object sender, GridDataBindingCompleteEventArgs e){
            _Controller.DataComplete();
            sortClass();
        }

        /// <summary>
        /// Ordenar segun el orden de los estudiantes en el curso
        /// </summary>
        private void sortClass()
        {
            // The default sort is added only when no sort is active, so a column the user sorted
            // by survives a rebind.
            if (superGridControl1.PrimaryGrid.SortColumns.Count == 0)
            {
                GridColumn[] cols = { superGridControl1.PrimaryGrid.Columns["Orden"] };

                // The column's own SortDirection is set as well as the grid sort, so the header
                // shows the same direction the rows use.
                superGridControl1.PrimaryGrid.Columns["Orden"].SortDirection = SortDirection.Ascending;
                superGridControl1.PrimaryGrid.AddSort(cols, SortDirection.Ascending);
     
            }//end if
        }

        private void materialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ICriterioListaView view = new CriterioListaView();
           
            // The menu only opens when at least one column is selected, so First() has an item;
            // the presenter receives the column index of the first selected column.
            GridColumn col = superGridControl1.GetSelectedColumns().First() as GridColumn;                 
            
            _Controller.AddMaterial(view, col.ColumnIndex);
        }

        private void editarMaterialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ICriterioListaView view = new CriterioListaView();
          
            GridColumn col = superGridControl1.GetSelectedColumns().First() as GridColumn;
          
            // Unlike Add, Edit passes the column name, which is how the presenter identifies the
            // column.
            _Controller.EditMaterial(view, col.Name);
        }

        private void eliminarMaterialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Three cases: no selection gives an error, one column is checked against the fixed
            // columns, and several columns need a single confirmation.
            if (superGridControl1.PrimaryGrid.SelectedColumnCount == 0)
            {
                this.MessageError("Debe seleccionar una columna para eliminar un material.", "Eliminar Material");                
            }
            else if (superGridControl1.PrimaryGrid.SelectedColumnCount == 1)
            {
                GridColumn col = superGridControl1.GetSelectedColumns().First() as GridColumn;
                string name = col.Name;

                // These fixed names match the list for which Data_ColumnHeaderClick disables Edit
                // and Delete.
                switch (name)
                {
                    case "Estudiante":
                        this.MessageError("No puede eliminar la columna Estudiante.", "Eliminar Material");                        
                        break;

                    case "Curso":
                    case "Coleccion":
                    case "Editorial":
                    case "Nomprove":
                        this.MessageError("No puede eliminar la columna seleccionada.", "Eliminar Material");
                        break;
                        
                    default:                     
                        if (this.MessageQuestion("Está seguro de eliminar la columna seleccionada?", "Eliminar Material") == DialogResult.Yes)                        
                        {
                            _Controller.DeleteMaterial(col.Name);
                        }
                        break;                
                }
            }
            else if (this.MessageQuestion("Está seguro de eliminar las columnas seleccionadas?", "Eliminar Material") == DialogResult.Yes)
            {
                // All selected names go to the presenter in one call after one confirmation.
                string[] names = superGridControl1.GetSelectedColumns().Cast<GridColumn>().Select(c => c.Name).ToArray();
                _Controller.DeleteMateriales(names);
            }
        }
      
        public void MessageError(string msg, string title)
        {
            PowersoftMessageBox.Show(this, msg, title, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }

        public DialogResult MessageQuestion(string msg, string title)
        {
            return PowersoftMessageBox.Show(this, msg, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }


        #region Eventos Mouse y Teclado Grid

        /// <summary>
        /// Muestra el menu en el header de un material
        /// </summary>
        private void ShowMaterialMenu(Rectangle bounds, PowersoftContextMenu menu)
        {
            // The positions are picked by name through Enum.Parse; the menu is anchored to the
            // given rectangle.
            menu.Show(
                bounds,
                (PowersoftContextMenuPositionH)Enum.Parse(typeof(PowersoftContextMenuPositionH), "Left"),
                (PowersoftContextMenuPositionV)Enum.Parse(typeof(PowersoftContextMenuPositionV), "Bottom"));
        }

        private void Data_ColumnHeaderClick(object sender, GridColumnHeaderClickEventArgs e)
        {
            // Both items are re-enabled on every click, so a previous click on a fixed column does
            // not leave them disabled.
            eliminarMaterialToolStripMenuItem.Enabled = true;
            editarMaterialToolStripMenuItem.Enabled = true;

            // The header click behaviour is Select, so the right-clicked column is normally
            // selected by the time this runs.
            if (e.MouseEventArgs.Button == MouseButtons.Right && superGridControl1.PrimaryGrid.SelectedColumnCount != 0)
            {
                // On fixed columns only Add stays enabled.
                if (e.GridColumn.Name.Equals("Estudiante") ||
                   e.GridColumn.Name.Equals("Curso") ||
                   e.GridColumn.Name.Equals("Coleccion") ||
                   e.GridColumn.Name.Equals("Editorial") ||
                   e.GridColumn.Name.Equals("Nomprove"))
                {
                    eliminarMaterialToolStripMenuItem.Enabled = false;
                    editarMaterialToolStripMenuItem.Enabled = false;
                }

                // The menu is anchored to the whole grid panel's bounds, not to the clicked
                // header.
                this.ShowMaterialMenu(e.GridPanel.Bounds, this.powersoftContextMenu1);
            }
        }

        #endregion

        private void Data_BeginEdit(object sender, GridEditEventArgs e) {
            // isEditing now keeps CellValueChanged from recording the writes the editor makes;
            // EndEdit records the whole edit once.
            oldValue = e.GridCell.Value;
            isEditing = true;
        }
        
        private void Data_EndEdit(object sender, GridEditEventArgs e) {            
            isEditing = false;
            // Static Equals also handles null on either side; editing 3 to 3 records nothing,
            // editing 3 to 4 records one action holding 3.
            if (!isRedoOrUndo && !Equals(oldValue, e.GridCell.Value)) {
                CellActionChangeEx action = new CellActionChangeEx(e.GridCell, oldValue);
                _Action.RecordAction(action);                
                UpdateButtons();
            }
            // The presenter is notified even when nothing was recorded or during undo and redo.
            _Controller.CellChangeValue();
        } 

        private void SuperGridControl_KeyDown(object sender, KeyEventArgs e) {
            
            // Ctrl+P asks the presenter for a PDF; a null or empty path means there is nothing to
            // preview.
            if (e.Control && e.KeyCode.Equals(Keys.P)) {
                string path = this._Controller.PreviewPdf();
                if (!String.IsNullOrEmpty(path)) {
                    PreviewPresenter p = new PreviewPresenter(new PreviewView());
                    p.OpenPdf(path);
                }
            }
            // Ctrl+C copies with the grid's own Copy; Ctrl+V pastes and then notifies the
            // presenter once for the whole block.
            if (e.Control) {
                if (Keys.C.Equals(e.KeyCode)) {
                    // Copiar
                    superGridControl1.Copy();
                }
            }
            if (e.Control) {
                if (Keys.V.Equals(e.KeyCode)) {
                    // Pegar
                    Paste2();
                    _Controller.CellChangeValue();                                       
                }
            }

        }
        
        #region Copy Paste
        /// <summary>
        /// Clipboard text is split into lines on '\n' and values on '\t', with a trailing '\r'
        /// trimmed, then written from the active cell down and to the right. For example,
        /// "1\t2\r\n3\t4\r\n" at row 5, column 2 fills rows 5–6, columns 2–3; the empty last line
        /// ends the loop. Rows past the end stop the paste, and values past the last column are
        /// dropped.
        /// </summary>
        public void Paste2() {
            try {                
                if (superGridControl1.ActiveCell != null) {                 
                    int ColumnIndex = 0;
                    int rowIndex, colIndex;
                    GridRow row;
                    // Every written cell goes into one RangeActionChange, so a single Undo reverts
                    // the whole paste.
                    RangeActionChange range = new RangeActionChange();
                    string[] lines = Clipboard.GetText().Split('\n');
                    rowIndex = superGridControl1.ActiveCell.RowIndex;
                    colIndex = superGridControl1.ActiveCell.ColumnIndex;
                    foreach (String line in lines) {
                        if (rowIndex >= superGridControl1.PrimaryGrid.Rows.Count) break;
                        if (line.Length <= 0) break;
                        string[] values = line.TrimEnd('\r').Split('\t');
                        for (ColumnIndex = 0; ColumnIndex < values.GetLength(0); ColumnIndex++) {
                            if (colIndex + ColumnIndex >= superGridControl1.PrimaryGrid.Columns.Count) break;
                            // Read-only columns, such as the student's name, keep their value.
                            if (superGridControl1.PrimaryGrid.Columns[colIndex + ColumnIndex].ReadOnly) continue;
                            row = superGridControl1.PrimaryGrid.Rows[rowIndex] as GridRow;
                            object oldValue = row.Cells[colIndex + ColumnIndex].Value;
                            // The flag covers only the write, and finally clears it even if the
                            // setter throws a FormatException.
                            isPasting = true;
                            try { row.Cells[colIndex + ColumnIndex].Value = values[ColumnIndex]; } finally { isPasting = false; }
                            range.Add(row.Cells[colIndex + ColumnIndex], oldValue);                   
                        }//end for ColumnIndex
                        rowIndex++;
                    }//end for line
   
                    // Recorded only after all lines are written; a FormatException skips this, so
                    // the cells already written are not in the history.
                    _Action.RecordAction(range);
                    UpdateButtons();
                    
                } else PowersoftMessageBox.Show("Debe seleccionar la celda donde desea comenzar a pegar");
            } catch (FormatException formatEx) {
                // The message includes the full exception text after the explanation.
                PowersoftMessageBox.Show(this, "The data you pasted is in the wrong format for the cell\r\n" + formatEx.ToString(), "Format Problem", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }//end catch          
        }
                
        #endregion
        
        /// <summary>
        /// Records changes made outside an editor session, a paste or undo/redo, using the grid's
        /// own OldValue.
        /// </summary>
        private void superGridControl1_CellValueChanged(object sender, GridCellValueChangedEventArgs e) {            
            // During a paste the presenter is not notified per cell; the Ctrl+V handler notifies
            // it once afterwards.
            if (isPasting) return;
            if (!isRedoOrUndo && !isEditing) {
                CellActionChangeEx action = new CellActionChangeEx(e.GridCell, e.OldValue);
                _Action.RecordAction(action);
                UpdateButtons();
            }
            _Controller.CellChangeValue();
        }

        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container's components before the base control disposes
            // itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The header click behaviour is Select, which the menu handlers rely on to find the
        /// selected columns. FrozenColumnCount keeps the first two columns visible while scrolling.
        /// All grid events that drive recording and the presenter are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.superGridControl1 = new SuperGridControl();
            this.powersoftContextMenu1 = new PowersoftContextMenu();
            this.materialesContextMenuItems = new PowersoftContextMenuItems();
            this.materialToolStripMenuItem = new PowersoftContextMenuItem();
            this.editarMaterialToolStripMenuItem = new PowersoftContextMenuItem();
            this.eliminarMaterialToolStripMenuItem = new PowersoftContextMenuItem();
            this.SuspendLayout();
            // 
            // superGridControl1
            // 
            this.superGridControl1.Dock = DockStyle.Fill;
            this.superGridControl1.EnableFastScrolling = false;
            this.superGridControl1.FilterExprColors.SysFunction = Color.DarkRed;
            this.superGridControl1.Location = new Point(0, 0);
            this.superGridControl1.Name = "superGridControl1";
            this.superGridControl1.PrimaryGrid.ActiveRowIndicatorStyle = ActiveRowIndicatorStyle.None;
            this.superGridControl1.PrimaryGrid.ColumnGroupHeaderClickBehavior = ColumnHeaderClickBehavior.None;
            this.superGridControl1.PrimaryGrid.ColumnHeader.RowHeight = 160;
            this.superGridControl1.PrimaryGrid.ColumnHeaderClickBehavior = ColumnHeaderClickBehavior.Select;
            this.superGridControl1.PrimaryGrid.EnableColumnFiltering = true;
            this.superGridControl1.PrimaryGrid.EnableFiltering = true;
            this.superGridControl1.PrimaryGrid.EnableRowFiltering = true;
            this.superGridControl1.PrimaryGrid.Filter.Visible = true;
            this.superGridControl1.PrimaryGrid.FilterMatchType = FilterMatchType.Wildcards;
            this.superGridControl1.PrimaryGrid.FrozenColumnCount = 2;
            this.superGridControl1.PrimaryGrid.NoRowsText = "No hay datos";
            this.superGridControl1.PrimaryGrid.RowFocusMode = RowFocusMode.RowOnly;
            this.superGridControl1.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.superGridControl1.PrimaryGrid.RowHighlightType = RowHighlightType.PrimaryColumnOnly;
            this.superGridControl1.PrimaryGrid.RowWhitespaceClickBehavior = RowWhitespaceClickBehavior.ClearSelection;
            this.superGridControl1.PrimaryGrid.ShowRowGridIndex = true;
            this.superGridControl1.PrimaryGrid.UseAlternateRowStyle = true;
            this.superGridControl1.ShowCustomFilterHelp = false;
            this.superGridControl1.Size = new Size(850, 456);
            this.superGridControl1.TabIndex = 1;
            this.superGridControl1.Text = "superGridControl1";
            this.superGridControl1.CellValueChanged += new EventHandler<GridCellValueChangedEventArgs>(this.superGridControl1_CellValueChanged);
            this.superGridControl1.ColumnHeaderClick += new EventHandler<GridColumnHeaderClickEventArgs>(this.Data_ColumnHeaderClick);
            this.superGridControl1.DataBindingComplete += new EventHandler<GridDataBindingCompleteEventArgs>(this.Data_DataBindingComplete);
            this.superGridControl1.BeginEdit += new EventHandler<GridEditEventArgs>(this.Data_BeginEdit);
            this.superGridControl1.EndEdit += new EventHandler<GridEditEventArgs>(this.Data_EndEdit);
            this.superGridControl1.KeyDown += new KeyEventHandler(this.SuperGridControl_KeyDown);
            // 
            // powersoftContextMenu1
            // 
            this.powersoftContextMenu1.Items.AddRange(new PowersoftContextMenuItemBase[] {
            this.materialesContextMenuItems});
            // 
            // materialesContextMenuItems
            // 
            this.materialesContextMenuItems.Items.AddRange(new PowersoftContextMenuItemBase[] {
            this.materialToolStripMenuItem,
            this.editarMaterialToolStripMenuItem,
            this.eliminarMaterialToolStripMenuItem});
            // 
            // materialToolStripMenuItem
            // 
            this.materialToolStripMenuItem.Text = "Agregar Material";
            this.materialToolStripMenuItem.Click += new EventHandler(this.materialToolStripMenuItem_Click);
            // 
            // editarMaterialToolStripMenuItem
            // 
            this.editarMaterialToolStripMenuItem.Text = "Editar Material";
            this.editarMaterialToolStripMenuItem.Click += new EventHandler(this.editarMaterialToolStripMenuItem_Click);
            // 
            // eliminarMaterialToolStripMenuItem
            // 
            this.eliminarMaterialToolStripMenuItem.Text = "Eliminar Material";
            this.eliminarMaterialToolStripMenuItem.Click += new EventHandler(this.eliminarMaterialToolStripMenuItem_Click);
            // 
            // ListaUtilesControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.superGridControl1);
            this.Name = "ListaUtilesControl";
            this.Size = new Size(850, 456);
            this.ResumeLayout(false);
        }
    }
}
