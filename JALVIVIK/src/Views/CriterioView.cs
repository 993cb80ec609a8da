/*
 * Shows a modal dialog for editing one criterion: a dimension picked from a drop-down list and a
 * free-text description. Callers fill the list through Dimensiones, set the current values and
 * edit mode, subscribe to SaveCriterio and DeleteCriterio, then call OpenView. Aceptar validates
 * the inputs and raises SaveCriterio. Eliminar asks for confirmation and raises DeleteCriterio.
 * Neither button closes the dialog; subscribers decide that through CloseView.
 */
using JALVIVIK.Infrastructure.Enums;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;
using JALVIVIK.Models.DataModels;
using System.Collections.Generic;
using System.Windows.Forms;
using Powersoft.Controls.Toolkit;
using System;

namespace JALVIVIK.Presentation.Views
{
    public class CriterioView : PowersoftForm, ICriterioView
    {
        #region Private Fields

        /// <summary>
        /// Held for callers across the dialog's lifetime; nothing in this view reads it.
        /// </summary>
        private JALVIVIK.Models.DataModels.CursoMateria _cursoMateria;

        private DataFormEditMode editMode;
        private Action saveCriterio;
        private Action deleteCriterio;
        #endregion Private Fields

        #region Components

        private System.ComponentModel.IContainer components = null;

        private Label label2;
        private Label label1;
        private PowersoftComboBox pCbxDimension;
        private PowersoftTextBox pTxtDescripcion;
        private PowersoftButton pBtnCancelar;
        private PowersoftButton pBtnAceptar;
        private PowersoftButton pBtnEliminar;

        #endregion Components

        #region Public Constructors

        public CriterioView()
        {
            InitializeComponent();
            // Focus opens in the description box rather than the first control in tab order.
            ActiveControl = this.pTxtDescripcion;
        }

        #endregion Public Constructors

        #region Public Properties

        public bool EnableComboboxDimensiones { set => this.pCbxDimension.Enabled = value; }

        /// <summary>
        /// The data source is cleared before the members are renamed so they are applied to the new
        /// list, not checked against the old items. Index 0 is then selected, so the list must hold
        /// at least one item.
        /// </summary>
        public IList<Dimension> Dimensiones
        {
            set
            {
                this.pCbxDimension.DataSource = null;
                this.pCbxDimension.ValueMember = "id";
                this.pCbxDimension.DisplayMember = "Descripcion";
                this.pCbxDimension.DataSource = value;
                this.pCbxDimension.SelectedIndex = 0;
            }
        }

        public Dimension Dimension
        {
            get { return this.pCbxDimension.SelectedItem as Dimension; }
            set
            {
                // A null dimension leaves the current selection unchanged; otherwise the item
                // whose id matches is selected.
                if (value != null)
                    this.pCbxDimension.SelectedValue = value.id;
            }
        }

        public string Descripcion
        {
            get { return this.pTxtDescripcion.Text; }
            set { this.pTxtDescripcion.Text = value; }
        }

        public CursoMateria SelectedCursoMateria
        {
            get { return _cursoMateria; }
            set { _cursoMateria = value; }
        }

        public DataFormEditMode EditMode
        {
            get { return this.editMode; }
            set
            {
                this.editMode = value;
                // Only Insert disables the list; other modes leave its Enabled state as it was, so
                // setting EditMode after EnableComboboxDimensiones can override it.
                if (value == DataFormEditMode.Insert)
                    this.pCbxDimension.Enabled = false;
            }
        }

        /// <summary>
        /// Explicit accessors store handlers in the private delegate that the button handlers
        /// invoke.
        /// </summary>
        public event Action SaveCriterio
        {
            add { saveCriterio += value; }
            remove { saveCriterio -= value; }
        }

        public event Action DeleteCriterio
        {
            add { deleteCriterio += value; }
            remove { deleteCriterio -= value; }
        }

        #endregion Public Properties

        #region Public Methods

        public void CloseView()
        {
            this.Close();
        }

