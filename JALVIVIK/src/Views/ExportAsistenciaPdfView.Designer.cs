namespace JALVIVIK.Presentation.Views
{
    internal partial class ExportAsistenciaPdfView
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

        private void InitializeComponent()
        {
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements1 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements2 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements3 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements4 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements5 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            this.grid_data = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.colCheck = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colNivel = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colCurso = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colArea = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colPdf = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this._btn_export = new Powersoft.Controls.Toolkit.PowersoftButton();
            this._btn_cancelar = new Powersoft.Controls.Toolkit.PowersoftButton();
            this.chk_all = new System.Windows.Forms.CheckBox();
            this.cmb_periodo = new Powersoft.Controls.Toolkit.PowersoftComboBox();
            this.chk_single = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_periodo)).BeginInit();
            this.SuspendLayout();
            // 
            // grid_data
            // 
            this.grid_data.EnableFastScrolling = false;
            this.grid_data.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.grid_data.Location = new System.Drawing.Point(5, 5);
            this.grid_data.Name = "grid_data";
            this.grid_data.PrimaryGrid.ActiveRowIndicatorStyle = DevComponents.DotNetBar.SuperGrid.ActiveRowIndicatorStyle.None;
            this.grid_data.PrimaryGrid.AutoGenerateColumns = false;
            this.grid_data.PrimaryGrid.Columns.Add(this.colCheck);
            this.grid_data.PrimaryGrid.Columns.Add(this.colNivel);
            this.grid_data.PrimaryGrid.Columns.Add(this.colCurso);
            this.grid_data.PrimaryGrid.Columns.Add(this.colArea);
            this.grid_data.PrimaryGrid.Columns.Add(this.colPdf);
            this.grid_data.PrimaryGrid.ImmediateResize = true;
            this.grid_data.PrimaryGrid.IndentGroups = false;
            this.grid_data.PrimaryGrid.InitialActiveRow = DevComponents.DotNetBar.SuperGrid.RelativeRow.None;
            this.grid_data.PrimaryGrid.InitialSelection = DevComponents.DotNetBar.SuperGrid.RelativeSelection.None;
            this.grid_data.PrimaryGrid.ShowGroupExpand = false;
            this.grid_data.PrimaryGrid.ShowRowHeaders = false;
            this.grid_data.PrimaryGrid.SortLevel = DevComponents.DotNetBar.SuperGrid.SortLevel.Root | DevComponents.DotNetBar.SuperGrid.SortLevel.Expanded;
            this.grid_data.Size = new System.Drawing.Size(861, 385);
            this.grid_data.TabIndex = 1;
            this.grid_data.Text = "";
            this.grid_data.CellClick += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridCellClickEventArgs>(this.grid_data_CellClick);
            this.grid_data.CellDoubleClick += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridCellDoubleClickEventArgs>(this.grid_data_CellDoubleClick);
            this.grid_data.BeginEdit += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(this.grid_data_BeginEdit);
            this.grid_data.RowsGrouped += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEventArgs>(this.grid_data_RowsGrouped);
            // 
            // colCheck
            // 
            this.colCheck.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.colCheck.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridCheckBoxXEditControl);
            this.colCheck.HeaderText = "";
            this.colCheck.Name = "colCheck";
            selectedElements1.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.SelectedColumns;
            this.colCheck.SelectedCells = selectedElements1;
            this.colCheck.Width = 40;
            // 
            // colNivel
            // 
            this.colNivel.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.colNivel.HeaderText = "Nivel";
            this.colNivel.Name = "colNivel";
            selectedElements2.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.SelectedColumns;
            this.colNivel.SelectedCells = selectedElements2;
            // 
            // colCurso
            // 
            this.colCurso.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.colCurso.HeaderText = "Curso";
            this.colCurso.Name = "colCurso";
            selectedElements3.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.SelectedColumns;
            this.colCurso.SelectedCells = selectedElements3;
            // 
            // colArea
            // 
            this.colArea.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.colArea.HeaderText = "Area";
            this.colArea.Name = "colArea";
            selectedElements4.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.SelectedColumns;
            this.colArea.SelectedCells = selectedElements4;
            this.colArea.Width = 450;
            // 
            // colPdf
            // 
            this.colPdf.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.colPdf.HeaderText = "PDF";
            this.colPdf.Name = "colPdf";
            selectedElements5.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.SelectedColumns;
            this.colPdf.SelectedCells = selectedElements5;
            this.colPdf.Width = 150;
            // 
            // _btn_export
            // 
            this._btn_export.Location = new System.Drawing.Point(700, 404);
            this._btn_export.Name = "_btn_export";
            this._btn_export.Size = new System.Drawing.Size(80, 25);
            this._btn_export.TabIndex = 9;
            this._btn_export.Values.Text = "Exportar";
            this._btn_export.Click += new System.EventHandler(this._btn_export_Click);
            // 
            // _btn_cancelar
            // 
            this._btn_cancelar.Location = new System.Drawing.Point(786, 404);
            this._btn_cancelar.Name = "_btn_cancelar";
            this._btn_cancelar.Size = new System.Drawing.Size(80, 25);
            this._btn_cancelar.TabIndex = 8;
            this._btn_cancelar.Values.Text = "Cancelar";
            this._btn_cancelar.Click += new System.EventHandler(this._btn_cancelar_Click);
            // 
            // chk_all
            // 
            this.chk_all.AutoSize = true;
            this.chk_all.Location = new System.Drawing.Point(5, 398);
            this.chk_all.Name = "chk_all";
            this.chk_all.Size = new System.Drawing.Size(209, 17);
            this.chk_all.TabIndex = 10;
            this.chk_all.Text = "Seleccionar todos";
            this.chk_all.UseVisualStyleBackColor = true;
            this.chk_all.Click += new System.EventHandler(this.chk_all_Click);
            // 
            // cmb_periodo
            // 
            this.cmb_periodo.DropDownWidth = 147;
            this.cmb_periodo.Location = new System.Drawing.Point(220, 396);
            this.cmb_periodo.Name = "cmb_periodo";
            this.cmb_periodo.Size = new System.Drawing.Size(147, 21);
            this.cmb_periodo.TabIndex = 11;
            // 
            // chk_single
            // 
            this.chk_single.AutoSize = true;
            this.chk_single.Location = new System.Drawing.Point(5, 421);
            this.chk_single.Name = "chk_single";
            this.chk_single.Size = new System.Drawing.Size(174, 17);
            this.chk_single.TabIndex = 13;
            this.chk_single.Text = "Exportar en un solo archivo";
            this.chk_single.UseVisualStyleBackColor = true;
            // 
            // ExportAsistenciaPdfView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(874, 441);
            this.Controls.Add(this.chk_single);
            this.Controls.Add(this.cmb_periodo);
            this.Controls.Add(this.chk_all);
            this.Controls.Add(this._btn_export);
            this.Controls.Add(this._btn_cancelar);
            this.Controls.Add(this.grid_data);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ExportAsistenciaPdfView";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Exportar Asistencia PDF";
            ((System.ComponentModel.ISupportInitialize)(this.cmb_periodo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevComponents.DotNetBar.SuperGrid.SuperGridControl grid_data;
        private Powersoft.Controls.Toolkit.PowersoftButton _btn_export;
        private Powersoft.Controls.Toolkit.PowersoftButton _btn_cancelar;
        private System.Windows.Forms.CheckBox chk_all;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colCheck;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colNivel;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colCurso;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colArea;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colPdf;
        private Powersoft.Controls.Toolkit.PowersoftComboBox cmb_periodo;
        private System.Windows.Forms.CheckBox chk_single;
    }
}
