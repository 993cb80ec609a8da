namespace JALVIVIK.Presentation.Views
{
    partial class NoteBookInicialControl
    {
        private System.ComponentModel.IContainer components = null;
        private Powersoft.Controls.Navigator.PowersoftNavigator navigator;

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
            this.navigator = new Powersoft.Controls.Navigator.PowersoftNavigator();
            ((System.ComponentModel.ISupportInitialize)(this.navigator)).BeginInit();
            this.navigator.SuspendLayout();
            this.SuspendLayout();
            // 
            // navigator
            // 
            this.navigator.AllowPageReorder = false;
            this.navigator.Bar.BarOrientation = Powersoft.Controls.Toolkit.VisualOrientation.Bottom;
            this.navigator.Bar.ItemOrientation = Powersoft.Controls.Toolkit.ButtonOrientation.FixedTop;
            this.navigator.Bar.ItemSizing = Powersoft.Controls.Navigator.BarItemSizing.SameWidthAndHeight;
            this.navigator.Bar.TabBorderStyle = Powersoft.Controls.Toolkit.TabBorderStyle.OneNote;
            this.navigator.Button.ButtonDisplayLogic = Powersoft.Controls.Navigator.ButtonDisplayLogic.None;
            this.navigator.Button.CloseButtonAction = Powersoft.Controls.Navigator.CloseButtonAction.None;
            this.navigator.Button.CloseButtonDisplay = Powersoft.Controls.Navigator.ButtonDisplay.Hide;
            this.navigator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navigator.Location = new System.Drawing.Point(0, 0);
            this.navigator.Name = "navigator";
            this.navigator.Size = new System.Drawing.Size(800, 500);
            this.navigator.TabIndex = 0;
            this.navigator.Text = "Notebook";
            // 
            // NoteBookInicialControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.navigator);
            this.Name = "NoteBookControl";
            this.Size = new System.Drawing.Size(800, 500);
            ((System.ComponentModel.ISupportInitialize)(this.navigator)).EndInit();
            this.navigator.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
