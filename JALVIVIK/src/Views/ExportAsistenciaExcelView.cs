/*
 * Shows a modal dialog where the user ticks course and subject rows, picks a period and chooses
 * whether to export to one Excel file, then asks the presenter to export. The presenter is
 * attached through SetController and fills the grid through CursoMaterias, and each row carries
 * its CursoMateria in Tag. The choices are read back through Selected, SelectPeriodo and
 * SingleFile, which query the controls at the moment of the call rather than cached fields. The
 * select-all box and the grid's tick column affect each other through click handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using Powersoft.Controls.Toolkit;

namespace JALVIVIK.Presentation.Views;

internal class ExportAsistenciaExcelView : PowersoftForm, IExportAsistenciaExcelView, IBaseView
{
    /// <summary>
    /// Assigned only by SetController and used only by the Exportar click handler, so SetController
    /// has to run before that button is clicked.
    /// </summary>
    private ExportAsistenciaExcelPresenter _presenter;

    private IContainer components;

    private SuperGridControl gridCursoMateria;

    private PowersoftButton btnHecho;

    private PowersoftButton btnCancelar;

    private CheckBox chkSeleccionarTodo;

    private GridColumn colSeleccionar;

    private GridColumn colNivel;

    private GridColumn colCurso;

    private GridColumn colMateria;

    private GridColumn colDocente;

    private PowersoftComboBox cbbPeriodo1;

    private CheckBox chkUnSoloArchivo;

    /// <summary>
    /// Reads and writes the checkbox itself, so the value is whatever is ticked at the moment of
    /// the call.
    /// </summary>
    public bool SingleFile
    {
        get
        {
            return chkUnSoloArchivo.Checked;
        }
        set
        {
            chkUnSoloArchivo.Checked = value;
        }
    }

    public int Periodo
    {
        set
        {
            // SelectedValue is matched against IdPeriodo, so this must run after the constructor
            // binds the data source.
            cbbPeriodo1.SelectedValue = value;
        }
    }

    /// <summary>
    /// The as cast yields null when no period is selected, so callers have to handle a null result.
    /// </summary>
    public Periodo SelectPeriodo => cbbPeriodo1.SelectedItem as Periodo;

    public IList<CursoMateria> CursoMaterias
    {
        set
        {
            // Each assignment appends rows without clearing the grid, so setting this twice lists
            // the same rows twice.
            foreach (CursoMateria end in value)
            {
                if (end.curso.nivel.abreviatura.Equals(AppData.NivelPrimaria) && end.AreaTecnica)
                {
                    // Only primary rows flagged AreaTecnica and every secondary row are listed, the
                    // subjects that keep attendance per period; any other level is skipped. The first cell starts unticked, and Tag
                    // keeps the CursoMateria so Selected can return it.
                    GridRow gridRow = new GridRow(new object[5] { false, end.curso.nivel.abreviatura, end.curso.grado + "°" + end.curso.paralelo, end.materia.area, string.Empty })
                    {
                        Tag = end
                    };
                    gridCursoMateria.PrimaryGrid.Rows.Add(gridRow);
                }
                else if (end.curso.nivel.abreviatura.Equals("S"))
                {
                    // The five values fill the Seleccionar, Nivel, Curso, Materia and Area columns
                    // in order. Curso joins grado, a degree sign and paralelo, so grado 3 with
                    // paralelo B shows 3°B. The Area cell is left empty.
                    GridRow gridRow2 = new GridRow(new object[5] { false, end.curso.nivel.abreviatura, end.curso.grado + "°" + end.curso.paralelo, end.materia.area, string.Empty })
                    {
                        Tag = end
                    };
                    gridCursoMateria.PrimaryGrid.Rows.Add(gridRow2);
                }
            }
        }
    }

    public IList<CursoMateria> Selected
    {
        get
        {
            List<CursoMateria> list = new List<CursoMateria>();
            // Returns ticked rows in grid order; with none ticked the list is empty, not null.
            foreach (GridRow row in gridCursoMateria.PrimaryGrid.Rows)
            {
                // The cast requires column 0 to hold a bool in every row; the setter seeds false
                // and the select-all handler writes only true or false.
                if ((bool)row.Cells[0].Value)
                {
                    // Tag was set to the row's CursoMateria by the CursoMaterias setter, so each
                    // entry here is the object behind that grid row.
                    list.Add(row.Tag as CursoMateria);
                }
            }
            return list;
        }
    }

    /// <summary>
    /// InitializeComponent has to come first because it creates cbbPeriodo1, which the binding
    /// below uses.
    /// </summary>
    public ExportAsistenciaExcelView()
    {
        InitializeComponent();
        // ValueMember and DisplayMember name properties of the bound Periodo items, so these
        // strings must match those property names.
        cbbPeriodo1.DataSource = AppData.Periodos;
        cbbPeriodo1.ValueMember = "id";
        cbbPeriodo1.DisplayMember = "descripcion";
    }

    public void SetController(ExportAsistenciaExcelPresenter presenter)
    {
        _presenter = presenter;
    }

    public void CloseView()
    {
        Close();
    }

    public void OpenView()
    {
        // ShowDialog blocks the caller until Close runs from CloseView, from Cancelar or from a No
        // answer in Message.
        ShowDialog();
    }

    public void MessageError(string mensaje)
    {
        PowersoftMessageBox.Show(this, mensaje, "Exportar asitencia excel", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
    }

    public void Message()
    {
        // Answering No closes the dialog; Yes leaves it open and does nothing further here.
        if (PowersoftMessageBox.Show(this, "No se ha realizado las calificaciones para este periodo, desea calificar...?", "Exportar asitencia excel", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
        {
            CloseView();
        }
    }

    private void btnCancelar_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void btnHecho_Click(object sender, EventArgs e)
    {
        // With no period chosen the export is not started; the presenter is only called with a
        // period set.
        if (cbbPeriodo1.SelectedValue == null)
        {
            PowersoftMessageBox.Show(this, "Debe seleccionar un periodo.", "Importar calificaciones excel", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        else
        {
            _presenter.ExportFilesExcel();
        }
    }

    private void gridCursoMateria_BeginEdit(object sender, GridEditEventArgs e)
    {
        // Every cell edit is cancelled except in the checkbox column, so only ticks can be
        // changed by the user.
        if (e.GridCell.ColumnIndex != 0)
        {
            e.Cancel = true;
        }
    }

    private void gridCursoMateria_RowsGrouped(object sender, GridEventArgs e)
    {
        // Expanding after grouping keeps rows visible, since ShowGroupExpand is off and no expand
        // button is shown.
        e.GridPanel.ExpandAll();
    }

    private void gridCursoMateria_CellClick(object sender, GridCellClickEventArgs e)
    {
        if (e.GridCell.ColumnIndex == 0)
        {
            // A click on the tick column marks the select-all box indeterminate, since the rows
            // may no longer be all ticked or all unticked.
            chkSeleccionarTodo.CheckState = CheckState.Indeterminate;
        }
    }

    private void chkSeleccionarTodo_Click(object sender, EventArgs e)
    {
        // Click fires after Checked has toggled, so this reads the new state; from indeterminate
        // the next click makes it ticked.
        if (chkSeleccionarTodo.Checked)
        {
            foreach (GridRow item in gridCursoMateria.PrimaryGrid.Rows)
            {
                item.Cells[0].Value = true;
            }
        }
        else
        {
            // Both loops walk every row in PrimaryGrid.Rows, so with an empty grid the box toggles
            // and nothing else changes.
            foreach (GridRow item2 in gridCursoMateria.PrimaryGrid.Rows)
            {
                item2.Cells[0].Value = false;
            }
        }
    }

    /// <summary>
    /// The base form is always disposed, while components is disposed only on an explicit Dispose
    /// call and only when it is not null.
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
    /// Columns are added by hand with AutoGenerateColumns off, in the order Seleccionar, Nivel,
    /// Curso, Materia, Area. That order matches the five values each row receives, and it is why
    /// index 0 is the tick column in Selected and in the edit and click handlers.
    /// </summary>
    private void InitializeComponent()
    {
        DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
        DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements2 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
        DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements3 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
        DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements4 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
        DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements5 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
        gridCursoMateria = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
        colSeleccionar = new DevComponents.DotNetBar.SuperGrid.GridColumn();
        colNivel = new DevComponents.DotNetBar.SuperGrid.GridColumn();
        colCurso = new DevComponents.DotNetBar.SuperGrid.GridColumn();
        colMateria = new DevComponents.DotNetBar.SuperGrid.GridColumn();
        colDocente = new DevComponents.DotNetBar.SuperGrid.GridColumn();
        btnHecho = new Powersoft.Controls.Toolkit.PowersoftButton();
        btnCancelar = new Powersoft.Controls.Toolkit.PowersoftButton();
        chkSeleccionarTodo = new System.Windows.Forms.CheckBox();
        cbbPeriodo1 = new Powersoft.Controls.Toolkit.PowersoftComboBox();
        chkUnSoloArchivo = new System.Windows.Forms.CheckBox();
        ((System.ComponentModel.ISupportInitialize)cbbPeriodo1).BeginInit();
        SuspendLayout();
        gridCursoMateria.EnableFastScrolling = false;
        gridCursoMateria.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
        gridCursoMateria.Location = new System.Drawing.Point(5, 5);
        gridCursoMateria.Name = "gridCursoMateria";
        gridCursoMateria.PrimaryGrid.ActiveRowIndicatorStyle = DevComponents.DotNetBar.SuperGrid.ActiveRowIndicatorStyle.TriangleRight;
        gridCursoMateria.PrimaryGrid.AutoGenerateColumns = false;
        gridCursoMateria.PrimaryGrid.Columns.Add(colSeleccionar);
        gridCursoMateria.PrimaryGrid.Columns.Add(colNivel);
        gridCursoMateria.PrimaryGrid.Columns.Add(colCurso);
        gridCursoMateria.PrimaryGrid.Columns.Add(colMateria);
        gridCursoMateria.PrimaryGrid.Columns.Add(colDocente);
        gridCursoMateria.PrimaryGrid.ImmediateResize = true;
        gridCursoMateria.PrimaryGrid.IndentGroups = false;
        gridCursoMateria.PrimaryGrid.InitialActiveRow = DevComponents.DotNetBar.SuperGrid.RelativeRow.FirstVisibleRow;
        gridCursoMateria.PrimaryGrid.InitialSelection = DevComponents.DotNetBar.SuperGrid.RelativeSelection.FirstRow;
        gridCursoMateria.PrimaryGrid.ShowGroupExpand = false;
        gridCursoMateria.PrimaryGrid.ShowRowHeaders = false;
        gridCursoMateria.PrimaryGrid.SortLevel = DevComponents.DotNetBar.SuperGrid.SortLevel.DirectAsc;
        gridCursoMateria.Size = new System.Drawing.Size(861, 385);
        gridCursoMateria.TabIndex = 1;
        gridCursoMateria.Text = "superGridControl1";
        gridCursoMateria.BeginEdit += gridCursoMateria_BeginEdit;
        gridCursoMateria.RowsGrouped += gridCursoMateria_RowsGrouped;
        gridCursoMateria.CellClick += gridCursoMateria_CellClick;
        colSeleccionar.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
        colSeleccionar.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridCheckBoxXEditControl);
        colSeleccionar.HeaderText = "☺";
        colSeleccionar.Name = "Seleccionado";
        selectedElements.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.Cell;
        colSeleccionar.SelectedCells = selectedElements;
        colSeleccionar.Width = 40;
        colNivel.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
        colNivel.HeaderText = "Nivel";
        colNivel.Name = "colNivel";
        selectedElements2.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.Cell;
        colNivel.SelectedCells = selectedElements2;
        colCurso.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
        colCurso.HeaderText = "Curso";
        colCurso.Name = "colCurso";
        selectedElements3.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.Cell;
        colCurso.SelectedCells = selectedElements3;
        colMateria.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
        colMateria.HeaderText = "Materia";
        colMateria.Name = "colMateria";
        selectedElements4.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.Cell;
        colMateria.SelectedCells = selectedElements4;
        colMateria.Width = 450;
        colDocente.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
        colDocente.HeaderText = "Area";
        colDocente.Name = "colDocente";
        selectedElements5.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.Cell;
        colDocente.SelectedCells = selectedElements5;
        colDocente.Width = 150;
        btnHecho.Location = new System.Drawing.Point(700, 404);
        btnHecho.Name = "btnHecho";
        btnHecho.Size = new System.Drawing.Size(80, 25);
        btnHecho.TabIndex = 9;
        btnHecho.Values.Text = "Exportar";
        btnHecho.Click += new System.EventHandler(btnHecho_Click);
        btnCancelar.Location = new System.Drawing.Point(786, 404);
        btnCancelar.Name = "btnCancelar";
        btnCancelar.Size = new System.Drawing.Size(80, 25);
        btnCancelar.TabIndex = 8;
        btnCancelar.Values.Text = "Cancelar";
        btnCancelar.Click += new System.EventHandler(btnCancelar_Click);
        chkSeleccionarTodo.AutoSize = true;
        chkSeleccionarTodo.Location = new System.Drawing.Point(5, 398);
        chkSeleccionarTodo.Name = "chkSeleccionarTodo";
        chkSeleccionarTodo.Size = new System.Drawing.Size(209, 17);
        chkSeleccionarTodo.TabIndex = 10;
        chkSeleccionarTodo.Text = "Seleccionar o deseleccionar fila";
        chkSeleccionarTodo.UseVisualStyleBackColor = true;
        chkSeleccionarTodo.Click += new System.EventHandler(chkSeleccionarTodo_Click);
        cbbPeriodo1.DropDownWidth = 147;
        cbbPeriodo1.Location = new System.Drawing.Point(220, 396);
        cbbPeriodo1.Name = "cbbPeriodo1";
        cbbPeriodo1.Size = new System.Drawing.Size(147, 21);
        cbbPeriodo1.TabIndex = 12;
        chkUnSoloArchivo.AutoSize = true;
        chkUnSoloArchivo.Location = new System.Drawing.Point(5, 421);
        chkUnSoloArchivo.Name = "chkUnSoloArchivo";
        chkUnSoloArchivo.Size = new System.Drawing.Size(184, 17);
        chkUnSoloArchivo.TabIndex = 13;
        chkUnSoloArchivo.Text = "Exportar en un solo archivo Excel";
        chkUnSoloArchivo.UseVisualStyleBackColor = true;
        base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        base.ClientSize = new System.Drawing.Size(874, 441);
        base.Controls.Add(chkUnSoloArchivo);
        base.Controls.Add(cbbPeriodo1);
        base.Controls.Add(chkSeleccionarTodo);
        base.Controls.Add(btnHecho);
        base.Controls.Add(btnCancelar);
        base.Controls.Add(gridCursoMateria);
        base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        base.Name = "ExportarFaltasAsistenciaExcelForm";
        base.ShowIcon = false;
        base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        base.Text = "Exportar asistencia, atraso, no asistencia, seguimiento y memorandum ";
        ((System.ComponentModel.ISupportInitialize)cbbPeriodo1).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}
