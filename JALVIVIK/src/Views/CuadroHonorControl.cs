/*
 * Shows honor-roll records in three grids, each filled by its own setter-only property. Paralelos
 * and Grados take groups and flatten each group's Datos into rows. General takes an already flat
 * list. Each setter empties its grid and then adds one row per CentralizadorHonor, so the
 * properties can be assigned in any order and any number of times after construction.
 * InitializeComponent places the first grid in one panel of an outer split and stacks the other
 * two in an inner horizontal split.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;
using Powersoft.Controls.Toolkit;
using Powersoft.Controls.Navigator;
using Powersoft.Controls;


namespace JALVIVIK.Presentation.Views
{
    /// <summary>
    /// The grids' rows are the control's only copy of the data. Nothing keeps the lists passed to
    /// the setters, so anything that needs the data again must come from its source.
    /// </summary>
    internal class CuadroHonorControl : UserControl, ICuadroHonorControl
    {
        /// <summary>
        /// Set only through SetController; no member of this control calls into it.
        /// </summary>
        private CuadroHonorPresenter _controller;
        private Nivel nivel;
        private IContainer components;
        /// <summary>
        /// Filled only by Paralelos; uses columns gridColumn1 to gridColumn7 in that order.
        /// </summary>
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl superGridControl1;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn1;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn2;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn3;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn4;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn5;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn6;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn7;
        /// <summary>
        /// The outer split holds superGridControl1 in Panel1 and powersoftSplitContainer2 in
        /// Panel2.
        /// </summary>
        private PowersoftSplitContainer powersoftSplitContainer1;
        private PowersoftSplitContainer powersoftSplitContainer2;
        /// <summary>
        /// Filled only by Grados; uses columns gridColumn8 to gridColumn14.
        /// </summary>
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl superGridControl2;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn8;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn9;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn10;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn11;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn12;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn13;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn14;
        /// <summary>
        /// Filled only by General; uses columns gridColumn15 to gridColumn21.
        /// </summary>
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl superGridControl3;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn15;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn16;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn17;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn18;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn19;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn20;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn21;

        public CuadroHonorControl()
        {
            // Must run before any setter is used, because each setter dereferences a grid that is
            // created here.
            InitializeComponent();
        }

        #region ICuadroHonorControl members
        /// <summary>
        /// Stored as given; nothing in this control reads it.
        /// </summary>
        public Nivel Nivel
        {
            get { return nivel; }
            set { nivel = value; }
        }

        public IList<CuadroHonor2> Paralelos
        {
            set
            {
                // Clearing first makes each assignment replace the grid's contents instead of
                // appending to them. A null list throws in the foreach below after the grid has
                // already been emptied.
                superGridControl1.PrimaryGrid.Rows.Clear();
                // The groups are flattened into one list in the order given, with nothing in the
                // grid marking where one section ends and the next begins.
                foreach (CuadroHonor2 cuadroHonor in value)
                {
                    // An empty Datos adds no rows for that group, while a null Datos throws
                    // partway through, leaving earlier groups' rows in the grid.
                    foreach (CentralizadorHonor ch in cuadroHonor.Datos)
                    {
                        // Cell order must match the column order added in InitializeComponent:
                        // Grupo, Paralelo, Nombre, AES, APR, SUP, Prom. Notas must hold at least
                        // three entries; index 0 goes to AES, 1 to APR, 2 to SUP. "##.##" rounds
                        // to two decimals and prints no zero digits: 7.456 gives "7.46", 0.5 gives
                        // ".5", and 0 gives an empty cell.
                        var Row = new DevComponents.DotNetBar.SuperGrid.GridRow(new object[] { ch.Grado, ch.Paralelo, ch.Estudiante.ToString(),
                            string.Format("{0:##.##}", ch.Notas[0]),
                            string.Format("{0:##.##}", ch.Notas[1]),
                            string.Format("{0:##.##}", ch.Notas[2]),
                            ch.ToString()});
                        // Add appends, so rows keep the nesting order: all of the first group's
                        // records, then the next group's.
                        superGridControl1.PrimaryGrid.Rows.Add(Row);
                    }
                }
            }
        }

        public IList<CuadroHonor2> Grados
        {
            set
            {
                // As in Paralelos, a null list throws only after this grid has been cleared.
                superGridControl2.PrimaryGrid.Rows.Clear();
                // Same flattening as Paralelos, one row per CentralizadorHonor across all groups.
                foreach (CuadroHonor2 cuadroHonor in value)
                {
                    // Each record supplies its own Grado and Paralelo values, so the group object
                    // adds nothing to the row beyond ordering.
                    foreach (CentralizadorHonor ch in cuadroHonor.Datos)
                    {
                        // Same cell layout and number format as the section grid.
                        var Row = new DevComponents.DotNetBar.SuperGrid.GridRow(new object[] { ch.Grado, ch.Paralelo, ch.Estudiante.ToString(),
                            string.Format("{0:##.##}", ch.Notas[0]),
                            string.Format("{0:##.##}", ch.Notas[1]),
                            string.Format("{0:##.##}", ch.Notas[2]),
                            ch.ToString()});
                        superGridControl2.PrimaryGrid.Rows.Add(Row);
                    }
                }
            }
        }

        /// <summary>
        /// Already a flat list, so each element becomes exactly one row in the lower-right grid.
        /// </summary>
        public IList<CentralizadorHonor> General
        {
            set
            {
                // A null list throws after the clear, leaving this grid empty.
                superGridControl3.PrimaryGrid.Rows.Clear();
                // There is no inner loop here, so the order of the rows is exactly the order of
                // the list.
                foreach (CentralizadorHonor ch in value)
                {
                    // Same cell layout and number format as the other two grids.
                    var Row = new DevComponents.DotNetBar.SuperGrid.GridRow(new object[] { ch.Grado, ch.Paralelo, ch.Estudiante.ToString(),
                            string.Format("{0:##.##}", ch.Notas[0]),
                            string.Format("{0:##.##}", ch.Notas[1]),
                            string.Format("{0:##.##}", ch.Notas[2]),
                            ch.ToString()});
                    // One Add per element: a list of n records gives n rows.
                    superGridControl3.PrimaryGrid.Rows.Add(Row);
                }
            }
        }

        /// <summary>
        /// Keeps the presenter reference for the view contract.
        /// </summary>
        public void SetController(CuadroHonorPresenter presenter)
        {
            _controller = presenter;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Frees designer-owned components only on explicit disposal, not from the finalizer
            // path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call disposes the child controls, so the split containers and grids are
            // released with this control.
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary>
        /// All three grids share one layout; the group header spanning display indexes 3 to 6 sits
        /// over the three marks and the average, so those columns must stay at positions 3 through
        /// 6.
        /// </summary>
        private void InitializeComponent()
        {
            DevComponents.DotNetBar.SuperGrid.ColumnGroupHeader columnGroupHeader1 = new DevComponents.DotNetBar.SuperGrid.ColumnGroupHeader();
            DevComponents.DotNetBar.SuperGrid.ColumnGroupHeader columnGroupHeader6;
            DevComponents.DotNetBar.SuperGrid.ColumnGroupHeader columnGroupHeader7;
            DevComponents.DotNetBar.SuperGrid.ColumnGroupHeader columnGroupHeader2 = new DevComponents.DotNetBar.SuperGrid.ColumnGroupHeader();
            DevComponents.DotNetBar.SuperGrid.ColumnGroupHeader columnGroupHeader8;
            DevComponents.DotNetBar.SuperGrid.ColumnGroupHeader columnGroupHeader9;
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements3 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements8 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements9 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements10 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements11 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements12 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements13 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            columnGroupHeader6 = new DevComponents.DotNetBar.SuperGrid.ColumnGroupHeader();
            columnGroupHeader8 = new DevComponents.DotNetBar.SuperGrid.ColumnGroupHeader();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements16 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements17 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements18 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements19 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements20 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements21 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements28 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            columnGroupHeader7 = new DevComponents.DotNetBar.SuperGrid.ColumnGroupHeader();
            columnGroupHeader9 = new DevComponents.DotNetBar.SuperGrid.ColumnGroupHeader();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements15 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements22 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements23 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements24 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements25 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements26 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            DevComponents.DotNetBar.SuperGrid.SelectedElements selectedElements27 = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
            this.superGridControl1 = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.gridColumn1 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn2 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn3 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn4 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn5 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn6 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn7 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.powersoftSplitContainer1 = new PowersoftSplitContainer();
            this.powersoftSplitContainer2 = new PowersoftSplitContainer();
            this.superGridControl2 = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.gridColumn8 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn9 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn10 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn11 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn12 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn13 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn14 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.superGridControl3 = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.gridColumn15 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn16 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn17 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn18 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn19 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn20 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn21 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.powersoftSplitContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.powersoftSplitContainer1.Panel1)).BeginInit();
            this.powersoftSplitContainer1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.powersoftSplitContainer1.Panel2)).BeginInit();
            this.powersoftSplitContainer1.Panel2.SuspendLayout();
            this.powersoftSplitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.powersoftSplitContainer2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.powersoftSplitContainer2.Panel1)).BeginInit();
            this.powersoftSplitContainer2.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.powersoftSplitContainer2.Panel2)).BeginInit();
            this.powersoftSplitContainer2.Panel2.SuspendLayout();
            this.powersoftSplitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // superGridControl1
            // 
            this.superGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superGridControl1.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.superGridControl1.Location = new System.Drawing.Point(0, 0);
            this.superGridControl1.Name = "superGridControl1";
            // 
            // 
            // 
            this.superGridControl1.PrimaryGrid.ActiveRowIndicatorStyle = DevComponents.DotNetBar.SuperGrid.ActiveRowIndicatorStyle.Column;
            this.superGridControl1.PrimaryGrid.AutoGenerateColumns = false;
            columnGroupHeader1.EndDisplayIndex = 6;
            columnGroupHeader2.EndDisplayIndex = 6;
            columnGroupHeader2.Name = "gridGroupHeader1";
            columnGroupHeader2.StartDisplayIndex = 3;
            columnGroupHeader1.GroupHeaders.Add(columnGroupHeader2);
            columnGroupHeader1.HeaderStyles.Default.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            columnGroupHeader1.Name = "columnGroupHeader1";
            columnGroupHeader1.StartDisplayIndex = 0;
            this.superGridControl1.PrimaryGrid.ColumnHeader.GroupHeaders.Add(columnGroupHeader1);
            this.superGridControl1.PrimaryGrid.ColumnHeader.RowHeight = 35;
            this.superGridControl1.PrimaryGrid.ColumnHeaderClickBehavior = DevComponents.DotNetBar.SuperGrid.ColumnHeaderClickBehavior.None;
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridColumn1);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridColumn2);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridColumn3);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridColumn4);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridColumn5);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridColumn6);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridColumn7);
            this.superGridControl1.PrimaryGrid.FilterMatchType = DevComponents.DotNetBar.SuperGrid.FilterMatchType.RegularExpressions;
            this.superGridControl1.PrimaryGrid.NoRowsText = "No Hay Datos A Mostrar";
            this.superGridControl1.PrimaryGrid.ProcessChildRelations = DevComponents.DotNetBar.SuperGrid.ProcessChildRelations.FilterCompatibility;
            this.superGridControl1.PrimaryGrid.RowFocusMode = DevComponents.DotNetBar.SuperGrid.RowFocusMode.AlwaysVisible;
            this.superGridControl1.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.superGridControl1.PrimaryGrid.RowHighlightType = DevComponents.DotNetBar.SuperGrid.RowHighlightType.None;
            this.superGridControl1.PrimaryGrid.RowWhitespaceClickBehavior = DevComponents.DotNetBar.SuperGrid.RowWhitespaceClickBehavior.ExtendSelection;
            this.superGridControl1.PrimaryGrid.ShowRowGridIndex = true;
            this.superGridControl1.PrimaryGrid.UseAlternateRowStyle = true;
            this.superGridControl1.ShowCustomFilterHelp = false;
            this.superGridControl1.Size = new System.Drawing.Size(430, 456);
            this.superGridControl1.TabIndex = 1;
            this.superGridControl1.Text = "Principal";
            // 
            // gridColumn1
            // 
            this.gridColumn1.HeaderText = "Grupo";
            this.gridColumn1.Name = "Grupo";
            selectedElements3.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.Cell;
            this.gridColumn1.SelectedCells = selectedElements3;
            this.gridColumn1.Width = 70;
            // 
            // gridColumn2
            // 
            this.gridColumn2.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.gridColumn2.HeaderText = "Paralelo";
            this.gridColumn2.Name = "Paralelo";
            selectedElements8.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.Cell;
            this.gridColumn2.SelectedCells = selectedElements8;
            this.gridColumn2.Width = 40;
            // 
            // gridColumn3
            // 
            this.gridColumn3.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.gridColumn3.HeaderText = "Nombre";
            this.gridColumn3.Name = "Nombre";
            selectedElements9.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.Cell;
            this.gridColumn3.SelectedCells = selectedElements9;
            this.gridColumn3.Width = 200;
            // 
            // gridColumn4
            // 
            this.gridColumn4.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.gridColumn4.HeaderText = "AES";
            this.gridColumn4.Name = "AES";
            selectedElements10.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.Cell;
            this.gridColumn4.SelectedCells = selectedElements10;
            this.gridColumn4.Width = 45;
            // 
            // gridColumn5
            // 
            this.gridColumn5.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.gridColumn5.HeaderText = "APR";
            this.gridColumn5.Name = "APR";
            selectedElements11.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.Cell;
            this.gridColumn5.SelectedCells = selectedElements11;
            this.gridColumn5.Width = 45;
            // 
            // gridColumn6
            // 
            this.gridColumn6.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.gridColumn6.HeaderText = "SUP";
            this.gridColumn6.Name = "SUP";
            selectedElements12.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.Cell;
            this.gridColumn6.SelectedCells = selectedElements12;
            this.gridColumn6.Width = 45;
            // 
            // gridColumn7
            // 
            this.gridColumn7.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.gridColumn7.HeaderText = "Prom";
            this.gridColumn7.Name = "Prom";
            selectedElements13.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.Cell;
            this.gridColumn7.SelectedCells = selectedElements13;
            this.gridColumn7.Width = 55;
            // 
            // powersoftSplitContainer1
            // 
            this.powersoftSplitContainer1.Cursor = System.Windows.Forms.Cursors.Default;
            this.powersoftSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.powersoftSplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.powersoftSplitContainer1.Name = "powersoftSplitContainer1";
            // 
            // powersoftSplitContainer1.Panel1
            // 
            this.powersoftSplitContainer1.Panel1.Controls.Add(this.superGridControl1);
            // 
            // powersoftSplitContainer1.Panel2
            // 
            this.powersoftSplitContainer1.Panel2.Controls.Add(this.powersoftSplitContainer2);
            this.powersoftSplitContainer1.SeparatorStyle = SeparatorStyle.HPlus;
            this.powersoftSplitContainer1.Size = new System.Drawing.Size(850, 456);
            this.powersoftSplitContainer1.SplitterDistance = 430;
            this.powersoftSplitContainer1.TabIndex = 2;
            // 
            // powersoftSplitContainer2
            // 
            this.powersoftSplitContainer2.Cursor = System.Windows.Forms.Cursors.Default;
            this.powersoftSplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.powersoftSplitContainer2.Location = new System.Drawing.Point(0, 0);
            this.powersoftSplitContainer2.Name = "powersoftSplitContainer2";
            this.powersoftSplitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // powersoftSplitContainer2.Panel1
            // 
            this.powersoftSplitContainer2.Panel1.Controls.Add(this.superGridControl2);
            // 
            // powersoftSplitContainer2.Panel2
            // 
            this.powersoftSplitContainer2.Panel2.Controls.Add(this.superGridControl3);
            this.powersoftSplitContainer2.SeparatorStyle = SeparatorStyle.HPlus;
            this.powersoftSplitContainer2.Size = new System.Drawing.Size(415, 456);
            this.powersoftSplitContainer2.SplitterDistance = 250;
            this.powersoftSplitContainer2.TabIndex = 0;
            // 
            // superGridControl2
            // 
            this.superGridControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superGridControl2.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.superGridControl2.Location = new System.Drawing.Point(0, 0);
            this.superGridControl2.Name = "superGridControl2";
            // 
            // 
            // 
            this.superGridControl2.PrimaryGrid.ActiveRowIndicatorStyle = DevComponents.DotNetBar.SuperGrid.ActiveRowIndicatorStyle.Column;
            this.superGridControl2.PrimaryGrid.AutoGenerateColumns = false;
            columnGroupHeader6.EndDisplayIndex = 6;
            columnGroupHeader8.EndDisplayIndex = 6;
            columnGroupHeader8.Name = "gridGroupHeader1";
            columnGroupHeader8.StartDisplayIndex = 3;
            columnGroupHeader6.GroupHeaders.Add(columnGroupHeader8);
            columnGroupHeader6.HeaderStyles.Default.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            columnGroupHeader6.Name = "columnGroupHeader1";
            columnGroupHeader6.StartDisplayIndex = 0;
            this.superGridControl2.PrimaryGrid.ColumnHeader.GroupHeaders.Add(columnGroupHeader6);
            this.superGridControl2.PrimaryGrid.ColumnHeader.RowHeight = 35;
            this.superGridControl2.PrimaryGrid.ColumnHeaderClickBehavior = DevComponents.DotNetBar.SuperGrid.ColumnHeaderClickBehavior.None;
            this.superGridControl2.PrimaryGrid.Columns.Add(this.gridColumn8);
            this.superGridControl2.PrimaryGrid.Columns.Add(this.gridColumn9);
            this.superGridControl2.PrimaryGrid.Columns.Add(this.gridColumn10);
            this.superGridControl2.PrimaryGrid.Columns.Add(this.gridColumn11);
            this.superGridControl2.PrimaryGrid.Columns.Add(this.gridColumn12);
            this.superGridControl2.PrimaryGrid.Columns.Add(this.gridColumn13);
            this.superGridControl2.PrimaryGrid.Columns.Add(this.gridColumn14);
            this.superGridControl2.PrimaryGrid.FilterMatchType = DevComponents.DotNetBar.SuperGrid.FilterMatchType.RegularExpressions;
            this.superGridControl2.PrimaryGrid.NoRowsText = "No Hay Datos A Mostrar";
            this.superGridControl2.PrimaryGrid.ProcessChildRelations = DevComponents.DotNetBar.SuperGrid.ProcessChildRelations.FilterCompatibility;
            this.superGridControl2.PrimaryGrid.RowFocusMode = DevComponents.DotNetBar.SuperGrid.RowFocusMode.AlwaysVisible;
            this.superGridControl2.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.superGridControl2.PrimaryGrid.RowHighlightType = DevComponents.DotNetBar.SuperGrid.RowHighlightType.None;
            this.superGridControl2.PrimaryGrid.RowWhitespaceClickBehavior = DevComponents.DotNetBar.SuperGrid.RowWhitespaceClickBehavior.ExtendSelection;
            this.superGridControl2.PrimaryGrid.ShowRowGridIndex = true;
            this.superGridControl2.PrimaryGrid.UseAlternateRowStyle = true;
            this.superGridControl2.ShowCustomFilterHelp = false;
            this.superGridControl2.Size = new System.Drawing.Size(415, 250);
            this.superGridControl2.TabIndex = 2;
            this.superGridControl2.Text = "Principal";
            // 
            // gridColumn8
            // 
            this.gridColumn8.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.gridColumn8.HeaderText = "Grupo";
            this.gridColumn8.Name = "Grupo";
            selectedElements16.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.Cell;
            this.gridColumn8.SelectedCells = selectedElements16;
            this.gridColumn8.Width = 70;
            // 
            // gridColumn9
            // 
            this.gridColumn9.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.gridColumn9.HeaderText = "Paralelo";
            this.gridColumn9.Name = "Paralelo";
            selectedElements17.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.Cell;
            this.gridColumn9.SelectedCells = selectedElements17;
            this.gridColumn9.Width = 40;
            // 
            // gridColumn10
            // 
            this.gridColumn10.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.gridColumn10.HeaderText = "Nombre";
            this.gridColumn10.Name = "Nombre";
            selectedElements18.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.Cell;
            this.gridColumn10.SelectedCells = selectedElements18;
            this.gridColumn10.Width = 200;
            // 
            // gridColumn11
            // 
            this.gridColumn11.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.gridColumn11.HeaderText = "AES";
            this.gridColumn11.Name = "AES";
            selectedElements19.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.Cell;
            this.gridColumn11.SelectedCells = selectedElements19;
            this.gridColumn11.Width = 45;
            // 
            // gridColumn12
            // 
            this.gridColumn12.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.gridColumn12.HeaderText = "APR";
            this.gridColumn12.Name = "APR";
            selectedElements20.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.Cell;
            this.gridColumn12.SelectedCells = selectedElements20;
            this.gridColumn12.Width = 45;
            // 
            // gridColumn13
            // 
            this.gridColumn13.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.gridColumn13.HeaderText = "SUP";
            this.gridColumn13.Name = "SUP";
            selectedElements21.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.Cell;
            this.gridColumn13.SelectedCells = selectedElements21;
            this.gridColumn13.Width = 45;
            // 
            // gridColumn14
            // 
            this.gridColumn14.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.gridColumn14.HeaderText = "Prom";
            this.gridColumn14.Name = "Prom";
            selectedElements28.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.Cell;
            this.gridColumn14.SelectedCells = selectedElements28;
            this.gridColumn14.Width = 55;
            // 
            // superGridControl3
            // 
            this.superGridControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superGridControl3.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.superGridControl3.Location = new System.Drawing.Point(0, 0);
            this.superGridControl3.Name = "superGridControl3";
            // 
            // 
            // 
            this.superGridControl3.PrimaryGrid.ActiveRowIndicatorStyle = DevComponents.DotNetBar.SuperGrid.ActiveRowIndicatorStyle.Column;
            this.superGridControl3.PrimaryGrid.AutoGenerateColumns = false;
            columnGroupHeader7.EndDisplayIndex = 6;
            columnGroupHeader9.EndDisplayIndex = 6;
            columnGroupHeader9.Name = "gridGroupHeader1";
            columnGroupHeader9.StartDisplayIndex = 3;
            columnGroupHeader7.GroupHeaders.Add(columnGroupHeader9);
            columnGroupHeader7.HeaderStyles.Default.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            columnGroupHeader7.Name = "columnGroupHeader1";
            columnGroupHeader7.StartDisplayIndex = 0;
            this.superGridControl3.PrimaryGrid.ColumnHeader.GroupHeaders.Add(columnGroupHeader7);
            this.superGridControl3.PrimaryGrid.ColumnHeader.RowHeight = 35;
            this.superGridControl3.PrimaryGrid.ColumnHeaderClickBehavior = DevComponents.DotNetBar.SuperGrid.ColumnHeaderClickBehavior.None;
            this.superGridControl3.PrimaryGrid.Columns.Add(this.gridColumn15);
            this.superGridControl3.PrimaryGrid.Columns.Add(this.gridColumn16);
            this.superGridControl3.PrimaryGrid.Columns.Add(this.gridColumn17);
            this.superGridControl3.PrimaryGrid.Columns.Add(this.gridColumn18);
            this.superGridControl3.PrimaryGrid.Columns.Add(this.gridColumn19);
            this.superGridControl3.PrimaryGrid.Columns.Add(this.gridColumn20);
            this.superGridControl3.PrimaryGrid.Columns.Add(this.gridColumn21);
            this.superGridControl3.PrimaryGrid.FilterMatchType = DevComponents.DotNetBar.SuperGrid.FilterMatchType.RegularExpressions;
            this.superGridControl3.PrimaryGrid.NoRowsText = "No Hay Datos A Mostrar";
            this.superGridControl3.PrimaryGrid.ProcessChildRelations = DevComponents.DotNetBar.SuperGrid.ProcessChildRelations.FilterCompatibility;
            this.superGridControl3.PrimaryGrid.RowFocusMode = DevComponents.DotNetBar.SuperGrid.RowFocusMode.AlwaysVisible;
            this.superGridControl3.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.superGridControl3.PrimaryGrid.RowHighlightType = DevComponents.DotNetBar.SuperGrid.RowHighlightType.None;
            this.superGridControl3.PrimaryGrid.RowWhitespaceClickBehavior = DevComponents.DotNetBar.SuperGrid.RowWhitespaceClickBehavior.ExtendSelection;
            this.superGridControl3.PrimaryGrid.ShowRowGridIndex = true;
            this.superGridControl3.PrimaryGrid.UseAlternateRowStyle = true;
            this.superGridControl3.ShowCustomFilterHelp = false;
            this.superGridControl3.Size = new System.Drawing.Size(415, 201);
            this.superGridControl3.TabIndex = 3;
            this.superGridControl3.Text = "Principal";
            // 
            // gridColumn15
            // 
            this.gridColumn15.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.gridColumn15.HeaderText = "Grupo";
            this.gridColumn15.Name = "Grupo";
            selectedElements15.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.Cell;
            this.gridColumn15.SelectedCells = selectedElements15;
            this.gridColumn15.Width = 70;
            // 
            // gridColumn16
            // 
            this.gridColumn16.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.gridColumn16.HeaderText = "Paralelo";
            this.gridColumn16.Name = "Paralelo";
            selectedElements22.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.Cell;
            this.gridColumn16.SelectedCells = selectedElements22;
            this.gridColumn16.Width = 40;
            // 
            // gridColumn17
            // 
            this.gridColumn17.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.gridColumn17.HeaderText = "Nombre";
            this.gridColumn17.Name = "Nombre";
            selectedElements23.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.Cell;
            this.gridColumn17.SelectedCells = selectedElements23;
            this.gridColumn17.Width = 200;
            // 
            // gridColumn18
            // 
            this.gridColumn18.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.gridColumn18.HeaderText = "AES";
            this.gridColumn18.Name = "AES";
            selectedElements24.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.Cell;
            this.gridColumn18.SelectedCells = selectedElements24;
            this.gridColumn18.Width = 45;
            // 
            // gridColumn19
            // 
            this.gridColumn19.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.gridColumn19.HeaderText = "APR";
            this.gridColumn19.Name = "APR";
            selectedElements25.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.Cell;
            this.gridColumn19.SelectedCells = selectedElements25;
            this.gridColumn19.Width = 45;
            // 
            // gridColumn20
            // 
            this.gridColumn20.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.gridColumn20.HeaderText = "SUP";
            this.gridColumn20.Name = "SUP";
            selectedElements26.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.Cell;
            this.gridColumn20.SelectedCells = selectedElements26;
            this.gridColumn20.Width = 45;
            // 
            // gridColumn21
            // 
            this.gridColumn21.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.gridColumn21.HeaderText = "Prom";
            this.gridColumn21.Name = "Prom";
            selectedElements27.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.Cell;
            this.gridColumn21.SelectedCells = selectedElements27;
            this.gridColumn21.Width = 55;
            // 
            // CuadroHonorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.powersoftSplitContainer1);
            this.Name = "CuadroHonorControl";
            this.Size = new System.Drawing.Size(850, 456);
            ((System.ComponentModel.ISupportInitialize)(this.powersoftSplitContainer1.Panel1)).EndInit();
            this.powersoftSplitContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.powersoftSplitContainer1.Panel2)).EndInit();
            this.powersoftSplitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.powersoftSplitContainer1)).EndInit();
            this.powersoftSplitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.powersoftSplitContainer2.Panel1)).EndInit();
            this.powersoftSplitContainer2.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.powersoftSplitContainer2.Panel2)).EndInit();
            this.powersoftSplitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.powersoftSplitContainer2)).EndInit();
            this.powersoftSplitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
