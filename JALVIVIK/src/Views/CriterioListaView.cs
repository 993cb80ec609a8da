using JALVIVIK.Infrastructure.Enums;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;
using Powersoft.Controls.Toolkit;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using JALVIVIK.Models.DataModels;
using ListBoxItem = JALVIVIK.Models.DataModels.ListBoxItem;

namespace JALVIVIK.Presentation.Views
{
    /// <seealso cref="Powersoft.Controls.Toolkit.PowersoftForm" />
    /// <seealso cref="Presentation.Views.ViewContracts.ICriterioListaView" />
    public class CriterioListaView : PowersoftForm, ICriterioListaView
    {
        #region Private Fields

        /// <summary>
        /// The edit mode
        /// </summary>
        private DataFormEditMode editMode;

        /// <summary>
        /// The presenter
        /// </summary>
        private CriterioListaPresenter presenter;

        #endregion Private Fields

        #region Components

        /// <summary>
        /// The components
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The label2
        /// </summary>
        private Label label2;

        /// <summary>
        /// The label1
        /// </summary>
        private Label label1;

        /// <summary>
        /// The p cbx categoria
        /// </summary>
        private PowersoftComboBox pCbxCategoria;

        /// <summary>
        /// The p TXT descripcion
        /// </summary>
        private PowersoftTextBox pTxtDescripcion;

        /// <summary>
        /// The p BTN cancelar
        /// </summary>
        private PowersoftButton pBtnCancelar;

        /// <summary>
        /// The p BTN aceptar
        /// </summary>
        private PowersoftButton pBtnAceptar;

        /// <summary>
        /// The p BTN eliminar
        /// </summary>
        private PowersoftButton pBtnEliminar;

        /// <summary>
        /// The p nud cantidad
        /// </summary>
        private PowersoftNumericUpDown pNudCantidad;

        /// <summary>
        /// The label3
        /// </summary>
        private Label label3;

