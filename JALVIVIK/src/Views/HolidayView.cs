/*
 * Modal form that names a class date as a holiday: it shows the date the caller set and takes the
 * holiday's description; Aceptar closes it with OK once its presenter accepts the description.
 */
using System;
using System.Windows.Forms;
using JALVIVIK.Infrastructure.Enums;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;
using Powersoft.Controls.Toolkit;

namespace JALVIVIK.Presentation.Views
{
    /// <summary>
    /// Modal view for one holiday. The caller sets Fecha, Descripcion and EditMode, attaches a
    /// HolidayPresenter through SetController, then calls OpenViewDialog and checks the
    /// DialogResult it returns. Aceptar calls the presenter's Save and sets OK only when Save
    /// returns true, which closes the dialog. A false result leaves the dialog open for another
    /// try. Cancelar, or Esc through CancelButton, closes it with Cancel and does not touch the
    /// presenter.
    /// </summary>
    public class HolidayView : PowersoftForm, IHolidayView
    {
        private HolidayPresenter _presenter;
        private DataFormEditMode _editMode;

        private System.ComponentModel.IContainer components = null;
        private PowersoftLabel lblFecha;
        private PowersoftDateTimePicker dtpFecha;
        private PowersoftLabel lblDescripcion;
        private PowersoftTextBox txtDescripcion;
        private PowersoftButton btnAceptar;
        private PowersoftButton btnCancelar;

        public HolidayView()
        {
            InitializeComponent();
        }

        public DateTime Fecha
        {
            get { return dtpFecha.Value; }
            set { dtpFecha.Value = value; }
        }

        public string Descripcion
        {
            // Trimmed here, so a description made only of spaces reads back as an empty string.
            get { return txtDescripcion.Text.Trim(); }
            set { txtDescripcion.Text = value; }
        }

        public DataFormEditMode EditMode
        {
            get { return _editMode; }
            set
            {
                _editMode = value;
                // Every value other than Edit gets the new-holiday title.
                Text = value == DataFormEditMode.Edit ? "Editar feriado" : "Nuevo feriado";
            }
        }

        public void SetController(HolidayPresenter presenter)
        {
            _presenter = presenter;
        }

        public void MessageError(string message)
        {
            // The form's current title is reused as the caption.
            PowersoftMessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public DialogResult OpenViewDialog()
        {
            return ShowDialog();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // With no presenter attached, Aceptar closes with OK and nothing is saved.
            if (_presenter == null || _presenter.Save())
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it.
            DialogResult = DialogResult.Cancel;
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
        /// The date picker is disabled, so the date can only come from the caller through Fecha.
        /// The description is capped at 60 characters, and Enter and Esc trigger Aceptar and
        /// Cancelar through AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFecha = new PowersoftLabel();
            this.dtpFecha = new PowersoftDateTimePicker();
            this.lblDescripcion = new PowersoftLabel();
            this.txtDescripcion = new PowersoftTextBox();
            this.btnAceptar = new PowersoftButton();
            this.btnCancelar = new PowersoftButton();
            this.SuspendLayout();
            // 
            // lblFecha
            // 
            this.lblFecha.Location = new System.Drawing.Point(12, 15);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Size = new System.Drawing.Size(80, 20);
            this.lblFecha.TabIndex = 0;
            this.lblFecha.Values.Text = "Fecha:";
            // 
            // dtpFecha
            // 
            this.dtpFecha.CustomFormat = "dd/MM/yyyy";
            this.dtpFecha.Enabled = false;
            this.dtpFecha.Format = DateTimePickerFormat.Custom;
            this.dtpFecha.Location = new System.Drawing.Point(98, 12);
            this.dtpFecha.Name = "dtpFecha";
            this.dtpFecha.Size = new System.Drawing.Size(110, 20);
            this.dtpFecha.TabIndex = 1;
            // 
            // lblDescripcion
            // 
            this.lblDescripcion.Location = new System.Drawing.Point(12, 45);
            this.lblDescripcion.Name = "lblDescripcion";
            this.lblDescripcion.Size = new System.Drawing.Size(80, 20);
            this.lblDescripcion.TabIndex = 2;
            this.lblDescripcion.Values.Text = "Descripción:";
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.Location = new System.Drawing.Point(98, 42);
            this.txtDescripcion.MaxLength = 60;
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Size = new System.Drawing.Size(234, 20);
            this.txtDescripcion.TabIndex = 3;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new System.Drawing.Point(186, 78);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(70, 25);
            this.btnAceptar.TabIndex = 4;
            this.btnAceptar.Values.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(262, 78);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(70, 25);
            this.btnCancelar.TabIndex = 5;
            this.btnCancelar.Values.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // HolidayView
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 115);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.txtDescripcion);
            this.Controls.Add(this.lblDescripcion);
            this.Controls.Add(this.dtpFecha);
            this.Controls.Add(this.lblFecha);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "HolidayView";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Feriado";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
