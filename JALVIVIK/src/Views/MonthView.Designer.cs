namespace JALVIVIK.Presentation.Views
{
    partial class MonthView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.monthCalendar = new CustomControls.MonthCalendar();
            this.pnlMain = new Powersoft.Controls.Toolkit.PowersoftPanel();
            this.cmdDeleteSave = new Powersoft.Controls.Toolkit.PowersoftButton();
            this.cmdUpdateSave = new Powersoft.Controls.Toolkit.PowersoftButton();
            this.cmdCancelClose = new Powersoft.Controls.Toolkit.PowersoftButton();
            this.lblInfo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // monthCalendar
            // 
            this.monthCalendar.DayHeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.monthCalendar.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.monthCalendar.FooterFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.monthCalendar.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.monthCalendar.Location = new System.Drawing.Point(12, 12);
            this.monthCalendar.MaxSelectionCount = 31;
            this.monthCalendar.Name = "monthCalendar";
            this.monthCalendar.SelectionMode = CustomControls.MonthCalendarSelectionMode.Manual;
            this.monthCalendar.SelectionRange = new System.Windows.Forms.SelectionRange(new System.DateTime(2025, 11, 5, 0, 0, 0, 0), new System.DateTime(2025, 11, 5, 0, 0, 0, 0));
            this.monthCalendar.TabIndex = 0;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.cmdDeleteSave);
            this.pnlMain.Controls.Add(this.cmdUpdateSave);
            this.pnlMain.Controls.Add(this.cmdCancelClose);
            this.pnlMain.Controls.Add(this.lblInfo);
            this.pnlMain.Controls.Add(this.monthCalendar);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(384, 411);
            this.pnlMain.TabIndex = 1;
            // 
            // cmdDeleteSave
            // 
            this.cmdDeleteSave.Location = new System.Drawing.Point(117, 325);
            this.cmdDeleteSave.Name = "cmdDeleteSave";
            this.cmdDeleteSave.Size = new System.Drawing.Size(67, 25);
            this.cmdDeleteSave.TabIndex = 9;
            this.cmdDeleteSave.Values.Text = "Eliminar";
            this.cmdDeleteSave.Visible = false;
            this.cmdDeleteSave.Click += new System.EventHandler(this.cmdDeleteSave_Click);
            // 
            // cmdUpdateSave
            // 
            this.cmdUpdateSave.Location = new System.Drawing.Point(190, 325);
            this.cmdUpdateSave.Name = "cmdUpdateSave";
            this.cmdUpdateSave.Size = new System.Drawing.Size(67, 25);
            this.cmdUpdateSave.TabIndex = 8;
            this.cmdUpdateSave.Values.Text = "Guardar";
            this.cmdUpdateSave.Click += new System.EventHandler(this.cmdUpdateSave_Click);
            // 
            // cmdCancelClose
            // 
            this.cmdCancelClose.Location = new System.Drawing.Point(263, 325);
            this.cmdCancelClose.Name = "cmdCancelClose";
            this.cmdCancelClose.Size = new System.Drawing.Size(67, 25);
            this.cmdCancelClose.TabIndex = 7;
            this.cmdCancelClose.Values.Text = "Cancelar";
            this.cmdCancelClose.Click += new System.EventHandler(this.cmdCancelClose_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(3, 369);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(327, 33);
            this.lblInfo.TabIndex = 4;
            this.lblInfo.Text = "";
            // 
            // MonthView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 411);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "MonthView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Fecha de clase";
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private CustomControls.MonthCalendar monthCalendar;
        private Powersoft.Controls.Toolkit.PowersoftPanel pnlMain;
        private System.Windows.Forms.Label lblInfo;
        private Powersoft.Controls.Toolkit.PowersoftButton cmdDeleteSave;
        private Powersoft.Controls.Toolkit.PowersoftButton cmdUpdateSave;
        private Powersoft.Controls.Toolkit.PowersoftButton cmdCancelClose;
    }
}
