/*
 * Shows a fixed-size modal dialog with three tabs (INICIAL, COLEGIO, COLEGIO ESPECIAL). Each tab
 * holds a grid whose rows are CursoParalelo items and whose seven checkbox columns bind to
 * ParaleloA through ParaleloG. The caller assigns a list to each of the three properties and then
 * calls OpenView. Guardar raises AddCursos, and Cancelar closes the form. Clicking a row header
 * toggles every box in that row, and each grid's RowPostPaint writes the row's Grado into its
 * header cell.
 */
using JALVIVIK.Models.DataModels;
using JALVIVIK.Packages;
using JALVIVIK.Presentation.Views.ViewContracts;
using Powersoft.Controls.Navigator;
using Powersoft.Controls.Toolkit;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views
{
    /// <summary>
    /// The caller works with the form only through ICoursesView: the three list properties, the
    /// AddCursos event, and the error, open and close methods.
    /// </summary>
    internal class CoursesView : PowersoftForm, ICoursesView
    {
        public CoursesView()
        {
            // This call must come before any list property is set, because the setters use grids
            // that are created here.
            InitializeComponent();

        }




        public IList<CursoParalelo> CursosInicial
        {
            // Returns the list last assigned, cast back. It is null before the setter runs.
            get { return (IList<CursoParalelo>)dgvInicial.DataSource; }
            set
            {
                // Set before DataSource so that only the designer columns, bound through
                // DataPropertyName, are shown and no columns are generated from CursoParalelo's
                // properties.
                dgvInicial.AutoGenerateColumns = false;
                dgvInicial.DataSource = value;
                // "Grado" titles the row-header column, which the RowPostPaint handlers fill with
                // each row's Grado value.
                dgvInicial.TopLeftHeaderCell.Value = "Grado";
            }
        }

        public IList<CursoParalelo> CursosPrimaria
        {
            // As with CursosInicial, this is null until the setter runs.
            get { return (IList<CursoParalelo>)dgvPrimaria.DataSource; }
            set
            {
                dgvPrimaria.AutoGenerateColumns = false;
                dgvPrimaria.DataSource = value;
                dgvPrimaria.TopLeftHeaderCell.Value = "Grado";
            }
        }

        public IList<CursoParalelo> CursosSecundaria
        {
            get { return (IList<CursoParalelo>)dgvSecundaria.DataSource; }
            set
            {
                dgvSecundaria.AutoGenerateColumns = false;
                dgvSecundaria.DataSource = value;
                dgvSecundaria.TopLeftHeaderCell.Value = "Grado";
            }
        }

        /// <summary>
        /// The event carries no arguments, so a handler must read the lists back through the three
        /// properties.
        /// </summary>
        public event System.Action AddCursos;


        #region Presenter Methods

        public void MessageError(string message, string title)
        {
            // The box is owned by this form and has a single OK button.
            PowersoftMessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void OpenView()
        {
            // Modal. This call does not return until the dialog is closed.
            this.ShowDialog();
        }

        public void CloseView()
        {
            // When the form was shown through OpenView, closing it ends the ShowDialog call there.
            this.Close();
        }

        #endregion





        #region Server events

        void btnGuardar_Click(object sender, System.EventArgs e)
        {
            // With no subscriber, clicking save does nothing.
            AddCursos?.Invoke();
        }
        #endregion

        #region datagridview
        /// <summary>
        /// Shared by all three grids as their row-header click handler. The row's Tag keeps the
        /// last toggle state apart from the cell values, so the first click on a row always ticks
        /// every box, even if some were already ticked by hand.
        /// </summary>
        void dgvInicial_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The cast works for all three grids because each one wires this same handler.
            var dgv = ((DataGridView)sender);
            // On the first click the Tag is null and counts as false, so ticked becomes true. The
            // next click reads true and clears the row.
            if (dgv.Rows[e.RowIndex].Tag == null)
                dgv.Rows[e.RowIndex].Tag = false;
            bool ticked = !((bool)dgv.Rows[e.RowIndex].Tag);
            dgv.Rows[e.RowIndex].Tag = ticked;
            // Writes cells 0 to 6 by index, which matches the seven columns each grid is given. A
            // grid with a different column count needs these lines changed.
            dgv.Rows[e.RowIndex].Cells[0].Value = ticked;
            dgv.Rows[e.RowIndex].Cells[1].Value = ticked;
            dgv.Rows[e.RowIndex].Cells[2].Value = ticked;
            dgv.Rows[e.RowIndex].Cells[3].Value = ticked;
            dgv.Rows[e.RowIndex].Cells[4].Value = ticked;
            dgv.Rows[e.RowIndex].Cells[5].Value = ticked;
            dgv.Rows[e.RowIndex].Cells[6].Value = ticked;
        }

        /// <summary>
        /// Despite its name, this handler is wired to dgvPrimaria's RowPostPaint and labels that
        /// grid's row headers with the row's Grado. It casts DataBoundItem, so every bound row must
        /// be a CursoParalelo.
        /// </summary>
        void dgvInicial_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Runs on every repaint of a row, so the header keeps up with the bound item's current
            // Grado.
            dgvPrimaria.Rows[e.RowIndex].HeaderCell.Value = ((CursoParalelo)dgvPrimaria.Rows[e.RowIndex].DataBoundItem).Grado;
        }

        /// <summary>
        /// Wired to dgvInicial's RowPostPaint. It labels dgvInicial's row headers, whatever the
        /// method name says.
        /// </summary>
        void dgvScundaria_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            dgvInicial.Rows[e.RowIndex].HeaderCell.Value = ((CursoParalelo)dgvInicial.Rows[e.RowIndex].DataBoundItem).Grado;
        }

        /// <summary>
        /// Wired to dgvSecundaria's RowPostPaint. It labels dgvSecundaria's row headers.
        /// </summary>
        void dgvPrimaria_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            dgvSecundaria.Rows[e.RowIndex].HeaderCell.Value = ((CursoParalelo)dgvSecundaria.Rows[e.RowIndex].DataBoundItem).Grado;
        }
        #endregion

        #region View components

        private System.ComponentModel.IContainer _container;

        /// <summary>
        /// _container is released only when disposing is true, meaning the call came from Dispose()
        /// and not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (_container != null))
            {
                _container.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer

        /// <summary>
        /// Each BeginInit or SuspendLayout call here is matched by an EndInit or ResumeLayout call
        /// at the end, so the settings are applied together. Every grid gets its columns in A to G
        /// order, so indexes 0 to 6 map to ParaleloA through ParaleloG, which the row-header click
        /// handler relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvPrimaria = new PowersoftDataGridView();
            this.INICIAL = new DataGridViewSelectAllColumn();
            this.nombre1 = new DataGridViewSelectAllColumn();
            this.nombre2 = new DataGridViewSelectAllColumn();
            this.nombre3 = new DataGridViewSelectAllColumn();
            this.nombre4 = new DataGridViewSelectAllColumn();
            this.nombre5 = new DataGridViewSelectAllColumn();
            this.nombre6 = new DataGridViewSelectAllColumn();
            this.nombre = new DataGridViewSelectAllColumn();
            this.tabsNavigator = new PowersoftPanel();
            this.btnGuardar = new PowersoftPanel();
            this.kbtnGuardar = new PowersoftButton();
            this.label2 = new PowersoftButton();
            this.navigatorInicial = new Powersoft.Controls.Navigator.PowersoftNavigator();
            this.INICIALE = new PowersoftPage();
            this.dgvInicial = new PowersoftDataGridView();
            this.Ipa = new DataGridViewSelectAllColumn();
            this.Ipb = new DataGridViewSelectAllColumn();
            this.Ipc = new DataGridViewSelectAllColumn();
            this.Ipd = new DataGridViewSelectAllColumn();
            this.Ipe = new DataGridViewSelectAllColumn();
            this.Ipf = new DataGridViewSelectAllColumn();
            this.Ipg = new DataGridViewSelectAllColumn();
            this.PRIMARIA = new PowersoftPage();
            this.PRIMARIAE = new PowersoftPage();
            this.dgvSecundaria = new PowersoftDataGridView();
            this.Spa = new DataGridViewSelectAllColumn();
            this.Spb = new DataGridViewSelectAllColumn();
            this.Spc = new DataGridViewSelectAllColumn();
            this.Spd = new DataGridViewSelectAllColumn();
            this.Spe = new DataGridViewSelectAllColumn();
            this.Spf = new DataGridViewSelectAllColumn();
            this.Spg = new DataGridViewSelectAllColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrimaria)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabsNavigator)).BeginInit();
            this.tabsNavigator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnGuardar)).BeginInit();
            this.btnGuardar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navigatorInicial)).BeginInit();
            this.navigatorInicial.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.INICIALE)).BeginInit();
            this.INICIALE.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInicial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PRIMARIA)).BeginInit();
            this.PRIMARIA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PRIMARIAE)).BeginInit();
            this.PRIMARIAE.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSecundaria)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvPrimaria
            // 
            this.dgvPrimaria.AllowUserToAddRows = false;
            this.dgvPrimaria.AllowUserToDeleteRows = false;
            this.dgvPrimaria.AllowUserToResizeColumns = false;
            this.dgvPrimaria.AllowUserToResizeRows = false;
            this.dgvPrimaria.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPrimaria.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.INICIAL,
            this.nombre1,
            this.nombre2,
            this.nombre3,
            this.nombre4,
            this.nombre5,
            this.nombre6});
            this.dgvPrimaria.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPrimaria.GridStyles.Style = Powersoft.Controls.Toolkit.DataGridViewStyle.Sheet;
            this.dgvPrimaria.GridStyles.StyleBackground = Powersoft.Controls.Toolkit.PaletteBackStyle.GridBackgroundSheet;
            this.dgvPrimaria.GridStyles.StyleColumn = Powersoft.Controls.Toolkit.GridStyle.Sheet;
            this.dgvPrimaria.GridStyles.StyleDataCells = Powersoft.Controls.Toolkit.GridStyle.Sheet;
            this.dgvPrimaria.GridStyles.StyleRow = Powersoft.Controls.Toolkit.GridStyle.Sheet;
            this.dgvPrimaria.HideOuterBorders = true;
            this.dgvPrimaria.Location = new System.Drawing.Point(5, 0);
            this.dgvPrimaria.MultiSelect = false;
            this.dgvPrimaria.Name = "dgvPrimaria";
            this.dgvPrimaria.RowHeadersWidth = 120;
            this.dgvPrimaria.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvPrimaria.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvPrimaria.Size = new System.Drawing.Size(474, 263);
            this.dgvPrimaria.TabIndex = 1;
            this.dgvPrimaria.VirtualMode = true;
            this.dgvPrimaria.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvInicial_RowHeaderMouseClick);
            this.dgvPrimaria.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvInicial_RowPostPaint);
            // 
            // INICIAL
            // 
            this.INICIAL.DataPropertyName = "ParaleloA";
            this.INICIAL.DefaultHeaderCellType = typeof(JALVIVIK.Packages.DataGridViewSelectAllColumnHeaderCell);
            this.INICIAL.HeaderText = "A";
            this.INICIAL.Name = "INICIAL";
            this.INICIAL.Width = 50;
            // 
            // nombre1
            // 
            this.nombre1.DataPropertyName = "ParaleloB";
            this.nombre1.DefaultHeaderCellType = typeof(JALVIVIK.Packages.DataGridViewSelectAllColumnHeaderCell);
            this.nombre1.HeaderText = "B";
            this.nombre1.Name = "nombre1";
            this.nombre1.Width = 50;
            // 
            // nombre2
            // 
            this.nombre2.DataPropertyName = "ParaleloC";
            this.nombre2.DefaultHeaderCellType = typeof(JALVIVIK.Packages.DataGridViewSelectAllColumnHeaderCell);
            this.nombre2.HeaderText = "C";
            this.nombre2.Name = "nombre2";
            this.nombre2.Width = 50;
            // 
            // nombre3
            // 
            this.nombre3.DataPropertyName = "ParaleloD";
            this.nombre3.DefaultHeaderCellType = typeof(JALVIVIK.Packages.DataGridViewSelectAllColumnHeaderCell);
            this.nombre3.HeaderText = "D";
            this.nombre3.Name = "nombre3";
            this.nombre3.Width = 50;
            // 
            // nombre4
            // 
            this.nombre4.DataPropertyName = "ParaleloE";
            this.nombre4.DefaultHeaderCellType = typeof(JALVIVIK.Packages.DataGridViewSelectAllColumnHeaderCell);
            this.nombre4.HeaderText = "E";
            this.nombre4.Name = "nombre4";
            this.nombre4.Width = 50;
            // 
            // nombre5
            // 
            this.nombre5.DataPropertyName = "ParaleloF";
            this.nombre5.DefaultHeaderCellType = typeof(JALVIVIK.Packages.DataGridViewSelectAllColumnHeaderCell);
            this.nombre5.HeaderText = "F";
            this.nombre5.Name = "nombre5";
            this.nombre5.Width = 50;
            // 
            // nombre6
            // 
            this.nombre6.DataPropertyName = "ParaleloG";
            this.nombre6.DefaultHeaderCellType = typeof(JALVIVIK.Packages.DataGridViewSelectAllColumnHeaderCell);
            this.nombre6.HeaderText = "G";
            this.nombre6.Name = "nombre6";
            this.nombre6.Width = 50;
            // 
            // nombre
            // 
            this.nombre.DefaultHeaderCellType = typeof(JALVIVIK.Packages.DataGridViewSelectAllColumnHeaderCell);
            this.nombre.FillWeight = 200F;
            this.nombre.HeaderText = "PARALELOS";
            this.nombre.Name = "nombre";
            this.nombre.Width = 39;
            // 
            // tabsNavigator
            // 
            this.tabsNavigator.Controls.Add(this.btnGuardar);
            this.tabsNavigator.Controls.Add(this.navigatorInicial);
            this.tabsNavigator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabsNavigator.Location = new System.Drawing.Point(0, 0);
            this.tabsNavigator.Name = "tabsNavigator";
            this.tabsNavigator.Size = new System.Drawing.Size(554, 322);
            this.tabsNavigator.TabIndex = 1;
            // 
            // btnGuardar
            // 
            this.btnGuardar.Controls.Add(this.kbtnGuardar);
            this.btnGuardar.Controls.Add(this.label2);
            this.btnGuardar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnGuardar.Location = new System.Drawing.Point(0, 271);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(554, 51);
            this.btnGuardar.TabIndex = 4;
            // 
            // kbtnGuardar
            // 
            this.kbtnGuardar.Location = new System.Drawing.Point(402, 12);
            this.kbtnGuardar.Name = "kbtnGuardar";
            this.kbtnGuardar.Size = new System.Drawing.Size(67, 25);
            this.kbtnGuardar.TabIndex = 7;
            this.kbtnGuardar.Values.Text = "Guardar";
            this.kbtnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(475, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 25);
            this.label2.TabIndex = 6;
            this.label2.Values.Text = "Cancelar";
            this.label2.Click += (s, e) => this.Close();
            // 
            // navigatorInicial
            // 
            this.navigatorInicial.Bar.BarOrientation = Powersoft.Controls.Toolkit.VisualOrientation.Left;
            this.navigatorInicial.Bar.ItemOrientation = Powersoft.Controls.Toolkit.ButtonOrientation.FixedTop;
            this.navigatorInicial.Button.ButtonDisplayLogic = Powersoft.Controls.Navigator.ButtonDisplayLogic.None;
            this.navigatorInicial.Button.CloseButtonDisplay = Powersoft.Controls.Navigator.ButtonDisplay.Hide;
            this.navigatorInicial.Location = new System.Drawing.Point(0, 0);
            this.navigatorInicial.Name = "navigatorInicial";
            this.navigatorInicial.NavigatorMode = Powersoft.Controls.Navigator.NavigatorMode.BarRibbonTabGroup;
            this.navigatorInicial.Pages.AddRange(new Powersoft.Controls.Navigator.PowersoftPage[] {
            this.INICIALE,
            this.PRIMARIA,
            this.PRIMARIAE});
            this.navigatorInicial.SelectedIndex = 0;
            this.navigatorInicial.Size = new System.Drawing.Size(554, 265);
            this.navigatorInicial.TabIndex = 2;
            this.navigatorInicial.Text = "Tipos de cursos";
            // 
            // INICIALE
            // 
            this.INICIALE.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.INICIALE.Controls.Add(this.dgvInicial);
            this.INICIALE.Flags = 65534;
            this.INICIALE.LastVisibleSet = true;
            this.INICIALE.MinimumSize = new System.Drawing.Size(50, 50);
            this.INICIALE.Name = "INICIALE";
            this.INICIALE.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.INICIALE.Size = new System.Drawing.Size(479, 263);
            this.INICIALE.Text = "INICIAL";
            this.INICIALE.ToolTipTitle = "Page ToolTip";
            this.INICIALE.UniqueName = "c927c406dd6e4de691223e5eae7d7a52";
            // 
            // dgvInicial
            // 
            this.dgvInicial.AllowUserToAddRows = false;
            this.dgvInicial.AllowUserToDeleteRows = false;
            this.dgvInicial.AllowUserToResizeColumns = false;
            this.dgvInicial.AllowUserToResizeRows = false;
            this.dgvInicial.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInicial.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Ipa,
            this.Ipb,
            this.Ipc,
            this.Ipd,
            this.Ipe,
            this.Ipf,
            this.Ipg});
            this.dgvInicial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvInicial.GridStyles.Style = Powersoft.Controls.Toolkit.DataGridViewStyle.Sheet;
            this.dgvInicial.GridStyles.StyleBackground = Powersoft.Controls.Toolkit.PaletteBackStyle.GridBackgroundSheet;
            this.dgvInicial.GridStyles.StyleColumn = Powersoft.Controls.Toolkit.GridStyle.Sheet;
            this.dgvInicial.GridStyles.StyleDataCells = Powersoft.Controls.Toolkit.GridStyle.Sheet;
            this.dgvInicial.GridStyles.StyleRow = Powersoft.Controls.Toolkit.GridStyle.Sheet;
            this.dgvInicial.HideOuterBorders = true;
            this.dgvInicial.Location = new System.Drawing.Point(5, 0);
            this.dgvInicial.MultiSelect = false;
            this.dgvInicial.Name = "dgvInicial";
            this.dgvInicial.RowHeadersWidth = 120;
            this.dgvInicial.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvInicial.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvInicial.Size = new System.Drawing.Size(474, 263);
            this.dgvInicial.TabIndex = 2;
            this.dgvInicial.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvInicial_RowHeaderMouseClick);
            this.dgvInicial.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvScundaria_RowPostPaint);
            // 
            // Ipa
            // 
            this.Ipa.DataPropertyName = "ParaleloA";
            this.Ipa.DefaultHeaderCellType = typeof(JALVIVIK.Packages.DataGridViewSelectAllColumnHeaderCell);
            this.Ipa.HeaderText = "A";
            this.Ipa.Name = "Ipa";
            this.Ipa.Width = 50;
            // 
            // Ipb
            // 
            this.Ipb.DataPropertyName = "ParaleloB";
            this.Ipb.DefaultHeaderCellType = typeof(JALVIVIK.Packages.DataGridViewSelectAllColumnHeaderCell);
            this.Ipb.HeaderText = "B";
            this.Ipb.Name = "Ipb";
            this.Ipb.Width = 50;
            // 
            // Ipc
            // 
            this.Ipc.DataPropertyName = "ParaleloC";
            this.Ipc.DefaultHeaderCellType = typeof(JALVIVIK.Packages.DataGridViewSelectAllColumnHeaderCell);
            this.Ipc.HeaderText = "C";
            this.Ipc.Name = "Ipc";
            this.Ipc.Width = 50;
            // 
            // Ipd
            // 
            this.Ipd.DataPropertyName = "ParaleloD";
            this.Ipd.DefaultHeaderCellType = typeof(JALVIVIK.Packages.DataGridViewSelectAllColumnHeaderCell);
            this.Ipd.HeaderText = "D";
            this.Ipd.Name = "Ipd";
            this.Ipd.Width = 50;
            // 
            // Ipe
            // 
            this.Ipe.DataPropertyName = "ParaleloE";
            this.Ipe.DefaultHeaderCellType = typeof(JALVIVIK.Packages.DataGridViewSelectAllColumnHeaderCell);
            this.Ipe.HeaderText = "E";
            this.Ipe.Name = "Ipe";
            this.Ipe.Width = 50;
            // 
            // Ipf
            // 
            this.Ipf.DataPropertyName = "ParaleloF";
            this.Ipf.DefaultHeaderCellType = typeof(JALVIVIK.Packages.DataGridViewSelectAllColumnHeaderCell);
            this.Ipf.HeaderText = "F";
            this.Ipf.Name = "Ipf";
            this.Ipf.Width = 50;
            // 
            // Ipg
            // 
            this.Ipg.DataPropertyName = "ParaleloG";
            this.Ipg.DefaultHeaderCellType = typeof(JALVIVIK.Packages.DataGridViewSelectAllColumnHeaderCell);
            this.Ipg.HeaderText = "G";
            this.Ipg.Name = "Ipg";
            this.Ipg.Width = 50;
            // 
            // PRIMARIA
            // 
            this.PRIMARIA.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.PRIMARIA.Controls.Add(this.dgvPrimaria);
            this.PRIMARIA.Flags = 65534;
            this.PRIMARIA.LastVisibleSet = true;
            this.PRIMARIA.MinimumSize = new System.Drawing.Size(50, 50);
            this.PRIMARIA.Name = "PRIMARIA";
            this.PRIMARIA.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.PRIMARIA.Size = new System.Drawing.Size(479, 263);
            this.PRIMARIA.Text = "COLEGIO";
            this.PRIMARIA.ToolTipTitle = "Page ToolTip";
            this.PRIMARIA.UniqueName = "4a5522ce0586443daa26bafeaf964f0c";
            // 
            // PRIMARIAE
            // 
            this.PRIMARIAE.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.PRIMARIAE.Controls.Add(this.dgvSecundaria);
            this.PRIMARIAE.Flags = 65534;
            this.PRIMARIAE.LastVisibleSet = true;
            this.PRIMARIAE.MinimumSize = new System.Drawing.Size(50, 50);
            this.PRIMARIAE.Name = "PRIMARIAE";
            this.PRIMARIAE.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.PRIMARIAE.Size = new System.Drawing.Size(479, 263);
            this.PRIMARIAE.Text = "COLEGIO ESPECIAL";
            this.PRIMARIAE.ToolTipTitle = "Page ToolTip";
            this.PRIMARIAE.UniqueName = "636ffb65a10247909860f0ba07483629";
            // 
            // dgvSecundaria
            // 
            this.dgvSecundaria.AllowUserToAddRows = false;
            this.dgvSecundaria.AllowUserToDeleteRows = false;
            this.dgvSecundaria.AllowUserToResizeColumns = false;
            this.dgvSecundaria.AllowUserToResizeRows = false;
            this.dgvSecundaria.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSecundaria.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Spa,
            this.Spb,
            this.Spc,
            this.Spd,
            this.Spe,
            this.Spf,
            this.Spg});
            this.dgvSecundaria.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSecundaria.GridStyles.Style = Powersoft.Controls.Toolkit.DataGridViewStyle.Sheet;
            this.dgvSecundaria.GridStyles.StyleBackground = Powersoft.Controls.Toolkit.PaletteBackStyle.GridBackgroundSheet;
            this.dgvSecundaria.GridStyles.StyleColumn = Powersoft.Controls.Toolkit.GridStyle.Sheet;
            this.dgvSecundaria.GridStyles.StyleDataCells = Powersoft.Controls.Toolkit.GridStyle.Sheet;
            this.dgvSecundaria.GridStyles.StyleRow = Powersoft.Controls.Toolkit.GridStyle.Sheet;
            this.dgvSecundaria.HideOuterBorders = true;
            this.dgvSecundaria.Location = new System.Drawing.Point(5, 0);
            this.dgvSecundaria.MultiSelect = false;
            this.dgvSecundaria.Name = "dgvSecundaria";
            this.dgvSecundaria.RowHeadersWidth = 120;
            this.dgvSecundaria.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvSecundaria.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvSecundaria.Size = new System.Drawing.Size(474, 263);
            this.dgvSecundaria.TabIndex = 2;
            this.dgvSecundaria.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvInicial_RowHeaderMouseClick);
            this.dgvSecundaria.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvPrimaria_RowPostPaint);
            // 
            // Spa
            // 
            this.Spa.DataPropertyName = "ParaleloA";
            this.Spa.DefaultHeaderCellType = typeof(JALVIVIK.Packages.DataGridViewSelectAllColumnHeaderCell);
            this.Spa.HeaderText = "A";
            this.Spa.Name = "Spa";
            this.Spa.Width = 50;
            // 
            // Spb
            // 
            this.Spb.DataPropertyName = "ParaleloB";
            this.Spb.DefaultHeaderCellType = typeof(JALVIVIK.Packages.DataGridViewSelectAllColumnHeaderCell);
            this.Spb.HeaderText = "B";
            this.Spb.Name = "Spb";
            this.Spb.Width = 50;
            // 
            // Spc
            // 
            this.Spc.DataPropertyName = "ParaleloC";
            this.Spc.DefaultHeaderCellType = typeof(JALVIVIK.Packages.DataGridViewSelectAllColumnHeaderCell);
            this.Spc.HeaderText = "C";
            this.Spc.Name = "Spc";
            this.Spc.Width = 50;
            // 
            // Spd
            // 
            this.Spd.DataPropertyName = "ParaleloD";
            this.Spd.DefaultHeaderCellType = typeof(JALVIVIK.Packages.DataGridViewSelectAllColumnHeaderCell);
            this.Spd.HeaderText = "D";
            this.Spd.Name = "Spd";
            this.Spd.Width = 50;
            // 
            // Spe
            // 
            this.Spe.DataPropertyName = "ParaleloE";
            this.Spe.DefaultHeaderCellType = typeof(JALVIVIK.Packages.DataGridViewSelectAllColumnHeaderCell);
            this.Spe.HeaderText = "E";
            this.Spe.Name = "Spe";
            this.Spe.Width = 50;
            // 
            // Spf
            // 
            this.Spf.DataPropertyName = "ParaleloF";
            this.Spf.DefaultHeaderCellType = typeof(JALVIVIK.Packages.DataGridViewSelectAllColumnHeaderCell);
            this.Spf.HeaderText = "F";
            this.Spf.Name = "Spf";
            this.Spf.Width = 50;
            // 
            // Spg
            // 
            this.Spg.DataPropertyName = "ParaleloG";
            this.Spg.DefaultHeaderCellType = typeof(JALVIVIK.Packages.DataGridViewSelectAllColumnHeaderCell);
            this.Spg.HeaderText = "G";
            this.Spg.Name = "Spg";
            this.Spg.Width = 50;
            // 
            // CursosView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(554, 322);
            this.Controls.Add(this.tabsNavigator);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CursosView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cursos disponibles en coordinación";
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrimaria)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabsNavigator)).EndInit();
            this.tabsNavigator.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnGuardar)).EndInit();
            this.btnGuardar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navigatorInicial)).EndInit();
            this.navigatorInicial.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.INICIALE)).EndInit();
            this.INICIALE.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvInicial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PRIMARIA)).EndInit();
            this.PRIMARIA.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PRIMARIAE)).EndInit();
            this.PRIMARIAE.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSecundaria)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// dgvPrimaria sits on the COLEGIO page, dgvInicial on INICIAL and dgvSecundaria on COLEGIO
        /// ESPECIAL.
        /// </summary>
        private PowersoftDataGridView dgvPrimaria;
        private PowersoftPanel tabsNavigator;
        private PowersoftNavigator navigatorInicial;
        private PowersoftPage INICIALE;
        private PowersoftPage PRIMARIA;
        private PowersoftPage PRIMARIAE;
        private PowersoftDataGridView dgvInicial;
        private PowersoftDataGridView dgvSecundaria;

        /// <summary>
        /// Each grid's first seven columns are added to it in A to G order.
        /// </summary>
        private DataGridViewSelectAllColumn INICIAL;
        private DataGridViewSelectAllColumn nombre1;
        private DataGridViewSelectAllColumn nombre2;
        private DataGridViewSelectAllColumn nombre3;
        private DataGridViewSelectAllColumn nombre4;
        private DataGridViewSelectAllColumn nombre5;
        private DataGridViewSelectAllColumn nombre6;
        private DataGridViewSelectAllColumn nombre;
        private DataGridViewSelectAllColumn Ipa;
        private DataGridViewSelectAllColumn Ipb;
        private DataGridViewSelectAllColumn Ipc;
        private DataGridViewSelectAllColumn Ipd;
        private DataGridViewSelectAllColumn Ipe;
        private DataGridViewSelectAllColumn Ipf;
        private DataGridViewSelectAllColumn Ipg;
        private DataGridViewSelectAllColumn Spa;
        private DataGridViewSelectAllColumn Spb;
        private DataGridViewSelectAllColumn Spc;
        private DataGridViewSelectAllColumn Spd;
        private DataGridViewSelectAllColumn Spe;
        private DataGridViewSelectAllColumn Spf;
        private DataGridViewSelectAllColumn Spg;
        /// <summary>
        /// btnGuardar is the panel docked at the bottom that holds both buttons. kbtnGuardar raises
        /// AddCursos, and label2, captioned Cancelar, closes the form.
        /// </summary>
        private PowersoftPanel btnGuardar;
        private PowersoftButton kbtnGuardar;
        private PowersoftButton label2;
    }
}
