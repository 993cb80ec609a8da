/*
 * A modal form that lists students in a SuperGrid bound to a DataTable supplied by the presenter.
 * After each binding, every grid column is set up once from its DataColumn's caption, type and
 * ExtendedProperties, and then a default sort by surname, name and code is added. Saving is handed
 * to the presenter, while Cancel closes the form.
 */
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;
using DevComponents.DotNetBar.SuperGrid;
using Powersoft.Controls.Toolkit;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views
{
    internal partial class AssignStudentsView : PowersoftForm, IAssignStudents, IBaseView
    {
        private AssignStudentsPresenter _controller;
        private DataTable _data;
        Curso _curso;

        public AssignStudentsView()
        {
            InitializeComponent();
        }

        #region Properties
        public Curso Curso { get => _curso; set => _curso = value; }

        public DataTable Data { set { _data = value; superGridControl1.PrimaryGrid.DataSource = _data; } }

        #endregion

        #region Controller

        public void SetController(AssignStudentsPresenter controller) => _controller = controller;

        #endregion

        #region Events

        private void OnGridBindingComplete(object sender, GridDataBindingCompleteEventArgs e)
        {
            // Each DataColumn must have a grid column of the same name; a non-null Tag marks one
            // as already set up, so later bindings leave it as it is.
            foreach (DataColumn c in _data.Columns)
            {
                GridColumn gridColumn = superGridControl1.PrimaryGrid.Columns[c.ColumnName];
                if (gridColumn.Tag == null)
                {
                    gridColumn.FilterAutoScan = true;
                    gridColumn.ColumnSortMode = ColumnSortMode.Single;
                    gridColumn.EnableFiltering = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
                    // Missing properties take defaults: horizontal header, visible, width 30,
                    // editable; for example, Width "120" gives 120 and VerticalAlign "True" turns
                    // the header vertical.
                    gridColumn.DirectionVertical = c.ExtendedProperties["VerticalAlign"] != null ? bool.Parse(c.ExtendedProperties["VerticalAlign"].ToString()) : false;
                    gridColumn.Visible = c.ExtendedProperties["IsVisible"] != null ? bool.Parse(c.ExtendedProperties["IsVisible"].ToString()) : true;
                    gridColumn.HeaderText = c.Caption;
                    gridColumn.Width = c.ExtendedProperties["Width"] == null ? 30 : int.Parse(c.ExtendedProperties["Width"].ToString());
                    gridColumn.DataType = c.DataType;
                    // The Tag holds IdCurso_Materia as an int, or 0 when absent; a column is
                    // marked as set up either way.
                    gridColumn.Tag = c.ExtendedProperties["IdCurso_Materia"] == null ? 0 : int.Parse(c.ExtendedProperties["IdCurso_Materia"].ToString());
                    gridColumn.ReadOnly = c.ExtendedProperties["ReadOnly"] != null ? bool.Parse(c.ExtendedProperties["ReadOnly"].ToString()) : false;

                    // Alignment has no default, so each column must carry it; any value other than
                    // MiddleCenter gives MiddleLeft.
                    switch (c.ExtendedProperties["Alignment"].ToString())
                    {
                        case "MiddleCenter":
                            gridColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
                            break;
                        case "MiddleLeft":
                            gridColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
                            break;
                        default:
                            gridColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
                            break;
                    }
                }
            }
            AddSort();
        }
        public void AddSort()
        {
            // The default sort by surnames, names and code is added only when no sort is set, so
            // the user's sort is kept after rebinding.
            if (superGridControl1.PrimaryGrid.SortColumns.Count == 0)
            {
                // The order of the array sets sort priority: surnames first, then names, then code
                // to break ties.
                GridColumn[] columns = new GridColumn[]{
            superGridControl1.PrimaryGrid.Columns["Apellidos"],
                superGridControl1.PrimaryGrid.Columns["Nombres"],
                superGridControl1.PrimaryGrid.Columns["Codigo"]};
                superGridControl1.PrimaryGrid.Columns["Apellidos"].SortDirection = SortDirection.Ascending;
                superGridControl1.PrimaryGrid.Columns["Nombres"].SortDirection = SortDirection.Ascending;
                superGridControl1.PrimaryGrid.Columns["Codigo"].SortDirection = SortDirection.Ascending;

                superGridControl1.PrimaryGrid.AddSort(columns, SortDirection.Ascending);
            }
        }
        private void btCancelAssing_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// ShowDialog blocks until the form closes, whether through Cancel or CloseView.
        /// </summary>
        public void OpenView() => ShowDialog();

        public void CloseView() => Close();

        /// <summary>
        /// The form stays open here; what a save does is left wholly to the presenter.
        /// </summary>
        private void OnSaveClick(object sender, EventArgs e)
        {
            _controller.Save();
        }

        #endregion
    }
}
