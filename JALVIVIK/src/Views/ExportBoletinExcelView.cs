/*
 * A modal dialog lists course-subject pairs in a grid with a tick column, along with a period
 * picker and an averages option, and hands the user's choice back to whoever subscribed to
 * AddFiles. The caller fills rows through CursoMaterias, which stores each source object on its
 * row's Tag, and may preselect a period through Periodo before calling OpenView. Pressing Accept
 * raises AddFiles, whose handlers read SelectedCursoMaterias, SelectPeriodo and ExportWithAverage,
 * can confirm with Message and end the dialog with CloseView. The select-all box writes column 0
 * of every row, and a click in that column sets the box to Indeterminate.
 */
namespace JALVIVIK.Presentation.Views
{
    using JALVIVIK.Models;
    using JALVIVIK.Models.DataModels;
    using JALVIVIK.Presentation.Views.ViewContracts;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.DotNetBar.SuperGrid.Style;
    using Powersoft.Controls.Toolkit;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Threading;
    using System.Windows.Forms;

    internal class ExportBoletinExcelView : PowersoftForm, IExportBoletinExcelView, IBaseView
    {
        #region Fields

        /// <summary>
        /// Backing delegate for AddFiles; it stays null until a handler subscribes, and
        /// btnAceptar_Click invokes it directly.
        /// </summary>
        private System.Action AddFilesEvent;
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl superGridControl;
        private Powersoft.Controls.Toolkit.PowersoftButton btnAceptar;
        private Powersoft.Controls.Toolkit.PowersoftButton btnCancelar;
        /// <summary>
        /// Select-all box; it only writes the tick column and never reads it back, so its state can
        /// disagree with the rows.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox1;
        private Powersoft.Controls.Toolkit.PowersoftComboBox cmbPeriodo;
        private System.Windows.Forms.CheckBox chkPromedio;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colSelected;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colNivel;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colGrado;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colArea;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colDocenteTitular;
        #endregion

        #region Constructors

        public ExportBoletinExcelView()
        {
            this.InitializeComponent();
            // Binding happens after InitializeComponent so the combo exists; ValueMember "id" is
            // what the Periodo setter matches against, while the list shows each period's
            // descripcion.
            cmbPeriodo.DataSource = AppData.Periodos;
            cmbPeriodo.ValueMember = "id";
            cmbPeriodo.DisplayMember = "descripcion";
        }

        #endregion

        #region Events

        #region IBaseView

        /// <summary>
        /// Handlers run synchronously on the UI thread from the Accept click, while the dialog is
        /// still open.
        /// </summary>
        public event System.Action AddFiles
        {
            add
            {
                // Lock-free add: retry Combine until no other thread has swapped the delegate
                // between the read and the CompareExchange.
                System.Action action = this.AddFilesEvent;
                System.Action action2;
                do
                {
                    action2 = action;
                    System.Action value2 = (System.Action)Delegate.Combine(action2, value);
                    action = Interlocked.CompareExchange<System.Action>(ref this.AddFilesEvent, value2, action2);
                }
                while ((object)action != (object)action2);
            }
            remove
            {
                // Same retry loop as add, using Remove.
                System.Action action = this.AddFilesEvent;
                System.Action action2;
                do
                {
                    action2 = action;
                    System.Action value2 = (System.Action)Delegate.Remove(action2, value);
                    action = Interlocked.CompareExchange<System.Action>(ref this.AddFilesEvent, value2, action2);
                }
                while ((object)action != (object)action2);
            }
        }
        #endregion

        #region IExportBoletinExcelView

