// Stand-in for the Powersoft.Controls.Toolkit input and display controls: thin subclasses of the WinForms controls that do the same work.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Powersoft.Controls.Toolkit
{
    /// <summary>Applies the content palette to a control: font, padding, text and image alignment, back colour.</summary>
    internal static class Look
    {
        private static readonly Padding Unset = new Padding(-1);

        /// <summary>
        /// Only the short text's font and alignment, the padding, the image alignment and the
        /// back's Color1 are applied; AdjacentGap, LongText and Image.Effect have no effect in this
        /// stub.
        /// </summary>
        public static void Apply(Control control, PaletteContent content, PaletteBack back = null)
        {
            if (content.ShortText.Font != null)
                control.Font = content.ShortText.Font;
            if (content.Padding != Unset)
                control.Padding = content.Padding;
            if (control is ButtonBase button)
            {
                if (content.ShortText.AlignSet)
                    button.TextAlign = Align.From(content.ShortText.TextH, content.ShortText.TextV);
                if (content.Image.AlignSet)
                    button.ImageAlign = Align.From(content.Image.ImageH, content.Image.ImageV);
            }
            else if (control is Label label && content.ShortText.AlignSet)
            {
                label.TextAlign = Align.From(content.ShortText.TextH, content.ShortText.TextV);
            }
            if (back != null && !back.Color1.IsEmpty)
                control.BackColor = back.Color1;
        }

        public static Color BackColorOf(PaletteBackStyle style)
        {
            switch (style)
            {
                case PaletteBackStyle.ControlClient:
                case PaletteBackStyle.GridBackgroundSheet:
                    return SystemColors.Window;
                default:
                    return SystemColors.Control;
            }
        }
    }

    public class PowersoftButton : Button, ISupportInitialize
    {
        public PowersoftButton()
        {
            UseVisualStyleBackColor = true;
            Values = new ButtonValues();
            Values.Changed += (s, e) => ApplyValues();
            StateCommon = new PaletteTripleRedirect();
            StateCommon.Changed += (s, e) => Look.Apply(this, StateCommon.Content, StateCommon.Back);
        }

        public ButtonValues Values { get; }

        public PaletteTripleRedirect StateCommon { get; }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, so properties set between them take
        /// effect at once.
        /// </summary>
        public void BeginInit() { }

        public void EndInit() { }

        private void ApplyValues()
        {
            Text = string.IsNullOrEmpty(Values.ExtraText) ? Values.Text : Values.Text + Environment.NewLine + Values.ExtraText;
            Image = Values.Image;
            TextImageRelation = Image != null ? TextImageRelation.ImageBeforeText : TextImageRelation.Overlay;
        }
    }

    /// <summary>
    /// No checked state is kept in this stub: the class behaves as a plain PowersoftButton.
    /// </summary>
    public class PowersoftCheckButton : PowersoftButton { }

    public class PowersoftColorButton : Button
    {
        private Color _selectedColor = Color.Red;

        public PowersoftColorButton()
        {
            UseVisualStyleBackColor = true;
            Strings = new PaletteColorButtonStrings();
            Values = new ColorButtonValues();
            Values.Changed += (s, e) =>
            {
                Text = Values.Text;
                Image = Values.Image;
                TextImageRelation = Image != null ? TextImageRelation.ImageBeforeText : TextImageRelation.Overlay;
            };
        }

        /// <summary>
        /// ButtonStyle, SelectedRect and Splitter are only stored in this stub; the button paints
        /// and clicks the same whatever they hold.
        /// </summary>
        public ButtonStyle ButtonStyle { get; set; }

        public Color EmptyBorderColor { get; set; }

        public Rectangle SelectedRect { get; set; }

        public bool Splitter { get; set; }

        /// <summary>
        /// These strings are shown nowhere in this stub, since a click opens the standard WinForms
        /// ColorDialog.
        /// </summary>
        public PaletteColorButtonStrings Strings { get; }

        public ColorButtonValues Values { get; }

        public Color SelectedColor
        {
            get => _selectedColor;
            set
            {
                _selectedColor = value;
                Invalidate();
            }
        }

        protected override void OnClick(EventArgs e)
        {
            using (var dialog = new ColorDialog { Color = SelectedColor, FullOpen = true })
            {
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                    SelectedColor = dialog.Color;
            }
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            // The chosen colour is drawn as a bar along the bottom of the button.
            var bar = new Rectangle(4, Height - 8, Width - 8, 4);
            using (var brush = new SolidBrush(SelectedColor))
                pevent.Graphics.FillRectangle(brush, bar);
            using (var pen = new Pen(EmptyBorderColor.IsEmpty ? SystemColors.ControlDark : EmptyBorderColor))
                pevent.Graphics.DrawRectangle(pen, bar);
        }
    }

    public class PowersoftLabel : Label
    {
        private LabelStyle _labelStyle;
        private Font _styleBase;

        public PowersoftLabel()
        {
            AutoSize = true;
            Values = new LabelValues();
            Values.Changed += (s, e) => Text = Values.Text;
            StateCommon = new PaletteContent();
            StateCommon.Changed += (s, e) => Look.Apply(this, StateCommon);
        }

        public LabelValues Values { get; }

        public PaletteContent StateCommon { get; }

        public LabelStyle LabelStyle
        {
            get => _labelStyle;
            set
            {
                _labelStyle = value;
                _styleBase = _styleBase ?? Font;
                switch (value)
                {
                    case LabelStyle.BoldControl:
                        Font = new Font(_styleBase, FontStyle.Bold);
                        break;
                    case LabelStyle.TitleControl:
                        Font = new Font(_styleBase.FontFamily, _styleBase.Size + 3, FontStyle.Bold);
                        break;
                    default:
                        Font = _styleBase;
                        break;
                }
            }
        }
    }

    public class PowersoftCheckBox : CheckBox
    {
        public PowersoftCheckBox()
        {
            AutoSize = true;
            Values = new LabelValues();
            Values.Changed += (s, e) => Text = Values.Text;
        }

        public LabelValues Values { get; }
    }

    public class PowersoftRadioButton : RadioButton
    {
        public PowersoftRadioButton()
        {
            AutoSize = true;
            Values = new LabelValues();
            Values.Changed += (s, e) => Text = Values.Text;
        }

        public LabelValues Values { get; }
    }

    public class TextBoxButtonSpecCollection : TypedCollection<ButtonSpecAny> { }

    public class PowersoftTextBox : TextBox
    {
        private ToolStrip _buttons;

        public PowersoftTextBox()
        {
            StateCommon = new PaletteInputControlTripleRedirect();
            ButtonSpecs = new TextBoxButtonSpecCollection();
            ButtonSpecs.Changed += (s, e) => ShowButtonSpecs();
        }

        public TextBoxButtonSpecCollection ButtonSpecs { get; }

        /// <summary>
        /// Nothing listens to this palette's changes in this stub, so a padding set here never
        /// reaches the text box.
        /// </summary>
        public PaletteInputControlTripleRedirect StateCommon { get; }

        /// <summary>The button specs sit in a small tool strip docked at the right edge inside the box.</summary>
        private void ShowButtonSpecs()
        {
            if (_buttons == null)
            {
                _buttons = new ToolStrip
                {
                    Dock = DockStyle.Right,
                    GripStyle = ToolStripGripStyle.Hidden,
                    AutoSize = true,
                    Padding = Padding.Empty,
                    CanOverflow = false,
                    Cursor = Cursors.Default,
                    RenderMode = ToolStripRenderMode.System,
                };
                Controls.Add(_buttons);
            }
            _buttons.Items.Clear();
            foreach (var spec in ButtonSpecs)
                _buttons.Items.Add(spec.Item);
        }
    }

    public class PowersoftMaskedTextBox : MaskedTextBox { }

    public class PowersoftRichTextBox : RichTextBox { }

    public class PowersoftComboBox : ComboBox, ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }
    }

    public class PowersoftListBox : ListBox { }

    public class PowersoftCheckedListBox : CheckedListBox
    {
        private PaletteBackStyle _backStyle;

        public PaletteBackStyle BackStyle
        {
            get => _backStyle;
            set
            {
                _backStyle = value;
                BackColor = Look.BackColorOf(value);
            }
        }

        /// <summary>
        /// Hides the inherited ListBox.BorderStyle: the value is only stored, so setting it leaves
        /// the WinForms border as it was.
        /// </summary>
        public new PaletteBorderStyle BorderStyle { get; set; }

        /// <summary>The list itself: the checked list box is its own list box.</summary>
        public ListBox ListBox => this;
    }

    public class PowersoftNumericUpDown : NumericUpDown { }

    public class PowersoftDomainUpDown : DomainUpDown { }

    public class PowersoftDateTimePicker : DateTimePicker { }

    public class PowersoftMonthCalendar : MonthCalendar { }

    public class PowersoftTreeView : TreeView { }

    public class PowersoftPanel : VisualPanel
    {
        private PaletteBackStyle _panelBackStyle;

        public PaletteBackStyle PanelBackStyle
        {
            get => _panelBackStyle;
            set
            {
                _panelBackStyle = value;
                BackColor = Look.BackColorOf(value);
            }
        }
    }

    public class PowersoftGroupPanel : VisualPanel { }

    public class PowersoftGroupBox : GroupBox, ISupportInitialize
    {
        public PowersoftGroupBox()
        {
            Panel = new PowersoftGroupPanel { Dock = DockStyle.Fill };
            Controls.Add(Panel);
            Values = new CaptionValues();
            Values.Changed += (s, e) => Text = Values.Heading;
            StateCommon = new PaletteGroupBoxRedirect();
            StateCommon.Changed += (s, e) =>
            {
                if (!StateCommon.Back.Color1.IsEmpty)
                    Panel.BackColor = StateCommon.Back.Color1;
            };
        }

        /// <summary>The inner panel the callers put the group's controls in.</summary>
        public PowersoftGroupPanel Panel { get; }

        public CaptionValues Values { get; }

        public PaletteGroupBoxRedirect StateCommon { get; }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class PowersoftSplitterPanel : VisualPanel { }

    public class PowersoftSplitContainer : SplitContainer
    {
        public PowersoftSplitContainer()
        {
            Panel1 = new PowersoftSplitterPanel { Dock = DockStyle.Fill };
            Panel2 = new PowersoftSplitterPanel { Dock = DockStyle.Fill };
            base.Panel1.Controls.Add(Panel1);
            base.Panel2.Controls.Add(Panel2);
        }

        /// <summary>Fills the first split panel; the callers put their controls here.</summary>
        public new PowersoftSplitterPanel Panel1 { get; }

        /// <summary>Fills the second split panel.</summary>
        public new PowersoftSplitterPanel Panel2 { get; }

        /// <summary>
        /// SeparatorStyle is only stored in this stub; the splitter looks the same whatever it
        /// holds.
        /// </summary>
        public SeparatorStyle SeparatorStyle { get; set; }
    }

    public class PowersoftForm : Form
    {
        public PowersoftForm()
        {
            StateCommon = new PaletteFormRedirect();
            StateCommon.Changed += (s, e) =>
            {
                if (!StateCommon.Back.Color1.IsEmpty)
                    BackColor = StateCommon.Back.Color1;
            };
        }

        public PaletteFormRedirect StateCommon { get; }
    }

    public static class PowersoftMessageBox
    {
        /// <summary>Text asking to confirm the deletion of the selected record.</summary>
        public static readonly string MessageDeleteYesNo = "¿Está seguro de eliminar el registro seleccionado?";

        /// <summary>Text saying a value must be chosen; {field} stands for the field's name.</summary>
        public static readonly string MessageNotSelected = "Debe seleccionar {field}.";

        public static DialogResult Show(string text) => MessageBox.Show(text);

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) =>
            MessageBox.Show(text, caption, buttons);

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) =>
            MessageBox.Show(text, caption, buttons, icon);

        public static DialogResult Show(IWin32Window owner, string text, string caption) =>
            MessageBox.Show(owner, text, caption);

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) =>
            MessageBox.Show(owner, text, caption, buttons);

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) =>
            MessageBox.Show(owner, text, caption, buttons, icon);

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) =>
            MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
    }
}
