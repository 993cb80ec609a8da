/*
 * A modal WinForms dialog for choosing which courses get an attendance export, for which month,
 * and whether they go into one Excel file. The presenter hands itself over through SetController
 * and fills the grid through Cursos. It shows the form with OpenView. When Generar is pressed with
 * a month chosen, the presenter's ExportFilesExcel reads Selected, SelectMes and SingleFile back
 * from the view. A master checkbox ticks or clears every row, and any click in the check column
 * sets that box to indeterminate.
 */
#region

using DevComponents.DotNetBar.SuperGrid;
using Powersoft.Controls.Toolkit;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;

#endregion

namespace JALVIVIK.Presentation.Views
{
    /// <summary>
    /// Dialog driven by ExportAsistenciaExcelPIPresenter, which reads the ticked courses, the
    /// chosen month and the single-file flag.
    /// </summary>
    internal class ExportAsistenciaExcelPIView : PowersoftForm, IExportAsistenciaExcelPIView, IBaseView
    {
        /// <summary>
        /// Stays null until SetController runs, and btnGenerar_Click calls through it, so
        /// SetController must come before OpenView.
        /// </summary>
        private ExportAsistenciaExcelPIPresenter _presenter;
        private IContainer components;
        /// <summary>
        /// Column 0 holds each row's tick as a bool, and each row's Tag holds its Curso; Selected
        /// and chkMarcarTodo_Click both rely on this layout.
        /// </summary>
        private SuperGridControl superGridControlAsistencia;
        private PowersoftButton btnSalir;
        private PowersoftButton btnGenerar;
        /// <summary>
        /// Master box; its state follows clicks in the check column (CellClick) and drives every
        /// row's tick (Click).
        /// </summary>
        private CheckBox chkMarcarTodo;
        private GridColumn chkClm;
        private GridColumn nivelClm;
        private GridColumn cursoClm;
        private GridColumn rangoFechaClm;
        private GridColumn tipoAsistenciaClm;
        /// <summary>
        /// Bound in the constructor to AppData.Meses.
        /// </summary>
        private PowersoftComboBox cmbMes;
        private CheckBox chkSingleFile;

        public ExportAsistenciaExcelPIView()
        {
            // Must run first so that cmbMes exists before it is data-bound below.
            InitializeComponent();

            // ValueMember "Id" makes SelectedValue the month's Id, so the Mes setter selects a
            // month by Id.
            cmbMes.DataSource = AppData.Meses;
            cmbMes.ValueMember = "Id";
            cmbMes.DisplayMember = "Descripcion";
        }

        /// <summary>
        /// Two-way pass-through to chkSingleFile, so the presenter can preset the flag and read it
        /// later.
        /// </summary>
        public bool SingleFile
        {
            get { return chkSingleFile.Checked; }
            set { chkSingleFile.Checked = value; }
        }

        /// <summary>
        /// Write-only, so the month is read back through SelectMes.
        /// </summary>
        public int Mes
        {
            set { cmbMes.SelectedValue = value; }
        }