        public void MessageError(string message, string title)
        {
            PowersoftMessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void OpenView()
        {
            this.ShowDialog();
        }

        #endregion Public Methods

        #region Private Methods

        private void PBtnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void PBtnSave_Click(object sender, EventArgs e)
        {
            String strError = dataValid();
            if (!String.IsNullOrEmpty(strError))
            {
                MessageError(strError, App.CaptionMessage);
                return;
            }
            // With no subscriber, nothing happens and the dialog stays open.
            this.saveCriterio?.Invoke();
        }

        private void PBtnDelete_Click(object sender, EventArgs e)
        {
            DialogResult result = PowersoftMessageBox.Show(this, PowersoftMessageBox.MessageDeleteYesNo, App.CaptionMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
            if (result == DialogResult.Yes)
                this.deleteCriterio?.Invoke();
        }

        /// <summary>
        /// Checks run in order and return the first failure, with the field name put into the
        /// shared template; an empty string means valid. A description of only spaces passes,
        /// because only null or "" is rejected.
        /// </summary>
        private String dataValid()
        {
            if (this.Dimension == null)
                return PowersoftMessageBox.MessageNotSelected.Replace("{field}", "Dimension");
            else if (String.IsNullOrEmpty(this.Descripcion))
                return PowersoftMessageBox.MessageNotSelected.Replace("{field}", "Descripción");
            return String.Empty;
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
            this.pCbxDimension = new Powersoft.Controls.Toolkit.PowersoftComboBox();
            this.pTxtDescripcion = new Powersoft.Controls.Toolkit.PowersoftTextBox();
            this.pBtnCancelar = new Powersoft.Controls.Toolkit.PowersoftButton();
            this.pBtnAceptar = new Powersoft.Controls.Toolkit.PowersoftButton();
            this.pBtnEliminar = new Powersoft.Controls.Toolkit.PowersoftButton();
            ((System.ComponentModel.ISupportInitialize)(this.pCbxDimension)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 9F);
            this.label2.Location = new System.Drawing.Point(12, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = "Dimensión:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9F);
            this.label1.Location = new System.Drawing.Point(12, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Descripción:";
            // 
            // pCbxDimension
            // 
            this.pCbxDimension.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pCbxDimension.DropDownWidth = 234;
            this.pCbxDimension.Location = new System.Drawing.Point(108, 18);
            this.pCbxDimension.Name = "pCbxDimension";
            this.pCbxDimension.Size = new System.Drawing.Size(254, 21);
            this.pCbxDimension.TabIndex = 2;
            // 
            // pTxtDescripcion
            // 
            this.pTxtDescripcion.Location = new System.Drawing.Point(108, 50);
            this.pTxtDescripcion.Multiline = true;
            this.pTxtDescripcion.Name = "pTxtDescripcion";
            this.pTxtDescripcion.Size = new System.Drawing.Size(254, 66);
            this.pTxtDescripcion.TabIndex = 3;
            // 
            // pBtnCancelar
            // 
            this.pBtnCancelar.Location = new System.Drawing.Point(295, 134);
            this.pBtnCancelar.Name = "pBtnCancelar";
            this.pBtnCancelar.Size = new System.Drawing.Size(67, 25);
            this.pBtnCancelar.TabIndex = 4;
            this.pBtnCancelar.Values.Text = "Cancelar";
            this.pBtnCancelar.Click += new System.EventHandler(this.PBtnCancelar_Click);
            // 
            // pBtnAceptar
            // 
            this.pBtnAceptar.Location = new System.Drawing.Point(222, 134);
            this.pBtnAceptar.Name = "pBtnAceptar";
            this.pBtnAceptar.Size = new System.Drawing.Size(67, 25);
            this.pBtnAceptar.TabIndex = 5;
            this.pBtnAceptar.Values.Text = "Aceptar";
            this.pBtnAceptar.Click += new System.EventHandler(this.PBtnSave_Click);
            // 
            // pBtnEliminar
            // 
            this.pBtnEliminar.Location = new System.Drawing.Point(149, 134);
            this.pBtnEliminar.Name = "pBtnEliminar";
            this.pBtnEliminar.Size = new System.Drawing.Size(67, 25);
            this.pBtnEliminar.TabIndex = 6;
            this.pBtnEliminar.Values.Text = "Eliminar";
            this.pBtnEliminar.Visible = false;
            this.pBtnEliminar.Click += new System.EventHandler(this.PBtnDelete_Click);
            // 
            // CriterioView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 171);
            this.Controls.Add(this.pBtnEliminar);
            this.Controls.Add(this.pBtnAceptar);
            this.Controls.Add(this.pBtnCancelar);
            this.Controls.Add(this.pTxtDescripcion);
            this.Controls.Add(this.pCbxDimension);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CriterioView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Criterio de Evaluación";
            ((System.ComponentModel.ISupportInitialize)(this.pCbxDimension)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Private Methods

        #endregion Code generated by the Windows Form Designer
    }
}
