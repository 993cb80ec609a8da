using DevComponents.DotNetBar.SuperGrid;
using Powersoft.Controls.Toolkit;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Views.ViewContracts;
using JALVIVIK.Core;
namespace JALVIVIK.Presentation.Views
{
	internal class ExportCentralizadorPdfView : PowersoftForm, IExportCentralizadorPdfView, IBaseView
	{
		#region Declarar Variables
		private ExportCentralizadorPdfPresenter presenter = null;
		private System.ComponentModel.IContainer components = null;
		private SuperGridControl superGrid;
		private PowersoftButton btnExport;
		private PowersoftButton btnClose;
		private System.Windows.Forms.CheckBox chkSelectAll;
		private GridColumn colSelect;
		private GridColumn colNivel;
		private GridColumn colCurso;
		private GridColumn colEstado;
		private GridColumn colPathFile;
		private PowersoftComboBox cmbPeriodo;
		private System.Windows.Forms.CheckBox chkSingleFile;
		#endregion

		#region ExportCentralizadorPdf
		/// <summary>
		/// Construye una nueva instancia <see cref="ExportCentralizadorPdfView"/>.
		/// </summary>
		public ExportCentralizadorPdfView()
		{
			InitializeComponent();
			cmbPeriodo.DataSource = AppData.Periodos;
			cmbPeriodo.ValueMember = Descriptors.PeriodoPropertyNames.PeriodoId;
			cmbPeriodo.DisplayMember = Descriptors.PeriodoPropertyNames.Nombre;
		}
		#endregion

		public void SetController (ExportCentralizadorPdfPresenter presenter)
		{
			this.presenter = presenter;
		}

		public bool SingleFile
		{
			get
			{
				return chkSingleFile.Checked;
			}
			set
			{
				chkSingleFile.Checked = value;
			}
		}

		public int Periodo
		{
			set
			{
				cmbPeriodo.SelectedValue = value;
			}
		}