        /// <summary>
        /// Null when no month is selected or the selected item is not a Mes.
        /// </summary>
        public Mes SelectMes => cmbMes.SelectedItem as Mes;
        /// <summary>
        /// Rows are appended, not replaced. Secondary courses ("S"), which have no month tables,
        /// are never listed. Each row starts unticked, and its Tag holds the Curso so Selected can
        /// return it.
        /// </summary>
        public IList<Curso> Cursos
        {
            set
            {
                foreach (Curso item in value)
                {
                    if (item.nivel.abreviatura != "S")
                    {
                        // Cell values fill the columns in order: tick (false), level abbreviation,
                        // the course's ToString(), "N/A" and an empty string.
                        GridRow row = new GridRow(false, item.nivel.abreviatura, item.ToString(), "N/A", string.Empty)
                        {
                            Tag = item
                        };
                        superGridControlAsistencia.PrimaryGrid.Rows.Add(row);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the check column (cell 0) in grid row order. Returns an empty list when nothing is
        /// ticked.
        /// </summary>
        public IList<Curso> Selected
        {
            get
            {
                List<Curso> list = new List<Curso>();
                foreach (GridRow row in superGridControlAsistencia.PrimaryGrid.Rows)
                {
                    // The unboxing cast needs a bool in cell 0, which holds for rows added by
                    // Cursos and for values written by chkMarcarTodo_Click.
                    if ((bool)row.Cells[0].Value)
                    {
                        // Yields the Curso stored as the row's Tag by the Cursos setter.
                        list.Add(row.Tag as Curso);
                    }
                }
                return list;
            }
        }

        public void SetController(ExportAsistenciaExcelPIPresenter presenter)
        {
            _presenter = presenter;
        }

        public void CloseView()
        {
            Close();
        }

        public void OpenView()
        {
            // ShowDialog blocks, so OpenView returns only after the dialog has closed.
            ShowDialog();
        }

        public void MessageError(string message)
        {
            PowersoftMessageBox.Show(this, message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Asks for confirmation and closes the form only on Yes; on No it stays open.
        /// </summary>
        public void Message()
        {
            if (PowersoftMessageBox.Show(this, "¿Seguro que desea cerrar el formulario?", "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                CloseView();
            }
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            // Closes at once, without the confirmation that Message asks for.
            Close();
        }

        private void btnGenerar_Click(object sender, EventArgs e)
        {
            // A month is required before the presenter is asked to export.
            if(cmbMes.SelectedValue == null)
            {
                PowersoftMessageBox.Show(this, "Debe seleccionar el mes", "Verificar", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Passes no arguments; the presenter pulls the ticked courses, month and flag from
            // this view itself.
            _presenter.ExportFilesExcel();
        }



        private void superGridControlAsistencia_BeginEdit(object sender, GridEditEventArgs e)
        {
            // Cancels every in-place edit but a tick's, so the grid stays read-only to typing.
            e.Cancel = e.GridCell.ColumnIndex != 0;
        }

        private void superGridControlAsistencia_RowsGrouped(object sender, GridEventArgs e)
        {
            // Groups are expanded after grouping because the expand buttons are hidden
            // (ShowGroupExpand is false).
            e.GridPanel.ExpandAll();
        }

        private void superGridControlAsistencia_CellClick(object sender, GridCellClickEventArgs e)
        {
            if (e.GridCell.ColumnIndex == 0)
            {
                // A click in the check column can make the rows no longer all alike, so the master
                // box shows the indeterminate state.
                chkMarcarTodo.CheckState = CheckState.Indeterminate;
            }
        }

        /// <summary>
        /// Copies the master box's state to every row's check cell.
        /// </summary>
        private void chkMarcarTodo_Click(object sender, EventArgs e)
        {
            // Click fires after the box has toggled, and Checked is true for both Checked and
            // Indeterminate. A two-state box clicked while indeterminate becomes Unchecked.
            // Example: after a row tick sets the indeterminate state, the next click on the master
            // box clears every row.
            if (chkMarcarTodo.Checked)
            {
                foreach (GridRow row in superGridControlAsistencia.PrimaryGrid.Rows)
                {
                    row.Cells[0].Value = true;
                }
            }
            else
            {
                foreach (GridRow row in superGridControlAsistencia.PrimaryGrid.Rows)
                {
                    row.Cells[0].Value = false;
                }
            }
        }

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, if there is one, before the base form releases its
            // own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            SelectedElements selectedElements1 = new SelectedElements();
            SelectedElements selectedElements2 = new SelectedElements();
            SelectedElements selectedElements3 = new SelectedElements();
            SelectedElements selectedElements4 = new SelectedElements();
            SelectedElements selectedElements5 = new SelectedElements();
            superGridControlAsistencia = new SuperGridControl();
            chkClm = new GridColumn();
            nivelClm = new GridColumn();
            cursoClm = new GridColumn();
            rangoFechaClm = new GridColumn();
            tipoAsistenciaClm = new GridColumn();
            btnSalir = new PowersoftButton();
            btnGenerar = new PowersoftButton();
            chkMarcarTodo = new CheckBox();
            cmbMes = new PowersoftComboBox();
            chkSingleFile = new CheckBox();
            ((System.ComponentModel.ISupportInitialize)cmbMes).BeginInit();
            SuspendLayout();
            superGridControlAsistencia.EnableFastScrolling = false;
            superGridControlAsistencia.FilterExprColors.SysFunction = Color.DarkRed;
            superGridControlAsistencia.Location = new Point(5, 5);
            superGridControlAsistencia.Name = "superGridControlAsistencia";
            superGridControlAsistencia.PrimaryGrid.ActiveRowIndicatorStyle = DevComponents.DotNetBar.SuperGrid.ActiveRowIndicatorStyle.None;
            superGridControlAsistencia.PrimaryGrid.AutoGenerateColumns = false;
            superGridControlAsistencia.PrimaryGrid.Columns.Add(chkClm);
            superGridControlAsistencia.PrimaryGrid.Columns.Add(nivelClm);
            superGridControlAsistencia.PrimaryGrid.Columns.Add(cursoClm);
            superGridControlAsistencia.PrimaryGrid.Columns.Add(rangoFechaClm);
            superGridControlAsistencia.PrimaryGrid.Columns.Add(tipoAsistenciaClm);
            superGridControlAsistencia.PrimaryGrid.ImmediateResize = true;
            superGridControlAsistencia.PrimaryGrid.IndentGroups = false;
            superGridControlAsistencia.PrimaryGrid.InitialActiveRow = DevComponents.DotNetBar.SuperGrid.RelativeRow.None;
            superGridControlAsistencia.PrimaryGrid.InitialSelection = DevComponents.DotNetBar.SuperGrid.RelativeSelection.None;
            superGridControlAsistencia.PrimaryGrid.ShowGroupExpand = false;
            superGridControlAsistencia.PrimaryGrid.ShowRowHeaders = false;
            superGridControlAsistencia.PrimaryGrid.SortLevel = DevComponents.DotNetBar.SuperGrid.SortLevel.All;
            superGridControlAsistencia.Size = new Size(861, 385);
            superGridControlAsistencia.TabIndex = 1;
            superGridControlAsistencia.Text = "superGridControl1";
            superGridControlAsistencia.CellClick += new EventHandler<GridCellClickEventArgs>(superGridControlAsistencia_CellClick);
            superGridControlAsistencia.BeginEdit += new EventHandler<GridEditEventArgs>(superGridControlAsistencia_BeginEdit);
            superGridControlAsistencia.RowsGrouped += new EventHandler<GridEventArgs>(superGridControlAsistencia_RowsGrouped);
            chkClm.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            chkClm.EditorType = typeof(GridCheckBoxXEditControl);
            chkClm.HeaderText = "...";
            chkClm.Name = "chkClm";
            selectedElements1.ElementType = SelectedElementType.SelectedCells;
            chkClm.SelectedCells = selectedElements1;
            chkClm.Width = 40;
            nivelClm.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            nivelClm.HeaderText = "Nivel";
            nivelClm.Name = "nivelClm";
            selectedElements2.ElementType = SelectedElementType.SelectedCells;
            nivelClm.SelectedCells = selectedElements2;
            cursoClm.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            cursoClm.HeaderText = "Id";
            cursoClm.Name = "cursoClm";
            selectedElements3.ElementType = SelectedElementType.SelectedCells;
            cursoClm.SelectedCells = selectedElements3;
            rangoFechaClm.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            rangoFechaClm.HeaderText = "Curso";
            rangoFechaClm.Name = "rangoFechaClm";
            selectedElements4.ElementType = SelectedElementType.SelectedCells;
            rangoFechaClm.SelectedCells = selectedElements4;
            rangoFechaClm.Width = 450;
            tipoAsistenciaClm.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            tipoAsistenciaClm.HeaderText = "Hora/Día";
            tipoAsistenciaClm.Name = "tipoAsistenciaClm";
            selectedElements5.ElementType = SelectedElementType.SelectedCells;
            tipoAsistenciaClm.SelectedCells = selectedElements5;
            tipoAsistenciaClm.Width = 150;
            btnSalir.Location = new Point(700, 404);
            btnSalir.Name = "btnSalir";
            btnSalir.Size = new Size(80, 25);
            btnSalir.TabIndex = 9;
            btnSalir.Values.Text = "Salir";
            btnSalir.Click += new EventHandler(btnSalir_Click);
            btnGenerar.Location = new Point(786, 404);
            btnGenerar.Name = "btnGenerar";
            btnGenerar.Size = new Size(80, 25);
            btnGenerar.TabIndex = 8;
            btnGenerar.Values.Text = "Generar";
            btnGenerar.Click += new EventHandler(btnGenerar_Click);
            chkMarcarTodo.AutoSize = true;
            chkMarcarTodo.Location = new Point(5, 398);
            chkMarcarTodo.Name = "chkMarcarTodo";
            chkMarcarTodo.Size = new Size(209, 17);
            chkMarcarTodo.TabIndex = 10;
            chkMarcarTodo.Text = "Todos los cursos / Todos los meses";
            chkMarcarTodo.UseVisualStyleBackColor = true;
            chkMarcarTodo.Click += new EventHandler(chkMarcarTodo_Click);
            cmbMes.DropDownWidth = 147;
            cmbMes.Location = new Point(220, 396);
            cmbMes.Name = "cmbMes";
            cmbMes.Size = new Size(147, 21);
            cmbMes.TabIndex = 12;
            chkSingleFile.AutoSize = true;
            chkSingleFile.Location = new Point(5, 421);
            chkSingleFile.Name = "chkSingleFile";
            chkSingleFile.Size = new Size(184, 17);
            chkSingleFile.TabIndex = 13;
            chkSingleFile.Text = "Todos los cursos en un solo archivo";
            chkSingleFile.UseVisualStyleBackColor = true;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(874, 441);
            Controls.Add(chkSingleFile);
            Controls.Add(cmbMes);
            Controls.Add(chkMarcarTodo);
            Controls.Add(btnSalir);
            Controls.Add(btnGenerar);
            Controls.Add(superGridControlAsistencia);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "ExportAsistenciaExcelPIView";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Generar asistencia.";
            ((System.ComponentModel.ISupportInitialize)cmbMes).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

    }
}
