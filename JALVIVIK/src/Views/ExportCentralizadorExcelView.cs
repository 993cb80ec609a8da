/*
 * Form that lists courses with a check box per row, lets the user pick a period and whether to
 * export into one file, and passes the export to a presenter. SetController must run before
 * Exportar is clicked, because btSave_Click calls the presenter directly. The presenter fills the
 * grid through Cursos, reads the choices back through SingleFile, SelectPeriodo and
 * SelectedCursos, and shows or closes the form through OpenView and CloseView. The check states
 * live in the first grid column: chkAll sets all of them at once, and a click on any single one
 * marks chkAll indeterminate.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;
using DevComponents.DotNetBar.SuperGrid;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;

namespace JALVIVIK.Presentation.Views
{
    internal partial class ExportCentralizadorExcelView : Powersoft.Controls.Toolkit.PowersoftForm, IExportCentralizadorExcelView
    {
        private ExportCentralizadorExcelPresenter presenter;

        public ExportCentralizadorExcelView()
        {
            InitializeComponent();
            // The combo box is bound here, so the Periodo setter and SelectedValue work with a
            // period's id rather than its position in the list.
            cmbPeriodo.DataSource = AppData.Periodos;
            cmbPeriodo.ValueMember = "id";
            cmbPeriodo.DisplayMember = "descripcion";
        }

        public void SetController(ExportCentralizadorExcelPresenter presenter)
        {
            this.presenter = presenter;
        }

        public bool SingleFile
        {
            get { return this.chkSingleFile.Checked; }
            set { this.chkSingleFile.Checked = value; }
        }

        public int Periodo
        {
            // Selects the period whose id equals the value, per the ValueMember set in the
            // constructor.
            set { this.cmbPeriodo.SelectedValue = value; }
        }

        public Periodo SelectPeriodo
        {
            // Gives null when no item is selected or when the selected item is not a Periodo.
            get { return cmbPeriodo.SelectedItem as Periodo; }
        }

        public GridItemsCollection Rows
        {
            get { return gridCategorias.PrimaryGrid.Rows; }
        }
       
        public IList<Curso> Cursos
        {
            set 
            {
                // Rows are appended to those already in the grid, so setting this twice lists the
                // same courses twice.
                foreach (var curso in value)
                {
                    // Cell values follow the designer's column order: unchecked box, level
                    // abbreviation, course text, status, and an empty message.
                    var row = new GridRow(false, curso.nivel.abreviatura, curso.ToString(),"IMPORTAR,",string.Empty);
                    // The Curso is kept in the row's Tag so that SelectedCursos can return the
                    // objects themselves and not the text shown.
                    row.Tag = curso;
                    gridCategorias.PrimaryGrid.Rows.Add(row);
                }
            }
        }

        public IList<Curso> SelectedCursos
        {
            get 
            {
                
                var result = new List<Curso>();
                foreach (GridRow row in gridCategorias.PrimaryGrid.Rows)
                {
                    // Rows added by the Cursos setter start with false in this cell, so only boxes
                    // the user or chkAll checked are picked.
                    if ((bool)row.Cells[0].Value)
                    {
                        result.Add(row.Tag as Curso);
                    }
                }

                return result;
            }
        }

        public void CloseView()
        {
            this.Close();
        }

        public void OpenView()
        {
            // ShowDialog blocks the caller until the form is closed.
            this.ShowDialog();
        }

        public void MessageError(string message)
        {
			Powersoft.Controls.Toolkit.PowersoftMessageBox.Show(this, message, "Atención!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        public void Message()
        {
            // Only the answer No closes the form; after Yes it stays open.
            if (Powersoft.Controls.Toolkit.PowersoftMessageBox.Show(this, "Desea enviar un correo electrónico como aviso al responsable de los cursos para que actualice su disponibilidad de horario?", "Confirmación!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                this.CloseView();
            }
        }

        #region Events

        void btCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        void btSave_Click(object sender, EventArgs e)
        {
            // Without a period the export stops here, and the presenter is never called.
            if (cmbPeriodo.SelectedValue == null)
            {
                Powersoft.Controls.Toolkit.PowersoftMessageBox.Show(this, "Debe seleccionar un periodo lectivo", "Atención!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            this.presenter.ExportExcel();
        }

        void gridCategorias_BeginEdit(object sender, GridEditEventArgs e)
        {
            // Every edit but the check box column's is cancelled, so the other cells stay
            // read-only and a click on a check box toggles it.
            e.Cancel = e.GridCell.ColumnIndex != 0;
        }

        void gridCategorias_RowsGrouped(object sender, GridEventArgs e)
        {
            e.GridPanel.ExpandAll();
        }

        void PrimaryGrid_CellClick(object sender, GridCellClickEventArgs e)
        {
            if (e.GridCell.ColumnIndex == 0)
            {
                // After one box is toggled by hand, the rows may no longer be all checked or all
                // unchecked, so chkAll shows neither state.
                chkAll.CheckState = CheckState.Indeterminate;
            }
        }

        void chkAll_Click(object sender, EventArgs e)
        {
            // The value is read after the click has already changed the box, so every first cell
            // takes the box's new state.
            if (chkAll.Checked)
            {
                foreach (var item in gridCategorias.PrimaryGrid.Rows)
                {
                    (item as GridRow).Cells[0].Value = true;
                }
            }
            else
            {
                foreach (var item in gridCategorias.PrimaryGrid.Rows)
                {
                    (item as GridRow).Cells[0].Value = false;
                }
            }
        }

        #endregion
    }
}
