/*
 * Edits the indicator texts of the rating ranges in a modal window: each range holds one indicator
 * per Valoracion (ED, DA, DO, DP). A side list picks the Valoracion and a grid edits its
 * indicators, one row per range. The Rangos setter splits the incoming ranges into one editable
 * list per Valoracion key and fills the side list. Each selection rebinds the grid to the chosen
 * key's list, so edits land in that shared list. The Rangos getter later copies those lists back
 * into the ranges. SetController must be called before OK is pressed, and Rangos must be set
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
        /// One list of ItemLista per Valoracion key, each wrapping one range's indicator string;
        /// these lists are what the grid edits. Nothing here clears the dictionary between sets.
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
            InitializeComponent();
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
                // Each range holds one indicator per Valoracion key, the i-th row of that key's
                // list. Rows added past the last range make new ranges of this course and period;
                // a key whose list is shorter leaves the missing indicators empty.
                int count = _itemsRango.Values.Max(v => v.Count);
                while (_rangos.Count < count)
                {
                    _rangos.Add(new Rango { Curso = Curso.id, Periodo = Periodo.id });
                }
                for (int i = 0; i < _rangos.Count; i++)
                {
                    foreach (var pair in _itemsRango)
                    {
                        SetIndicador(_rangos[i], pair.Key, i < pair.Value.Count ? pair.Value[i].Item : null);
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
                foreach (var valoracion in AppData.RangosValoracion)
                {

                    var itemlst = (from r in _rangos select new ItemLista(GetIndicador(r, valoracion.Key))).ToList();
                    _itemsRango.Add(valoracion.Key, itemlst);
                    // The side list shows the AppData.RangosValoracion text for the key, while
                    // Category keeps the key used to find the grid list.
                    _itemsListBox.Add(new ListBoxItem() { Text = valoracion.Value, Category = valoracion.Key});

                }

                BindingList<ListBoxItem> ctx = new BindingList<ListBoxItem>(_itemsListBox);
                listBox1.DataSource = ctx;
                listBox1.DisplayMember = "Text";
                listBox1.ValueMember = "Category";
                // Selecting the first entry raises SelectedIndexChanged, which binds the grid to
                // the first Valoracion.
                listBox1.SelectedIndex = 0;
            }
        }

        private static string GetIndicador(Rango rango, string valoracion)
        {
            switch (valoracion)
            {
                case "ED": return rango.ED;
                case "DA": return rango.DA;
                case "DO": return rango.DO;
                default: return rango.DP;
            }
        }

        private static void SetIndicador(Rango rango, string valoracion, string indicador)
        {
            switch (valoracion)
            {
                case "ED": rango.ED = indicador; break;
                case "DA": rango.DA = indicador; break;
                case "DO": rango.DO = indicador; break;
                default: rango.DP = indicador; break;
            }
        }

        public void SetController(RangoPresenter presenter)
        {
            _controller = presenter;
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
        private void InitializeComponent()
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
