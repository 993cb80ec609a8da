/*
 * Edits criteria grouped by category: a list box shows the category keys and a grid edits the
 * descriptions of the selected category's criteria in place. Changing the selection rebinds the
 * grid and moves the AddingNew handler that names new criteria. The generate button runs a wizard
 * and appends its results to the matching categories. Saving is only signalled through the Save
 * event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using JALVIVIK.Presentation.Views.ViewContracts;
using JALVIVIK.Models.DataModels;
using System.ComponentModel;
using JALVIVIK.Models.Enums;
using CP.Localization;
using Powersoft.Controls.Toolkit;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.Wizard;

namespace JALVIVIK.Presentation.Views
{
    internal class CriterioEditView : PowersoftForm, ICriterioEditView
    {
        /// <summary>
        /// Wraps the selected category's list from _criterios, so grid edits and additions change
        /// the dictionary's own lists.
        /// </summary>
        private BindingList<Criterio> _bindingList;
        private Dictionary<string, List<Criterio>> _criterios;
        private BindingList<ListBoxItem> _bindingCategories;

        private IContainer components = null;
        private PowersoftCheckButton cancelButton;
        private PowersoftCheckButton saveButton;
        private PowersoftDataGridView bLDataGridView1;
        private PowersoftListBox bLListBox1;
        private PowersoftDataGridViewTextBoxColumn descripcionColumn;
        private PowersoftCheckButton greteButton;

        public CriterioEditView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Backing list for the category box; each entry holds the dictionary key as both Text and
        /// Category.
        /// </summary>
        List<ListBoxItem> _auxList = new List<ListBoxItem>();
        public Dictionary<string, List<Criterio>> Criterios
        {
            get
            {
                return this._criterios;
            }
            set
            {
                // Turned off so the grid shows only the designer's Descripcion column.
                this.bLDataGridView1.AutoGenerateColumns = false;
                this._criterios = value;
                foreach (var item in this._criterios)
                    this._auxList.Add(new ListBoxItem { Text = item.Key, Category = item.Key });
                this._bindingCategories = new BindingList<ListBoxItem>(this._auxList);
                this.bLListBox1.DataSource = this._bindingCategories;
                this.bLListBox1.DisplayMember = "Texto";
                this.bLListBox1.ValueMember = "Text";
                // Selects the first category so the grid shows its criteria; the dictionary needs
                // at least one key.
                this.bLListBox1.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// The form persists nothing itself; whatever handles this event must read Criterios.
        /// </summary>
        public event Action Save;

        public bool EnableButtonImport { set => this.greteButton.Enabled = value; }
        
        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        public void OpenView()
        {
            this.ShowDialog();
        }

        public void CloseView()
        {
            this.Close();
        }
        private void saveButton_Click(object sender, EventArgs e)
        {
            this.Save?.Invoke();
        }
        public void MessageError(string message, string title)
        {
            PowersoftMessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }
        private void list_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBoxItem item = this.bLListBox1.SelectedItem as ListBoxItem;
            // Detaches the handler from the previous list so only the list being shown names new
            // rows.
            if (this._bindingList != null) this._bindingList.AddingNew -= this.saberCriteriosDecidir_AddingNew;
            this._bindingList = new BindingList<Criterio>(this._criterios[item.Text]); // instancia el gestor de enlace (bindingList)
            this._bindingList.AddingNew += this.saberCriteriosDecidir_AddingNew;
            // Clearing first makes the grid rebind even when it is handed a new list.
            this.bLDataGridView1.DataSource = null;
            this.bLDataGridView1.DataSource = this._bindingList;
        }
        /// <summary>
        /// New criteria get the category key plus the next number (the digits that end a name):
        /// with existing names S1, S2 and S4 in category "S", the new name is "S5"; an empty
        /// category starts at 1.
        /// </summary>
        private void saberCriteriosDecidir_AddingNew(object sender, AddingNewEventArgs e)
        {
            ListBoxItem ip = this.bLListBox1.SelectedItem as ListBoxItem;
            
            int count = 1;
            if (this._criterios[ip.Text].Any())
                count = this._criterios[ip.Text].Select(c => int.TryParse(Regex.Match(c.Name, @"\d+$").Value, out int n) ? n : 0).ToArray().Max() + 1;
            e.NewObject = new Criterio { Descripcion = string.Empty, Name = ip.Category + count, Index = 0, Dimension = null};
        }
        private void greteButton_Click(object sender, EventArgs e)
        {
            CriterioWizardView gv = new CriterioWizardView();
            ICriterioWizardPanelCourse gp1 = new CriterioWizardPanelCourse ();
            ICriterioWizardPanelPeriodo gp2 = new CriterioWizardPanelPeriodo();
            ICriterioWizardPanelDimension gp3 = new CriterioWizardPanelDimension();
            ICriterioWizardPanelConfirmacion gp5 = new CriterioWizardPanelConfirmacion();
            CriterioWizardPresenter presenter = new CriterioWizardPresenter(gv, gp1, gp2, gp3, gp5);
            // Categories are filled only when the wizard reports true; otherwise nothing changes.
            var iniciado = presenter.Iniciar();
            if (iniciado)
            {
                var category = this.bLListBox1.SelectedIndex;

                foreach (var lista in presenter.GetSetting().Criterios)
                {
                    // Selecting the key rebinds _bindingList to that category, so it must happen
                    // before AddNew for rows to land there.
                    this.bLListBox1.SelectedValue = lista.Key;

                    foreach (var item in lista.Value)
                    {
                        // AddNew raises AddingNew, which names the criterion; only the description
                        // comes from the wizard.
                        this._bindingList.AddNew().Descripcion = item.Descripcion;
                    }
                }

                // Puts back the selection the user had before the import.
                this.bLListBox1.SelectedIndex = category;
            }
        }

        /// <summary>
        /// Releases the designer container's components before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the buttons, the category list box and the grid with its single wrapping column
        /// bound to Descripcion, and wires their click and selection events.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.cancelButton = new PowersoftCheckButton();
            this.saveButton = new PowersoftCheckButton();
            this.bLDataGridView1 = new PowersoftDataGridView();
            this.descripcionColumn = new PowersoftDataGridViewTextBoxColumn();
            this.bLListBox1 = new PowersoftListBox();
            this.greteButton = new PowersoftCheckButton();
            ((ISupportInitialize)(this.bLDataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(652, 374);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(90, 25);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Values.Text = "Cancelar";
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(556, 374);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(90, 25);
            this.saveButton.TabIndex = 6;
            this.saveButton.Values.Text = "Guardar";
            this.saveButton.Click += new EventHandler(this.saveButton_Click);
            // 
            // bLDataGridView1
            // 
            this.bLDataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.bLDataGridView1.Columns.AddRange(new DataGridViewColumn[] { this.descripcionColumn });
            this.bLDataGridView1.Location = new System.Drawing.Point(197, 12);
            this.bLDataGridView1.Name = "bLDataGridView1";
            this.bLDataGridView1.Size = new System.Drawing.Size(545, 350);
            this.bLDataGridView1.TabIndex = 28;
            // 
            // descripcionColumn
            // 
            this.descripcionColumn.DataPropertyName = "Descripcion";
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.descripcionColumn.DefaultCellStyle = dataGridViewCellStyle1;
            this.descripcionColumn.HeaderText = "Descripcion";
            this.descripcionColumn.Name = "Descripcion";
            this.descripcionColumn.Width = 500;
            // 
            // bLListBox1
            // 
            this.bLListBox1.Location = new System.Drawing.Point(12, 12);
            this.bLListBox1.Name = "bLListBox1";
            this.bLListBox1.Size = new System.Drawing.Size(168, 315);
            this.bLListBox1.TabIndex = 29;
            this.bLListBox1.SelectedIndexChanged += new EventHandler(this.list_SelectedIndexChanged);
            // 
            // greteButton
            // 
            this.greteButton.Location = new System.Drawing.Point(63, 337);
            this.greteButton.Name = "greteButton";
            this.greteButton.Size = new System.Drawing.Size(117, 25);
            this.greteButton.TabIndex = 30;
            this.greteButton.Values.Text = "Generar";
            this.greteButton.Click += new EventHandler(this.greteButton_Click);
            // 
            // CriterioEditView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(754, 411);
            this.Controls.Add(this.greteButton);
            this.Controls.Add(this.bLListBox1);
            this.Controls.Add(this.bLDataGridView1);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "CriterioEditView";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Criterios";
            ((ISupportInitialize)(this.bLDataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
