/*
 * Shows a modal dialog that lists course-subject pairs, each with a checkbox, alongside a period
 * picker and a single-file option. The export itself is left to whoever subscribes to AddFiles. A
 * caller fills the grid through CursoMaterias and opens the dialog with OpenView. When Export is
 * pressed with a period chosen, the subscriber can read SelectedCursoMaterias, SelectPeriodo and
 * SingleFile, and can reach the grid rows through Rows. The checkbox column is the only editable
 * cell, and double-clicking a PDF cell opens whatever path that cell's Tag holds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using JALVIVIK.Presentation.Views.ViewContracts;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models;
using DevComponents.DotNetBar.SuperGrid;
using Powersoft.Controls.Toolkit;

namespace JALVIVIK.Presentation.Views
{
    internal partial class ExportAsistenciaPdfView : PowersoftForm, IExportAsistenciaPdfView
    {
        /// <summary>
        /// Raised only from the Export button, and only after a period has been selected.
        /// </summary>
        public event Action AddFiles;

        public ExportAsistenciaPdfView()
        {
            InitializeComponent();
            // Binding happens after InitializeComponent, so the combo box already exists; the
            // Periodo setter relies on ValueMember being "id".
            this.cmb_periodo.DataSource = AppData.Periodos;
            this.cmb_periodo.ValueMember = "id";
            this.cmb_periodo.DisplayMember = "descripcion";
        }

        public bool SingleFile
        {
            get { return this.chk_single.Checked; }
            set { this.chk_single.Checked = value; }
        }

        public int Periodo
        {
            // Selects the entry whose id equals the value; write-only, so callers read the choice
            // through SelectPeriodo.
            set { this.cmb_periodo.SelectedValue = value; }
        }

        /// <summary>
        /// Returns null when nothing is selected or the selected item is not a Periodo.
        /// </summary>
        public Periodo SelectPeriodo { get { return this.cmb_periodo.SelectedItem as Periodo; } }

        /// <summary>
        /// Hands out the live row collection, so changes made through it show in the grid at once.
        /// </summary>
        public GridItemsCollection Rows { get { return this.grid_data.PrimaryGrid.Rows; } }

        public IList<CursoMateria> CursoMaterias
        {
            // Rows are appended without clearing earlier ones, so assigning twice lists the same
            // subjects twice. Each row starts unchecked with an empty PDF cell, and its Tag keeps
            // the source CursoMateria for SelectedCursoMaterias.
            set
            {
                foreach (CursoMateria cursoMateria in value)
                {
                    // Primary rows are kept only for technical-area subjects, while secondary rows
                    // are always kept, the subjects that keep attendance per period; any other
                    // level is dropped.
                    if (cursoMateria.curso.nivel.abreviatura.Equals(AppData.NivelPrimaria) && cursoMateria.AreaTecnica)
                    {
                        var gridRow = new GridRow(
                        false,
                        cursoMateria.curso.nivel.abreviatura,
                        cursoMateria.curso.grado + "ยบ " + cursoMateria.curso.paralelo,
                        cursoMateria.materia.area,
                        string.Empty)
                        {
                            Tag = cursoMateria
                        };

                        this.grid_data.PrimaryGrid.Rows.Add(gridRow);
                    }
                    else if (cursoMateria.curso.nivel.abreviatura.Equals("S"))
                    {
                        var gridRow = new GridRow(
                        false,
                        cursoMateria.curso.nivel.abreviatura,
                        cursoMateria.curso.grado + "ยบ " + cursoMateria.curso.paralelo,
                        cursoMateria.materia.area,
                        string.Empty)
                        {
                            Tag = cursoMateria
                        };

                        this.grid_data.PrimaryGrid.Rows.Add(gridRow);
                    }
                }
            }
        }

        public IList<CursoMateria> SelectedCursoMaterias
        {
            get
            {
                // The list keeps grid order; for example, with rows checked as false, true, true,
                // it holds the second and third rows' Tags.
                var ret = new List<CursoMateria>();
                foreach (GridRow item in this.grid_data.PrimaryGrid.Rows)
                {
                    // Every row is created with a bool in cell 0, which is what makes this cast
                    // hold.
                    if ((bool)item.Cells[0].Value)
                    {
                        ret.Add(item.Tag as CursoMateria);
                    }
                }
                return ret;
            }
        }

        public void CloseView() { this.Close(); }

        /// <summary>
        /// Blocks until the form closes.
        /// </summary>
        public void OpenView() { this.ShowDialog(); }

        public void MessageError(string message)
        {
            PowersoftMessageBox.Show(this,
                                     message,
                                     "CP",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error,
                                     MessageBoxDefaultButton.Button1);
        }

        public void Message()
        {
            // Answering Yes closes the dialog; No keeps it open.
            if (PowersoftMessageBox.Show(this,
                                         "Desea Cancelar?",
                                         "CP",
                                         MessageBoxButtons.YesNo,
                                         MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.CloseView();
            }
        }

        private void _btn_cancelar_Click(object sender, EventArgs e) { this.Close(); }

        private void _btn_export_Click(object sender, EventArgs e)
        {
            // Stops here so that AddFiles never fires without a period.
            if (this.cmb_periodo.SelectedValue == null)
            {
                PowersoftMessageBox.Show(this,
                                        "Debe Seleccionar un Periodo",
                                        "Advertencia",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                return;
            }
            if (AddFiles != null) { AddFiles(); }
        }

        /// <summary>
        /// Cancelling every edit but the check column's keeps the grid read-only; the check column
        /// is changed by a click or by the select-all handler.
        /// </summary>
        private void grid_data_BeginEdit(object sender, GridEditEventArgs e) { e.Cancel = e.GridCell.ColumnIndex != 0; }

        /// <summary>
        /// Expanding every group after grouping keeps all rows, and their checkboxes, visible.
        /// </summary>
        private void grid_data_RowsGrouped(object sender, GridEventArgs e) { e.GridPanel.ExpandAll(); }

        private void grid_data_CellClick(object sender, GridCellClickEventArgs e)
        {
            if (e.GridCell.ColumnIndex == 0)
            {
                // A single row toggle means the rows may no longer be all checked or all
                // unchecked, so the select-all box shows a mixed state.
                this.chk_all.CheckState = CheckState.Indeterminate;
            }
        }

        private void chk_all_Click(object sender, EventArgs e)
        {
            // Checked already holds the state after this click, and every row's checkbox is set to
            // match it.
            if (this.chk_all.Checked)
            {
                foreach (var row in this.grid_data.PrimaryGrid.Rows)
                {
                    ((GridRow)row).Cells[0].Value = true;
                }
            }
            else
            {
                foreach (var row in this.grid_data.PrimaryGrid.Rows)
                {
                    ((GridRow)row).Cells[0].Value = false;
                }
            }
        }

        private void grid_data_CellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
        {
            // Matched by column name, so moving the column does not change which cells open.
            if (this.grid_data.PrimaryGrid.Columns[e.GridCell.ColumnIndex].Name.Equals("colPdf"))
            {
                var path = e.GridCell.Tag as string;
                // Cells whose Tag is not a string are ignored; a path is handed to the shell,
                // which opens it with its associated program.
                if (path != null) Process.Start(new ProcessStartInfo(path));
            }
        }
    }
}
