/*
 * The about box: the program's name and version.
 */
using Powersoft.Controls.Toolkit;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views
{
    /// <summary>
    /// Shows the program's description and version in a fixed dialog centred on its parent. Its
    /// close button is also the accept button, so Enter closes the dialog as well.
    /// </summary>
    public class AboutView : PowersoftForm
    {
        private PowersoftLabel labelProduct;
        private PowersoftLabel labelVersion;
        private PowersoftButton buttonClose;

        public AboutView()
        {
            InitializeComponent();
            labelProduct.Values.Text = ProductInfo.Description;
            // Program.VERSION is read from the assembly's version, so this line shows the build
            // that is running.
            labelVersion.Values.Text = "Versión " + Program.VERSION;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            labelProduct = new PowersoftLabel();
            labelVersion = new PowersoftLabel();
            buttonClose = new PowersoftButton();
            SuspendLayout();
            // 
            // labelProduct
            // 
            labelProduct.Location = new Point(12, 12);
            labelProduct.Name = "labelProduct";
            labelProduct.Size = new Size(360, 24);
            labelProduct.TabIndex = 0;
            // 
            // labelVersion
            // 
            labelVersion.Location = new Point(12, 42);
            labelVersion.Name = "labelVersion";
            labelVersion.Size = new Size(360, 20);
            labelVersion.TabIndex = 1;
            // 
            // buttonClose
            // 
            buttonClose.Location = new Point(282, 74);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(90, 25);
            buttonClose.TabIndex = 2;
            buttonClose.Values.Text = "Cerrar";
            buttonClose.Click += new EventHandler(buttonClose_Click);
            // 
            // AboutView
            // 
            AcceptButton = buttonClose;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(384, 111);
            Controls.Add(labelProduct);
            Controls.Add(labelVersion);
            Controls.Add(buttonClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AboutView";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Acerca de";
            ResumeLayout(false);
        }
    }
}
