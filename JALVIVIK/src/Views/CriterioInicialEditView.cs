/*
 * Edits the initial criteria of several subjects in one dialog. A list box shows one entry per
 * subject key of the Criterios dictionary, and the grid beside it edits the selected key's list in
 * place through a BindingList. New grid rows come from the AddingNew handler, which numbers each
 * row after the highest Index already in that list and links it to the matching Materia. The
 * wizard button feeds its results through the same path by selecting each key and calling AddNew.
 * Saving goes to the presenter given by SetController, which must be set before Guardar is
 * clicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Powersoft.Controls.Toolkit;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;
using System.Drawing;

namespace JALVIVIK.Presentation.Views
{
    internal class CriterioInicialEditView : PowersoftForm, ICriterioInicialEditView
    {
        private CriterioInicialEditPresenter presenter;
        private BindingList<CriterioInicial> _dataSource;
        private Dictionary<string,List<CriterioInicial>> criterios;
        private BindingList<ListBoxItem> dataSource;
        private List<ListBoxItem> lists = new List<ListBoxItem>();
        private IList<Materia> _materias;
        private IContainer components = null;
        private PowersoftCheckButton btnSalir;
        private PowersoftCheckButton btnGuardar;
        private PowersoftDataGridView dataGridView1;
        private PowersoftDataGridViewTextBoxColumn Criterio;
        private PowersoftListBox powersoftListBox;
        private PowersoftCheckButton btnAddWizard;
        public CriterioInicialEditView()
        {
            InitializeComponent();
        }

        public IList<Materia> Materias
        {
            get { return _materias; }
            set { _materias = value; }
        }

        public Dictionary<string, List<CriterioInicial>> Criterios
        {
            get { return criterios; }
            set {
                // Only the designer's Criterio column, bound to Descripcion, is shown; without
                // this the grid would add a column for each bindable property of CriterioInicial.
                dataGridView1.AutoGenerateColumns = false;
                criterios = value;
                // One list entry per subject key; the key must match a Materia abbreviation, or
                // First throws. Materias has to be set before this property.
                foreach (var item in criterios)
                {
                    lists.Add(new ListBoxItem() { Text = Materias.First(p=> p.abreviatura==item.Key).area, Category= item.Key  });
                }
                dataSource = new BindingList<ListBoxItem>(lists);
                powersoftListBox.DataSource = dataSource;
                powersoftListBox.DisplayMember = "Text";
                powersoftListBox.ValueMember = "Category";
                // Selecting index 0 raises SelectedIndexChanged, so the grid is bound to the first
                // subject's list; the dictionary needs at least one entry.
                powersoftListBox.SelectedIndex = 0;

            }

        }

        public void SetController(CriterioInicialEditPresenter controller)
        {
            presenter = controller;
        }


        private void Salir(object sender, EventArgs e)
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

        private void GuardarDatos(object sender, EventArgs e)
        {
            presenter.SaveData();
        }

        public void MessageError(string message, string title)
        {
            PowersoftMessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void selectedItemChange(object sender, EventArgs e)
        {
            var item = powersoftListBox.SelectedItem as ListBoxItem;
            // The handler is taken off the previous list so that only the currently bound list
            // runs _addResult when a row is added.
            if (_dataSource!=null)
                _dataSource.AddingNew -= new AddingNewEventHandler(_addResult);
            // BindingList wraps the dictionary's list rather than copying it, so rows added or
            // edited in the grid change criterios directly.
            _dataSource = new BindingList<CriterioInicial>(criterios[item.Category]);
            _dataSource.AddingNew += new AddingNewEventHandler(_addResult);
            dataGridView1.DataSource = null;
            dataGridView1.DataSource = _dataSource;
        }
        private void _addResult(object sender, AddingNewEventArgs e)
        {
            var vlMateriaCriterio = powersoftListBox.SelectedItem as ListBoxItem;
            string key = vlMateriaCriterio.Category;
            // Example: Index values 1, 2 and 5 give 6, and with key LEN the name becomes LEN6; an
            // empty list starts at 1.
            int ilCount = 1;
            if (criterios[key].Any())
            {
                ilCount = criterios[key].Select(p => p.Index).ToArray().Max() + 1;
            }
            
          
            // The new object keeps its suffix as Index, so the next new row takes the one after.
            e.NewObject = new CriterioInicial()
            {
                Descripcion = string.Empty,
                Name = $"{key}{ilCount}",
                Index = ilCount,
                Materia = Materias.First(p => p.abreviatura == key)
            };
        }

        private void btnAddWizard_Click(object sender, EventArgs e)
        {
            Wizard.CriterioInicialWizardView view = new Wizard.CriterioInicialWizardView();
            ICriterioInicialWizardPanelCourse panelCourse = new Wizard.CriterioInicialWizardPanelCourse();
            ICriterioInicialWizardPanelPeriodo panelPeriodo = new Wizard.CriterioInicialWizardPanelPeriodo();
            ICriterioInicialWizardPanelMateria panelMateria = new Wizard.CriterioInicialWizardPanelMateria();
            ICriterioInicialWizardPanelConfirmacion panelConfirmacion = new Wizard.CriterioInicialWizardPanelConfirmacion();
            CriterioInicialWizardPresenter wizardPresenter = new CriterioInicialWizardPresenter(view, panelCourse, panelPeriodo, panelMateria, panelConfirmacion);
            if (wizardPresenter.Iniciar())
            {
                var vlIndex = powersoftListBox.SelectedIndex;
                foreach (var item in wizardPresenter.GetSetting().Criterios)
                {
                    // Setting SelectedValue rebinds _dataSource to this key's list through
                    // selectedItemChange, so the AddNew calls below go to that subject.
                    powersoftListBox.SelectedValue = item.Key;
                    foreach (var item2 in item.Value)
                    {
                        // AddNew raises AddingNew, so each row gets its number, name and Materia
                        // from _addResult before the wizard's description is copied into it.
                        _dataSource.AddNew().Descripcion= item2.Descripcion;
                    }
                }
                // Restoring the earlier selection rebinds the grid to the subject that was shown
                // before the wizard ran.
                powersoftListBox.SelectedIndex = vlIndex;

            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.btnSalir = new PowersoftCheckButton();
            this.btnGuardar = new PowersoftCheckButton();
            this.dataGridView1 = new PowersoftDataGridView();
            this.Criterio = new PowersoftDataGridViewTextBoxColumn();
            this.powersoftListBox = new PowersoftListBox();
            this.btnAddWizard = new PowersoftCheckButton();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            this.btnSalir.Location = new Point(652, 374);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new Size(90, 25);
            this.btnSalir.TabIndex = 3;
            this.btnSalir.Values.Text = "Salir";
            this.btnSalir.Click += new EventHandler(this.Salir);
            this.btnGuardar.Location = new Point(556, 374);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new Size(90, 25);
            this.btnGuardar.TabIndex = 6;
            this.btnGuardar.Values.Text = "Guardar";
            this.btnGuardar.Click += new EventHandler(this.GuardarDatos);
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { this.Criterio });
            this.dataGridView1.Location = new Point(197, 12);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new Size(545, 350);
            this.dataGridView1.TabIndex = 28;
            this.Criterio.DataPropertyName = "Descripcion";
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.Criterio.DefaultCellStyle = dataGridViewCellStyle1;
            this.Criterio.HeaderText = "Criterio";
            this.Criterio.Name = "Criterio";
            this.Criterio.Width = 500;
            this.powersoftListBox.Location = new Point(12, 12);
            this.powersoftListBox.Name = "powersoftListBox";
            this.powersoftListBox.Size = new Size(168, 315);
            this.powersoftListBox.TabIndex = 29;
            this.powersoftListBox.SelectedIndexChanged += new EventHandler(this.selectedItemChange);
            this.btnAddWizard.Location = new Point(63, 337);
            this.btnAddWizard.Name = "btnAddWizard";
            this.btnAddWizard.Size = new Size(117, 25);
            this.btnAddWizard.TabIndex = 30;
            this.btnAddWizard.Values.Text = "Asistente";
            this.btnAddWizard.Click += new EventHandler(this.btnAddWizard_Click);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(754, 411);
            this.Controls.Add(this.btnAddWizard);
            this.Controls.Add(this.powersoftListBox);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.btnSalir);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "CriterioInicialEditView";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Criterios iniciales";
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
