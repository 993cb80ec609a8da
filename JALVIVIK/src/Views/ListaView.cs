/*
 * Editor of the school-supplies list of an initial-level course: the categories on the left, the
 * supplies (quantity and description) of the selected category in the grid, the note printed
 * under the list below. A supply's Nombre is its column name: the category's key letter and a
 * number; supplies are added here (Agregar material), not removed. A new category takes the first letter of its name that no other category uses as key;
 * a removed category's key goes into Grupos. Guardar raises Save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Views.ViewContracts;
using Powersoft.Controls.Toolkit;

namespace JALVIVIK.Presentation.Views
{
    /// <summary>
    /// Keeps the caller's dictionary from category name to supply list, plus a parallel map from
    /// each category to its one-letter key; every supply name in a category starts with that key.
    /// Setting Listas rebuilds the key map, the category list and the grid. From then on, the
    /// list-box selection decides which category's list the grid is bound to. The add and remove
    /// buttons change the dictionary and the key map together, then call RefreshGrupos so the list
    /// box matches. Save only notifies its subscriber, after the pending cell edit has been
    /// committed.
    /// </summary>
    internal class ListaView : PowersoftForm, IListaView
    {
        private Dictionary<string, List<Material>> _listas;
        /// <summary>
        /// Maps each category to its key letter. NewKey checks the values here, so a key it hands
        /// out is not already in use.
        /// </summary>
        private readonly Dictionary<string, char> _keys = new Dictionary<string, char>();

        private IContainer components = null;
        private PowersoftListBox listGrupos;
        private PowersoftDataGridView gridMateriales;
        private PowersoftDataGridViewTextBoxColumn cantidadColumn;
        private PowersoftDataGridViewTextBoxColumn descripcionColumn;
        private PowersoftTextBox textGrupo;
        private PowersoftButton addGrupoButton;
        private PowersoftButton removeGrupoButton;
        private PowersoftButton addMaterialButton;
        private Label notaLabel;
        private PowersoftTextBox textNota;
        private PowersoftButton saveButton;
        private PowersoftButton cancelButton;

        public ListaView()
        {
            InitializeComponent();
        }

        public event Action Save;

        /// <summary>
        /// The supplies by category name; the view edits these lists in place.
        /// </summary>
        public Dictionary<string, List<Material>> Listas
        {
            get { return _listas; }
            set
            {
                _listas = value;
                _keys.Clear();
                // Categories that have supplies keep the letter their first supply's name starts
                // with. They are read first so that NewKey, called for the empty ones, skips those
                // letters.
                foreach (var pair in _listas.Where(p => p.Value.Count > 0))
                    _keys[pair.Key] = pair.Value[0].Nombre[0];
                foreach (var pair in _listas.Where(p => p.Value.Count == 0))
                    _keys[pair.Key] = NewKey(pair.Key);
                // Selects the first category, or nothing when the dictionary is empty.
                RefreshGrupos(_listas.Keys.FirstOrDefault());
            }
        }

        public string Nota
        {
            get { return textNota.Text; }
            set { textNota.Text = value; }
        }

        /// <summary>
        /// Receives the keys of the categories removed here.
        /// </summary>
        public List<string> Grupos { get; set; }

        public void OpenView()
        {
            this.ShowDialog();
        }

        public void CloseView()
        {
            this.Close();
        }

        private void RefreshGrupos(string selected)
        {
            // The handler is detached while the list is rebound, then called by hand below. That
            // way the grid follows the selection even when setting SelectedItem raises no change.
            listGrupos.SelectedIndexChanged -= listGrupos_SelectedIndexChanged;
            listGrupos.DataSource = null;
            listGrupos.DataSource = _listas.Keys.ToList();
            listGrupos.SelectedIndexChanged += listGrupos_SelectedIndexChanged;
            listGrupos.SelectedItem = selected;
            listGrupos_SelectedIndexChanged(listGrupos, EventArgs.Empty);
        }

        private void listGrupos_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared first so that no selection leaves an empty grid. The BindingList wraps the
            // category's own List, so grid edits change the caller's Material objects.
            gridMateriales.DataSource = null;
            var grupo = listGrupos.SelectedItem as string;
            if (grupo != null)
                gridMateriales.DataSource = new BindingList<Material>(_listas[grupo]);
        }

        /// <summary>
        /// A new supply is named after its category's key and the next free number: with "M1" and
        /// "M3" in the category, the new one is "M4".
        /// </summary>
        private void addMaterialButton_Click(object sender, EventArgs e)
        {
            var grupo = listGrupos.SelectedItem as string;
            if (grupo == null)
                return;
            // Commits a pending cell edit before the grid is rebound below.
            gridMateriales.EndEdit();
            char key = _keys[grupo];
            // Takes the number after the key letter. A name with no number counts as 0, and an
            // empty category gets 1.
            int number = _listas[grupo].Select(m => int.TryParse(m.Nombre.Substring(1), out int n) ? n : 0)
                .DefaultIfEmpty(0).Max() + 1;
            // New supplies get Existe false, so a category holding only these adds no key to
            // Grupos when it is removed.
            _listas[grupo].Add(new Material { Nombre = key.ToString() + number, Cantidad = 1, Descripcion = string.Empty, Existe = false });
            listGrupos_SelectedIndexChanged(listGrupos, EventArgs.Empty);
        }

        private void addGrupoButton_Click(object sender, EventArgs e)
        {
            string grupo = textGrupo.Text.Trim();
            // Blank names, and names the dictionary already holds, are ignored without a message.
            if (grupo.Length == 0 || _listas.ContainsKey(grupo))
                return;
            _keys[grupo] = NewKey(grupo);
            _listas.Add(grupo, new List<Material>());
            textGrupo.Clear();
            RefreshGrupos(grupo);
        }

        private char NewKey(string grupo)
        {
            // Tries the upper-cased letters of the name in order. For "Lápices" with L taken, it
            // gets "LÁPICES" and picks Á if Á is free. When no letter of the name is free, it
            // takes the first free letter from A to Z; First throws if all 26 are used.
            char key = grupo.ToUpper().Where(char.IsLetter).FirstOrDefault(c => !_keys.ContainsValue(c));
            if (key == default(char))
                key = Enumerable.Range('A', 26).Select(c => (char)c).First(c => !_keys.ContainsValue(c));
            return key;
        }

        private void removeGrupoButton_Click(object sender, EventArgs e)
        {
            var grupo = listGrupos.SelectedItem as string;
            if (grupo == null)
                return;
            if (PowersoftMessageBox.Show(this, "¿Desea eliminar la categoría " + grupo + " y sus materiales?", "Lista de útiles",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // A key is reported only when the category has at least one supply with Existe set.
            // Grupos must be set by the caller before this runs.
            if (_listas[grupo].Any(m => m.Existe))
                Grupos.Add(_keys[grupo].ToString());
            _listas.Remove(grupo);
            _keys.Remove(grupo);
            // Moves the selection to the first remaining category.
            RefreshGrupos(_listas.Keys.FirstOrDefault());
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // Ends the current cell edit so a value still being typed reaches its Material before
            // subscribers read Listas.
            gridMateriales.EndEdit();
            this.Save?.Invoke();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Closing does not undo anything: grid edits and added or removed categories are
            // already in the caller's dictionary.
            this.Close();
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
        /// AutoGenerateColumns is off, so only Cantidad and Descripcion appear and Nombre and
        /// Existe stay hidden. Rows cannot be added or deleted in the grid itself.
        /// </summary>
        private void InitializeComponent()
        {
            this.listGrupos = new PowersoftListBox();
            this.gridMateriales = new PowersoftDataGridView();
            this.cantidadColumn = new PowersoftDataGridViewTextBoxColumn();
            this.descripcionColumn = new PowersoftDataGridViewTextBoxColumn();
            this.textGrupo = new PowersoftTextBox();
            this.addGrupoButton = new PowersoftButton();
            this.removeGrupoButton = new PowersoftButton();
            this.addMaterialButton = new PowersoftButton();
            this.notaLabel = new Label();
            this.textNota = new PowersoftTextBox();
            this.saveButton = new PowersoftButton();
            this.cancelButton = new PowersoftButton();
            ((ISupportInitialize)(this.gridMateriales)).BeginInit();
            this.SuspendLayout();
            // 
            // listGrupos
            // 
            this.listGrupos.Location = new System.Drawing.Point(12, 12);
            this.listGrupos.Name = "listGrupos";
            this.listGrupos.Size = new System.Drawing.Size(168, 250);
            this.listGrupos.TabIndex = 0;
            // 
            // textGrupo
            // 
            this.textGrupo.Location = new System.Drawing.Point(12, 270);
            this.textGrupo.Name = "textGrupo";
            this.textGrupo.Size = new System.Drawing.Size(168, 23);
            this.textGrupo.TabIndex = 1;
            // 
            // addGrupoButton
            // 
            this.addGrupoButton.Location = new System.Drawing.Point(12, 299);
            this.addGrupoButton.Name = "addGrupoButton";
            this.addGrupoButton.Size = new System.Drawing.Size(80, 25);
            this.addGrupoButton.TabIndex = 2;
            this.addGrupoButton.Values.Text = "Agregar";
            this.addGrupoButton.Click += new EventHandler(this.addGrupoButton_Click);
            // 
            // removeGrupoButton
            // 
            this.removeGrupoButton.Location = new System.Drawing.Point(100, 299);
            this.removeGrupoButton.Name = "removeGrupoButton";
            this.removeGrupoButton.Size = new System.Drawing.Size(80, 25);
            this.removeGrupoButton.TabIndex = 3;
            this.removeGrupoButton.Values.Text = "Eliminar";
            this.removeGrupoButton.Click += new EventHandler(this.removeGrupoButton_Click);
            // 
            // gridMateriales
            // 
            this.gridMateriales.AllowUserToAddRows = false;
            this.gridMateriales.AllowUserToDeleteRows = false;
            this.gridMateriales.AutoGenerateColumns = false;
            this.gridMateriales.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridMateriales.Columns.AddRange(new DataGridViewColumn[] { this.cantidadColumn, this.descripcionColumn });
            this.gridMateriales.Location = new System.Drawing.Point(197, 12);
            this.gridMateriales.Name = "gridMateriales";
            this.gridMateriales.Size = new System.Drawing.Size(545, 281);
            this.gridMateriales.TabIndex = 4;
            // 
            // addMaterialButton
            // 
            this.addMaterialButton.Location = new System.Drawing.Point(612, 299);
            this.addMaterialButton.Name = "addMaterialButton";
            this.addMaterialButton.Size = new System.Drawing.Size(130, 25);
            this.addMaterialButton.TabIndex = 5;
            this.addMaterialButton.Values.Text = "Agregar material";
            this.addMaterialButton.Click += new EventHandler(this.addMaterialButton_Click);
            // 
            // cantidadColumn
            // 
            this.cantidadColumn.DataPropertyName = "Cantidad";
            this.cantidadColumn.HeaderText = "Cantidad";
            this.cantidadColumn.Name = "Cantidad";
            this.cantidadColumn.Width = 70;
            // 
            // descripcionColumn
            // 
            this.descripcionColumn.DataPropertyName = "Descripcion";
            this.descripcionColumn.HeaderText = "Descripcion";
            this.descripcionColumn.Name = "Descripcion";
            this.descripcionColumn.Width = 420;
            // 
            // notaLabel
            // 
            this.notaLabel.AutoSize = true;
            this.notaLabel.Location = new System.Drawing.Point(12, 334);
            this.notaLabel.Name = "notaLabel";
            this.notaLabel.Size = new System.Drawing.Size(33, 13);
            this.notaLabel.TabIndex = 6;
            this.notaLabel.Text = "Nota";
            // 
            // textNota
            // 
            this.textNota.Location = new System.Drawing.Point(12, 352);
            this.textNota.Multiline = true;
            this.textNota.Name = "textNota";
            this.textNota.Size = new System.Drawing.Size(730, 50);
            this.textNota.TabIndex = 7;
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(556, 412);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(90, 25);
            this.saveButton.TabIndex = 8;
            this.saveButton.Values.Text = "Guardar";
            this.saveButton.Click += new EventHandler(this.saveButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(652, 412);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(90, 25);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Values.Text = "Cancelar";
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // ListaView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(754, 449);
            this.Controls.Add(this.listGrupos);
            this.Controls.Add(this.textGrupo);
            this.Controls.Add(this.addGrupoButton);
            this.Controls.Add(this.removeGrupoButton);
            this.Controls.Add(this.gridMateriales);
            this.Controls.Add(this.addMaterialButton);
            this.Controls.Add(this.notaLabel);
            this.Controls.Add(this.textNota);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "ListaView";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Lista de útiles";
            ((ISupportInitialize)(this.gridMateriales)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
