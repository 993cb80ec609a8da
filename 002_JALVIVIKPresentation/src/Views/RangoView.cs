/*
 * Edits the indicator texts of each rating range in a modal window: a side list picks the range
 * and a grid edits that range's texts. The Rangos setter splits the incoming ranges into one
 * editable list per Valoracion key and fills the side list. Each selection rebinds the grid to the
 * chosen key's list, so edits land in that shared list. The Rangos getter later copies those lists
 * back into the ranges. SetController must be called before OK is pressed, and Rangos must be set
 * before it is read.
 */
using JALVIVIK.Localization;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Powersoft.Controls.Toolkit;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models;

namespace JALVIVIK.Presentation.Views
{
    internal class RangoView : PowersoftForm, IRangoView, IBaseView
    {
        /// <summary>
        /// The caller's list itself; the getter writes edits into these same Rango objects and
        /// returns this instance.
        /// </summary>
        private List<Rango> _rangos;
        private readonly List<ListBoxItem> _itemsListBox = new List<ListBoxItem>();
        /// <summary>
        /// One list of ItemLista per Valoracion key, each wrapping one indicator string; these
        /// lists are what the grid edits. A duplicate Valoracion makes Add throw, and nothing here
        /// clears the dictionary between sets.
        /// </summary>
        private readonly Dictionary<string,List<ItemLista>> _itemsRango = new Dictionary<string, List<ItemLista>>();
        /// <summary>
        /// Stays null until SetController runs; buttonOk_Click dereferences it.
        /// </summary>
        private RangoPresenter _controller;

        private IContainer components;
        private PowersoftCheckButton buttonCancel;
        private PowersoftCheckButton buttonOk;
        private PowersoftDataGridView dataGridView1;
        private PowersoftListBox listBox1;
        private PowersoftDataGridViewTextBoxColumn columnIndicador;

        public RangoView()
        {
            setupController();
        }

        public Curso Curso { get; set; }
        public Periodo Periodo { get; set; }

        /// <summary>
        /// Write-only; it only changes the window caption.
        /// </summary>
        public string Title { set => Text = value; }

        public List<Rango> Rangos
        {
            get
            {
                // Rebuilds each range's Indicadores from the current Item values in order. For
                // example, if range "A" started with ["X"] and the user edited it and added a row
                // "Y", Indicadores becomes ["X2", "Y"].
                foreach (var item in _rangos)
                {
                    if (_itemsRango.TryGetValue(item.Valoracion, out var v))
                    {
                        item.Indicadores = (from it in v select it.Item).ToList();
                    }
                }

                return _rangos;
            }
            set
            {
                // Turning this off keeps the grid to the single designed column instead of one
                // column per ItemLista property.
                dataGridView1.AutoGenerateColumns = false;
                _rangos = value;
                foreach (var item in _rangos)
                {

                    var itemlst = (from it in item.Indicadores select new ItemLista(it)).ToList();
                    _itemsRango.Add(item.Valoracion, itemlst);
                    // The side list shows the AppData.RangosValoracion text for the key, while
                    // Category keeps the key used to find the grid list.
                    _itemsListBox.Add(new ListBoxItem() { Text = AppData.RangosValoracion[item.Valoracion], Category = item.Valoracion});

                }

                BindingList<ListBoxItem> ctx = new BindingList<ListBoxItem>(_itemsListBox);
                listBox1.DataSource = ctx;
                listBox1.DisplayMember = "Text";
                listBox1.ValueMember = "Category";
                // Selecting the first entry raises SelectedIndexChanged, which binds the grid to
                // the first range. An empty range list cannot take index 0.
                listBox1.SelectedIndex = 0;
            }
        }

        public void SetController(RangoPresenter c)
        {
            _controller = c;
        }
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// ShowDialog blocks until the form closes, so the caller resumes only after OK or Cancel.
        /// </summary>
        public void OpenView()
        {
            ShowDialog();
        }

        public void CloseView()
        {
            Close();
        }

        /// <summary>
        /// The form stays open here unless the presenter closes it, for example through CloseView.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            _controller.Save();

        }

