/*
 * Modal dialog where the user ticks course-subject rows in a grid, picks a grading period and a
 * single-file option, then starts an Excel export through the presenter. The presenter attaches
 * itself with SetController, fills the grid through CursoMaterias, and later reads Selected,
 * SelectPeriodo and SingleFile before calling Message, MessageError or CloseView. The Export
 * button checks that a period is chosen before handing control to the presenter, so SetController
 * must be called before the user can click it. Only the tick column is editable, and a master
 * checkbox sets or clears every tick at once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using Powersoft.Controls.Toolkit;

namespace JALVIVIK.Presentation.Views
{
    internal class ExportCalificacionExcelView : PowersoftForm
                                            , IExportCalificacionExcelView
    {
        /// <summary>
        /// Set only through SetController and used only by the Export click handler.
        /// </summary>
        private ExportCalificacionExcelPresenter controller;

        private System.ComponentModel.IContainer components = null;
        private SuperGridControl g_calificaciones;
        private PowersoftButton btnExportar;
        private PowersoftButton btn_Cancel;
        private CheckBox chbCheck_Uncheck;
        /// <summary>
        /// Grid column 0, edited with a checkbox; Selected, BeginEdit, CellClick and the master
        /// checkbox all rely on this index.
        /// </summary>
        private GridColumn colSeleccion;
        private GridColumn colNivel;
        private GridColumn colCurso;
        private GridColumn colArea;
        private GridColumn colEstado;
        private PowersoftComboBox cbo_Periodo;
        private CheckBox chbSingleFile;

        #region Constructores

        public ExportCalificacionExcelView()
        {
            // Must run first, because the combo box used below does not exist until it is created
            // here.
            InitializeComponent();
            // The data source holds Periodo items. Setting Periodo matches on id, and the text
            // shows descripcion.
            cbo_Periodo.DataSource = AppData.Periodos;
            cbo_Periodo.ValueMember = "id";
            cbo_Periodo.DisplayMember = "descripcion";
        }

        #endregion

        #region IExportCalificacionExcelView Members

        public bool SingleFile
        {
            // Passes straight through to the checkbox; the view keeps no copy of this value.
            get { return chbSingleFile.Checked; }
            set { chbSingleFile.Checked = value; }
        }

        public int Periodo
        {
            // The value must equal some item's id for the combo to select it.
            set { cbo_Periodo.SelectedValue = value; }
        }

        /// <summary>
        /// Read by the presenter in place of the write-only Periodo property.
        /// </summary>
        public Periodo SelectPeriodo
        {
            // Null when nothing is selected.
            get { return cbo_Periodo.SelectedItem as Periodo; }
        }

        public void SetController(ExportCalificacionExcelPresenter presenter)
        {
            // The view only stores this reference and calls back into it when Export is clicked.
            controller = presenter;
        }

        public IList<CursoMateria> CursoMaterias
        {
            // Adds rows to those already in the grid and never clears it. Each row keeps its
            // CursoMateria in Tag, which Selected reads back.
            set
            {
                foreach (var item in value)
                {
                    GridRow row;
                    // Rows for level "2P" show "SUP" in the area column instead of the subject's
                    // area. Either way the course column is grade and parallel joined by a space,
                    // e.g. "8 A".
                    if (item.curso.nivel.abreviatura.Equals("2P"))
                    {
                        // Column order is tick (unticked), level abbreviation, course, area and an
                        // empty state cell, matching the five columns added in
                        // InitializeComponent.
                        row = new GridRow(new object[] { false, item.curso.nivel.abreviatura, item.curso.grado + " " + item.curso.paralelo, "SUP", string.Empty });
                    }
                    else
                    {
                        row = new GridRow(new object[] { false, item.curso.nivel.abreviatura, item.curso.grado + " " + item.curso.paralelo, item.materia.area, string.Empty });
                    }

                    // The row is always built, but it is added only if no existing row's Tag
                    // equals this item by object.Equals. This means calling the setter again with
                    // the same items adds nothing, while new items are appended. Each check scans
                    // every row.
                    if (!g_calificaciones.PrimaryGrid.Rows.Cast<GridRow>()
                        .Any(x => Equals(x.Tag, item)))
                    {
                        row.Tag = item;
                        g_calificaciones.PrimaryGrid.Rows.Add(row);
                    }
                }
            }
        }

        public IList<CursoMateria> Selected
        {
            // Returns the ticked rows' items in grid order, or an empty list when none are ticked.
            get
            {
                var ret = new List<CursoMateria>();

                foreach (GridRow row in g_calificaciones.PrimaryGrid.Rows)
                {
                    // Column 0 must hold a bool in every row. Rows are built with false there, and
                    // the unboxing cast throws if anything else ends up in it.
                    if ((bool)row.Cells[0].Value)
                    {
                        // Tag is set on every row added at the add step above, so this cast yields
                        // the stored item.
                        ret.Add(row.Tag as CursoMateria);
                    }
                }

                return ret;
            }
        }

        public void CloseView()
        {
            // Closing a form shown with ShowDialog ends that call in OpenView.
            Close();
        }

        public void OpenView()
        {
            // Blocks the caller until the dialog is closed by Cancel, CloseView or the window's
            // close box.
            ShowDialog();
        }

        public void MessageError(string message)
        {
            // Modal over this dialog and shows only an OK button, so the caller continues after
            // the user dismisses it.
            PowersoftMessageBox.Show(this, message, "Mensaje", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        public void Message()
        {
            // Answering Yes keeps the dialog open with its ticks and period unchanged. Only No
            // closes it.
            if (PowersoftMessageBox.Show(this, "¿Desea exportar mas archivos?", "Mensaje",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                this.CloseView();
            }
        }

        #endregion
     
        #region events
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // Closes without calling the presenter, so nothing is exported.
            Close();
        }

        //procesar
        private void btnExportar_Click(object sender, EventArgs e)
        {
            // SelectedValue is null when no period is chosen or AppData.Periodos is empty. Export
            // stops here before the presenter runs.
            if (cbo_Periodo.SelectedValue == null)
            {
                PowersoftMessageBox.Show(this, "Seleccione un periodo de calificaciones.", "Alerta", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The presenter does the export and then reports back through Message or MessageError.
            controller.ExportFilesExcel();
        }

        private void g_calificaciones_BeginEdit(object sender, GridEditEventArgs e)
        {
            // Cancelling for every column except 0 makes level, course, area and state read-only
            // while the tick stays editable.
            e.Cancel = e.GridCell.ColumnIndex != 0;
        }

        private void g_calificaciones_RowsGrouped(object sender, GridEventArgs e)
        {
            // ShowGroupExpand is false, so groups have no expander for the user. They are expanded
            // here so that grouped rows stay visible.
            e.GridPanel.ExpandAll();
        }

        private void g_calificaciones_CellClick(object sender, GridCellClickEventArgs e)
        {
            if (e.GridCell.ColumnIndex == 0)
            {
                // Once a single row is toggled, the rows may no longer all share one state, so the
                // master box shows indeterminate rather than checked or cleared.
                chbCheck_Uncheck.CheckState = CheckState.Indeterminate;
            }

        }

        /// <summary>
        /// By the time this runs, the click has already changed the box. Checked reads true for
        /// both Checked and Indeterminate, so any state other than Unchecked ticks every row.
        /// </summary>
        private void chbCheck_Uncheck_Click(object sender, EventArgs e)
        {
            if (chbCheck_Uncheck.Checked)
            {
                foreach (GridRow row in g_calificaciones.PrimaryGrid.Rows)
                {
                    // Writes a bool, which keeps column 0 unboxable in Selected.
                    row.Cells[0].Value = true;
                }
            }else
            {
                foreach (GridRow row in g_calificaciones.PrimaryGrid.Rows)
                {
                    row.Cells[0].Value = false;
                }
            }

        }

        #endregion

        /// <summary>
        /// Disposes the designer container when disposing managed resources, then lets the base
        /// form release its own.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and lays them out. The column Add order fixes each column's index,
        /// and the tick column must stay first.
        /// </summary>
        private void InitializeComponent()
        {
            SelectedElements selectedElements1 = new SelectedElements();
            SelectedElements selectedElements2 = new SelectedElements();
            SelectedElements selectedElements3 = new SelectedElements();
            SelectedElements selectedElements4 = new SelectedElements();
            SelectedElements selectedElements5 = new SelectedElements();
            this.g_calificaciones = new SuperGridControl();
            this.colSeleccion = new GridColumn();
            this.colNivel = new GridColumn();
            this.colCurso = new GridColumn();
            this.colArea = new GridColumn();
            this.colEstado = new GridColumn();
            this.btnExportar = new PowersoftButton();
            this.btn_Cancel = new PowersoftButton();
            this.chbCheck_Uncheck = new CheckBox();
            this.cbo_Periodo = new PowersoftComboBox();
            this.chbSingleFile = new CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_Periodo)).BeginInit();
            this.SuspendLayout();
            // 
            // g_calificaciones
            // 
            this.g_calificaciones.EnableFastScrolling = false;
            this.g_calificaciones.FilterExprColors.SysFunction = Color.DarkRed;
            this.g_calificaciones.Location = new Point(5, 5);
            this.g_calificaciones.Name = "g_calificaciones";
            this.g_calificaciones.PrimaryGrid.ActiveRowIndicatorStyle = ActiveRowIndicatorStyle.None;
            this.g_calificaciones.PrimaryGrid.AutoGenerateColumns = false;
            this.g_calificaciones.PrimaryGrid.Columns.Add(this.colSeleccion);
            this.g_calificaciones.PrimaryGrid.Columns.Add(this.colNivel);
            this.g_calificaciones.PrimaryGrid.Columns.Add(this.colCurso);
            this.g_calificaciones.PrimaryGrid.Columns.Add(this.colArea);
            this.g_calificaciones.PrimaryGrid.Columns.Add(this.colEstado);
            this.g_calificaciones.PrimaryGrid.ImmediateResize = true;
            this.g_calificaciones.PrimaryGrid.IndentGroups = false;
            this.g_calificaciones.PrimaryGrid.InitialActiveRow = RelativeRow.None;
            this.g_calificaciones.PrimaryGrid.InitialSelection = RelativeSelection.None;
            this.g_calificaciones.PrimaryGrid.ShowGroupExpand = false;
            this.g_calificaciones.PrimaryGrid.ShowRowHeaders = false;
            this.g_calificaciones.PrimaryGrid.SortLevel = SortLevel.Root | SortLevel.Expanded;
            this.g_calificaciones.Size = new Size(861, 385);
            this.g_calificaciones.TabIndex = 1;
            this.g_calificaciones.Text = "";
            this.g_calificaciones.CellClick += new EventHandler<GridCellClickEventArgs>(this.g_calificaciones_CellClick);
            this.g_calificaciones.BeginEdit += new EventHandler<GridEditEventArgs>(this.g_calificaciones_BeginEdit);
            this.g_calificaciones.RowsGrouped += new EventHandler<GridEventArgs>(this.g_calificaciones_RowsGrouped);
            // 
            // colSeleccion
            // 
            this.colSeleccion.CellStyles.Default.Alignment = Alignment.MiddleCenter;
            this.colSeleccion.EditorType = typeof(GridCheckBoxXEditControl);
            this.colSeleccion.HeaderText = "";
            this.colSeleccion.Name = "colSeleccion";
            selectedElements1.ElementType = SelectedElementType.SelectedCells;
            this.colSeleccion.SelectedCells = selectedElements1;
            this.colSeleccion.Width = 40;
            // 
            // colNivel
            // 
            this.colNivel.CellStyles.Default.Alignment = Alignment.MiddleLeft;
            this.colNivel.HeaderText = "";
            this.colNivel.Name = "colNivel";
            selectedElements2.ElementType = SelectedElementType.SelectedCells;
            this.colNivel.SelectedCells = selectedElements2;
            // 
            // colCurso
            // 
            this.colCurso.CellStyles.Default.Alignment = Alignment.MiddleLeft;
            this.colCurso.HeaderText = "";
            this.colCurso.Name = "colCurso";
            selectedElements3.ElementType = SelectedElementType.SelectedCells;
            this.colCurso.SelectedCells = selectedElements3;
            // 
            // colArea
            // 
            this.colArea.CellStyles.Default.Alignment = Alignment.MiddleLeft;
            this.colArea.HeaderText = "";
            this.colArea.Name = "colArea";
            selectedElements4.ElementType = SelectedElementType.SelectedCells;
            this.colArea.SelectedCells = selectedElements4;
            this.colArea.Width = 450;
            // 
            // colEstado
            // 
            this.colEstado.CellStyles.Default.Alignment = Alignment.MiddleLeft;
            this.colEstado.HeaderText = "";
            this.colEstado.Name = "colEstado";
            selectedElements5.ElementType = SelectedElementType.SelectedCells;
            this.colEstado.SelectedCells = selectedElements5;
            this.colEstado.Width = 150;
            // 
            // btnExportar
            // 
            this.btnExportar.Location = new Point(700, 404);
            this.btnExportar.Name = "btnExportar";
            this.btnExportar.Size = new Size(80, 25);
            this.btnExportar.TabIndex = 9;
            this.btnExportar.Values.Text = "";
            this.btnExportar.Click += new EventHandler(this.btnExportar_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new Point(786, 404);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new Size(80, 25);
            this.btn_Cancel.TabIndex = 8;
            this.btn_Cancel.Values.Text = "";
            this.btn_Cancel.Click += new EventHandler(this.btn_Cancel_Click);
            // 
            // chbCheck_Uncheck
            // 
            this.chbCheck_Uncheck.AutoSize = true;
            this.chbCheck_Uncheck.Location = new Point(5, 398);
            this.chbCheck_Uncheck.Name = "chbCheck_Uncheck";
            this.chbCheck_Uncheck.Size = new Size(209, 17);
            this.chbCheck_Uncheck.TabIndex = 10;
            this.chbCheck_Uncheck.Text = "";
            this.chbCheck_Uncheck.UseVisualStyleBackColor = true;
            this.chbCheck_Uncheck.Click += new EventHandler(this.chbCheck_Uncheck_Click);
            // 
            // cbo_Periodo
            // 
            this.cbo_Periodo.DropDownWidth = 147;
            this.cbo_Periodo.Location = new Point(220, 396);
            this.cbo_Periodo.Name = "cbo_Periodo";
            this.cbo_Periodo.Size = new Size(147, 21);
            this.cbo_Periodo.TabIndex = 12;
            // 
            // chbSingleFile
            // 
            this.chbSingleFile.AutoSize = true;
            this.chbSingleFile.Location = new Point(5, 421);
            this.chbSingleFile.Name = "chbSingleFile";
            this.chbSingleFile.Size = new Size(184, 17);
            this.chbSingleFile.TabIndex = 13;
            this.chbSingleFile.Text = "";
            this.chbSingleFile.UseVisualStyleBackColor = true;
            // 
            // ExportCalificacionExcelView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(874, 441);
            this.Controls.Add(this.chbSingleFile);
            this.Controls.Add(this.cbo_Periodo);
            this.Controls.Add(this.chbCheck_Uncheck);
            this.Controls.Add(this.btnExportar);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.g_calificaciones);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "ExportCalificacionExcelView";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "";
            ((System.ComponentModel.ISupportInitialize)(this.cbo_Periodo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