        #endregion Components

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CriterioListaView"/> class.
        /// </summary>
        public CriterioListaView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the controller.
        /// </summary>
        /// <param name="presenter">The presenter.</param>
        public void SetController(CriterioListaPresenter presenter)
        {
            this.presenter = presenter;
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Sets the categorias.
        /// </summary>
        /// <value>
        /// The categorias.
        /// </value>
        public IList<ListBoxItem> Categorias
        {
            set
            {
                // Clearing the data source first lets ValueMember and DisplayMember be changed
                // without the binding trying to resolve them against the old list, and forces the
                // new list to be rebound even when the same instance is passed again.
                this.pCbxCategoria.DataSource = null;
                this.pCbxCategoria.ValueMember = "Category";
                this.pCbxCategoria.DisplayMember = "Descripcion";
                this.pCbxCategoria.DataSource = value;
                // Always selects the first entry, so an empty list throws here because index 0
                // would be out of range. Callers must pass at least one category.
                this.pCbxCategoria.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Gets or sets the categoria.
        /// </summary>
        /// <value>
        /// The categoria.
        /// </value>
        public JALVIVIK.Models.DataModels.ListBoxItem Categoria
        {
            get { return this.pCbxCategoria.SelectedItem as JALVIVIK.Models.DataModels.ListBoxItem; }
            set
            {
                // Throws if value is null, since Category is read before anything is assigned. A
                // Category not present in the bound list leaves the current selection as it is.
                this.pCbxCategoria.SelectedValue = value.Category;
            }
        }

        /// <summary>
        /// Gets or sets the cantidad.
        /// </summary>
        /// <value>
        /// The cantidad.
        /// </value>
        public int Cantidad
        {
            // The cast to int drops any fractional part of the decimal value, so 12.7 becomes 12.
            get { return (int)this.pNudCantidad.Value; }
            // The int is widened to decimal; a value outside the control's Minimum and Maximum
            // range makes the control throw instead of clamping.
            set { this.pNudCantidad.Value = value; }
        }

        /// <summary>
        /// Gets or sets the descripcion.
        /// </summary>
        /// <value>
        /// The descripcion.
        /// </value>
        public string Descripcion
        {
            get { return this.pTxtDescripcion.Text; }
            set { this.pTxtDescripcion.Text = value; }
        }

        /// <summary>
        /// Gets or sets the edit mode.
        /// </summary>
        /// <value>
        /// The edit mode.
        /// </value>
        public DataFormEditMode EditMode
        {
            get { return this.editMode; }
            set
            {
                this.editMode = value;
                // The category list is locked in insert mode, so the category stays the one chosen
                // by Categorias or Categoria, and in edit mode, where the column keeps its category.
                this.pCbxCategoria.Enabled = false;
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Closes the view.
        /// </summary>
        public void CloseView()
        {
            this.Close();
        }

        /// <summary>
        /// Messages the error.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="title">The title.</param>
        public void MessageError(string message, string title)
        {
            PowersoftMessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Opens the view.
        /// </summary>
        public void OpenView()
        {
            this.ShowDialog();
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Handles the Click event of the PBtnCancelar control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void PBtnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Handles the Click event of the PBtnSave control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void PBtnSave_Click(object sender, EventArgs e)
        {
            String strError = dataValid();
            if (!String.IsNullOrEmpty(strError))
            {
                MessageError(strError, App.CaptionMessage);
                return;
            }
            // Reached only when dataValid returns an empty string, so the presenter never receives
            // a form with a missing category, a zero percentage or an empty description.
            this.presenter.SaveMaterial();
        }

        /// <summary>
        /// Handles the Click event of the PBtnDelete control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void PBtnDelete_Click(object sender, EventArgs e)
        {
            // Deletion goes to the presenter only on an explicit Yes; any other answer, including
            // closing the box, leaves the record untouched.
            DialogResult result = PowersoftMessageBox.Show(this, PowersoftMessageBox.MessageDeleteYesNo, App.CaptionMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
            if (result == DialogResult.Yes)
                this.presenter.DeleteMaterial();
        }

        /// <summary>
        /// Datas the valid.
        /// </summary>
        /// <returns></returns>
        private String dataValid()
        {
            // Checks run in order and return the first failure, so the user sees only one missing
            // field at a time. A zero percentage counts as not filled in, while whitespace passes
            // as a description.
            if (this.Categoria == null)
                return PowersoftMessageBox.MessageNotSelected.Replace("{field}", "Categoria");
            else if (this.Cantidad.Equals(0))
                return PowersoftMessageBox.MessageNotSelected.Replace("{field}", "Cantidad");
            else if (String.IsNullOrEmpty(this.Descripcion))
                return PowersoftMessageBox.MessageNotSelected.Replace("{field}", "Descripción");
            // An empty string means valid; PBtnSave_Click treats any non-empty text as the error
            // to show.
            return string.Empty;
        }

        #endregion Private Methods

        #region Code generated by the Windows Form Designer

        #region Private Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pCbxCategoria = new Powersoft.Controls.Toolkit.PowersoftComboBox();
            this.pTxtDescripcion = new Powersoft.Controls.Toolkit.PowersoftTextBox();
            this.pBtnCancelar = new Powersoft.Controls.Toolkit.PowersoftButton();
            this.pBtnAceptar = new Powersoft.Controls.Toolkit.PowersoftButton();
            this.pBtnEliminar = new Powersoft.Controls.Toolkit.PowersoftButton();
            this.pNudCantidad = new Powersoft.Controls.Toolkit.PowersoftNumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pCbxCategoria)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 9F);
            this.label2.Location = new System.Drawing.Point(12, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = "Categoria:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9F);
            this.label1.Location = new System.Drawing.Point(12, 90);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Descripción:";
            // 
            // pCbxCategoria
            // 
            this.pCbxCategoria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pCbxCategoria.DropDownWidth = 234;
            this.pCbxCategoria.Location = new System.Drawing.Point(108, 18);
            this.pCbxCategoria.Name = "pCbxCategoria";
            this.pCbxCategoria.Size = new System.Drawing.Size(254, 21);
            this.pCbxCategoria.TabIndex = 2;
            // 
            // pTxtDescripcion
            // 
            this.pTxtDescripcion.Location = new System.Drawing.Point(108, 90);
            this.pTxtDescripcion.Multiline = true;
            this.pTxtDescripcion.Name = "pTxtDescripcion";
            this.pTxtDescripcion.Size = new System.Drawing.Size(254, 66);
            this.pTxtDescripcion.TabIndex = 3;
            // 
            // pBtnCancelar
            // 
            this.pBtnCancelar.Location = new System.Drawing.Point(295, 174);
            this.pBtnCancelar.Name = "pBtnCancelar";
            this.pBtnCancelar.Size = new System.Drawing.Size(67, 25);
            this.pBtnCancelar.TabIndex = 4;
            this.pBtnCancelar.Values.Text = "Cancelar";
            this.pBtnCancelar.Click += new System.EventHandler(this.PBtnCancelar_Click);
            // 
            // pBtnAceptar
            // 
            this.pBtnAceptar.Location = new System.Drawing.Point(222, 174);
            this.pBtnAceptar.Name = "pBtnAceptar";
            this.pBtnAceptar.Size = new System.Drawing.Size(67, 25);
            this.pBtnAceptar.TabIndex = 5;
            this.pBtnAceptar.Values.Text = "Aceptar";
            this.pBtnAceptar.Click += new System.EventHandler(this.PBtnSave_Click);
            // 
            // pBtnEliminar
            // 
            this.pBtnEliminar.Location = new System.Drawing.Point(149, 174);
            this.pBtnEliminar.Name = "pBtnEliminar";
            this.pBtnEliminar.Size = new System.Drawing.Size(67, 25);
            this.pBtnEliminar.TabIndex = 6;
            this.pBtnEliminar.Values.Text = "Eliminar";
            this.pBtnEliminar.Visible = false;
            this.pBtnEliminar.Click += new System.EventHandler(this.PBtnDelete_Click);
            // 
            // pNudCantidad
            // 
            this.pNudCantidad.Location = new System.Drawing.Point(108, 53);
            this.pNudCantidad.Name = "pNudCantidad";
            this.pNudCantidad.Size = new System.Drawing.Size(254, 22);
            this.pNudCantidad.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 9F);
            this.label3.Location = new System.Drawing.Point(12, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 15);
            this.label3.TabIndex = 8;
            this.label3.Text = "Cantidad %";
            // 
            // CriterioListaView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 211);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.pNudCantidad);
            this.Controls.Add(this.pBtnEliminar);
            this.Controls.Add(this.pBtnAceptar);
            this.Controls.Add(this.pBtnCancelar);
            this.Controls.Add(this.pTxtDescripcion);
            this.Controls.Add(this.pCbxCategoria);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CriterioListaView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Datos del Material";
            ((System.ComponentModel.ISupportInitialize)(this.pCbxCategoria)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Private Methods

        #endregion Code generated by the Windows Form Designer
    }
}
