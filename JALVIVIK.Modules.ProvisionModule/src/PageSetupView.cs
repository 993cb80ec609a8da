/*
 * A modal WinForms dialog for editing page settings: four margins, orientation, scale, paper size,
 * two fonts, an alternate colour, header paddings, a line clamp and a column-name width. It
 * implements IPageSetup through properties that convert between control state and model types such
 * as CFont, CColor and PaperSize, and it hands itself to the PageSetupPresenter it creates. Saving
 * checks the four margin boxes in a fixed order and calls the presenter only if all of them pass.
 * Clicking an orientation button moves the margin values between the boxes. _landscapeShown
 * records which orientation the displayed margins belong to, so a second click on the same button
 * moves nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using JALVIVIK.Models;
using JALVIVIK.Models.Models;
using Powersoft.Controls.Toolkit;

namespace JALVIVIK.Modules.ProvisionModule
{
    public class PageSetupView : Form, IPageSetup
    {
        /// <summary>
        /// Current header font. The Header setter assigns it together with its text box, and the
        /// header font button reads it to seed the dialog, so it must be set before that button is
        /// clicked.
        /// </summary>
        private CFont header;
        private CFont body;
        /// <summary>
        /// Created in the constructor with this view. BtnSave_Click calls Save on it only after the
        /// margin checks pass.
        /// </summary>
        private PageSetupPresenter _presenter;
        private IContainer _components;
        /// <summary>
        /// The orientation that the shown margins currently belong to. True means landscape.
        /// </summary>
        private bool _landscapeShown;
        /// <summary>
        /// Read once from the culture active at construction, taking only the first character. It
        /// decides which margin list is loaded, filters keystrokes in the margin boxes, and sets
        /// the separator CheckMargins parses with.
        /// </summary>
        private readonly char _decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
        private PowersoftButton _btnCancel;
        private PowersoftButton _btnSave;
        private TabPage pgPageConfig;
        private Label lbTitle;
        private Label lbHeaderFont;
        private PowersoftTextBox _headerFontEditor;
        private ButtonSpecAny buttonSpecAny1;
        private PowersoftTextBox _bodyFontEditor;
        private ButtonSpecAny buttonSpecAny2;
        private Label label10;
        private Label label7;
        private Label label8;
        private Label label9;
        private TabPage pgPage;
        private RadioButton rdLandscape;
        private RadioButton rdPortrait;
        private PowersoftNumericUpDown numericScale;
        private Label label18;
        private Label label1;
        private Label label2;
        private Label label4;
        private PowersoftComboBox _cbPaperSize;
        private Label label3;
        private Label label5;
        private Label lbMarginsRight;
        private Label label13;
        private Label label15;
        private Label label16;
        private Label label17;
        private PowersoftDomainUpDown _dudMarginsRight;
        private Label label19;
        private PowersoftDomainUpDown _dudMarginsLeft;
        private Label label20;
        private PowersoftDomainUpDown _dudMarginsTop;
        private Label label21;
        private PowersoftDomainUpDown _dudMarginsBottom;
        private Label label22;
        private Label label23;
        private Label label24;
        private TabControl _tabControl1;
        private PowersoftColorButton _tbAlternateColor;
        private Label label11;
        private Label label25;
        private Label label26;
        private Label label28;
        private Label label30;
        private Label label29;
        private Label label27;
        private Label label31;
        private PowersoftNumericUpDown _ndClampLines;
        private PowersoftNumericUpDown _ndPaddingLeft;
        private PowersoftNumericUpDown _ndPaddingRight;
        private PowersoftNumericUpDown _ndPaddingBottom;
        private PowersoftNumericUpDown _ndPaddingTop;
        private PowersoftNumericUpDown _ndWidthColumnName;
        private Label label32;

        public PageSetupView()
        {
            this.InitializeComponent();

            // The margin item list is chosen by whether the culture's separator is '.', so the
            // offered items agree with the separator the other checks expect.
            if (_decimalSeparator.Equals('.'))
            {
                _dudMarginsTop.Items.AddRange(AppData.MarginsPoint);
                _dudMarginsBottom.Items.AddRange(AppData.MarginsPoint);
                _dudMarginsLeft.Items.AddRange(AppData.MarginsPoint);
                _dudMarginsRight.Items.AddRange(AppData.MarginsPoint);
            }
            else
            {
                _dudMarginsTop.Items.AddRange(AppData.Margins);
                _dudMarginsBottom.Items.AddRange(AppData.Margins);
                _dudMarginsLeft.Items.AddRange(AppData.Margins);
                _dudMarginsRight.Items.AddRange(AppData.Margins);
            }

            // Items are bound to AppData.Pages. The PaperSize setter selects by Kind, the
            // ValueMember, and the getter casts the bound item back.
            _cbPaperSize.DataSource = AppData.Pages;
            _cbPaperSize.ValueMember = "Kind";
            _cbPaperSize.DisplayMember = "Name";

            // Created last, so any property the presenter sets while it is constructed finds the
            // lists and data source already filled.
            _presenter = new PageSetupPresenter(this);
        }

        /// <summary>
        /// The getter returns the raw box text, " cm" suffix included, which is what CheckMargins
        /// later strips and validates. The setter parses with the current culture, so the value
        /// must use that culture's separator. Example: "2.54" selects the item "2.5 cm" (rounded to
        /// one decimal), then Text is overwritten with the unrounded "2.54 cm".
        /// </summary>
        public string MarginLeft
        {
            get { return _dudMarginsLeft.Text; }
            set
            {
                var centimetres = float.Parse(value);
                _dudMarginsLeft.SelectedItem = Math.Round(centimetres, 1) + " cm";
                _dudMarginsLeft.Text = value + @" cm";
            }
        }

        /// <summary>
        /// Same conversion as MarginLeft, applied to the right margin box.
        /// </summary>
        public string MarginRight
        {
            get { return _dudMarginsRight.Text; }
            set
            {
                var centimetres = float.Parse(value);
                _dudMarginsRight.SelectedItem = Math.Round(centimetres, 1) + " cm";
                _dudMarginsRight.Text = value + @" cm";
            }
        }

        public string MarginTop
        {
            get { return _dudMarginsTop.Text; }
            set
            {
                var centimetres = float.Parse(value);
                _dudMarginsTop.SelectedItem = Math.Round(centimetres, 1) + " cm";
                _dudMarginsTop.Text = value + @" cm";
            }
        }
        public string MarginBottom
        {
            get { return _dudMarginsBottom.Text; }
            set
            {
                var centimetres = float.Parse(value);
                _dudMarginsBottom.SelectedItem = Math.Round(centimetres, 1) + " cm";
                _dudMarginsBottom.Text = value + @" cm";
            }
        }

        /// <summary>
        /// Assigning Checked in code does not raise Click, so no margins are rotated here. The flag
        /// is updated first, so a later user click compares against the orientation the incoming
        /// margins were given in.
        /// </summary>
        public bool Orientation
        {
            get
            {
                return rdLandscape.Checked;
            }
            set
            {
                _landscapeShown = value;
                if (value)
                    rdLandscape.Checked = true;
                else
                    rdPortrait.Checked = true;
            }
        }

        /// <summary>
        /// Converted through decimal. The control shows one decimal place and steps by 0.1.
        /// </summary>
        public float ScalePage
        {
            get { return (float)this.numericScale.Value; }

            set { this.numericScale.Value = (decimal)value; }
        }

        /// <summary>
        /// The getter returns null when nothing is selected. The setter dereferences value and
        /// selects the item whose Kind matches.
        /// </summary>
        public PaperSize PaperSize
        {
            get { return _cbPaperSize.SelectedItem as PaperSize; }
            set { _cbPaperSize.SelectedValue = value.Kind; }
        }

        /// <summary>
        /// Also refreshes the read-only text box. For example, Arial at 10 shows "Arial — 10pts.".
        /// </summary>
        public CFont Header
        {
            get { return header; }
            set
            {
                header = value;
                _headerFontEditor.Text = header.FontFamily + @" — " + header.Size + @"pts.";
            }
        }

        public CFont Body
        {
            get { return body; }
            set
            {
                body = value;
                _bodyFontEditor.Text = body.FontFamily + @" — " + body.Size + @"pts.";
            }
        }

        /// <summary>
        /// All four ARGB components are copied in both directions, so alpha survives the round
        /// trip.
        /// </summary>
        public CColor AlternateColor
        {
            get
            {
                return new CColor(_tbAlternateColor.SelectedColor.A, _tbAlternateColor.SelectedColor.R,
                    _tbAlternateColor.SelectedColor.G, _tbAlternateColor.SelectedColor.B);
            }
            set { _tbAlternateColor.SelectedColor = Color.FromArgb(value.A, value.R, value.G, value.B); }
        }

        /// <summary>
        /// The designer sets this box to 0–10, one decimal place, step 0.1. The other three
        /// paddings use the same settings.
        /// </summary>
        public float PaddingLeft
        {
            get { return (float)this._ndPaddingLeft.Value; }
            set { this._ndPaddingLeft.Value = (decimal)value; }
        }

        public float PaddingRight
        {
            get { return (float)this._ndPaddingRight.Value; }
            set { this._ndPaddingRight.Value = (decimal)value; }
        }

        public float PaddingTop
        {
            get { return (float)this._ndPaddingTop.Value; }
            set { this._ndPaddingTop.Value = (decimal)value; }
        }

        public float PaddingBottom
        {
            get { return (float)this._ndPaddingBottom.Value; }
            set { this._ndPaddingBottom.Value = (decimal)value; }
        }

        /// <summary>
        /// The designer bounds this to 1–5 with no decimals, so the int cast loses nothing.
        /// </summary>
        public int ClampLines
        {
            get { return (int)_ndClampLines.Value; }
            set { this._ndClampLines.Value = (decimal)value; }
        }

        /// <summary>
        /// Bounded to 1–500, starting at 185.
        /// </summary>
        public int WidthColumnName
        {
            get { return (int)_ndWidthColumnName.Value; }
            set { this._ndWidthColumnName.Value = (decimal)value; }
        }

        /// <summary>
        /// Closes without calling the presenter, so edits made in the dialog are not passed on.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Margins are checked top, bottom, left, right. The first failing box gets focus, its text
        /// is selected and its message is shown. Later boxes are not checked and the dialog stays
        /// open.
        /// </summary>
        private void BtnSave_Click(object sender, EventArgs e)
        {
            var text = CheckMargins(_dudMarginsTop.Text);

            if (text != string.Empty)
            {
                this.ActiveControl = _dudMarginsTop;
                _dudMarginsTop.Select(0, _dudMarginsTop.Text.Length);
                PowersoftMessageBox.Show(this, text, @"Provisions", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            text = this.CheckMargins(_dudMarginsBottom.Text);
            if (text != string.Empty)
            {
                this.ActiveControl = _dudMarginsBottom;
                _dudMarginsBottom.Select(0, _dudMarginsBottom.Text.Length);
                PowersoftMessageBox.Show(this, text, @"Provisions", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            text = this.CheckMargins(_dudMarginsLeft.Text);
            if (text != string.Empty)
            {
                this.ActiveControl = _dudMarginsLeft;
                _dudMarginsLeft.Select(0, _dudMarginsLeft.Text.Length);
                PowersoftMessageBox.Show(this, text, @"Provisions", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            text = this.CheckMargins(_dudMarginsRight.Text);
            if (text != string.Empty)
            {
                this.ActiveControl = _dudMarginsRight;
                _dudMarginsRight.Select(0, _dudMarginsRight.Text.Length);
                PowersoftMessageBox.Show(this, text, @"Provisions", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            try
            {
                this._presenter.Save();
            }
            catch (Exception ex)
            {
                // A failed save keeps the dialog open and says why.
                PowersoftMessageBox.Show(this, ex.Message, @"Provisions", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Reached only when every margin passed and the presenter did not throw.
            this.Close();
        }

        /// <summary>
        /// Returns an empty string when valid, otherwise a message. "cm" is removed and the rest
        /// trimmed before parsing. Separators are counted on the original text. Examples with '.':
        /// "2.5 cm" parses to 2.5 and passes; "22 cm" exceeds 21.59 and fails; "1.2.3" has two
        /// separators and fails; "cm" alone leaves "" and fails as non-numeric.
        /// </summary>
        private string CheckMargins(string str)
        {
            var cad = str.Replace("cm", string.Empty).Trim();

            if (str.Count(IsDecimalSeparator) > 1)
                return "El dato ingresado es incorrecto";
            
            float valor;
            // Only the decimal separator is taken from the culture. NumberStyles.Float also admits
            // surrounding spaces, a sign and an exponent.
            if (float.TryParse(cad, NumberStyles.Float, new NumberFormatInfo { NumberDecimalSeparator = _decimalSeparator.ToString() }, out valor))
            {
                if (valor > 21.59f)
                    return "El valor ingresado debe ser menor  o igual a 21 cm";
            }
            else
                return "El dato ingresado debe de ser numérico";

            return string.Empty;
        }

        /// <summary>
        /// Seeds the dialog with the current header family and size in Regular style. Both the
        /// dialog and the seed font are disposed by the using blocks. On OK only the family name
        /// and size are kept, and assigning through Header refreshes the text box. Cancel leaves
        /// Header unchanged.
        /// </summary>
        private void BtnChangeHeaderFont_OnClick(object sender, EventArgs e)
        {

            using (var fDiag = new FontDialog())
            using (var startFont = new Font(this.header.FontFamily, this.header.Size, FontStyle.Regular))
            {
                fDiag.Font = startFont;

                fDiag.AllowScriptChange = false;

                fDiag.ShowEffects = false;


                if (fDiag.ShowDialog() == DialogResult.OK)
                {
                    Header = new CFont(fDiag.Font.FontFamily.Name, fDiag.Font.Size);
                }
            }
        }


        /// <summary>
        /// Same flow as the header font button, applied to Body.
        /// </summary>
        private void BtnChangeBodyFont_OnClick(object sender, EventArgs e)
        {

            using (var fDiag = new FontDialog())
            using (var startFont = new Font(this.body.FontFamily, this.body.Size, FontStyle.Regular))
            {
                fDiag.Font = startFont;

                fDiag.AllowScriptChange = false;

                fDiag.ShowEffects = false;


                if (fDiag.ShowDialog() == DialogResult.OK)
                {
                    Body = new CFont(fDiag.Font.FontFamily.Name, fDiag.Font.Size);
                }
            }
        }

        /// <summary>
        /// Releases _components only when disposing is true, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (_components != null))
            {
                _components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Shared by all four margin boxes. The separator test looks at the sender's whole current
        /// text, so a separator already present blocks another even when it is selected. Pasted
        /// text does not go through KeyPress; CheckMargins counts separators and parses again on
        /// save.
        /// </summary>
        private void lbMargins_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, backspace (char 8) and a single decimal separator of the culture per
            // box are accepted. Every other key is suppressed.
            if (!Char.IsDigit(e.KeyChar) && !e.KeyChar.Equals((char)8))
            {
                if (e.KeyChar != _decimalSeparator || ((Control)sender).Text.Contains(_decimalSeparator))
                    e.Handled = true;
            }
        }

        /// <summary>
        /// Skips when the margins already belong to portrait. Otherwise it moves each value one
        /// side around the page. The temporaries are needed because each assignment overwrites a
        /// source. Example: landscape top=1, bottom=2, left=3, right=4 becomes portrait top=4,
        /// bottom=3, left=1, right=2.
        /// </summary>
        private void rdPortrait_Click(object sender, EventArgs e)
        {
            if (!_landscapeShown)
                return;
            _landscapeShown = false;
            var top = _dudMarginsTop.Text;
            var bottom = _dudMarginsBottom.Text;
            var left = _dudMarginsLeft.Text;
            var right = _dudMarginsRight.Text;
            _dudMarginsTop.Text = right;
            _dudMarginsBottom.Text = left;
            _dudMarginsLeft.Text = top;
            _dudMarginsRight.Text = bottom;
        }

        /// <summary>
        /// The exact inverse of rdPortrait_Click. Portrait top=4, bottom=3, left=1, right=2 returns
        /// to top=1, bottom=2, left=3, right=4, so alternating clicks never drift the values.
        /// </summary>
        private void rdLandscape_Click(object sender, EventArgs e)
        {
            if (_landscapeShown)
                return;
            _landscapeShown = true;
            var top = _dudMarginsTop.Text;
            var bottom = _dudMarginsBottom.Text;
            var left = _dudMarginsLeft.Text;
            var right = _dudMarginsRight.Text;
            _dudMarginsTop.Text = left;
            _dudMarginsBottom.Text = right;
            _dudMarginsLeft.Text = bottom;
            _dudMarginsRight.Text = top;
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PageSetupView));
            _btnCancel = new PowersoftButton();
            _btnSave = new PowersoftButton();
            pgPageConfig = new TabPage();
            _ndWidthColumnName = new PowersoftNumericUpDown();
            _ndClampLines = new PowersoftNumericUpDown();
            _ndPaddingLeft = new PowersoftNumericUpDown();
            _ndPaddingRight = new PowersoftNumericUpDown();
            _ndPaddingBottom = new PowersoftNumericUpDown();
            _ndPaddingTop = new PowersoftNumericUpDown();
            label29 = new Label();
            label30 = new Label();
            label27 = new Label();
            label28 = new Label();
            _tbAlternateColor = new PowersoftColorButton();
            label31 = new Label();
            label25 = new Label();
            label26 = new Label();
            label11 = new Label();
            lbTitle = new Label();
            lbHeaderFont = new Label();
            _headerFontEditor = new PowersoftTextBox();
            buttonSpecAny1 = new ButtonSpecAny();
            _bodyFontEditor = new PowersoftTextBox();
            buttonSpecAny2 = new ButtonSpecAny();
            label10 = new Label();
            label7 = new Label();
            label8 = new Label();
            label9 = new Label();
            pgPage = new TabPage();
            label32 = new Label();
            rdLandscape = new RadioButton();
            rdPortrait = new RadioButton();
            numericScale = new PowersoftNumericUpDown();
            label18 = new Label();
            label1 = new Label();
            label2 = new Label();
            label4 = new Label();
            _cbPaperSize = new PowersoftComboBox();
            label3 = new Label();
            label5 = new Label();
            lbMarginsRight = new Label();
            label13 = new Label();
            label15 = new Label();
            label16 = new Label();
            label17 = new Label();
            _dudMarginsRight = new PowersoftDomainUpDown();
            label19 = new Label();
            _dudMarginsLeft = new PowersoftDomainUpDown();
            label20 = new Label();
            _dudMarginsTop = new PowersoftDomainUpDown();
            label21 = new Label();
            _dudMarginsBottom = new PowersoftDomainUpDown();
            label22 = new Label();
            label23 = new Label();
            label24 = new Label();
            _tabControl1 = new TabControl();
            pgPageConfig.SuspendLayout();
            pgPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._cbPaperSize)).BeginInit();
            _tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btnCancel
            // 
            this._btnCancel.Location = new System.Drawing.Point(582, 413);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(90, 25);
            this._btnCancel.TabIndex = 1;
            this._btnCancel.Values.Text = @"&Cancelar";
            this._btnCancel.Click += new EventHandler(this.BtnCancel_Click);
            // 
            // _btnSave
            // 
            this._btnSave.Location = new System.Drawing.Point(486, 413);
            this._btnSave.Name = "_btnSave";
            this._btnSave.Size = new System.Drawing.Size(90, 25);
            this._btnSave.TabIndex = 0;
            this._btnSave.Values.Text = @"&Aplicar";
            this._btnSave.Click += new EventHandler(this.BtnSave_Click);
            // 
            // pgPageConfig
            // 
            this.pgPageConfig.Controls.Add(this.label32);
            this.pgPageConfig.Controls.Add(this._ndWidthColumnName);
            this.pgPageConfig.Controls.Add(this._ndClampLines);
            this.pgPageConfig.Controls.Add(this._ndPaddingLeft);
            this.pgPageConfig.Controls.Add(this._ndPaddingRight);
            this.pgPageConfig.Controls.Add(this._ndPaddingBottom);
            this.pgPageConfig.Controls.Add(this._ndPaddingTop);
            this.pgPageConfig.Controls.Add(this.label29);
            this.pgPageConfig.Controls.Add(this.label30);
            this.pgPageConfig.Controls.Add(this.label27);
            this.pgPageConfig.Controls.Add(this.label28);
            this.pgPageConfig.Controls.Add(this._tbAlternateColor);
            this.pgPageConfig.Controls.Add(this.label31);
            this.pgPageConfig.Controls.Add(this.label25);
            this.pgPageConfig.Controls.Add(this.label26);
            this.pgPageConfig.Controls.Add(this.label11);
            this.pgPageConfig.Controls.Add(this.lbTitle);
            this.pgPageConfig.Controls.Add(this.lbHeaderFont);
            this.pgPageConfig.Controls.Add(this._bodyFontEditor);
            this.pgPageConfig.Controls.Add(this._headerFontEditor);
            this.pgPageConfig.Controls.Add(this.label10);
            this.pgPageConfig.Controls.Add(this.label7);
            this.pgPageConfig.Controls.Add(this.label8);
            this.pgPageConfig.Controls.Add(this.label9);
            this.pgPageConfig.Location = new System.Drawing.Point(4, 22);
            this.pgPageConfig.Name = "pgPageConfig";
            this.pgPageConfig.Padding = new Padding(3);
            this.pgPageConfig.Size = new System.Drawing.Size(652, 369);
            this.pgPageConfig.TabIndex = 1;
            this.pgPageConfig.Text = @"Estilos";
            this.pgPageConfig.UseVisualStyleBackColor = true;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(299, 310);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(236, 13);
            this.label32.TabIndex = 22;
            this.label32.Text = @"Máximo de carácteres del alias en la columna en función";
            // 
            // _ndWidthColumnName
            // 
            this._ndWidthColumnName.Location = new System.Drawing.Point(329, 334);
            this._ndWidthColumnName.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this._ndWidthColumnName.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._ndWidthColumnName.Name = "_ndWidthColumnName";
            this._ndWidthColumnName.Size = new System.Drawing.Size(60, 22);
            this._ndWidthColumnName.TabIndex = 8;
            this._ndWidthColumnName.Value = new decimal(new int[] {
            185,
            0,
            0,
            0});
            // 
            // _ndClampLines
            //
            this._ndClampLines.Location = new System.Drawing.Point(37, 334);
            this._ndClampLines.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this._ndClampLines.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._ndClampLines.Name = "_ndClampLines";
            this._ndClampLines.Size = new System.Drawing.Size(60, 22);
            this._ndClampLines.TabIndex = 7;
            this._ndClampLines.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // _ndPaddingLeft
            // 
            this._ndPaddingLeft.DecimalPlaces = 1;
            this._ndPaddingLeft.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._ndPaddingLeft.Location = new System.Drawing.Point(102, 273);
            this._ndPaddingLeft.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._ndPaddingLeft.Name = "_ndPaddingLeft";
            this._ndPaddingLeft.Size = new System.Drawing.Size(60, 22);
            this._ndPaddingLeft.TabIndex = 5;
            this._ndPaddingLeft.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // _ndPaddingRight
            // 
            this._ndPaddingRight.DecimalPlaces = 1;
            this._ndPaddingRight.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._ndPaddingRight.Location = new System.Drawing.Point(253, 273);
            this._ndPaddingRight.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._ndPaddingRight.Name = "_ndPaddingRight";
            this._ndPaddingRight.Size = new System.Drawing.Size(60, 22);
            this._ndPaddingRight.TabIndex = 6;
            this._ndPaddingRight.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // _ndPaddingBottom
            // 
            this._ndPaddingBottom.DecimalPlaces = 1;
            this._ndPaddingBottom.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._ndPaddingBottom.Location = new System.Drawing.Point(253, 245);
            this._ndPaddingBottom.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._ndPaddingBottom.Name = "_ndPaddingBottom";
            this._ndPaddingBottom.Size = new System.Drawing.Size(60, 22);
            this._ndPaddingBottom.TabIndex = 4;
            this._ndPaddingBottom.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // _ndPaddingTop
            // 
            this._ndPaddingTop.DecimalPlaces = 1;
            this._ndPaddingTop.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._ndPaddingTop.Location = new System.Drawing.Point(102, 245);
            this._ndPaddingTop.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._ndPaddingTop.Name = "_ndPaddingTop";
            this._ndPaddingTop.Size = new System.Drawing.Size(60, 22);
            this._ndPaddingTop.TabIndex = 3;
            this._ndPaddingTop.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(189, 276);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(51, 13);
            this.label29.TabIndex = 20;
            this.label29.Text = @"Izquierdo";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(189, 248);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(42, 13);
            this.label30.TabIndex = 18;
            this.label30.Text = @"Superior";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(34, 276);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(53, 13);
            this.label27.TabIndex = 19;
            this.label27.Text = @"Derecha";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(34, 248);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(49, 13);
            this.label28.TabIndex = 17;
            this.label28.Text = @"Inferior";
            // 
            // _tbAlternateColor
            // 
            this._tbAlternateColor.ButtonStyle = ButtonStyle.LowProfile;
            this._tbAlternateColor.EmptyBorderColor = Color.Black;
            this._tbAlternateColor.Location = new System.Drawing.Point(37, 178);
            this._tbAlternateColor.Name = "_tbAlternateColor";
            this._tbAlternateColor.SelectedRect = new Rectangle(0, 11, 16, 5);
            this._tbAlternateColor.Size = new System.Drawing.Size(45, 30);
            this._tbAlternateColor.Splitter = false;
            this._tbAlternateColor.Strings.MoreColors = @"Más...";
            this._tbAlternateColor.Strings.RecentColors = @"Colores recientes";
            this._tbAlternateColor.Strings.StandardColors = @"Colores estandard";
            this._tbAlternateColor.Strings.ThemeColors = @"Colores del tema";
            this._tbAlternateColor.TabIndex = 2;
            this._tbAlternateColor.Values.Image = ResourceStrings.GetBitmap();
            this._tbAlternateColor.Values.Text = string.Empty;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(20, 310);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(144, 13);
            this.label31.TabIndex = 21;
            this.label31.Text = @"Máximo de lineas del encabezado";
            // 
            // label25
            // 
            this.label25.BorderStyle = BorderStyle.Fixed3D;
            this.label25.ImeMode = ImeMode.NoControl;
            this.label25.Location = new System.Drawing.Point(75, 316);
            this.label25.Margin = new Padding(2, 0, 2, 0);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(559, 2);
            this.label25.TabIndex = 23;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(15, 220);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(118, 13);
            this.label26.TabIndex = 15;
            this.label26.Text = @"Márgenes del encabezado";
            // 
            // label11
            // 
            this.label11.BorderStyle = BorderStyle.Fixed3D;
            this.label11.ImeMode = ImeMode.NoControl;
            this.label11.Location = new System.Drawing.Point(70, 226);
            this.label11.Margin = new Padding(2, 0, 2, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(559, 2);
            this.label11.TabIndex = 16;
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.Location = new System.Drawing.Point(15, 153);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(183, 13);
            this.lbTitle.TabIndex = 13;
            this.lbTitle.Text = @"Fuente de las columnas del cuerpo";
            // 
            // lbHeaderFont
            // 
            this.lbHeaderFont.BorderStyle = BorderStyle.Fixed3D;
            this.lbHeaderFont.ImeMode = ImeMode.NoControl;
            this.lbHeaderFont.Location = new System.Drawing.Point(70, 159);
            this.lbHeaderFont.Margin = new Padding(2, 0, 2, 0);
            this.lbHeaderFont.Name = "lbHeaderFont";
            this.lbHeaderFont.Size = new System.Drawing.Size(559, 2);
            this.lbHeaderFont.TabIndex = 14;
            // 
            // _bodyFontEditor
            // 
            this._bodyFontEditor.ButtonSpecs.AddRange(new ButtonSpecAny[] {
            this.buttonSpecAny2});
            this._bodyFontEditor.Location = new System.Drawing.Point(37, 107);
            this._bodyFontEditor.Name = "_bodyFontEditor";
            this._bodyFontEditor.ReadOnly = true;
            this._bodyFontEditor.Size = new System.Drawing.Size(349, 30);
            this._bodyFontEditor.StateCommon.Content.Padding = new Padding(6);
            this._bodyFontEditor.TabIndex = 1;
            this._bodyFontEditor.Text = string.Empty;
            this._bodyFontEditor.WordWrap = false;
            // 
            // buttonSpecAny2
            // 
            this.buttonSpecAny2.Style = PaletteButtonStyle.Gallery;
            this.buttonSpecAny2.Text = string.Empty;
            this.buttonSpecAny2.Click += new EventHandler(this.BtnChangeBodyFont_OnClick);
            // 
            // _headerFontEditor
            // 
            this._headerFontEditor.ButtonSpecs.AddRange(new ButtonSpecAny[] {
            this.buttonSpecAny1});
            this._headerFontEditor.Location = new System.Drawing.Point(37, 38);
            this._headerFontEditor.Name = "_headerFontEditor";
            this._headerFontEditor.ReadOnly = true;
            this._headerFontEditor.Size = new System.Drawing.Size(349, 30);
            this._headerFontEditor.StateCommon.Content.Padding = new Padding(6);
            this._headerFontEditor.TabIndex = 0;
            this._headerFontEditor.Text = string.Empty;
            this._headerFontEditor.WordWrap = false;
            // 
            // buttonSpecAny1
            // 
            this.buttonSpecAny1.Style = PaletteButtonStyle.Gallery;
            this.buttonSpecAny1.Text = string.Empty;
            this.buttonSpecAny1.Click += new EventHandler(this.BtnChangeHeaderFont_OnClick);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(15, 83);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(82, 13);
            this.label10.TabIndex = 11;
            this.label10.Text = @"Fuente del título";
            // 
            // label7
            // 
            this.label7.BorderStyle = BorderStyle.Fixed3D;
            this.label7.ImeMode = ImeMode.NoControl;
            this.label7.Location = new System.Drawing.Point(70, 89);
            this.label7.Margin = new Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(559, 2);
            this.label7.TabIndex = 12;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(15, 14);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(94, 13);
            this.label8.TabIndex = 9;
            this.label8.Text = @"Fuente del cuerpo";
            // 
            // label9
            // 
            this.label9.BorderStyle = BorderStyle.Fixed3D;
            this.label9.ImeMode = ImeMode.NoControl;
            this.label9.Location = new System.Drawing.Point(70, 20);
            this.label9.Margin = new Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(559, 2);
            this.label9.TabIndex = 25;
            this.label9.Text = @"label6";
            // 
            // pgPage
            // 
            this.pgPage.Controls.Add(this.rdLandscape);
            this.pgPage.Controls.Add(this.rdPortrait);
            this.pgPage.Controls.Add(this.numericScale);
            this.pgPage.Controls.Add(this.label18);
            this.pgPage.Controls.Add(this.label1);
            this.pgPage.Controls.Add(this.label2);
            this.pgPage.Controls.Add(this.label4);
            this.pgPage.Controls.Add(this._cbPaperSize);
            this.pgPage.Controls.Add(this.label5);
            this.pgPage.Controls.Add(this.label3);
            this.pgPage.Controls.Add(this.label17);
            this.pgPage.Controls.Add(this.label16);
            this.pgPage.Controls.Add(this.label15);
            this.pgPage.Controls.Add(this.lbMarginsRight);
            this.pgPage.Controls.Add(this.label13);
            this.pgPage.Controls.Add(this._dudMarginsRight);
            this.pgPage.Controls.Add(this.label19);
            this.pgPage.Controls.Add(this._dudMarginsBottom);
            this.pgPage.Controls.Add(this.label20);
            this.pgPage.Controls.Add(this._dudMarginsLeft);
            this.pgPage.Controls.Add(this.label21);
            this.pgPage.Controls.Add(this._dudMarginsTop);
            this.pgPage.Controls.Add(this.label22);
            this.pgPage.Controls.Add(this.label23);
            this.pgPage.Controls.Add(this.label24);
            this.pgPage.Location = new System.Drawing.Point(4, 22);
            this.pgPage.Name = "pgPage";
            this.pgPage.Padding = new Padding(3);
            this.pgPage.Size = new System.Drawing.Size(652, 369);
            this.pgPage.TabIndex = 0;
            this.pgPage.Text = @"Página";
            this.pgPage.UseVisualStyleBackColor = true;
            // 
            // rdLandscape
            // 
            this.rdLandscape.Appearance = Appearance.Button;
            this.rdLandscape.Image = ((System.Drawing.Image)(resources.GetObject("rbLandscape.Image")));
            this.rdLandscape.Location = new System.Drawing.Point(106, 133);
            this.rdLandscape.Name = "rdLandscape";
            this.rdLandscape.Size = new System.Drawing.Size(57, 47);
            this.rdLandscape.TabIndex = 5;
            this.rdLandscape.UseVisualStyleBackColor = true;
            this.rdLandscape.Click += new EventHandler(this.rdLandscape_Click);
            // 
            // rdPortrait
            // 
            this.rdPortrait.Appearance = Appearance.Button;
            this.rdPortrait.Checked = true;
            this.rdPortrait.Image = ((System.Drawing.Image)(resources.GetObject("rbPortrait.Image")));
            this.rdPortrait.Location = new System.Drawing.Point(28, 133);
            this.rdPortrait.Name = "rdPortrait";
            this.rdPortrait.Size = new System.Drawing.Size(57, 47);
            this.rdPortrait.TabIndex = 4;
            this.rdPortrait.TabStop = true;
            this.rdPortrait.UseVisualStyleBackColor = true;
            this.rdPortrait.Click += new EventHandler(this.rdPortrait_Click);
            // 
            // numericScale
            // 
            this.numericScale.DecimalPlaces = 1;
            this.numericScale.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericScale.Location = new System.Drawing.Point(81, 245);
            this.numericScale.Name = "numericScale";
            this.numericScale.Size = new System.Drawing.Size(53, 22);
            this.numericScale.TabIndex = 6;
            this.numericScale.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(140, 248);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(104, 13);
            this.label18.TabIndex = 21;
            this.label18.Text = @"% del tamaño normal";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 248);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 29;
            this.label1.Text = @"Es&cala:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 214);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 13);
            this.label2.TabIndex = 18;
            this.label2.Text = @"Orien&tación";
            // 
            // label4
            // 
            this.label4.BorderStyle = BorderStyle.Fixed3D;
            this.label4.ImeMode = ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(100, 220);
            this.label4.Margin = new Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(533, 2);
            this.label4.TabIndex = 19;
            // 
            // _cbPaperSize
            // 
            this._cbPaperSize.DropDownStyle = ComboBoxStyle.DropDownList;
            this._cbPaperSize.DropDownWidth = 196;
            this._cbPaperSize.Items.AddRange(new object[] {
            @"Carta 21.59 x 27.94 cm",
            @"Oficio  21.59 x 34.29 cm"});
            this._cbPaperSize.Location = new System.Drawing.Point(28, 322);
            this._cbPaperSize.Name = "_cbPaperSize";
            this._cbPaperSize.Size = new System.Drawing.Size(300, 21);
            this._cbPaperSize.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 295);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(92, 13);
            this.label5.TabIndex = 23;
            this.label5.Text = @"Tamaño del papel";
            // 
            // label3
            // 
            this.label3.BorderStyle = BorderStyle.Fixed3D;
            this.label3.ImeMode = ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(110, 301);
            this.label3.Margin = new Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(520, 2);
            this.label3.TabIndex = 24;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(107, 183);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(54, 13);
            this.label17.TabIndex = 17;
            this.label17.Text = @"Derecho:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(35, 183);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(42, 13);
            this.label16.TabIndex = 16;
            this.label16.Text = @"Inferior:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(16, 106);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(61, 13);
            this.label15.TabIndex = 14;
            this.label15.Text = @"Márgenes:";
            // 
            // lbMarginsRight
            // 
            this.lbMarginsRight.BorderStyle = BorderStyle.Fixed3D;
            this.lbMarginsRight.ImeMode = ImeMode.NoControl;
            this.lbMarginsRight.Location = new System.Drawing.Point(81, 112);
            this.lbMarginsRight.Margin = new Padding(2, 0, 2, 0);
            this.lbMarginsRight.Name = "lbMarginsRight";
            this.lbMarginsRight.Size = new System.Drawing.Size(549, 2);
            this.lbMarginsRight.TabIndex = 15;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(213, 69);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(51, 13);
            this.label13.TabIndex = 13;
            this.label13.Text = @"Izquierdo";
            // 
            // _dudMarginsRight
            // 
            this._dudMarginsRight.Location = new System.Drawing.Point(288, 64);
            this._dudMarginsRight.Name = "_dudMarginsRight";
            this._dudMarginsRight.Size = new System.Drawing.Size(89, 22);
            this._dudMarginsRight.TabIndex = 3;
            this._dudMarginsRight.Text = @"cm";
            this._dudMarginsRight.KeyPress += new KeyPressEventHandler(this.lbMargins_KeyPress);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(213, 41);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(42, 13);
            this.label19.TabIndex = 11;
            this.label19.Text = @"Superior";
            // 
            // _dudMarginsBottom
            // 
            this._dudMarginsBottom.Location = new System.Drawing.Point(288, 36);
            this._dudMarginsBottom.Name = "_dudMarginsBottom";
            this._dudMarginsBottom.Size = new System.Drawing.Size(89, 22);
            this._dudMarginsBottom.TabIndex = 1;
            this._dudMarginsBottom.Text = @"cm";
            this._dudMarginsBottom.KeyPress += new KeyPressEventHandler(this.lbMargins_KeyPress);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(25, 69);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 13);
            this.label20.TabIndex = 12;
            this.label20.Text = @"Derecha:";
            // 
            // _dudMarginsLeft
            // 
            this._dudMarginsLeft.Location = new System.Drawing.Point(100, 64);
            this._dudMarginsLeft.Name = "_dudMarginsLeft";
            this._dudMarginsLeft.Size = new System.Drawing.Size(89, 22);
            this._dudMarginsLeft.TabIndex = 2;
            this._dudMarginsLeft.Text = @"cm";
            this._dudMarginsLeft.KeyPress += new KeyPressEventHandler(this.lbMargins_KeyPress);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(25, 41);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(49, 13);
            this.label21.TabIndex = 0;
            this.label21.Text = @"Superior:";
            // 
            // _dudMarginsTop
            // 
            this._dudMarginsTop.Location = new System.Drawing.Point(100, 36);
            this._dudMarginsTop.Name = "_dudMarginsTop";
            this._dudMarginsTop.Size = new System.Drawing.Size(89, 22);
            this._dudMarginsTop.TabIndex = 0;
            this._dudMarginsTop.Text = @"cm";
            this._dudMarginsTop.KeyPress += new KeyPressEventHandler(this.lbMargins_KeyPress);
            // 
            // label22
            //
            this.label22.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Bold);
            this.label22.ForeColor = Color.SlateGray;
            this.label22.ImageAlign = ContentAlignment.MiddleLeft;
            this.label22.ImeMode = ImeMode.NoControl;
            this.label22.Location = new System.Drawing.Point(415, 235);
            this.label22.Margin = new Padding(2, 0, 2, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(215, 51);
            this.label22.TabIndex = 22;
            this.label22.Text = @"Imagen";
            this.label22.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(16, 13);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(54, 13);
            this.label23.TabIndex = 8;
            this.label23.Text = @"Orientación";
            // 
            // label24
            // 
            this.label24.BorderStyle = BorderStyle.Fixed3D;
            this.label24.ImeMode = ImeMode.NoControl;
            this.label24.Location = new System.Drawing.Point(71, 19);
            this.label24.Margin = new Padding(2, 0, 2, 0);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(559, 2);
            this.label24.TabIndex = 9;
            // 
            // _tabControl1
            // 
            this._tabControl1.Controls.Add(this.pgPage);
            this._tabControl1.Controls.Add(this.pgPageConfig);
            this._tabControl1.Location = new System.Drawing.Point(12, 12);
            this._tabControl1.Name = "tabControl1";
            this._tabControl1.SelectedIndex = 0;
            this._tabControl1.Size = new System.Drawing.Size(660, 395);
            this._tabControl1.TabIndex = 0;
            // 
            // PageSetupView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 450);
            this.Controls.Add(this._btnSave);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(_tabControl1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = @"PageSetupForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = @"Provisions";

            this.pgPageConfig.ResumeLayout(false);
            this.pgPageConfig.PerformLayout();

            pgPage.ResumeLayout(false);
            pgPage.PerformLayout();

            ((System.ComponentModel.ISupportInitialize)(this._cbPaperSize)).EndInit();
            _tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion

        /// <summary>
        /// The predicate CheckMargins passes to Count, comparing against the culture separator
        /// captured at construction.
        /// </summary>
        private bool IsDecimalSeparator(char ch)
        {
            return ch.Equals(this._decimalSeparator);
        }
    }
}