        /// <summary>
        /// Write-only; rows are read back only through SelectedCursoMaterias, which returns the
        /// objects stored on Tag.
        /// </summary>
        public IList<CursoMateria> CursoMaterias
        {
            set
            {
                // Each assignment appends to the rows already in the grid, so setting it twice
                // shows every pair twice.
                foreach (CursoMateria cursoMateria in value)
                {
                    // Rows whose level abbreviation is exactly "COMPORTAMIENTO" are never added,
                    // so they can never be selected or exported. The comparison is case-sensitive,
                    // and a null curso, nivel or abreviatura throws here.
                    if (!cursoMateria.curso.nivel.abreviatura.Equals("COMPORTAMIENTO"))
                    {
                        // Cell order must match the column order added in InitializeComponent:
                        // selected, level, grade-section, area, head teacher. The checkbox in cell
                        // 0 starts unticked, and the grade shows as grado + "-" + paralelo, e.g. 5
                        // and "A" give "5-A".
                        GridRow gridRow = new GridRow(new object[] { false, cursoMateria.curso.nivel.abreviatura, cursoMateria.curso.grado + "-" + cursoMateria.curso.paralelo, cursoMateria.materia.area, string.Empty });
                        // The source object rides on the row's Tag so SelectedCursoMaterias can
                        // hand it back without looking it up again.
                        gridRow.Tag = cursoMateria;
                        this.superGridControl.PrimaryGrid.Rows.Add(gridRow);
                    }
                }
            }
        }

        /// <summary>
        /// Null when nothing is selected or when the selected item is not a Periodo, because of the
        /// as-cast.
        /// </summary>
        public Periodo SelectPeriodo
        {
            get { return cmbPeriodo.SelectedItem as Periodo; }
        }

        /// <summary>
        /// Only effective after the constructor has bound the combo to AppData.Periodos.
        /// </summary>
        public int Periodo
        {
            // Selects the period whose id equals the value.
            set { this.cmbPeriodo.SelectedValue = value; }
        }

        /// <summary>
        /// Ticked: the dimension averages of the selected period are exported instead of the
        /// report cards.
        /// </summary>
        public bool ExportWithAverage
        {
            get { return this.chkPromedio.Checked; }
        }

        public IList<CursoMateria> SelectedCursoMaterias
        {
            get
            {
                // Ticked rows are returned in their current grid order; an empty list means no row
                // is ticked.
                List<CursoMateria> cursoMaterias = new List<CursoMateria>();
                foreach (GridRow gridRow in this.superGridControl.PrimaryGrid.Rows)
                {
                    // The cast assumes cell 0 always holds a bool; the rows built above and the
                    // select-all handler only ever put true or false there.
                    if ((bool)gridRow.Cells[0].Value)
                    {
                        // Every row added by CursoMaterias has a CursoMateria on Tag, so these
                        // entries come from the caller's own list.
                        cursoMaterias.Add(gridRow.Tag as CursoMateria);
                    }
                }
                return cursoMaterias;
            }
        }
        #endregion

        #region IBaseView

        /// <summary>
        /// Closing the form ends the ShowDialog call made in OpenView, which then returns to its
        /// caller.
        /// </summary>
        public void CloseView()
        {
            this.Close();
        }

        /// <summary>
        /// Blocks until the form closes, so AddFiles handlers and CloseView all run inside this
        /// call.
        /// </summary>
        public void OpenView()
        {
            this.ShowDialog();
        }

