/*
 * Shows a fixed-size planning dialog with two check lists, one for weekdays and one for schedules,
 * and two buttons. The form has no presenter and no member that fills the lists or reads their
 * ticks, so Cancelar, which closes the form, is its only working action.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Powersoft.Controls.Toolkit;
using Powersoft.Controls.Workspace;
using Powersoft.Controls.Docking;
using Powersoft.Controls.Ribbon;
using Powersoft.Controls.Navigator;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Localization;

namespace JALVIVIK.Presentation.Views
{
    /// <summary>
    /// Planning dialog with weekday and schedule check lists; Guardar does nothing and Cancelar
    /// closes without saving.
    /// </summary>
    public class AttendancePlanningView : Powersoft.Controls.Toolkit.PowersoftForm
    {
        private IContainer components;
        private PowersoftCheckedListBox cltDayWeeks;
        private Label lblDayWeeks;
        private PowersoftCheckedListBox cltSchedules;
        private Label lblSchedules;
        private PowersoftButton btnGuardar;
        private PowersoftButton btnCancelar;

        /// <summary>
        /// Only builds the controls, so both lists start with no items.
        /// </summary>
        public AttendancePlanningView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Empty handler: clicking Guardar neither saves nor closes the dialog.
        /// </summary>
        private void btnGuardar_Click(object sender, EventArgs e)
        {
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Releases designer components before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Puts the weekday list on the left and the schedule list on the right, each under its
        /// label, with Guardar and Cancelar beneath the schedules; in both lists one click toggles
        /// a tick.
        /// </summary>
        private void InitializeComponent()
        {
            this.cltDayWeeks = new PowersoftCheckedListBox();
            this.lblDayWeeks = new Label();
            this.cltSchedules = new PowersoftCheckedListBox();
            this.lblSchedules = new Label();
            this.btnGuardar = new PowersoftButton();
            this.btnCancelar = new PowersoftButton();
            this.SuspendLayout();
            // 
            // cltDayWeeks
            // 
            this.cltDayWeeks.BackStyle = PaletteBackStyle.ControlCustom3;
            this.cltDayWeeks.BorderStyle = PaletteBorderStyle.ControlAlternate;
            this.cltDayWeeks.CheckOnClick = true;
            this.cltDayWeeks.Location = new Point(15, 32);
            this.cltDayWeeks.Name = "cltDayWeeks";
            this.cltDayWeeks.Size = new Size(200, 225);
            this.cltDayWeeks.TabIndex = 38;
            // 
            // lblDayWeeks
            // 
            this.lblDayWeeks.AutoSize = true;
            this.lblDayWeeks.BackColor = Color.Transparent;
            this.lblDayWeeks.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblDayWeeks.Location = new Point(15, 9);
            this.lblDayWeeks.Name = "lblDayWeeks";
            this.lblDayWeeks.Size = new Size(104, 15);
            this.lblDayWeeks.TabIndex = 37;
            this.lblDayWeeks.Text = "Días de la semana";
            // 
            // cltSchedules
            // 
            this.cltSchedules.BackStyle = PaletteBackStyle.ControlClient;
            this.cltSchedules.CheckOnClick = true;
            this.cltSchedules.Location = new Point(232, 32);
            this.cltSchedules.Name = "cltSchedules";
            this.cltSchedules.Size = new Size(200, 225);
            this.cltSchedules.TabIndex = 40;
            // 
            // lblSchedules
            // 
            this.lblSchedules.AutoSize = true;
            this.lblSchedules.BackColor = Color.Transparent;
            this.lblSchedules.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblSchedules.Location = new Point(232, 9);
            this.lblSchedules.Name = "lblSchedules";
            this.lblSchedules.Size = new Size(56, 15);
            this.lblSchedules.TabIndex = 39;
            this.lblSchedules.Text = "Horarios";
            // 
            // btnGuardar
            // 
            this.btnGuardar.Location = new Point(266, 274);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new Size(80, 25);
            this.btnGuardar.TabIndex = 42;
            this.btnGuardar.Values.Text = "Guardar";
            this.btnGuardar.Click += new EventHandler(this.btnGuardar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(352, 274);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(80, 25);
            this.btnCancelar.TabIndex = 41;
            this.btnCancelar.Values.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // AttendancePlanningView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(444, 311);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.cltSchedules);
            this.Controls.Add(this.lblSchedules);
            this.Controls.Add(this.cltDayWeeks);
            this.Controls.Add(this.lblDayWeeks);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "AttendancePlanningView";
            this.ShowIcon = false;
            this.Text = "Planificación de asistencia";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