		public Periodo SelectPeriodo
		{
			get
			{
				return cmbPeriodo.SelectedItem as Periodo;
			}
		}
        #region public GridItemsCollection Rows
        public GridItemsCollection Rows
        {
            get
            {
                return (this.superGrid.PrimaryGrid as GridContainer).Rows;
            }
        }
        #endregion
        #region public IList<Curso> Cursos {set}
        public IList<Curso> Cursos
        {
            set 
            {
                foreach (Curso curso in value)
                {
                    GridRow row = new GridRow(new object[] {
                        false,
                        curso.nivel.abreviatura, 
                        curso.ToString(), 
                        string.Empty,
                        string.Empty });
                    row.Tag = curso;
                    (this.superGrid.PrimaryGrid as GridContainer).Rows.Add(row);
                }
            }
        }
        #endregion
        #region public IList<Curso> SelectedCursos {get}
        public IList<Curso> SelectedCursos
        {
            get
            {
                List<Curso> list = new List<Curso>();
                foreach (GridRow row in (this.superGrid.PrimaryGrid as GridContainer).Rows)
                {
                    if ((bool)row.Cells[0].Value)
                    {
                        list.Add(row.Tag as Curso);
                    }
                }
                return list;
            }
        }
        #endregion
        #region public void CloseView()
        public void CloseView()
        {
            this.Close();
        }
        #endregion
        #region public void OpenView()
        public void OpenView()
        {
            this.ShowDialog();
        }
        #endregion
        #region public void MessageError(string message)
        public void MessageError(string message)
        {
            PowersoftMessageBox.Show(this, message, "ERROR", MessageBoxButtons.OK,
                MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }
        #endregion
        #region public void Message()
        public void Message()
        {
            DialogResult result = PowersoftMessageBox.Show(this,
                "Desea exportar los archivos pdf ?",
                "Exportar PDF",
                 MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.No)
                this.CloseView();
        }
        #endregion
		#region private void CloseViewToolStripMenuItem_Click(object sender, EventArgs e)
		private void CloseViewToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.Close ();
		}
		#endregion
		#region private void btnExport_Click (object sender, EventArgs e)
		private void btnExport_Click (object sender, EventArgs e)
		{
			if (cmbPeriodo.SelectedValue == null)
			{
				PowersoftMessageBox.Show (this, "Seleccione un periodo válido", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			this.presenter.ExportExcel ();
		}
		#endregion
		#region private void superGridControl_BeginEdit(object sender, GridEditEventArgs e)
		private void superGridControl_BeginEdit(object sender, GridEditEventArgs e)
		{
			e.Cancel = e.GridCell.ColumnIndex != 0;
		}
		#endregion
		#region private void superGridControl_RowsGrouped (object sender, GridEventArgs e)
		private void superGridControl_RowsGrouped (object sender, GridEventArgs e)
		{
			(e.GridPanel as GridContainer).ExpandAll();
		}
		#endregion
		#region private void superGridControl_CellClick(object sender, GridCellClickEventArgs e)
		private void superGridControl_CellClick(object sender, GridCellClickEventArgs e)
		{
			if (e.GridCell.ColumnIndex == 0)
				chkSelectAll.CheckState = CheckState.Indeterminate;
		}
		#endregion
		#region private void chkSelectAll_Click(object sender, EventArgs e)
		private void chkSelectAll_Click(object sender, EventArgs e)
		{
			if (chkSelectAll.Checked)
			{
				foreach (GridRow row in (this.superGrid.PrimaryGrid as GridContainer).Rows)
				{
					row.Cells[0].Value = true;
				}
			}
			else
			{
				foreach (GridRow row in (this.superGrid.PrimaryGrid as GridContainer).Rows)
				{
					row.Cells[0].Value = false;
				}
			}
		}
		#endregion
		#region private void superGridControl_CellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
		private void superGridControl_CellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
		{
			string columName = this.superGrid.PrimaryGrid.Columns[e.GridCell.ColumnIndex].Name;
			if (columName.Equals("pathFile"))
			{
				string path = e.GridCell.Tag as string;
				if (path != null)
				{
					Process.Start(new ProcessStartInfo(path));
				}
			}
		}
		#endregion

		#region void Dispose(bool disposing)
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements1 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
			DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements2 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
			DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements3 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
			DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements4 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
			DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements5 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
			this.superGrid = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
			this.colSelect = new DevComponents.DotNetBar.SuperGrid.GridColumn();
			this.colNivel = new DevComponents.DotNetBar.SuperGrid.GridColumn();
			this.colCurso = new DevComponents.DotNetBar.SuperGrid.GridColumn();
			this.colEstado = new DevComponents.DotNetBar.SuperGrid.GridColumn();
			this.colPathFile = new DevComponents.DotNetBar.SuperGrid.GridColumn();
			this.btnExport = new Powersoft.Controls.Toolkit.PowersoftButton();
			this.btnClose = new Powersoft.Controls.Toolkit.PowersoftButton();
			this.chkSelectAll = new System.Windows.Forms.CheckBox();
			this.cmbPeriodo = new Powersoft.Controls.Toolkit.PowersoftComboBox();
			this.chkSingleFile = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.cmbPeriodo)).BeginInit();
			this.SuspendLayout();
			// 
			// superGrid
			// 
			this.superGrid.EnableFastScrolling = false;
			this.superGrid.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
			this.superGrid.Location = new System.Drawing.Point(5, 5);
			this.superGrid.Name = "superGrid";
			this.superGrid.PrimaryGrid.ActiveRowIndicatorStyle = DevComponents.DotNetBar.SuperGrid.ActiveRowIndicatorStyle.None;
			this.superGrid.PrimaryGrid.AutoGenerateColumns = false;
			this.superGrid.PrimaryGrid.Columns.Add(this.colSelect);
			this.superGrid.PrimaryGrid.Columns.Add(this.colNivel);
			this.superGrid.PrimaryGrid.Columns.Add(this.colCurso);
			this.superGrid.PrimaryGrid.Columns.Add(this.colEstado);
			this.superGrid.PrimaryGrid.Columns.Add(this.colPathFile);
			this.superGrid.PrimaryGrid.ImmediateResize = true;
			this.superGrid.PrimaryGrid.IndentGroups = false;
			this.superGrid.PrimaryGrid.InitialActiveRow = DevComponents.DotNetBar.SuperGrid.RelativeRow.None;
			this.superGrid.PrimaryGrid.InitialSelection = DevComponents.DotNetBar.SuperGrid.RelativeSelection.None;
			this.superGrid.PrimaryGrid.ShowGroupExpand = false;
			this.superGrid.PrimaryGrid.ShowRowHeaders = false;
			this.superGrid.PrimaryGrid.SortLevel = DevComponents.DotNetBar.SuperGrid.SortLevel.All;
			this.superGrid.Size = new System.Drawing.Size(861, 385);
			this.superGrid.TabIndex = 1;
			this.superGrid.Text = "superGrid";
			this.superGrid.CellClick += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridCellClickEventArgs>(this.superGridControl_CellClick);
			this.superGrid.CellDoubleClick += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridCellDoubleClickEventArgs>(this.superGridControl_CellDoubleClick);
			this.superGrid.BeginEdit += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(this.superGridControl_BeginEdit);
			this.superGrid.RowsGrouped += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEventArgs>(this.superGridControl_RowsGrouped);
			// 
			// colSelect
			// 
			this.colSelect.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
			this.colSelect.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridCheckBoxXEditControl);
			this.colSelect.HeaderText = "Sel.";
			this.colSelect.Name = "select";
			selectedElements1.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.SelectedCells;
			this.colSelect.SelectedCells = selectedElements1;
			this.colSelect.Width = 40;
			// 
			// colNivel
			// 
			this.colNivel.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
			this.colNivel.HeaderText = "Nivel";
			this.colNivel.Name = "nivel";
			selectedElements2.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.SelectedCells;
			this.colNivel.SelectedCells = selectedElements2;
			this.colNivel.Width = 150;
			// 
			// colCurso
			// 
			this.colCurso.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
			this.colCurso.HeaderText = "Curso";
			this.colCurso.Name = "curso";
			selectedElements3.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.SelectedCells;
			this.colCurso.SelectedCells = selectedElements3;
			this.colCurso.Width = 150;
			// 
			// colEstado
			// 
			this.colEstado.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
			this.colEstado.HeaderText = "Estado";
			this.colEstado.Name = "estado";
			selectedElements4.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.SelectedCells;
			this.colEstado.SelectedCells = selectedElements4;
			this.colEstado.Width = 300;
			// 
			// colPathFile
			// 
			this.colPathFile.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
			this.colPathFile.HeaderText = "Archivo";
			this.colPathFile.Name = "pathFile";
			selectedElements5.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.SelectedCells;
			this.colPathFile.SelectedCells = selectedElements5;
			this.colPathFile.Width = 200;
			// 
			// btnExport
			// 
			this.btnExport.Location = new System.Drawing.Point(700, 404);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(80, 25);
			this.btnExport.TabIndex = 9;
			this.btnExport.Values.Text = "Exportar";
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(786, 404);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 25);
			this.btnClose.TabIndex = 8;
			this.btnClose.Values.Text = "Cerrar";
			this.btnClose.Click += new System.EventHandler(this.CloseViewToolStripMenuItem_Click);
			// 
			// chkSelectAll
			// 
			this.chkSelectAll.AutoSize = true;
			this.chkSelectAll.Location = new System.Drawing.Point(5, 398);
			this.chkSelectAll.Name = "chkSelectAll";
			this.chkSelectAll.Size = new System.Drawing.Size(209, 17);
			this.chkSelectAll.TabIndex = 10;
			this.chkSelectAll.Text = "Seleccionar todos los cursos";
			this.chkSelectAll.UseVisualStyleBackColor = true;
			this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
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
			this.chkSingleFile.Size = new System.Drawing.Size(174, 17);
			this.chkSingleFile.TabIndex = 12;
			this.chkSingleFile.Text = "Exportar en un solo archivo";
			this.chkSingleFile.UseVisualStyleBackColor = true;
			// 
			// ExportCentralizadorPdfView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(872, 441);
			this.Controls.Add(this.chkSingleFile);
			this.Controls.Add(this.cmbPeriodo);
			this.Controls.Add(this.chkSelectAll);
			this.Controls.Add(this.btnExport);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.superGrid);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "ExportCentralizadorPdfView";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Exportar PDF";
			((System.ComponentModel.ISupportInitialize)(this.cmbPeriodo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