        /// <summary>
        /// The Hand icon shows the error (stop) symbol, and the dialog's title is the form's
        /// caption.
        /// </summary>
        public void MessageError(string message)
        {
            PowersoftMessageBox.Show(this, message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
        }

        public void Message()
        {
            // Answering No closes the dialog; answering Yes just returns and lets the caller carry
            // on with the export.
            if (PowersoftMessageBox.Show(this, "¿Está seguro de realizar la exportación?", this.Text, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.No)
            {
                this.CloseView();
            }
        }
        #endregion

        #region Inputs

        /// <summary>
        /// Closes without raising AddFiles, so no selection, period or averages choice is handed
        /// on.
        /// </summary>
        private void btnCancelar_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void btnAceptar_Click(object sender, System.EventArgs e)
        {
            // With no handler attached, Accept does nothing and the dialog stays open.
            if (AddFilesEvent != null)
                AddFilesEvent();
        }

        #endregion

        #region PowersoftForm

        private void superGridControl_BeginEdit(object sender, DevComponents.DotNetBar.SuperGrid.GridEditEventArgs e)
        {
            // Every cell edit but a tick's is cancelled, so the grid is read-only for typed input.
            e.Cancel = e.GridCell.ColumnIndex != 0;
        }

        #endregion

        private void superGridControl_RowsGrouped(object sender, DevComponents.DotNetBar.SuperGrid.GridEventArgs e)
        {
            // Groups are expanded right away so that grouping never hides rows from view.
            e.GridPanel.ExpandAll();
        }

        /// <summary>
        /// Wired to superGridControl.CellClick in InitializeComponent.
        /// </summary>
        private void grdMatriculasICSE_CellClick(object sender, DevComponents.DotNetBar.SuperGrid.GridCellClickEventArgs e)
        {
            // Clicking any cell in the checkbox column sets the select-all box to Indeterminate,
            // since the rows may no longer all match it.
            if (e.GridCell.ColumnIndex == 0)
            {
                // This is set even when the click leaves the tick unchanged; a later click on the
                // select-all box then moves it to Unchecked, which clears every row.
                checkBox1.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            }
        }

        private void checkBox1_Click(object sender, System.EventArgs e)
        {
            // Checked reflects the state after the click, so one click ticks or clears every row
            // to match it.
            if (checkBox1.Checked)
            {
                // Each row's tick is written one by one, so checkBox1 is left in the state the
                // click gave it.
                foreach (GridElement element in this.superGridControl.PrimaryGrid.Rows)
                {
                    ((GridRow)element).Cells[0].Value = true;
                }
            }
            else
            {
                foreach (GridElement element in this.superGridControl.PrimaryGrid.Rows)
                {
                    ((GridRow)element).Cells[0].Value = false;
                }
            }
        }
        #endregion

        #region Heredities

        /// <summary>
        /// The components container is released before the base form disposes its child controls.
        /// </summary>
        protected override void Dispose(System.Boolean disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Vista Diseñador

        /// <summary>
        /// Columns are added in the order selected, level, grade, area, head teacher; the object
        /// arrays built in CursoMaterias and the index-0 checks in the edit, click and selection
        /// code depend on this order. AutoGenerateColumns is off, so only these five columns
        /// appear. The check-box editor on colSelected supplies the tick that BeginEdit leaves
        /// editable, and the head-teacher column is always filled with an empty string.
        /// </summary>
        private void InitializeComponent()
        {
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements1 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements2 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements3 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements4 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements5 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            this.superGridControl = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.colSelected = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colNivel = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colArea = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colGrado = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colDocenteTitular = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.btnAceptar = new Powersoft.Controls.Toolkit.PowersoftButton();
            this.btnCancelar = new Powersoft.Controls.Toolkit.PowersoftButton();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.cmbPeriodo = new Powersoft.Controls.Toolkit.PowersoftComboBox();
            this.chkPromedio = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // superGridControl
            this.superGridControl.EnableFastScrolling = false;
            this.superGridControl.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.superGridControl.Location = new System.Drawing.Point(5, 5);
            this.superGridControl.Name = "superGridControl";
            this.superGridControl.PrimaryGrid.ActiveRowIndicatorStyle = DevComponents.DotNetBar.SuperGrid.ActiveRowIndicatorStyle.None;
            this.superGridControl.PrimaryGrid.AutoGenerateColumns = false;
            this.superGridControl.PrimaryGrid.Columns.Add(this.colSelected);
            this.superGridControl.PrimaryGrid.Columns.Add(this.colNivel);
            this.superGridControl.PrimaryGrid.Columns.Add(this.colGrado);
            this.superGridControl.PrimaryGrid.Columns.Add(this.colArea);
            this.superGridControl.PrimaryGrid.Columns.Add(this.colDocenteTitular);
            this.superGridControl.PrimaryGrid.ImmediateResize = true;
            this.superGridControl.PrimaryGrid.IndentGroups = false;
            this.superGridControl.PrimaryGrid.InitialActiveRow = DevComponents.DotNetBar.SuperGrid.RelativeRow.None;
            this.superGridControl.PrimaryGrid.InitialSelection = DevComponents.DotNetBar.SuperGrid.RelativeSelection.None;
            this.superGridControl.PrimaryGrid.ShowGroupExpand = false;
            this.superGridControl.PrimaryGrid.ShowRowHeaders = false;
            this.superGridControl.PrimaryGrid.SortLevel = DevComponents.DotNetBar.SuperGrid.SortLevel.Root | DevComponents.DotNetBar.SuperGrid.SortLevel.Expanded;
            this.superGridControl.Size = new System.Drawing.Size(861, 385);
            this.superGridControl.TabIndex = 1;
            this.superGridControl.Text = "superGridControl";
            this.superGridControl.CellClick += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridCellClickEventArgs>(this.grdMatriculasICSE_CellClick);
            this.superGridControl.BeginEdit += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(this.superGridControl_BeginEdit);
            this.superGridControl.RowsGrouped += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEventArgs>(this.superGridControl_RowsGrouped);
            // colSelected
            this.colSelected.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.colSelected.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridCheckBoxXEditControl);
            this.colSelected.HeaderText = "";
            this.colSelected.Name = "colSelected";
            selectedElements1.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.SelectedCells;
            this.colSelected.SelectedCells = selectedElements1;
            this.colSelected.Width = 40;
            // colNivel
            this.colNivel.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.colNivel.HeaderText = "Nivel";
            this.colNivel.Name = "colNivel";
            selectedElements2.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.SelectedCells;
            this.colNivel.SelectedCells = selectedElements2;
            // colArea
            this.colArea.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.colArea.HeaderText = "Área";
            this.colArea.Name = "colArea";
            selectedElements4.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.SelectedCells;
            this.colArea.SelectedCells = selectedElements4;
            this.colArea.Width = 450;
            // colGrado
            this.colGrado.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.colGrado.HeaderText = "Curso";
            this.colGrado.Name = "colGrado";
            selectedElements3.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.SelectedCells;
            this.colGrado.SelectedCells = selectedElements3;
            // colDocenteTitular
            this.colDocenteTitular.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.colDocenteTitular.HeaderText = "Docente Titular";
            this.colDocenteTitular.Name = "colDocenteTitular";
            selectedElements5.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.SelectedCells;
            this.colDocenteTitular.SelectedCells = selectedElements5;
            this.colDocenteTitular.Width = 150;
            // btnAceptar
            this.btnAceptar.Location = new System.Drawing.Point(700, 404);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(80, 25);
            this.btnAceptar.TabIndex = 9;
            this.btnAceptar.Values.Text = "ACEPTAR";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // btnCancelar
            this.btnCancelar.Location = new System.Drawing.Point(786, 404);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(80, 25);
            this.btnCancelar.TabIndex = 8;
            this.btnCancelar.Values.Text = "CANCELAR";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // checkBox1
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(5, 398);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(209, 17);
            this.checkBox1.TabIndex = 10;
            this.checkBox1.Text = "Seleccionar/Deseleccionar todo";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Click += new System.EventHandler(this.checkBox1_Click);
            // cmbPeriodo
            this.cmbPeriodo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPeriodo.DropDownWidth = 147;
            this.cmbPeriodo.Location = new System.Drawing.Point(249, 396);
            this.cmbPeriodo.Name = "cmbPeriodo";
            this.cmbPeriodo.Size = new System.Drawing.Size(147, 21);
            this.cmbPeriodo.TabIndex = 11;
            // chkPromedio
            this.chkPromedio.AutoSize = true;
            this.chkPromedio.Location = new System.Drawing.Point(5, 421);
            this.chkPromedio.Name = "chkPromedio";
            this.chkPromedio.Size = new System.Drawing.Size(209, 17);
            this.chkPromedio.TabIndex = 12;
            this.chkPromedio.Text = "Exportar promedios por dimensión";
            this.chkPromedio.UseVisualStyleBackColor = true;
            // ExportBoletinExcelView
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(874, 441);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.cmbPeriodo);
            this.Controls.Add(this.chkPromedio);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.superGridControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ExportBoletinExcelView";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Generar Boletín";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
