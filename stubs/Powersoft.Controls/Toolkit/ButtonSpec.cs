// Stand-in for the Powersoft.Controls.Toolkit button specs: small header buttons, each shown as a tool-strip button that raises Click.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Powersoft.Controls.Toolkit
{
    public abstract class ButtonSpec : Component
    {
        private string _text = string.Empty;
        private string _toolTipTitle = string.Empty;
        private Image _image;

        protected ButtonSpec()
        {
            Item = new ToolStripButton { Alignment = ToolStripItemAlignment.Right, AutoToolTip = false };
            Item.Click += (s, e) => PerformClick();
            UpdateItem();
        }

        public event EventHandler Click;

        public Image Image { get => _image; set { _image = value; UpdateItem(); } }

        public string Text { get => _text; set { _text = value ?? string.Empty; UpdateItem(); } }

        public string ToolTipTitle { get => _toolTipTitle; set { _toolTipTitle = value ?? string.Empty; UpdateItem(); } }

        public PaletteButtonStyle Style { get; set; }

        public object Tag { get; set; }

        public string UniqueName { get; set; }

        /// <summary>The button that shows this spec in its host's strip.</summary>
        internal ToolStripButton Item { get; }

        /// <summary>Raises Click with the spec itself as sender.</summary>
        public void PerformClick() => Click?.Invoke(this, EventArgs.Empty);

        /// <summary>The glyph drawn when the spec has neither text nor image.</summary>
        protected virtual string Glyph => "•";

        internal void UpdateItem()
        {
            Item.Image = _image;
            Item.Text = _text.Length > 0 ? _text : _image == null ? Glyph : string.Empty;
            Item.DisplayStyle = _image != null && _text.Length == 0 ? ToolStripItemDisplayStyle.Image
                : _image != null ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Text;
            Item.ToolTipText = _toolTipTitle.Length > 0 ? _toolTipTitle : _text;
        }
    }

    public class ButtonSpecAny : ButtonSpec
    {
        private PaletteButtonSpecStyle _type;
        private ButtonCheckState _checked;
        private bool _visible = true;

        public PaletteButtonSpecStyle Type { get => _type; set { _type = value; UpdateItem(); } }

        public ButtonCheckState Checked
        {
            get => _checked;
            set
            {
                _checked = value;
                Item.Checked = value == ButtonCheckState.Checked;
            }
        }

        public bool Visible
        {
            get => _visible;
            set
            {
                _visible = value;
                Item.SetShown(value);
            }
        }

        protected override string Glyph
        {
            get
            {
                switch (_type)
                {
                    case PaletteButtonSpecStyle.Close: return "×";
                    case PaletteButtonSpecStyle.Substract: return "−";
                    case PaletteButtonSpecStyle.ArrowLeft: return "◄";
                    default: return base.Glyph;
                }
            }
        }
    }
}
