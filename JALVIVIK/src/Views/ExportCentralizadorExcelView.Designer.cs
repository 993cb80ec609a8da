namespace JALVIVIK.Presentation.Views
{
    partial class ExportCentralizadorExcelView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements1 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements2 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements3 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements4 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements5 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            this.gridCategorias = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.colSeleccion = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colNivel = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colCurso = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colEstado = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colMensaje = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.btSave = new Powersoft.Controls.Toolkit.PowersoftButton();
            this.btCancel = new Powersoft.Controls.Toolkit.PowersoftButton();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.cmbPeriodo = new Powersoft.Controls.Toolkit.PowersoftComboBox();
            this.chkSingleFile = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPeriodo)).BeginInit();
            this.SuspendLayout();
            // 
            // gridCategorias
            // 
            this.gridCategorias.EnableFastScrolling = false;
            this.gridCategorias.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.gridCategorias.Location = new System.Drawing.Point(5, 5);
            this.gridCategorias.Name = "gridCategorias";
            this.gridCategorias.PrimaryGrid.ActiveRowIndicatorStyle = DevComponents.DotNetBar.SuperGrid.ActiveRowIndicatorStyle.None;
            this.gridCategorias.PrimaryGrid.AutoGenerateColumns = false;
            this.gridCategorias.PrimaryGrid.Columns.Add(this.colSeleccion);
            this.gridCategorias.PrimaryGrid.Columns.Add(this.colNivel);
            this.gridCategorias.PrimaryGrid.Columns.Add(this.colCurso);
            this.gridCategorias.PrimaryGrid.Columns.Add(this.colEstado);
            this.gridCategorias.PrimaryGrid.Columns.Add(this.colMensaje);
            this.gridCategorias.PrimaryGrid.ImmediateResize = true;
            this.gridCategorias.PrimaryGrid.IndentGroups = false;
            this.gridCategorias.PrimaryGrid.InitialActiveRow = DevComponents.DotNetBar.SuperGrid.RelativeRow.None;
            this.gridCategorias.PrimaryGrid.InitialSelection = DevComponents.DotNetBar.SuperGrid.RelativeSelection.None;
            this.gridCategorias.PrimaryGrid.ShowGroupExpand = false;
            this.gridCategorias.PrimaryGrid.ShowRowHeaders = false;
            this.gridCategorias.PrimaryGrid.SortLevel = DevComponents.DotNetBar.SuperGrid.SortLevel.All;
            this.gridCategorias.Size = new System.Drawing.Size(861, 385);
            this.gridCategorias.TabIndex = 1;
            this.gridCategorias.Text = "";
            this.gridCategorias.CellClick += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridCellClickEventArgs>(this.PrimaryGrid_CellClick);
            this.gridCategorias.BeginEdit += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(this.gridCategorias_BeginEdit);
            this.gridCategorias.RowsGrouped += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEventArgs>(this.gridCategorias_RowsGrouped);
            // 
            // colSeleccion
            // 
            this.colSeleccion.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.colSeleccion.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridCheckBoxXEditControl);
            this.colSeleccion.HeaderText = "";
            this.colSeleccion.Name = "colSeleccion";
            selectedElements1.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.SelectedCells;
            this.colSeleccion.SelectedCells = selectedElements1;
            this.colSeleccion.Width = 40;
            // 
            // colNivel
            // 
            this.colNivel.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.colNivel.HeaderText = "Nivel";
            this.colNivel.Name = "colNivel";
            selectedElements2.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.SelectedCells;
            this.colNivel.SelectedCells = selectedElements2;
            this.colNivel.Width = 150;
            // 
            // colCurso
            // 
            this.colCurso.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.colCurso.HeaderText = "Curso";
            this.colCurso.Name = "colCurso";
            selectedElements3.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.SelectedCells;
            this.colCurso.SelectedCells = selectedElements3;
            this.colCurso.Width = 150;
            // 
            // colEstado
            // 
            this.colEstado.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.colEstado.HeaderText = "Estado";
            this.colEstado.Name = "colEstado";
            selectedElements4.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.SelectedCells;
            this.colEstado.SelectedCells = selectedElements4;
            this.colEstado.Width = 300;
            // 
            // colMensaje
            // 
            this.colMensaje.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.colMensaje.HeaderText = "Mensaje";
            this.colMensaje.Name = "colMensaje";
            selectedElements5.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.SelectedCells;
            this.colMensaje.SelectedCells = selectedElements5;
            this.colMensaje.Width = 200;
            // 
            // btSave
            // 
            this.btSave.Location = new System.Drawing.Point(700, 404);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(80, 25);
            this.btSave.TabIndex = 9;
            this.btSave.Values.Text = "Exportar";
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(786, 404);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(80, 25);
            this.btCancel.TabIndex = 8;
            this.btCancel.Values.Text = "Cancelar";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new System.Drawing.Point(5, 398);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(209, 17);
            this.chkAll.TabIndex = 10;
            this.chkAll.Text = "Seleccionar todos";
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.Click += new System.EventHandler(this.chkAll_Click);
            // 
            // cmbPeriodo
            // 
            this.cmbPeriodo.DropDownWidth = 147;
            this.cmbPeriodo.Location = new System.Drawing.Point(249, 396);
            this.cmbPeriodo.Name = "cmbPeriodo";
            this.cmbPeriodo.Size = new System.Drawing.Size(147, 21);
            this.cmbPeriodo.TabIndex = 11;
            // 
            // chkSingleFile
            // 
            this.chkSingleFile.AutoSize = true;
            this.chkSingleFile.Location = new System.Drawing.Point(5, 421);
            this.chkSingleFile.Name = "chkSingleFile";
            this.chkSingleFile.Size = new System.Drawing.Size(184, 17);
            this.chkSingleFile.TabIndex = 13;
            this.chkSingleFile.Text = "Exportar en un solo archivo";
            this.chkSingleFile.UseVisualStyleBackColor = true;
            // 
            // ExportCentralizadorExcelView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(872, 441);
            this.Controls.Add(this.chkSingleFile);
            this.Controls.Add(this.cmbPeriodo);
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.btSave);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.gridCategorias);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ExportCentralizadorExcelView";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Exportar Centralizador Excel";
            ((System.ComponentModel.ISupportInitialize)(this.cmbPeriodo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevComponents.DotNetBar.SuperGrid.SuperGridControl gridCategorias;
        private Powersoft.Controls.Toolkit.PowersoftButton btSave;
        private Powersoft.Controls.Toolkit.PowersoftButton btCancel;
        private System.Windows.Forms.CheckBox chkAll;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colSeleccion;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colNivel;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colCurso;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colEstado;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colMensaje;
        private Powersoft.Controls.Toolkit.PowersoftComboBox cmbPeriodo;
        private System.Windows.Forms.CheckBox chkSingleFile;
    }
}
