/*
 * Shows, for each of the four dimensions, the current criterion count and an amount the user
 * picks, and passes add or remove requests to a presenter. The presenter is handed in through
 * SetController, which must happen before any click. The Cantidad properties give the presenter
 * two sides of each row: setters write the current count, getters read the picked amount. Adding
 * goes straight to the presenter, while removing first checks every row against its current count.
 * OpenView shows the form modally; CloseView or the close button ends it.
 */
using CP.Localization;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;
using Powersoft.Controls.Toolkit;
using System;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views
{
    /// <summary>
    /// Dialog for changing how many criteria each of the four dimensions has. Each dimension shows
    /// its current count in a read-only text box and the amount to add or remove in a numeric box
    /// capped at 15.
    /// </summary>
    public class CriterioCantidadView : PowersoftForm, ICriterioCantidadView
    {

        /// <summary>
        /// Assigned only by SetController and used by the add and remove handlers.
        /// </summary>
        private CriterioCantidadPresenter _presenter;

        private System.ComponentModel.IContainer components = null;
        private Label serLabel;
        private Label hacerLabel;
        private PowersoftButton closeButton;
        private PowersoftButton removeButton;
        private Label saberLabel;
        private Label decidirLabel;
        private PowersoftNumericUpDown numericUpDown4;
        private PowersoftNumericUpDown numericUpDown3;
        private PowersoftNumericUpDown numericUpDown2;
        private PowersoftNumericUpDown numericUpDown1;
        private Label dimensionLabel;
        private Label actualLabel;
        private Label cantidadLabel;
        private PowersoftButton addButton;
        private PowersoftTextBox textBoxX1;
        private PowersoftTextBox textBoxX2;
        private PowersoftTextBox textBoxX3;
        private PowersoftTextBox textBoxX4;

        public CriterioCantidadView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The getter reads the amount picked in the numeric box, while the setter writes the
        /// current count shown in the text box, so a value set here is not what the getter returns.
        /// </summary>
        public int CantidadSer
        {
            get
            {
                // Value is a decimal, so it is cast to int; the Maximum set in InitializeComponent
                // keeps the picked amount at 15 or less.
                return (int)this.numericUpDown1.Value;
            }
            set
            {
                // The text written here is what removeButton_Click parses as the upper limit for
                // removing from this dimension.
                this.textBoxX1.Text = value.ToString();
            }
        }

        public int CantidadSaber
        {
            get
            {
                return (int)this.numericUpDown2.Value;
            }
            set
            {
                this.textBoxX2.Text = value.ToString();
            }
        }

        public int CantidadHacer
        {
            get
            {
                return (int)this.numericUpDown3.Value;
            }
            set
            {
                this.textBoxX3.Text = value.ToString();
            }
        }

        public int CantidadDecidir
        {
            get
            {
                return (int)this.numericUpDown4.Value;
            }
            set
            {
                this.textBoxX4.Text = value.ToString();
            }
        }

        /// <summary>
        /// The presenter must be set before the add or remove buttons are clicked, since both
        /// handlers call it without a null check.
        /// </summary>
        public void SetController(CriterioCantidadPresenter presenter)
        {
            _presenter = presenter;
        }

        public void CloseView()
        {
            this.Close();
        }

        public void MessageError(string message, string title)
        {
            // The error box is owned by this form and shows only an OK button, so it blocks until
            // dismissed.
            PowersoftMessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }

        public void OpenView()
        {
            // ShowDialog blocks until the form closes, so OpenView returns only after CloseView or
            // the close button runs.
            this.ShowDialog();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void addButton_Click(object sender, EventArgs e)
        {
            // Unlike removal, adding runs no check in the view before calling the presenter.
            this._presenter.AddCantidad();
        }

        /// <summary>
        /// Removing is refused when any dimension's selected amount is not strictly below its
        /// current count, so the first failing dimension shows its message and nothing is removed.
        /// With a current count of 3, picking 3 is rejected and picking 2 is allowed; a dimension
        /// with nothing picked is left alone.
        /// </summary>
        private void removeButton_Click(object sender, EventArgs e)
        {
            // int.Parse relies on the text boxes holding integers; they start as "0" and the count
            // setters only write int.ToString().
            if (this.numericUpDown1.Value > 0 && this.numericUpDown1.Value >= int.Parse(this.textBoxX1.Text))
            {
                this.MessageError("Quitar cantidad al Ser", $"Cantidad seleccionada");
                return;
            }
            // The same test is applied to Saber: with a current count of 0, any picked amount
            // above 0 is rejected.
            if (this.numericUpDown2.Value > 0 && this.numericUpDown2.Value >= int.Parse(this.textBoxX2.Text))
            {
                this.MessageError("Quitar cantidad al Saber", $"Cantidad seleccionada");
                return;
            }
            if (this.numericUpDown3.Value > 0 && this.numericUpDown3.Value >= int.Parse(this.textBoxX3.Text))
            {
                this.MessageError("Quitar cantidad al Hacer", $"Cantidad seleccionada");
                return;
            }
            if (this.numericUpDown4.Value > 0 && this.numericUpDown4.Value >= int.Parse(this.textBoxX4.Text))
            {
                this.MessageError("Quitar cantidad al Decidir", $"Cantidad seleccionada");
                return;
            }
            // This is reached only when every row has 0 picked or less than its count. For
            // example, Ser with a count of 5 and 2 picked passes, with the other rows at 0.
            this._presenter.RemoveCantidad();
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
        /// Each dimension's row lines up its label, read-only count box and numeric box at the same
        /// height, with rows 28 pixels apart. Each numeric box is capped at 15 and each count box
        /// starts at "0".
        /// </summary>
        private void InitializeComponent()
        {
            this.serLabel = new Label();
            this.hacerLabel = new Label();
            this.closeButton = new PowersoftButton();
            this.removeButton = new PowersoftButton();
            this.saberLabel = new Label();
            this.decidirLabel = new Label();
            this.numericUpDown4 = new PowersoftNumericUpDown();
            this.numericUpDown3 = new PowersoftNumericUpDown();
            this.numericUpDown2 = new PowersoftNumericUpDown();
            this.numericUpDown1 = new PowersoftNumericUpDown();
            this.dimensionLabel = new Label();
            this.actualLabel = new Label();
            this.cantidadLabel = new Label();
            this.addButton = new PowersoftButton();
            this.textBoxX1 = new PowersoftTextBox();
            this.textBoxX2 = new PowersoftTextBox();
            this.textBoxX3 = new PowersoftTextBox();
            this.textBoxX4 = new PowersoftTextBox();
            this.SuspendLayout();
            // 
            // serLabel
            // 
            this.serLabel.AutoSize = true;
            this.serLabel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.serLabel.Location = new System.Drawing.Point(13, 47);
            this.serLabel.Name = "serLabel";
            this.serLabel.Size = new System.Drawing.Size(29, 15);
            this.serLabel.TabIndex = 0;
            this.serLabel.Text = "Ser";
            // 
            // hacerLabel
            // 
            this.hacerLabel.AutoSize = true;
            this.hacerLabel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.hacerLabel.Location = new System.Drawing.Point(13, 103);
            this.hacerLabel.Name = "hacerLabel";
            this.hacerLabel.Size = new System.Drawing.Size(48, 15);
            this.hacerLabel.TabIndex = 1;
            this.hacerLabel.Text = "Hacer";
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(255, 174);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(67, 25);
            this.closeButton.TabIndex = 4;
            this.closeButton.Values.Text = "Cerrar";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.Location = new System.Drawing.Point(182, 174);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(67, 25);
            this.removeButton.TabIndex = 5;
            this.removeButton.Values.Text = "Quitar";
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // saberLabel
            // 
            this.saberLabel.AutoSize = true;
            this.saberLabel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.saberLabel.Location = new System.Drawing.Point(13, 75);
            this.saberLabel.Name = "saberLabel";
            this.saberLabel.Size = new System.Drawing.Size(44, 15);
            this.saberLabel.TabIndex = 8;
            this.saberLabel.Text = "Saber";
            // 
            // decidirLabel
            // 
            this.decidirLabel.AutoSize = true;
            this.decidirLabel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.decidirLabel.Location = new System.Drawing.Point(13, 131);
            this.decidirLabel.Name = "decidirLabel";
            this.decidirLabel.Size = new System.Drawing.Size(53, 15);
            this.decidirLabel.TabIndex = 9;
            this.decidirLabel.Text = "Decidir";
            // 
            // numericUpDown4
            // 
            this.numericUpDown4.Location = new System.Drawing.Point(224, 127);
            this.numericUpDown4.Maximum = new decimal(new int[] { 15, 0, 0, 0 });
            this.numericUpDown4.Name = "numericUpDown4";
            this.numericUpDown4.Size = new System.Drawing.Size(63, 22);
            this.numericUpDown4.TabIndex = 16;
            this.numericUpDown4.TextAlign = HorizontalAlignment.Center;
            // 
            // numericUpDown3
            // 
            this.numericUpDown3.Location = new System.Drawing.Point(224, 99);
            this.numericUpDown3.Maximum = new decimal(new int[] { 15, 0, 0, 0 });
            this.numericUpDown3.Name = "numericUpDown3";
            this.numericUpDown3.Size = new System.Drawing.Size(63, 22);
            this.numericUpDown3.TabIndex = 15;
            this.numericUpDown3.TextAlign = HorizontalAlignment.Center;
            // 
            // numericUpDown2
            // 
            this.numericUpDown2.Location = new System.Drawing.Point(224, 71);
            this.numericUpDown2.Maximum = new decimal(new int[] { 15, 0, 0, 0 });
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Size = new System.Drawing.Size(63, 22);
            this.numericUpDown2.TabIndex = 14;
            this.numericUpDown2.TextAlign = HorizontalAlignment.Center;
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new System.Drawing.Point(224, 43);
            this.numericUpDown1.Maximum = new decimal(new int[] { 15, 0, 0, 0 });
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(63, 22);
            this.numericUpDown1.TabIndex = 13;
            this.numericUpDown1.TextAlign = HorizontalAlignment.Center;
            // 
            // dimensionLabel
            // 
            this.dimensionLabel.AutoSize = true;
            this.dimensionLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.dimensionLabel.Location = new System.Drawing.Point(13, 17);
            this.dimensionLabel.Name = "dimensionLabel";
            this.dimensionLabel.Size = new System.Drawing.Size(75, 15);
            this.dimensionLabel.TabIndex = 17;
            this.dimensionLabel.Text = "Dimensión";
            // 
            // actualLabel
            // 
            this.actualLabel.AutoSize = true;
            this.actualLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.actualLabel.Location = new System.Drawing.Point(122, 17);
            this.actualLabel.Name = "actualLabel";
            this.actualLabel.Size = new System.Drawing.Size(52, 15);
            this.actualLabel.TabIndex = 18;
            this.actualLabel.Text = "Actual";
            // 
            // cantidadLabel
            // 
            this.cantidadLabel.AutoSize = true;
            this.cantidadLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.cantidadLabel.Location = new System.Drawing.Point(221, 17);
            this.cantidadLabel.Name = "cantidadLabel";
            this.cantidadLabel.Size = new System.Drawing.Size(67, 15);
            this.cantidadLabel.TabIndex = 19;
            this.cantidadLabel.Text = "Cantidad";
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(107, 174);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(67, 25);
            this.addButton.TabIndex = 20;
            this.addButton.Values.Text = "Añadir";
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // textBoxX1
            // 
            this.textBoxX1.Location = new System.Drawing.Point(118, 42);
            this.textBoxX1.Name = "textBoxX1";
            this.textBoxX1.ReadOnly = true;
            this.textBoxX1.Size = new System.Drawing.Size(55, 23);
            this.textBoxX1.TabIndex = 21;
            this.textBoxX1.Text = "0";
            this.textBoxX1.TextAlign = HorizontalAlignment.Center;
            // 
            // textBoxX2
            // 
            this.textBoxX2.Location = new System.Drawing.Point(118, 70);
            this.textBoxX2.Name = "textBoxX2";
            this.textBoxX2.ReadOnly = true;
            this.textBoxX2.Size = new System.Drawing.Size(55, 23);
            this.textBoxX2.TabIndex = 22;
            this.textBoxX2.Text = "0";
            this.textBoxX2.TextAlign = HorizontalAlignment.Center;
            // 
            // textBoxX3
            // 
            this.textBoxX3.Location = new System.Drawing.Point(118, 98);
            this.textBoxX3.Name = "textBoxX3";
            this.textBoxX3.ReadOnly = true;
            this.textBoxX3.Size = new System.Drawing.Size(55, 23);
            this.textBoxX3.TabIndex = 23;
            this.textBoxX3.Text = "0";
            this.textBoxX3.TextAlign = HorizontalAlignment.Center;
            // 
            // textBoxX4
            // 
            this.textBoxX4.Location = new System.Drawing.Point(118, 126);
            this.textBoxX4.Name = "textBoxX4";
            this.textBoxX4.ReadOnly = true;
            this.textBoxX4.Size = new System.Drawing.Size(55, 23);
            this.textBoxX4.TabIndex = 24;
            this.textBoxX4.Text = "0";
            this.textBoxX4.TextAlign = HorizontalAlignment.Center;
            // 
            // CriterioCantidadView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 211);
            this.Controls.Add(this.textBoxX4);
            this.Controls.Add(this.textBoxX3);
            this.Controls.Add(this.textBoxX2);
            this.Controls.Add(this.textBoxX1);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.cantidadLabel);
            this.Controls.Add(this.actualLabel);
            this.Controls.Add(this.dimensionLabel);
            this.Controls.Add(this.numericUpDown4);
            this.Controls.Add(this.numericUpDown3);
            this.Controls.Add(this.numericUpDown2);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.decidirLabel);
            this.Controls.Add(this.saberLabel);
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.hacerLabel);
            this.Controls.Add(this.serLabel);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "CriterioCantidadView";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Cantidad de criterios";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
