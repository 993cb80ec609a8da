/*
 * Shows a modal month calendar for picking one date and raises save or delete events for
 * subscribers; it stores nothing itself. EditMode should be set before Fecha, because the Fecha
 * setter reads the current mode to decide whether to retitle the window and clear earlier
 * selections. Setting EditMode also switches the calendar to manual selection. OpenView blocks
 * until the dialog closes.
 */
using System;
using Powersoft.Controls.Toolkit;
using JALVIVIK.Presentation.Views.ViewContracts;
using JALVIVIK.Infrastructure.Enums;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views
{
    public partial class MonthView : PowersoftForm, IMonthView
    {
        public MonthView()
        {
            InitializeComponent();
        }
        DataFormEditMode editMode;
        /// <summary>
        /// Reading returns only the start of the selection range. Writing puts the date into both
        /// ends of the range and into ViewStart, so one day is selected and its month is shown.
        /// </summary>
        public DateTime Fecha
        {
            get { return MonthCalendar.SelectionRange.Start; }
            set
            {
                // Only Edit mode changes the title, using the "MMM" format for the abbreviated
                // month name of the current culture.
                if (editMode == DataFormEditMode.Edit)
                {
                    this.Text = "Cálculo de Día Lectivo - " + value.ToString("MMM");
                    MonthCalendar.SelectionRanges.Clear();
                }
                MonthCalendar.SelectionRange.End = value;
                MonthCalendar.SelectionRange.Start = value;
                MonthCalendar.SelectionStart = value;
                MonthCalendar.SelectionEnd = value;
                MonthCalendar.ViewStart = value;
            }
        }

        public DataFormEditMode EditMode
        {
            get { return editMode; }
            set 
            { 
                editMode = value;
                // This runs in every mode and replaces the None selection mode that
                // InitializeComponent sets.
                MonthCalendar.SelectionMode = CustomControls.MonthCalendarSelectionMode.Manual;

                // New mode selects DateTime.Now, which includes the time of day, unlike a date
                // passed in through Fecha.
                if (value == DataFormEditMode.New)
                {
                    MonthCalendar.SelectionStart = DateTime.Now;
                    MonthCalendar.SelectionEnd = DateTime.Now;
                    MonthCalendar.SelectionRange.Start = DateTime.Now;
                    MonthCalendar.SelectionRange.End = DateTime.Now;
                }
                
            }
        }
        private void btnGuardar_Click(object sender, EventArgs e)
        {
            // With no subscriber, the null-conditional call makes the click do nothing.
            saveFecha?.Invoke();
        }
        private void btnEliminar_Click(object sender, EventArgs e)
        {
            deleteFecha?.Invoke();
        }
        private void btnSalir_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        public void MessageError(string message, string title)
        {
            PowersoftMessageBox.Show(this, message, title,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }
        private event Action saveFecha;
        /// <summary>
        /// The accessors forward subscriptions to the private event that the button handlers raise.
        /// </summary>
        public event Action SaveFecha
        {
            add { saveFecha += value; }
            remove { saveFecha -= value; }
        }
        private event Action deleteFecha;
        public event Action DeleteFecha
        {
            add { deleteFecha += value; }
            remove { deleteFecha -= value; }
        }
        public void OpenView()
        {
            // Returns only after the form closes, through btnSalir or CloseView.
            ShowDialog();
        }
        public void CloseView()
        {
           Close();
        }

        private System.ComponentModel.IContainer components = null;
        private CustomControls.MonthCalendar MonthCalendar;
        private PowersoftPanel panel;
        private System.Windows.Forms.Label lblInfo;
        private PowersoftButton btnEliminar;
        private PowersoftButton btnGuardar;
        private PowersoftButton btnSalir;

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
            this.MonthCalendar = new CustomControls.MonthCalendar();
            this.panel = new PowersoftPanel();
            this.btnEliminar = new PowersoftButton();
            this.btnGuardar = new PowersoftButton();
            this.btnSalir = new PowersoftButton();
            this.lblInfo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.panel)).BeginInit();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MonthCalendar
            // 
            this.MonthCalendar.DayHeaderFont = new System.Drawing.Font("", 12F);
            this.MonthCalendar.Font = new System.Drawing.Font("", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MonthCalendar.FooterFont = new System.Drawing.Font("", 12F, System.Drawing.FontStyle.Bold);
            this.MonthCalendar.HeaderFont = new System.Drawing.Font("", 12F);
            this.MonthCalendar.Location = new System.Drawing.Point(12, 12);
            this.MonthCalendar.MaxDate = DateTimePicker.MaximumDateTime;
            this.MonthCalendar.MaxSelectionCount = 31;
            this.MonthCalendar.Name = "MonthCalendar";
            this.MonthCalendar.SelectionMode = CustomControls.MonthCalendarSelectionMode.None;
            this.MonthCalendar.SelectionRange = new SelectionRange(new DateTime(2026, 11, 5, 0, 0, 0, 0), new DateTime(2026, 11, 5, 0, 0, 0, 0));
            this.MonthCalendar.TabIndex = 0;
            // 
            // panel
            // 
            this.panel.Controls.Add(this.btnEliminar);
            this.panel.Controls.Add(this.btnGuardar);
            this.panel.Controls.Add(this.btnSalir);
            this.panel.Controls.Add(this.lblInfo);
            this.panel.Controls.Add(this.MonthCalendar);
            this.panel.Dock = DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(384, 411);
            this.panel.TabIndex = 1;
            // 
            // btnEliminar
            // 
            this.btnEliminar.Location = new System.Drawing.Point(117, 325);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Size = new System.Drawing.Size(67, 25);
            this.btnEliminar.TabIndex = 9;
            this.btnEliminar.Values.Text = "";
            this.btnEliminar.Visible = false;
            this.btnEliminar.Click += new EventHandler(this.btnEliminar_Click);
            // 
            // btnGuardar
            // 
            this.btnGuardar.Location = new System.Drawing.Point(190, 325);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(67, 25);
            this.btnGuardar.TabIndex = 8;
            this.btnGuardar.Values.Text = "";
            this.btnGuardar.Click += new EventHandler(this.btnGuardar_Click);
            // 
            // btnSalir
            // 
            this.btnSalir.Location = new System.Drawing.Point(263, 325);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(67, 25);
            this.btnSalir.TabIndex = 7;
            this.btnSalir.Values.Text = "";
            this.btnSalir.Click += new EventHandler(this.btnSalir_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(3, 369);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(327, 33);
            this.lblInfo.TabIndex = 4;
            this.lblInfo.Text = "";
            // 
            // MonthView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 411);
            this.Controls.Add(this.panel);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "MonthView";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "";
            ((System.ComponentModel.ISupportInitialize)(this.panel)).EndInit();
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
