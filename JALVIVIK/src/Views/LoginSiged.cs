/*
 * Shows a login dialog that asks for an email, a password and a browser, and checks that a
 * configured host can be reached before it accepts. The constructor fills the browser list, builds
 * the controls and restores saved values from the profile. Pressing OK runs ValidateLogin, which
 * checks the fields, saves or clears the stored values through IsRemember, and then tests the host
 * with ValidateConnection. The profile is shared state: IsRemember writes the "UserData" section,
 * and the constructor reads it back the next time the dialog opens.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JALVIVIK.Packages.Configuration;
using JALVIVIK.Presentation.Properties;
using Powersoft.Controls.Toolkit;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using System.Linq;
using System.Net;

namespace JALVIVIK.Presentation.Views
{
    public class LoginSiged : PowersoftForm
    {
        private IProfile profile;
        private bool remember;
        private string user = string.Empty;
        private string password = string.Empty;
        private string browser = "Current Browser";
        private List<Browser> browsersValues;

        private IContainer components;
        private PictureBox picLogo;
        private Label lblUser;
        private Label lblPassword;
        private PowersoftButton btnOk;
        private PowersoftButton btnCancel;
        public PowersoftTextBox txtUser;
        public PowersoftTextBox txtPassword;
        private ButtonSpecAny btnDeletePass;
        private ButtonSpecAny btnShowPass;
        private Label lblBrowser;
        public PowersoftComboBox cboBrowser;
        private PowersoftCheckBox chkSalveazaParole;

        public LoginSiged(IProfile profile)
        {
            // The list is fetched before InitializeComponent runs, but it is bound only after the
            // controls exist.
            this.browsersValues = Extensions.GetBrowsers_V2();

            InitializeComponent();

            // The "Current Browser" entry is taken out before binding, so the combo offers only
            // the other entries.
            var CurrentBrowser = this.browsersValues.FirstOrDefault(t => t.Name == "Current Browser");
            if (CurrentBrowser != null)
            {
                this.browsersValues.Remove(CurrentBrowser);
            }

            cboBrowser.DataSource = this.browsersValues;
            cboBrowser.ValueMember = "ID";
            cboBrowser.DisplayMember = "Name";

            this.profile = profile;

            // Saved values are restored only when the stored Remember flag is set. Otherwise the
            // fields start empty.
            this.remember = this.profile.GetValue("UserData", "Remember", false);
            if (this.remember)
            {
                txtUser.Text = this.profile.GetValue("UserData", "User", user);
                txtPassword.Text = this.profile.GetValue("UserData", "Password", password);
                cboBrowser.SelectedValue = this.profile.GetValue("UserData", "Browser", browser);
            }
            else
            {
                txtUser.Text = user;
                txtPassword.Text = password;
                cboBrowser.SelectedValue = browser;
            }

            this.chkSalveazaParole.Checked = remember;
            // The handler is attached after Checked is set, so setting the saved state here does
            // not fire IsRemember and rewrite the profile.
            this.chkSalveazaParole.CheckedChanged += new EventHandler(this.IsRemember);
        }

        /// <summary>
        /// Wired to the Cancel button, this closes the form without setting DialogResult to OK.
        /// </summary>
        private void DoLogin(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ValidateLogin(object sender, EventArgs e)
        {
            if (txtUser.Text.Length == 0)
            {
                PowersoftMessageBox.Show(this, "Emailul este obligatoriu!", "Login Invalid", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (txtPassword.Text.Length == 0)
            {
                PowersoftMessageBox.Show(this, "Parola este obligatorie!", "Login Invalid", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Preferences are saved or cleared before the connection test, so the user's choice
            // persists even when the host is unreachable.
            this.IsRemember(null, null);

            if (ValidateConnection())
            {
                // Setting DialogResult to OK closes a form that was shown modally.
                DialogResult = DialogResult.OK;
            }
            else
            {
                PowersoftMessageBox.Show(this, "Exista o eroare consultati administratorul de sistem!", "Eroare diferita de (Login Invalid)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void DoDelete(object sender, EventArgs e)
        {
            txtPassword.Clear();
        }

        private void DoShowPass(object sender, EventArgs e)
        {
            if (txtPassword.PasswordChar.Equals('*'))
            {
                txtPassword.PasswordChar = '\0';
            }
            else
            {
                txtPassword.PasswordChar = '*';
            }
        }

        /// <summary>
        /// Runs on every change of the checkbox and again from ValidateLogin. When checked, it
        /// stores the trimmed user and password and the selected browser ID, falling back to
        /// "Current Browser" if nothing is selected. When unchecked, it wipes the stored values.
        /// </summary>
        private void IsRemember(object sender, EventArgs e)
        {
            if (chkSalveazaParole.Checked)
            {
                this.profile.SetValue("UserData", "User", txtUser.Text.Trim());
                this.profile.SetValue("UserData", "Password", txtPassword.Text.Trim());
                this.profile.SetValue("UserData", "Browser", cboBrowser.SelectedValue != null ? cboBrowser.SelectedValue.ToString() : browser);
                this.profile.SetValue("UserData", "Remember", chkSalveazaParole.Checked);
            }
            else
            {
                this.profile.SetValue("UserData", "User", string.Empty);
                this.profile.SetValue("UserData", "Password", string.Empty);
                this.profile.SetValue("UserData", "Browser", "Current Browser");
                this.profile.SetValue("UserData", "Remember", chkSalveazaParole.Checked);
            }
        }

        /// <summary>
        /// Returns true only if a read stream to the host opens. Any exception, such as an
        /// unreachable host or an HTTP error status, returns false. The entered credentials are not
        /// sent.
        /// </summary>
        private bool ValidateConnection()
        {
            try
            {
                using (var client = new WebClient())
                {
                    // The host is read from the profile (section "Hosts"), so a run can point it elsewhere.
                    using (var stream = client.OpenRead(this.profile.GetValue("Hosts", "Siged", "http://192.168.0.17/")))
                    {
                        client.Dispose();
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and wires the button events. OK goes to ValidateLogin
        /// and Cancel goes to DoLogin. The two button specs in the password box go to DoDelete and
        /// DoShowPass.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblUser = new Label();
            this.lblPassword = new Label();
            this.txtUser = new PowersoftTextBox();
            this.txtPassword = new PowersoftTextBox();
            this.btnDeletePass = new ButtonSpecAny();
            this.btnShowPass = new ButtonSpecAny();
            this.btnOk = new PowersoftButton();
            this.btnCancel = new PowersoftButton();
            this.picLogo = new PictureBox();
            this.cboBrowser = new PowersoftComboBox();
            this.lblBrowser = new Label();
            this.chkSalveazaParole = new PowersoftCheckBox();
            ((ISupportInitialize)this.picLogo).BeginInit();
            ((ISupportInitialize)this.cboBrowser).BeginInit();
            this.SuspendLayout();
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.BackColor = Color.Transparent;
            this.lblUser.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.lblUser.Location = new Point(82, 31);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new Size(47, 15);
            this.lblUser.TabIndex = 9;
            this.lblUser.Text = "Email:";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.BackColor = Color.Transparent;
            this.lblPassword.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.lblPassword.Location = new Point(82, 63);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(67, 15);
            this.lblPassword.TabIndex = 10;
            this.lblPassword.Text = "Parola:";
            // 
            // txtUser
            // 
            this.txtUser.Location = new Point(155, 30);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new Size(219, 23);
            this.txtUser.TabIndex = 11;
            this.txtUser.WordWrap = false;
            // 
            // txtPassword
            // 
            this.txtPassword.ButtonSpecs.AddRange(new ButtonSpecAny[] { this.btnDeletePass, this.btnShowPass });
            this.txtPassword.Location = new Point(155, 60);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(219, 24);
            this.txtPassword.TabIndex = 12;
            this.txtPassword.WordWrap = false;
            // 
            // btnDeletePass
            // 
            this.btnDeletePass.Image = Resources.Ionic_Ionicons_Close_16;
            this.btnDeletePass.UniqueName = "btnDeletePass";
            this.btnDeletePass.Click += new EventHandler(this.DoDelete);
            // 
            // btnShowPass
            // 
            this.btnShowPass.Image = Resources.Custom_Icon_Design_Mono_General_4_Eye_16;
            this.btnShowPass.ToolTipTitle = "Arata parola";
            this.btnShowPass.UniqueName = "btnShowPass";
            this.btnShowPass.Click += new EventHandler(this.DoShowPass);
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(234, 167);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(67, 25);
            this.btnOk.TabIndex = 14;
            this.btnOk.Values.Text = "OK";
            this.btnOk.Click += new EventHandler(this.ValidateLogin);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(307, 167);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(67, 25);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Values.Text = "Anuleaza";
            this.btnCancel.Click += new EventHandler(this.DoLogin);
            // 
            // picLogo
            // 
            this.picLogo.BackColor = Color.Transparent;
            this.picLogo.Image = Resources.record48;
            this.picLogo.Location = new Point(15, 30);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new Size(48, 48);
            this.picLogo.TabIndex = 8;
            this.picLogo.TabStop = false;
            // 
            // cboBrowser
            // 
            this.cboBrowser.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboBrowser.DropDownWidth = 219;
            this.cboBrowser.Items.AddRange(new object[] { "Chrome", "Firefox", "Edge", "Internet Explorer" });
            this.cboBrowser.Location = new Point(155, 93);
            this.cboBrowser.Name = "cboBrowser";
            this.cboBrowser.Size = new Size(219, 21);
            this.cboBrowser.TabIndex = 15;
            // 
            // lblBrowser
            // 
            this.lblBrowser.AutoSize = true;
            this.lblBrowser.BackColor = Color.Transparent;
            this.lblBrowser.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.lblBrowser.Location = new Point(82, 97);
            this.lblBrowser.Name = "lblBrowser";
            this.lblBrowser.Size = new Size(65, 15);
            this.lblBrowser.TabIndex = 16;
            this.lblBrowser.Text = "Browser:";
            // 
            // chkSalveazaParole
            // 
            this.chkSalveazaParole.Location = new Point(238, 130);
            this.chkSalveazaParole.Name = "chkSalveazaParole";
            this.chkSalveazaParole.Size = new Size(136, 20);
            this.chkSalveazaParole.TabIndex = 17;
            this.chkSalveazaParole.Values.Text = "Salveaza parolele";
            // 
            // LoginSiged
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(386, 204);
            this.Controls.Add(this.chkSalveazaParole);
            this.Controls.Add(this.lblBrowser);
            this.Controls.Add(this.cboBrowser);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.picLogo);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtUser);
            this.Controls.Add(this.txtPassword);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "LoginSiged";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Login";
            ((ISupportInitialize)this.picLogo).EndInit();
            ((ISupportInitialize)this.cboBrowser).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
