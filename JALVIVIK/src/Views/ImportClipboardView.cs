/*
 * Shows a grid of pasted tabular data and lets the user map each grid column to one of eighteen
 * fields by right-clicking its header and picking a menu item. Each mapping is stored on the bound
 * DataTable column as an extended property named "ContextMenu", whose value is the chosen menu
 * item's Name. The headers, the enabled and checked menu states and those properties are kept in
 * step by contextMenuItem_Clicked, and buttonClipboard_Click resets the menu. Loading and
 * importing are handed to the presenter, so SetController must run before either button is
 * clicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;
using Powersoft.Controls.Toolkit;

namespace JALVIVIK.Presentation.Views
{
    /// <summary>
    /// Implements IImportClipboard; the Import and clipboard buttons call back into the presenter
    /// given to SetController.
    /// </summary>
    public class ImportClipboardView : PowersoftForm, IImportClipboard
    {
        /// <summary>
        /// Null until SetController runs; buttonImport_Click and buttonClipboard_Click dereference
        /// it without a check.
        /// </summary>
        private ImportClipboardPresenter presenter;
        /// <summary>
        /// Holds the table bound to the grid; the menu handler reads and writes per-column
        /// assignments on it, using the same index as the grid column.
        /// </summary>
        private DataTable dataTable;

        private IContainer components;
        private Label labelTitle;
        private Label labelDescription;
        private PowersoftDataGridView dataGridView;
        private PowersoftCheckButton buttonImport;
        private PowersoftCheckButton buttonCancel;
        private ContextMenuStrip contextMenuStrip;
        /// <summary>
        /// The eighteen field items; each Name is the key stored on a column and looked up in
        /// contextMenuStrip.Items, and each Text becomes the column header.
        /// </summary>
        private ToolStripMenuItem menuItemField1;
        private ToolStripMenuItem menuItemField2;
        private ToolStripMenuItem menuItemField3;
        private ToolStripMenuItem menuItemField4;
        private ToolStripMenuItem menuItemField5;
        private ToolStripMenuItem menuItemField6;
        private ToolStripMenuItem menuItemField7;
        private ToolStripMenuItem menuItemField8;
        private ToolStripMenuItem menuItemField9;
        private ToolStripMenuItem menuItemField10;
        private ToolStripMenuItem menuItemField11;
        private ToolStripMenuItem menuItemField12;
        private ToolStripMenuItem menuItemField13;
        private ToolStripMenuItem menuItemField14;
        private ToolStripMenuItem menuItemField15;
        private ToolStripMenuItem menuItemField16;
        private ToolStripMenuItem menuItemField17;
        private ToolStripMenuItem menuItemField18;
        private PowersoftCheckButton buttonClipboard;

        public ImportClipboardView()
        {
            InitializeComponent();
        }

        public DataTable Data
        {
            set
            {
                // Clearing the source first makes the grid rebuild its columns from the new table
                // instead of keeping the old ones.
                dataGridView.DataSource = null;
                // The table is kept in this field because the grid only exposes DataSource as
                // object, and the menu handler needs typed column access.
                this.dataTable = value;
                dataGridView.DataSource = dataTable;
                // This loop runs after binding, because the grid generates one column per table
                // column only once DataSource is set.
                foreach (DataGridViewColumn dataGridViewColumn in dataGridView.Columns)
                {
                    // Headers stay blank until a field is assigned. Making columns not sortable
                    // keeps header clicks from sorting the grid, so they only open the field menu.
                    dataGridViewColumn.HeaderText = string.Empty;
                    dataGridViewColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
        }

        public void SetController(ImportClipboardPresenter presenter)
        {
            this.presenter = presenter;
        }

        public void CloseView()
        {
            Close();
        }

        public void MessageError(string message, string title)
        {
            // The Hand icon shows the standard error symbol, and there is only an OK button.
            PowersoftMessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }

        public void OpenView()
        {
            // ShowDialog blocks the caller until Close runs from Cancel or CloseView.
            ShowDialog();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            presenter.Import();
        }

        private void dataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Left clicks on a header are ignored, so they neither sort nor open the menu.
            if (e.Button == MouseButtons.Right)
            {
                // The clicked column index is kept on the menu so that contextMenuItem_Clicked
                // knows which column to label.
                contextMenuStrip.Tag = e.ColumnIndex;
                // Cursor.Position is in screen coordinates, which is what Show(Point) takes, so
                // the menu opens under the pointer.
                contextMenuStrip.Show(Cursor.Position);
            }
        }

        private void buttonClipboard_Click(object sender, EventArgs e)
        {
            // The menu reset runs only after the presenter call returns; if that call throws, the
            // menu keeps its previous states.
            presenter.ClipboardTable();
            // A newly pasted table has no assignments, so every field becomes available and
            // unchecked again.
            foreach (ToolStripMenuItem toolStripMenuItem in contextMenuStrip.Items)
            {
                toolStripMenuItem.Enabled = true;
                toolStripMenuItem.Checked = false;
            }
        }

        private void contextMenuItem_Clicked(object sender, EventArgs e)
        {
            // Tag is null until a header has been right-clicked, so a menu click before that does
            // nothing.
            if (contextMenuStrip.Tag is int)
            {
                // Only the eighteen field items are wired to this handler, so sender is always one
                // of them.
                ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
                // Tag holds the index of the header most recently right-clicked; it is not cleared
                // after use.
                int index = (int)contextMenuStrip.Tag;
                // CheckOnClick flips Checked before Click is raised, so Checked here is the state
                // the user just chose: true means this field is being assigned to the column.
                if (menuItem.Checked)
                {
                    // For example, if the user right-clicks column 2 and picks "Telefono", header
                    // 2 reads "Telefono", column 2 stores "celular", and that item is disabled.
                    dataGridView.Columns[index].HeaderText = menuItem.Text;
                    // The column stores the Name of its assigned menu item under "ContextMenu".
                    // That name is used as the key into contextMenuStrip.Items, so item names must
                    // match the stored value.
                    if (dataTable.Columns[index].ExtendedProperties.Contains("ContextMenu"))
                    {
                        // The column's previous field is released, re-enabled and unchecked, so
                        // that it can be assigned to another column.
                        contextMenuStrip.Items[dataTable.Columns[index].ExtendedProperties["ContextMenu"].ToString()].Enabled = true;
                        ((ToolStripMenuItem)contextMenuStrip.Items[dataTable.Columns[index].ExtendedProperties["ContextMenu"].ToString()]).Checked = false;
                        // The existing entry is overwritten in place, so a column never holds more
                        // than one assignment.
                        dataTable.Columns[index].ExtendedProperties["ContextMenu"] = menuItem.Name;
                    }
                    else
                    {
                        // Add is used only when the key is absent; adding a key that already
                        // exists would throw.
                        dataTable.Columns[index].ExtendedProperties.Add("ContextMenu", menuItem.Name);
                    }
                    // Disabling the chosen item keeps each field on at most one column until the
                    // table is reloaded.
                    menuItem.Enabled = false;
                }
                else
                {
                    // When a field is unchecked, the header returns to blank and the column loses
                    // its assignment. Remove does nothing if the key is absent.
                    dataGridView.Columns[index].HeaderText = string.Empty;
                    dataTable.Columns[index].ExtendedProperties.Remove("ContextMenu");
                }
            }
        }

        /// <summary>
        /// Disposing components also releases contextMenuStrip, since it was created inside that
        /// container.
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
        /// Builds the layout and wires every handler. The headers, menu items and buttons only
        /// reach the logic above through these event subscriptions.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            labelTitle = new Label();
            labelDescription = new Label();
            dataGridView = new PowersoftDataGridView();
            buttonImport = new PowersoftCheckButton();
            buttonCancel = new PowersoftCheckButton();
            contextMenuStrip = new ContextMenuStrip(components);
            menuItemField1 = new ToolStripMenuItem();
            menuItemField2 = new ToolStripMenuItem();
            menuItemField3 = new ToolStripMenuItem();
            menuItemField4 = new ToolStripMenuItem();
            menuItemField5 = new ToolStripMenuItem();
            menuItemField6 = new ToolStripMenuItem();
            menuItemField7 = new ToolStripMenuItem();
            menuItemField8 = new ToolStripMenuItem();
            menuItemField9 = new ToolStripMenuItem();
            menuItemField10 = new ToolStripMenuItem();
            menuItemField11 = new ToolStripMenuItem();
            menuItemField12 = new ToolStripMenuItem();
            menuItemField13 = new ToolStripMenuItem();
            menuItemField14 = new ToolStripMenuItem();
            menuItemField15 = new ToolStripMenuItem();
            menuItemField16 = new ToolStripMenuItem();
            menuItemField17 = new ToolStripMenuItem();
            menuItemField18 = new ToolStripMenuItem();
            buttonClipboard = new PowersoftCheckButton();
            ((ISupportInitialize)dataGridView).BeginInit();
            contextMenuStrip.SuspendLayout();
            SuspendLayout();
            // 
            // labelTitle
            // 
            labelTitle.AutoSize = true;
            labelTitle.Location = new Point(12, 9);
            labelTitle.Name = "labelTitle";
            labelTitle.Size = new Size(253, 13);
            labelTitle.TabIndex = 0;
            labelTitle.Text = "Title";
            // 
            // labelDescription
            // 
            labelDescription.AutoSize = true;
            labelDescription.Location = new Point(13, 29);
            labelDescription.Name = "labelDescription";
            labelDescription.Size = new Size(362, 13);
            labelDescription.TabIndex = 1;
            labelDescription.Text = "Description";
            // 
            // dataGridView
            // 
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.ColumnHeadersHeight = 25;
            dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridView.GridStyles.Style = DataGridViewStyle.Sheet;
            dataGridView.GridStyles.StyleBackground = PaletteBackStyle.GridBackgroundSheet;
            dataGridView.GridStyles.StyleColumn = GridStyle.Sheet;
            dataGridView.GridStyles.StyleDataCells = GridStyle.Sheet;
            dataGridView.GridStyles.StyleRow = GridStyle.Sheet;
            dataGridView.Location = new Point(12, 50);
            dataGridView.Name = "dataGridView";
            dataGridView.RowHeadersVisible = false;
            dataGridView.Size = new Size(710, 350);
            dataGridView.TabIndex = 29;
            dataGridView.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(dataGridView_ColumnHeaderMouseClick);
            // 
            // buttonImport
            // 
            buttonImport.Location = new Point(536, 414);
            buttonImport.Name = "buttonImport";
            buttonImport.Size = new Size(90, 25);
            buttonImport.TabIndex = 31;
            buttonImport.Values.Text = "Import";
            buttonImport.Click += new EventHandler(buttonImport_Click);
            // 
            // buttonCancel
            // 
            buttonCancel.Location = new Point(632, 414);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(90, 25);
            buttonCancel.TabIndex = 30;
            buttonCancel.Values.Text = "Cancel";
            buttonCancel.Click += new EventHandler(buttonCancel_Click);
            // 
            // contextMenuStrip
            // 
            contextMenuStrip.Font = new Font("Segoe UI", 9f);
            contextMenuStrip.Items.AddRange(new ToolStripItem[]
            {
                menuItemField1,
                menuItemField2,
                menuItemField3,
                menuItemField4,
                menuItemField5,
                menuItemField6,
                menuItemField7,
                menuItemField8,
                menuItemField9,
                menuItemField10,
                menuItemField11,
                menuItemField12,
                menuItemField13,
                menuItemField14,
                menuItemField15,
                menuItemField16,
                menuItemField17,
                menuItemField18
            });
            contextMenuStrip.Name = "contextMenuStrip";
            contextMenuStrip.ShowCheckMargin = true;
            contextMenuStrip.ShowImageMargin = false;
            contextMenuStrip.Size = new Size(207, 400);
            // 
            // menuItemField1
            // 
            menuItemField1.CheckOnClick = true;
            menuItemField1.Name = "Nombres";
            menuItemField1.Size = new Size(206, 22);
            menuItemField1.Text = "Nombres";
            menuItemField1.Click += new EventHandler(contextMenuItem_Clicked);
            // 
            // menuItemField2
            // 
            menuItemField2.CheckOnClick = true;
            menuItemField2.Name = "Paterno";
            menuItemField2.Size = new Size(206, 22);
            menuItemField2.Text = "Paterno";
            menuItemField2.Click += new EventHandler(contextMenuItem_Clicked);
            // 
            // menuItemField3
            // 
            menuItemField3.CheckOnClick = true;
            menuItemField3.Name = "Materno";
            menuItemField3.Size = new Size(206, 22);
            menuItemField3.Text = "Materno";
            menuItemField3.Click += new EventHandler(contextMenuItem_Clicked);
            // 
            // menuItemField4
            // 
            menuItemField4.CheckOnClick = true;
            menuItemField4.Name = "nombre_apoderado";
            menuItemField4.Size = new Size(206, 22);
            menuItemField4.Text = "Representante";
            menuItemField4.Click += new EventHandler(contextMenuItem_Clicked);
            // 
            // menuItemField5
            // 
            menuItemField5.CheckOnClick = true;
            menuItemField5.Name = "celular";
            menuItemField5.Size = new Size(206, 22);
            menuItemField5.Text = "Telefono";
            menuItemField5.Click += new EventHandler(contextMenuItem_Clicked);
            // 
            // menuItemField6
            // 
            menuItemField6.CheckOnClick = true;
            menuItemField6.Name = "email";
            menuItemField6.Size = new Size(206, 22);
            menuItemField6.Text = "Correo-e";
            menuItemField6.Click += new EventHandler(contextMenuItem_Clicked);
            // 
            // menuItemField7
            // 
            menuItemField7.CheckOnClick = true;
            menuItemField7.Name = "direccion_apoderado";
            menuItemField7.Size = new Size(206, 22);
            menuItemField7.Text = "Direccion";
            menuItemField7.Click += new EventHandler(contextMenuItem_Clicked);
            // 
            // menuItemField8
            // 
            menuItemField8.CheckOnClick = true;
            menuItemField8.Name = "nacimientoLugar";
            menuItemField8.Size = new Size(206, 22);
            menuItemField8.Text = "Lugar de Nacim";
            menuItemField8.Click += new EventHandler(contextMenuItem_Clicked);
            // 
            // menuItemField9
            // 
            menuItemField9.CheckOnClick = true;
            menuItemField9.Name = "nacimiento";
            menuItemField9.Size = new Size(206, 22);
            menuItemField9.Text = "Fecha de Nacim";
            menuItemField9.Click += new EventHandler(contextMenuItem_Clicked);
            // 
            // menuItemField10
            // 
            menuItemField10.CheckOnClick = true;
            menuItemField10.Name = "Edad";
            menuItemField10.Size = new Size(206, 22);
            menuItemField10.Text = "Edad";
            menuItemField10.Click += new EventHandler(contextMenuItem_Clicked);
            // 
            // menuItemField11
            // 
            menuItemField11.CheckOnClick = true;
            menuItemField11.Name = "genero";
            menuItemField11.Size = new Size(206, 22);
            menuItemField11.Text = "Sexo";
            menuItemField11.Click += new EventHandler(contextMenuItem_Clicked);
            // 
            // menuItemField12
            // 
            menuItemField12.CheckOnClick = true;
            menuItemField12.Name = "parentesco_apoderado";
            menuItemField12.Size = new Size(206, 22);
            menuItemField12.Text = "Parentesco";
            menuItemField12.Click += new EventHandler(contextMenuItem_Clicked);
            // 
            // menuItemField13
            // 
            menuItemField13.CheckOnClick = true;
            menuItemField13.Name = "ci";
            menuItemField13.Size = new Size(206, 22);
            menuItemField13.Text = "C.I.";
            menuItemField13.Click += new EventHandler(contextMenuItem_Clicked);
            // 
            // menuItemField14
            // 
            menuItemField14.CheckOnClick = true;
            menuItemField14.Name = "Codigo";
            menuItemField14.Size = new Size(206, 22);
            menuItemField14.Text = "RUDE";
            menuItemField14.Click += new EventHandler(contextMenuItem_Clicked);
            // 
            // menuItemField15
            // 
            menuItemField15.CheckOnClick = true;
            menuItemField15.Name = "Observaciones";
            menuItemField15.Size = new Size(206, 22);
            menuItemField15.Text = "Observaciones";
            menuItemField15.Click += new EventHandler(contextMenuItem_Clicked);
            // 
            // menuItemField16
            // 
            menuItemField16.CheckOnClick = true;
            menuItemField16.Name = "estado";
            menuItemField16.Size = new Size(206, 22);
            menuItemField16.Text = "Estado";
            menuItemField16.Click += new EventHandler(contextMenuItem_Clicked);
            // 
            // menuItemField17
            // 
            menuItemField17.CheckOnClick = true;
            menuItemField17.Name = "ocupacion_apoderado";
            menuItemField17.Size = new Size(206, 22);
            menuItemField17.Text = "Ocupacion";
            menuItemField17.Click += new EventHandler(contextMenuItem_Clicked);
            // 
            // menuItemField18
            // 
            menuItemField18.CheckOnClick = true;
            menuItemField18.Name = "celular_apoderado";
            menuItemField18.Size = new Size(206, 22);
            menuItemField18.Text = "Celular Apoderado";
            menuItemField18.Click += new EventHandler(contextMenuItem_Clicked);
            // 
            // buttonClipboard
            // 
            buttonClipboard.Location = new Point(12, 414);
            buttonClipboard.Name = "buttonClipboard";
            buttonClipboard.Size = new Size(207, 25);
            buttonClipboard.TabIndex = 33;
            buttonClipboard.Values.Text = "Paste from clipboard";
            buttonClipboard.Click += new EventHandler(buttonClipboard_Click);
            // 
            // ImportClipboardView
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(734, 451);
            Controls.Add(buttonClipboard);
            Controls.Add(buttonImport);
            Controls.Add(buttonCancel);
            Controls.Add(dataGridView);
            Controls.Add(labelDescription);
            Controls.Add(labelTitle);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "ImportClipboardView";
            Text = "Import";
            ((ISupportInitialize)dataGridView).EndInit();
            contextMenuStrip.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
