/*
 * Modal form for a new calendar appointment: subject, description and start and end date and
 * time. The caller sets the proposed times, opens it and reads the fields after an OK result.
 */
using System;
using System.Windows.Forms;
using JALVIVIK.Presentation.Views.ViewContracts;
using Powersoft.Controls.Toolkit;

namespace JALVIVIK.Presentation.Views
{
    public class NewAppointmentView : PowersoftForm, INewAppointmentView
    {
        private System.ComponentModel.IContainer components = null;
        private PowersoftLabel lblSubject;
        private PowersoftTextBox txtSubject;
        private PowersoftLabel lblDescription;
        private PowersoftTextBox txtDescription;
        private PowersoftLabel lblStartDate;
        private PowersoftDateTimePicker dtpStartDate;
        private PowersoftLabel lblEndDate;
        private PowersoftDateTimePicker dtpEndDate;
        private PowersoftButton btnAceptar;
        private PowersoftButton btnCancelar;

        public NewAppointmentView()
        {
            InitializeComponent();
        }

        public string Subject
        {
            get { return txtSubject.Text; }
            set { txtSubject.Text = value; }
        }

        public string Description
        {
            get { return txtDescription.Text; }
            set { txtDescription.Text = value; }
        }

        /// <summary>
        /// StartDate and EndDate pass straight through to the pickers, whose format shows only
        /// minutes, but Value keeps the seconds of whatever DateTime was assigned.
        /// </summary>
        public DateTime StartDate
        {
            get { return dtpStartDate.Value; }
            set { dtpStartDate.Value = value; }
        }

        public DateTime EndDate
        {
            get { return dtpEndDate.Value; }
            set { dtpEndDate.Value = value; }
        }

        /// <summary>
        /// Blocks until the form closes; btnAceptar and btnCancelar carry OK and Cancel results and
        /// are the AcceptButton and CancelButton, so a click, Enter or Esc closes the form and that
        /// result is returned here, after which the caller reads the fields.
        /// </summary>
        public DialogResult OpenViewDialog()
        {
            return ShowDialog();
        }

        /// <summary>
        /// InitializeComponent never creates components, so it stays null and only the base
        /// disposal does work.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblSubject = new PowersoftLabel();
            this.txtSubject = new PowersoftTextBox();
            this.lblDescription = new PowersoftLabel();
            this.txtDescription = new PowersoftTextBox();
            this.lblStartDate = new PowersoftLabel();
            this.dtpStartDate = new PowersoftDateTimePicker();
            this.lblEndDate = new PowersoftLabel();
            this.dtpEndDate = new PowersoftDateTimePicker();
            this.btnAceptar = new PowersoftButton();
            this.btnCancelar = new PowersoftButton();
            this.SuspendLayout();
            // 
            // lblSubject
            // 
            this.lblSubject.Location = new System.Drawing.Point(12, 15);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(80, 20);
            this.lblSubject.TabIndex = 0;
            this.lblSubject.Values.Text = "Asunto:";
            // 
            // txtSubject
            // 
            this.txtSubject.Location = new System.Drawing.Point(98, 12);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new System.Drawing.Size(274, 20);
            this.txtSubject.TabIndex = 1;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(12, 45);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(80, 20);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Values.Text = "Descripción:";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(98, 42);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(274, 60);
            this.txtDescription.TabIndex = 3;
            // 
            // lblStartDate
            // 
            this.lblStartDate.Location = new System.Drawing.Point(12, 115);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(80, 20);
            this.lblStartDate.TabIndex = 4;
            this.lblStartDate.Values.Text = "Inicio:";
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.CustomFormat = "dd/MM/yyyy HH:mm";
            this.dtpStartDate.Format = DateTimePickerFormat.Custom;
            this.dtpStartDate.Location = new System.Drawing.Point(98, 112);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new System.Drawing.Size(150, 20);
            this.dtpStartDate.TabIndex = 5;
            // 
            // lblEndDate
            // 
            this.lblEndDate.Location = new System.Drawing.Point(12, 145);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(80, 20);
            this.lblEndDate.TabIndex = 6;
            this.lblEndDate.Values.Text = "Fin:";
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.CustomFormat = "dd/MM/yyyy HH:mm";
            this.dtpEndDate.Format = DateTimePickerFormat.Custom;
            this.dtpEndDate.Location = new System.Drawing.Point(98, 142);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(150, 20);
            this.dtpEndDate.TabIndex = 7;
            // 
            // btnAceptar
            // 
            this.btnAceptar.DialogResult = DialogResult.OK;
            this.btnAceptar.Location = new System.Drawing.Point(226, 178);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(70, 25);
            this.btnAceptar.TabIndex = 8;
            this.btnAceptar.Values.Text = "Aceptar";
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(302, 178);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(70, 25);
            this.btnCancelar.TabIndex = 9;
            this.btnCancelar.Values.Text = "Cancelar";
            // 
            // NewAppointmentView
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 215);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.dtpEndDate);
            this.Controls.Add(this.lblEndDate);
            this.Controls.Add(this.dtpStartDate);
            this.Controls.Add(this.lblStartDate);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.txtSubject);
            this.Controls.Add(this.lblSubject);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "NewAppointmentView";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Nueva cita";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
