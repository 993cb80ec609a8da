/*
 * A modal WinForms dialog that lists curso-materia pairs in a grid with a tick column, a period
 * combo and a single-file checkbox. A presenter is attached with SetController, fills the grid
 * through CursoMaterias, and reads the ticked rows, chosen period and SingleFile flag back through
 * the properties. The Seleccionar button checks that a period is chosen and then calls the
 * presenter's ExportExcel. Grid handlers find columns by index 0 and by the name "Column5", so the
 * column order set in InitializeComponent matters.
 */
namespace JALVIVIK.Presentation.Views;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Powersoft.Controls.Toolkit;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;

/// <summary>
/// View for exporting calification PDF reports.
/// </summary>
internal class ExportCalificacionPdfView : PowersoftForm, IExportCalificacionPdfView, IBaseView
{
    #region Fields

    /// <summary>
    /// Stays unset until SetController runs, and btnImprimir_Click calls through it, so the
    /// presenter must be attached before the dialog is shown.
    /// </summary>
    private ExportCalificacionPdfPresenter _controller = default!;

    private IContainer components;
    private SuperGridControl superGridControl1;
    private PowersoftButton cmdSeleccionar;
    private PowersoftButton cmdDesSeleccionar;
    private CheckBox chkDesSeleccionar;
    private GridColumn Column1;
    private GridColumn Column2;
    private GridColumn Column3;
    private GridColumn Column4;
    private GridColumn Column5;
    private PowersoftComboBox cboPeriodos;
    private CheckBox chkSingleFile;

    #endregion

    #region Constructor

    public ExportCalificacionPdfView()
    {
        // Must run first, because it creates cboPeriodos, which the binding below uses.
        InitializeComponent();

        // The combo lists AppData.Periodos, stores each item's Id as its value and shows its
        // descripcion, so the Periodo setter selects by Id.
        this.cboPeriodos.DataSource = AppData.Periodos;
        this.cboPeriodos.ValueMember = "Id";
        this.cboPeriodos.DisplayMember = "descripcion";
    }

    #endregion

    #region Public methods

    public void SetController(ExportCalificacionPdfPresenter controller)
    {
        _controller = controller;
    }

    #endregion

    #region Properties

    public bool SingleFile
    {
        get => this.chkSingleFile.Checked;
        set => this.chkSingleFile.Checked = value;
    }

    public int Periodo
    {
        set => this.cboPeriodos.SelectedValue = value;
    }

    /// <summary>
    /// Is null when nothing is selected or the selected item is not a Periodo.
    /// </summary>
    public Periodo SelectPeriodo => this.cboPeriodos.SelectedItem as Periodo;

    /// <summary>
    /// Gives the grid's live row collection, not a copy.
    /// </summary>
    public GridItemsCollection Rows => this.superGridControl1.PrimaryGrid.Rows;

    /// <summary>
    /// Sets the curso-materia list, skipping items already present in the grid.
    /// </summary>
    public IList<CursoMateria> CursoMaterias
    {
        // Appends to the rows already shown and never clears them. Each new row starts unticked,
        // with an empty directory cell and a curso text of grado + "º" + paralelo, so grado 3 and
        // paralelo "A" give "3ºA".
        set
        {
            foreach (var cursoMateria in value)
            {
                GridRow row;
                // Rows whose level abbreviation is "BT" show "BACHILLERATO" in the Area column
                // instead of the materia's area.
                if (cursoMateria.curso.nivel.abreviatura.Equals("BT"))
                {
                    row = new GridRow(false, cursoMateria.curso.nivel.abreviatura, cursoMateria.curso.grado + "º" + cursoMateria.curso.paralelo, "BACHILLERATO", string.Empty);
                }
                else
                {
                    row = new GridRow(false, cursoMateria.curso.nivel.abreviatura, cursoMateria.curso.grado + "º" + cursoMateria.curso.paralelo, cursoMateria.materia.area, string.Empty);
                }

                // Check for duplicates
                if (!superGridControl1.PrimaryGrid.Rows.Cast<GridRow>().Any(r => r.Tag is CursoMateria cm && cm == cursoMateria))
                {
                    // The source object is kept on the row so SelectedCursoMaterias can return it.
                    row.Tag = cursoMateria;
                    this.superGridControl1.PrimaryGrid.Rows.Add(row);
                }
            }
        }
    }

