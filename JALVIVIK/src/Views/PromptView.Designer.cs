using System.Drawing;
using System.Windows.Forms;

using Powersoft.Controls.Navigator;
using Powersoft.Controls.Toolkit;
using Powersoft.Controls.Workspace;


namespace JALVIVIK.Presentation.Views
{
    public class PromptView : PowersoftForm
    {
        #region Properties

        // Declaracion de datos requeridos por el Maquetador
        private global::System.ComponentModel.IContainer components;
        private Powersoft.Controls.Toolkit.PowersoftButton button1;
        private Powersoft.Controls.Toolkit.PowersoftButton button2;
        public Powersoft.Controls.Toolkit.PowersoftTextBox textBox;
        public System.Windows.Forms.Label label;

        #endregion

        public PromptView()
        {
            InitializeComponent();
        }

        // Nucleo del Archivo Maquetado

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            button1 = new Powersoft.Controls.Toolkit.PowersoftButton();
            button2 = new Powersoft.Controls.Toolkit.PowersoftButton();
            textBox = new Powersoft.Controls.Toolkit.PowersoftTextBox();
            label = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // button1
            // 
            button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            button1.Location = new System.Drawing.Point(112, 64);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(67, 25);
            button1.TabIndex = 7;
            button1.Values.Text = "OK";
            // 
            // button2
            // 
            button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            button2.Location = new System.Drawing.Point(185, 64);
            button2.Name = "button2";
            button2.Size = new System.Drawing.Size(67, 25);
            button2.TabIndex = 6;
            button2.Values.Text = "Cancel";
            // 
            // textBox
            // 
            textBox.Location = new System.Drawing.Point(12, 27);
            textBox.Name = "textBox";
            textBox.Size = new System.Drawing.Size(240, 23);
            textBox.TabIndex = 8;
            // 
            // label
            // 
            label.AutoSize = true;
            label.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label.Location = new System.Drawing.Point(13, 8);
            label.Name = "label";
            label.Size = new System.Drawing.Size(32, 15);
            label.TabIndex = 9;
            label.Text = "label";
            // 
            // Prompt
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(264, 101);
            Controls.Add(label);
            Controls.Add(textBox);
            Controls.Add(button1);
            Controls.Add(button2);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Prompt";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

    }

}
