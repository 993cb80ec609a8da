/*
 * The raw-data editor (Ctrl+Shift+O): lists the tables of a DataSet, shows the chosen table's rows
 * for editing, and opens the extended properties of the table or of the current column in the
 * property editor. Edits go straight into the DataSet; nothing here saves it.
 */
using Powersoft.Controls.Toolkit;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views
{
    /// <summary>
    /// Every table of the DataSet is listed by name, and that name is the only link back to the
    /// table: SelectedTable looks it up again on each use. The chosen table is bound straight to
    /// the row grid. Both property buttons pass through EditProperties, which opens the property
    /// editor modally on an ExtendedProperties collection. PropertyCollection is a Hashtable, so
    /// the editor's Save writes into the table's or column's own collection.
    /// </summary>
    public class DSEditorView : PowersoftForm
    {
        private readonly DataSet dataSet;
        private SplitContainer splitContainer;
        private ListBox listTables;
        private DataGridView gridRows;
        private FlowLayoutPanel panelButtons;
        private Button buttonTableProperties;
        private Button buttonColumnProperties;

        public DSEditorView(DataSet dataSet)
        {
            InitializeComponent();
            this.dataSet = dataSet;
            foreach (DataTable table in dataSet.Tables)
            {
                listTables.Items.Add(table.TableName);
            }
        }

        private DataTable SelectedTable
        {
            // Null while nothing is selected, and the buttons check for that before they use it.
            get { return listTables.SelectedItem == null ? null : dataSet.Tables[listTables.SelectedItem.ToString()]; }
        }

        private void listTables_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A null selection unbinds the grid and leaves it empty.
            gridRows.DataSource = SelectedTable;
        }

        private void buttonTableProperties_Click(object sender, EventArgs e)
        {
            if (SelectedTable != null)
            {
                EditProperties(SelectedTable.ExtendedProperties, SelectedTable.TableName);
            }
        }

        private void buttonColumnProperties_Click(object sender, EventArgs e)
        {
            if (SelectedTable != null && gridRows.CurrentCell != null)
            {
                DataColumn column = SelectedTable.Columns[gridRows.Columns[gridRows.CurrentCell.ColumnIndex].DataPropertyName];
                if (column != null)
                {
                    EditProperties(column.ExtendedProperties, column.ColumnName);
                }
            }
        }

        private void EditProperties(PropertyCollection properties, string name)
        {
            // The Properties setter adds rows without clearing, so it is set only once here, on a
            // new editor. The using block disposes the dialog after ShowDialog returns, because
            // closing a modal form does not dispose it.
            using (var editor = new DSEditorProperties { Properties = properties, Text = name })
            {
                editor.ShowDialog(this);
            }
        }

        private void InitializeComponent()
        {
            splitContainer = new SplitContainer();
            listTables = new ListBox();
            gridRows = new DataGridView();
            panelButtons = new FlowLayoutPanel();
            buttonTableProperties = new Button();
            buttonColumnProperties = new Button();
            ((System.ComponentModel.ISupportInitialize)splitContainer).BeginInit();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridRows).BeginInit();
            panelButtons.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer
            // 
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.Location = new Point(0, 0);
            splitContainer.Name = "splitContainer";
            splitContainer.Panel1.Controls.Add(listTables);
            splitContainer.Panel2.Controls.Add(gridRows);
            splitContainer.Size = new Size(900, 520);
            splitContainer.SplitterDistance = 240;
            splitContainer.TabIndex = 0;
            // 
            // listTables
            // 
            listTables.Dock = DockStyle.Fill;
            listTables.IntegralHeight = false;
            listTables.Name = "listTables";
            listTables.Sorted = true;
            listTables.TabIndex = 0;
            listTables.SelectedIndexChanged += new EventHandler(listTables_SelectedIndexChanged);
            // 
            // gridRows
            // 
            gridRows.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridRows.Dock = DockStyle.Fill;
            gridRows.Name = "gridRows";
            gridRows.TabIndex = 0;
            // 
            // panelButtons
            // 
            panelButtons.Controls.Add(buttonTableProperties);
            panelButtons.Controls.Add(buttonColumnProperties);
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Name = "panelButtons";
            panelButtons.Size = new Size(900, 34);
            panelButtons.TabIndex = 1;
            // 
            // buttonTableProperties
            // 
            buttonTableProperties.Name = "buttonTableProperties";
            buttonTableProperties.Size = new Size(160, 25);
            buttonTableProperties.TabIndex = 0;
            buttonTableProperties.Text = "Propiedades de la tabla";
            buttonTableProperties.Click += new EventHandler(buttonTableProperties_Click);
            // 
            // buttonColumnProperties
            // 
            buttonColumnProperties.Name = "buttonColumnProperties";
            buttonColumnProperties.Size = new Size(160, 25);
            buttonColumnProperties.TabIndex = 1;
            buttonColumnProperties.Text = "Propiedades de la columna";
            buttonColumnProperties.Click += new EventHandler(buttonColumnProperties_Click);
            // 
            // DSEditorView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(900, 554);
            Controls.Add(splitContainer);
            Controls.Add(panelButtons);
            Name = "DSEditorView";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Editor de datos";
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer).EndInit();
            splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridRows).EndInit();
            panelButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