        /// <summary>
        /// Applies to each cell editor the grid shows: at most 300 characters, and typed letters
        /// become upper case. Text already stored is not converted.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            var tb = (e.Control as PowersoftDataGridViewTextBoxEditingControl);
            tb.MaxLength = 300;
            tb.CharacterCasing = CharacterCasing.Upper;
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            var item = listBox1.SelectedItem as ListBoxItem;
            // The BindingList wraps the same List instance held in _itemsRango, so edited and
            // added rows go straight into the dictionary entry that the Rangos getter reads.
            BindingList<ItemLista> cc = new BindingList<ItemLista>(_itemsRango[item.Category]);
            // Clearing the source first drops the previous range's binding before the new one is
            // attached.
            dataGridView1.DataSource = null;
            dataGridView1.DataSource = cc;

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds, places and wires every control once, from the constructor. The grid is wrapped
        /// in BeginInit/EndInit so its settings apply together.
        /// </summary>
        private void setupController()
        {
            DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle columnStyle = new DataGridViewCellStyle();
            buttonCancel = new PowersoftCheckButton();
            buttonOk = new PowersoftCheckButton();
            dataGridView1 = new PowersoftDataGridView();
            listBox1 = new PowersoftListBox();
            columnIndicador = new PowersoftDataGridViewTextBoxColumn();
            ((ISupportInitialize)dataGridView1).BeginInit();
            SuspendLayout();
            // 
            // buttonCancel
            // 
            buttonCancel.Location = new Point(652, 444);
            buttonCancel.Name = "button2";
            buttonCancel.Size = new Size(90, 25);
            buttonCancel.TabIndex = 3;
            buttonCancel.Values.Text = "Cancelar";
            buttonCancel.Click += buttonCancel_Click;
            // 
            // buttonOk
            // 
            buttonOk.Location = new Point(556, 444);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size(90, 25);
            buttonOk.TabIndex = 6;
            buttonOk.Values.Text = "Aceptar";
            buttonOk.Click += buttonOk_Click;
            // 
            // dataGridView1
            // 
            alternatingStyle.BackColor = SystemColors.Control;
            dataGridView1.AlternatingRowsDefaultCellStyle = alternatingStyle;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { columnIndicador });
            dataGridView1.GridStyles.Style = Powersoft.Controls.Toolkit.DataGridViewStyle.Sheet;
            dataGridView1.GridStyles.StyleBackground = Powersoft.Controls.Toolkit.PaletteBackStyle.GridBackgroundSheet;
            dataGridView1.GridStyles.StyleColumn = Powersoft.Controls.Toolkit.GridStyle.Sheet;
            dataGridView1.GridStyles.StyleDataCells = Powersoft.Controls.Toolkit.GridStyle.Sheet;
            dataGridView1.GridStyles.StyleRow = Powersoft.Controls.Toolkit.GridStyle.Sheet;
            dataGridView1.Location = new Point(186, 12);
            dataGridView1.Name = "dataGridView1";
            // Together with the wrapping cell style below, tall rows let long indicator texts span
            // several lines.
            dataGridView1.RowTemplate.Height = 100;
            dataGridView1.Size = new Size(556, 420);
            dataGridView1.TabIndex = 7;
            dataGridView1.EditingControlShowing += dataGridView1_EditingControlShowing;
            // 
            // listBox1
            // 
            listBox1.Location = new Point(12, 12);
            listBox1.Name = "listBox1";
            listBox1.Size = new Size(168, 420);
            listBox1.TabIndex = 30;
            listBox1.SelectedIndexChanged += listBox1_SelectedIndexChanged;
            // 
            // columnIndicador
            // 
            columnIndicador.DataPropertyName = "Item";
            columnStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            columnStyle.WrapMode = DataGridViewTriState.True;
            columnIndicador.DefaultCellStyle = columnStyle;
            columnIndicador.HeaderText = "Indicadores";
            columnIndicador.Name = "columnIndicador";
            columnIndicador.Width = 515;
            // 
            // RangoView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(754, 481);
            Controls.Add(listBox1);
            Controls.Add(dataGridView1);
            Controls.Add(buttonOk);
            Controls.Add(buttonCancel);
            // A fixed tool-window border keeps the hand-placed layout from being resized.
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "RangoView";
            Text = "Rangos";
            ((ISupportInitialize)dataGridView1).EndInit();
            ResumeLayout(false);
        }
    }
}