    /// <summary>
    /// Gets the selected curso-materia items.
    /// </summary>
    public IList<CursoMateria> SelectedCursoMaterias
    {
        get
        {
            var cursoMaterias = new List<CursoMateria>();

            // Walks the rows in grid order, so the result keeps the order in which rows are
            // displayed.
            foreach (GridRow row in this.superGridControl1.PrimaryGrid.Rows)
            {
                // The tick cell is cast to bool, so it relies on every row having a bool there, as
                // the rows added by CursoMaterias do.
                if ((bool)row.Cells[0].Value)
                {
                    cursoMaterias.Add(row.Tag as CursoMateria);
                }
            }

            return cursoMaterias;
        }
    }

    #endregion

    #region IBaseView implementation

    public void CloseView() => this.Close();

    /// <summary>
    /// ShowDialog blocks the caller until the form closes.
    /// </summary>
    public void OpenView() => this.ShowDialog();

    public void MessageError(string message) =>
        PowersoftMessageBox.Show(this, message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

    public void Message()
    {
        // Answering Yes closes the dialog; No keeps it open.
        if (PowersoftMessageBox.Show(this, "Finalizado el proceso, ¿Desea salir?", "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            CloseView();
        }
    }

    #endregion

    #region Handlers

    /// <summary>
    /// Close form.
    /// </summary>
    private void btnCerrar_Click(object? sender, EventArgs e) => this.Close();

    /// <summary>
    /// Export the selected items for the chosen period.
    /// </summary>
    private void btnImprimir_Click(object? sender, EventArgs e)
    {
        // Export is refused until a period is chosen in the combo.
        if (this.cboPeriodos.SelectedValue is null)
        {
            PowersoftMessageBox.Show(this, "Seleccione un periodo", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        _controller.ExportExcel();
    }

    /// <summary>
    /// Prevent editing of associated grid cells, but for the tick column.
    /// </summary>
    private void superGridControl1_BeginEdit(object? sender, GridEditEventArgs e) => e.Cancel = e.GridCell.ColumnIndex != 0;

    /// <summary>
    /// Expand all rows in the grid after grouping.
    /// </summary>
    private void superGridControl1_PrimaryGridRowsGrouped(object? sender, GridEventArgs e) => e.GridPanel.ExpandAll();

    /// <summary>
    /// Update header cell state when checkbox column is clicked.
    /// </summary>
    private void superGridControl1_CellClick(object? sender, GridCellClickEventArgs e)
    {
        // A single tick makes the rows mixed, so the select-all box shows Indeterminate.
        if (e.GridCell.ColumnIndex == 0)
        {
            this.chkDesSeleccionar.CheckState = CheckState.Indeterminate;
        }
    }

    /// <summary>
    /// Select/Deselect all rows on checkbox click.
    /// </summary>
    private void chkDesSeleccionar_Click(object? sender, EventArgs e)
    {
        // Gives the tick cell of every row the same value as the select-all box after the click.
        if (this.chkDesSeleccionar.Checked)
        {
            foreach (GridRow? row in this.superGridControl1.PrimaryGrid.Rows)
            {
                row.Cells[0].Value = true;
            }
        }
        else
        {
            foreach (GridRow? row in this.superGridControl1.PrimaryGrid.Rows)
            {
                row.Cells[0].Value = false;
            }
        }
    }

    /// <summary>
    /// Open the file on double-click of the directory column.
    /// </summary>
    private void superGridControl1_CellDoubleClick(object? sender, GridCellDoubleClickEventArgs e)
    {
        // Only the Directorio column reacts. The path is read from the cell's Tag, and nothing
        // happens when that Tag is not a string.
        if (this.superGridControl1.PrimaryGrid.Columns[e.GridCell.ColumnIndex].Name.Equals("Column5"))
        {
            string? pdfFilePath = e.GridCell.Tag as string;
            if (pdfFilePath is not null)
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(pdfFilePath) { UseShellExecute = true });
        }
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Columns are added in the order Column1 to Column5, so the tick column is at index 0, as the
    /// BeginEdit, CellClick and selection code expect. The Seleccionar button runs
    /// btnImprimir_Click and the Cerrar button runs btnCerrar_Click. BeginInit and EndInit wrap the
    /// combo setup, and the layout is suspended until all the controls have been added.
    /// </summary>
    private void InitializeComponent()
    {
        var s1 = new SelectedElements();
        var s2 = new SelectedElements();
        var s3 = new SelectedElements();
        var s4 = new SelectedElements();
        var s5 = new SelectedElements();
        this.superGridControl1 = new SuperGridControl();
        this.Column1 = new GridColumn();
        this.Column2 = new GridColumn();
        this.Column3 = new GridColumn();
        this.Column4 = new GridColumn();
        this.Column5 = new GridColumn();
        this.cmdSeleccionar = new PowersoftButton();
        this.cmdDesSeleccionar = new PowersoftButton();
        this.chkDesSeleccionar = new CheckBox();
        this.cboPeriodos = new PowersoftComboBox();
        this.chkSingleFile = new CheckBox();
        ((System.ComponentModel.ISupportInitialize)this.cboPeriodos).BeginInit();
        this.SuspendLayout();

        // superGridControl1
        this.superGridControl1.EnableFastScrolling = false;
        this.superGridControl1.FilterExprColors.SysFunction = Color.DarkRed;
        this.superGridControl1.Location = new Point(5, 5);
        this.superGridControl1.Name = "superGridControl1";
        this.superGridControl1.PrimaryGrid.ActiveRowIndicatorStyle = ActiveRowIndicatorStyle.None;
        this.superGridControl1.PrimaryGrid.AutoGenerateColumns = false;
        this.superGridControl1.PrimaryGrid.Columns.Add(this.Column1);
        this.superGridControl1.PrimaryGrid.Columns.Add(this.Column2);
        this.superGridControl1.PrimaryGrid.Columns.Add(this.Column3);
        this.superGridControl1.PrimaryGrid.Columns.Add(this.Column4);
        this.superGridControl1.PrimaryGrid.Columns.Add(this.Column5);
        this.superGridControl1.PrimaryGrid.ImmediateResize = true;
        this.superGridControl1.PrimaryGrid.IndentGroups = false;
        this.superGridControl1.PrimaryGrid.InitialActiveRow = RelativeRow.None;
        this.superGridControl1.PrimaryGrid.InitialSelection = RelativeSelection.None;
        this.superGridControl1.PrimaryGrid.ShowGroupExpand = false;
        this.superGridControl1.PrimaryGrid.ShowRowHeaders = false;
        this.superGridControl1.PrimaryGrid.SortLevel = SortLevel.All;
        this.superGridControl1.Size = new Size(861, 385);
        this.superGridControl1.TabIndex = 1;
        this.superGridControl1.Text = "superGridControl1";
        this.superGridControl1.CellClick += new EventHandler<GridCellClickEventArgs>(superGridControl1_CellClick);
        this.superGridControl1.CellDoubleClick += new EventHandler<GridCellDoubleClickEventArgs>(superGridControl1_CellDoubleClick);
        this.superGridControl1.BeginEdit += new EventHandler<GridEditEventArgs>(superGridControl1_BeginEdit);
        this.superGridControl1.RowsGrouped += new EventHandler<GridEventArgs>(superGridControl1_PrimaryGridRowsGrouped);

        // Column1 (Checkbox)
        this.Column1.CellStyles.Default.Alignment = Alignment.MiddleCenter;
        this.Column1.EditorType = typeof(GridCheckBoxXEditControl);
        this.Column1.HeaderText = "Todos";
        this.Column1.Name = "Column1";
        s1.ElementType = SelectedElementType.SelectedCells;
        this.Column1.SelectedCells = s1;
        this.Column1.Width = 40;

        // Column2 (Nivel)
        this.Column2.CellStyles.Default.Alignment = Alignment.MiddleLeft;
        this.Column2.HeaderText = "Nivel";
        this.Column2.Name = "Column2";
        s2.ElementType = SelectedElementType.SelectedCells;
        this.Column2.SelectedCells = s2;

        // Column3 (Curso)
        this.Column3.CellStyles.Default.Alignment = Alignment.MiddleLeft;
        this.Column3.HeaderText = "Curso";
        this.Column3.Name = "Column3";
        s3.ElementType = SelectedElementType.SelectedCells;
        this.Column3.SelectedCells = s3;

        // Column4 (Materia)
        this.Column4.CellStyles.Default.Alignment = Alignment.MiddleLeft;
        this.Column4.HeaderText = "Area";
        this.Column4.Name = "Column4";
        s4.ElementType = SelectedElementType.SelectedCells;
        this.Column4.SelectedCells = s4;
        this.Column4.Width = 450;

        // Column5 (Directorio)
        this.Column5.CellStyles.Default.Alignment = Alignment.MiddleLeft;
        this.Column5.HeaderText = "Directorio";
        this.Column5.Name = "Column5";
        s5.ElementType = SelectedElementType.SelectedCells;
        this.Column5.SelectedCells = s5;
        this.Column5.Width = 150;

        // cmdSeleccionar
        this.cmdSeleccionar.Location = new Point(700, 404);
        this.cmdSeleccionar.Name = "cmdSeleccionar";
        this.cmdSeleccionar.Size = new Size(80, 25);
        this.cmdSeleccionar.TabIndex = 9;
        this.cmdSeleccionar.Values.Text = "Seleccionar";
        this.cmdSeleccionar.Click += new System.EventHandler(btnImprimir_Click);

        // cmdDesSeleccionar
        this.cmdDesSeleccionar.Location = new Point(786, 404);
        this.cmdDesSeleccionar.Name = "cmdDesSeleccionar";
        this.cmdDesSeleccionar.Size = new Size(80, 25);
        this.cmdDesSeleccionar.TabIndex = 8;
        this.cmdDesSeleccionar.Values.Text = "Cerrar";
        this.cmdDesSeleccionar.Click += new System.EventHandler(btnCerrar_Click);

        // chkDesSeleccionar
        this.chkDesSeleccionar.AutoSize = true;
        this.chkDesSeleccionar.Location = new Point(5, 398);
        this.chkDesSeleccionar.Name = "chkDesSeleccionar";
        this.chkDesSeleccionar.Size = new Size(209, 17);
        this.chkDesSeleccionar.TabIndex = 10;
        this.chkDesSeleccionar.Text = "Seleccionar / Descelecionar todos";
        this.chkDesSeleccionar.UseVisualStyleBackColor = true;
        this.chkDesSeleccionar.Click += new System.EventHandler(chkDesSeleccionar_Click);

        // cboPeriodos
        this.cboPeriodos.DropDownWidth = 147;
        this.cboPeriodos.Location = new Point(249, 396);
        this.cboPeriodos.Name = "cboPeriodos";
        this.cboPeriodos.Size = new Size(147, 21);
        this.cboPeriodos.TabIndex = 11;

        // chkSingleFile
        this.chkSingleFile.AutoSize = true;
        this.chkSingleFile.Location = new Point(5, 421);
        this.chkSingleFile.Name = "chkSingleFile";
        this.chkSingleFile.Size = new Size(174, 17);
        this.chkSingleFile.TabIndex = 12;
        this.chkSingleFile.Text = "Todos los archivos en uno solo";
        this.chkSingleFile.UseVisualStyleBackColor = true;

        // Form settings
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(872, 441);
        this.Controls.Add(this.chkSingleFile);
        this.Controls.Add(this.cboPeriodos);
        this.Controls.Add(this.chkDesSeleccionar);
        this.Controls.Add(this.cmdSeleccionar);
        this.Controls.Add(this.cmdDesSeleccionar);
        this.Controls.Add(this.superGridControl1);
        this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
        this.Name = "ExportarCalificacionesPdf";
        this.ShowIcon = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Exportar de PDFs por Estudiante/Materia";

        ((System.ComponentModel.ISupportInitialize)this.cboPeriodos).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
