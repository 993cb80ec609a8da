/*
 * A modal WinForms dialog that lists courses in a grid with a tick column, lets the user choose a
 * month and whether to merge output into one document, and passes the export to the presenter. The
 * presenter is attached through SetController and fills the dialog through Cursos and Mes before
 * OpenView shows it. Pressing Aceptar checks that a month is chosen and then calls the presenter.
 * The presenter can then read the choices through SelectedCursos, SelectedMes and SingleFile, and
 * reach the grid cells through Rows.
 */
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;
using DevComponents.DotNetBar.SuperGrid;
using Powersoft.Controls.Toolkit;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views
{
	internal class ExportAsistenciaPdfPIView : PowersoftForm, IExportAsistenciaPdfPIView, IBaseView
	{
		/// <summary>
		/// Set only by SetController; btnAceptar_Click dereferences it, so SetController must run
		/// before a month is chosen and Aceptar pressed.
		/// </summary>
		private ExportAsistenciaPdfPIPresenter presenter;

		private IContainer components;

		private PowersoftButton btnAceptar;

		private PowersoftButton btnCancelar;

		private CheckBox checkBoxAll;

		private PowersoftComboBox cmbMeses;

		private SuperGridControl sgvTareas;

		private GridColumn colSel;

		private GridColumn colNivel;

		private GridColumn colCurso;

		private GridColumn colHombres;

		private GridColumn colPdf;

		private CheckBox checkBoxUnificate;

		public ExportAsistenciaPdfPIView()
		{
			InitializeComponent();
			// ValueMember "Id" is what the Mes setter matches against and what the null check in
			// btnAceptar_Click reads.
			cmbMeses.DataSource = AppData.Meses;
			cmbMeses.ValueMember = "Id";
			cmbMeses.DisplayMember = "Descripcion";
		}

		public void SetController(ExportAsistenciaPdfPIPresenter presenter)
		{
			this.presenter = presenter;
		}

		public bool SingleFile
		{
			get
			{
				return checkBoxUnificate.Checked;
			}
			set
			{
				checkBoxUnificate.Checked = value;
			}
		}

		/// <summary>
		/// Write-only: selects the month whose Id equals the value given.
		/// </summary>
		public int Mes
		{
			set
			{
				cmbMeses.SelectedValue = value;
			}
		}

		/// <summary>
		/// Null when no month is selected.
		/// </summary>
		public Mes SelectedMes
		{
			get
			{
				return cmbMeses.SelectedItem as Mes;
			}
		}

		/// <summary>
		/// Returns the grid's live row collection, so writes through it show in the grid at once.
		/// </summary>
		public GridItemsCollection Rows
		{
			get
			{
				return sgvTareas.PrimaryGrid.Rows;
			}
		}

		/// <summary>
		/// The setter appends without clearing, so assigning a list twice lists its courses twice.
		/// </summary>
		public IList<Curso> Cursos
		{
			set
			{
				foreach (Curso item in value)
				{
					// Secondary courses ("S"), which keep attendance per period and have no month
					// tables, are never listed, so they can never be selected or exported.
					if (item.nivel.abreviatura != "S")
					{
						// Cell order must match the column order set in InitializeComponent: Sel,
						// Nivel, Curso, Hombres, Pdf. Index 0 holds the checkbox value read by
						// SelectedCursos.
						GridRow gridRow = new GridRow(new object[5]
						{
							false,
							item.nivel.abreviatura,
							item.grado + "-" + item.paralelo,
							"-",
							string.Empty
						});
						// The row keeps its Curso in Tag so the selection can be returned without
						// rebuilding it from cell text.
						gridRow.Tag = item;
						sgvTareas.PrimaryGrid.Rows.Add(gridRow);
					}
				}
			}
		}

		/// <summary>
		/// Builds the result in grid order from rows whose tick is set. For example, ticks true,
		/// false, true give two courses, the first and third. With nothing ticked the list is
		/// empty.
		/// </summary>
		public IList<Curso> SelectedCursos
		{
			get
			{
				List<Curso> list = new List<Curso>();
				foreach (GridRow gridRow in sgvTareas.PrimaryGrid.Rows)
				{
					// Cell 0 is set to a bool when the row is built, so the unboxing cast relies
					// on nothing else writing a non-bool there.
					if ((bool)gridRow.Cells[0].Value)
					{
						list.Add(gridRow.Tag as Curso);
					}
				}
				return list;
			}
		}

		public void CloseView()
		{
			Close();
		}

		/// <summary>
		/// ShowDialog blocks the caller until the form closes.
		/// </summary>
		public void OpenView()
		{
			ShowDialog();
		}

		public void MessageError(string message)
		{
			PowersoftMessageBox.Show(this, message, "¡Curriculum Personalizado!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
		}

		public void Message()
		{
			// Closes only when the answer is Yes.
			if (PowersoftMessageBox.Show(this, "¿Desea Salir?", "¡Curriculum Personalizado!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				CloseView();
			}
		}

		/// <summary>
		/// Salir closes at once, without the Yes/No question that Message asks.
		/// </summary>
		private void btnCancelar_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btnAceptar_Click(object sender, EventArgs e)
		{
			// The export needs a month; with none selected a warning is shown and the presenter is
			// not called.
			if (cmbMeses.SelectedValue == null)
			{
				PowersoftMessageBox.Show(this, "Debe escojer el mes para generar el Reporte.", "¡Curriculum Personalizado!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				presenter.ExportExcel();
			}
		}

		private void sgvTareas_BeginEdit(object sender, GridEditEventArgs e)
		{
			// Cancelling every edit but the tick column's keeps the grid read-only to all but ticks.
			e.Cancel = e.GridCell.ColumnIndex != 0;
		}

		private void sgvTareas_RowsGrouped(object sender, GridEventArgs e)
		{
			// ShowGroupExpand is off, so the user has no expand buttons; expanding every group
			// here keeps grouped rows visible.
			e.GridPanel.ExpandAll();
		}

		private void sgvTareas_CellClick(object sender, GridCellClickEventArgs e)
		{
			if (e.GridCell.ColumnIndex == 0)
			{
				// Any click in the selection column may break an all-on or all-off state, so the
				// header checkbox shows indeterminate instead.
				checkBoxAll.CheckState = CheckState.Indeterminate;
			}
		}

		/// <summary>
		/// The header box's state after the click decides the outcome: ticked sets every row's cell
		/// 0 to true, and any other state sets them all to false.
		/// </summary>
		private void checkBoxAll_Click(object sender, EventArgs e)
		{
			if (checkBoxAll.Checked)
			{
				foreach (GridRow gridRow in sgvTareas.PrimaryGrid.Rows)
				{
					gridRow.Cells[0].Value = true;
				}
				return;
			}
			foreach (GridRow gridRow2 in sgvTareas.PrimaryGrid.Rows)
			{
				gridRow2.Cells[0].Value = false;
			}
		}

		private void sgvTareas_CellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
		{
			// Only the column named "Pdf" opens a file; the path is read from the cell's Tag, so a
			// cell whose Tag is not a string does nothing.
			if (sgvTareas.PrimaryGrid.Columns[e.GridCell.ColumnIndex].Name.Equals("Pdf"))
			{
				string text = e.GridCell.Tag as string;
				if (text != null)
				{
					Process.Start(new ProcessStartInfo(text));
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The column Names set here matter at run time: "Pdf" is matched by
		/// sgvTareas_CellDoubleClick. colSel, added first, is index 0, the only column
		/// sgvTareas_BeginEdit lets the user edit.
		/// </summary>
		private void InitializeComponent()
		{
			SelectedElements selectedCells = new SelectedElements();
			SelectedElements selectedCells2 = new SelectedElements();
			SelectedElements selectedCells3 = new SelectedElements();
			SelectedElements selectedCells4 = new SelectedElements();
			SelectedElements selectedCells5 = new SelectedElements();
			btnAceptar = new PowersoftButton();
			btnCancelar = new PowersoftButton();
			checkBoxAll = new CheckBox();
			cmbMeses = new PowersoftComboBox();
			sgvTareas = new SuperGridControl();
			colSel = new GridColumn();
			colNivel = new GridColumn();
			colCurso = new GridColumn();
			colHombres = new GridColumn();
			colPdf = new GridColumn();
			checkBoxUnificate = new CheckBox();
			cmbMeses.BeginInit();
			SuspendLayout();
			btnAceptar.Location = new System.Drawing.Point(700, 404);
			btnAceptar.Name = "btnAceptar";
			btnAceptar.Size = new System.Drawing.Size(80, 25);
			btnAceptar.TabIndex = 9;
			btnAceptar.Values.Text = "Aceptar";
			btnAceptar.Click += btnAceptar_Click;
			btnCancelar.Location = new System.Drawing.Point(786, 404);
			btnCancelar.Name = "btnCancelar";
			btnCancelar.Size = new System.Drawing.Size(80, 25);
			btnCancelar.TabIndex = 8;
			btnCancelar.Values.Text = "Salir";
			btnCancelar.Click += btnCancelar_Click;
			checkBoxAll.AutoSize = true;
			checkBoxAll.Location = new System.Drawing.Point(5, 398);
			checkBoxAll.Name = "checkBoxAll";
			checkBoxAll.Size = new System.Drawing.Size(209, 17);
			checkBoxAll.TabIndex = 10;
			checkBoxAll.Text = "Seleccionar Todos los Cursos";
			checkBoxAll.UseVisualStyleBackColor = true;
			checkBoxAll.Click += checkBoxAll_Click;
			cmbMeses.DropDownWidth = 147;
			cmbMeses.Location = new System.Drawing.Point(220, 396);
			cmbMeses.Name = "cmbMeses";
			cmbMeses.Size = new System.Drawing.Size(147, 21);
			cmbMeses.TabIndex = 11;
			sgvTareas.EnableFastScrolling = false;
			sgvTareas.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
			sgvTareas.Location = new System.Drawing.Point(5, 5);
			sgvTareas.Name = "SgvTareas";
			sgvTareas.PrimaryGrid.ActiveRowIndicatorStyle = default(ActiveRowIndicatorStyle);
			sgvTareas.PrimaryGrid.AutoGenerateColumns = false;
			sgvTareas.PrimaryGrid.Columns.Add(colSel);
			sgvTareas.PrimaryGrid.Columns.Add(colNivel);
			sgvTareas.PrimaryGrid.Columns.Add(colCurso);
			sgvTareas.PrimaryGrid.Columns.Add(colHombres);
			sgvTareas.PrimaryGrid.Columns.Add(colPdf);
			sgvTareas.PrimaryGrid.ImmediateResize = true;
			sgvTareas.PrimaryGrid.IndentGroups = false;
			sgvTareas.PrimaryGrid.InitialActiveRow = RelativeRow.None;
			sgvTareas.PrimaryGrid.InitialSelection = RelativeSelection.None;
			sgvTareas.PrimaryGrid.ShowGroupExpand = false;
			sgvTareas.PrimaryGrid.ShowRowHeaders = false;
			sgvTareas.PrimaryGrid.SortLevel = SortLevel.Root | SortLevel.Expanded;
			sgvTareas.Size = new System.Drawing.Size(861, 385);
			sgvTareas.TabIndex = 12;
			sgvTareas.Text = "superGridControl1";
			sgvTareas.CellClick += sgvTareas_CellClick;
			sgvTareas.CellDoubleClick += sgvTareas_CellDoubleClick;
			sgvTareas.BeginEdit += sgvTareas_BeginEdit;
			sgvTareas.RowsGrouped += sgvTareas_RowsGrouped;
			colSel.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
			colSel.EditorType = typeof(GridCheckBoxXEditControl);
			colSel.HeaderText = "Sel.";
			colSel.Name = "Sel";
			selectedCells.ElementType = SelectedElementType.SelectedCells;
			colSel.SelectedCells = selectedCells;
			colSel.Width = 40;
			colNivel.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
			colNivel.HeaderText = "Nivel";
			colNivel.Name = "Nivel";
			selectedCells2.ElementType = SelectedElementType.SelectedCells;
			colNivel.SelectedCells = selectedCells2;
			colCurso.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
			colCurso.HeaderText = "Curso";
			colCurso.Name = "Curso";
			selectedCells3.ElementType = SelectedElementType.SelectedCells;
			colCurso.SelectedCells = selectedCells3;
			colHombres.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
			colHombres.HeaderText = "N°. Hombres";
			colHombres.Name = "Hombres";
			selectedCells4.ElementType = SelectedElementType.SelectedCells;
			colHombres.SelectedCells = selectedCells4;
			colHombres.Width = 450;
			colPdf.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
			colPdf.HeaderText = "Ultima Tarea";
			colPdf.Name = "Pdf";
			selectedCells5.ElementType = SelectedElementType.SelectedCells;
			colPdf.SelectedCells = selectedCells5;
			colPdf.Width = 150;
			checkBoxUnificate.AutoSize = true;
			checkBoxUnificate.Location = new System.Drawing.Point(5, 421);
			checkBoxUnificate.Name = "checkBoxUnificate";
			checkBoxUnificate.Size = new System.Drawing.Size(174, 17);
			checkBoxUnificate.TabIndex = 14;
			checkBoxUnificate.Text = "Unificar en un solo documento";
			checkBoxUnificate.UseVisualStyleBackColor = true;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(874, 441);
			base.Controls.Add(checkBoxUnificate);
			base.Controls.Add(sgvTareas);
			base.Controls.Add(cmbMeses);
			base.Controls.Add(checkBoxAll);
			base.Controls.Add(btnAceptar);
			base.Controls.Add(btnCancelar);
			base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			base.Name = "DocenteView";
			base.ShowIcon = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			Text = "Curriculum Personalizado";
			cmbMeses.EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
