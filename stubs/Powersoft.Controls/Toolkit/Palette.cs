// Stand-in for the Powersoft.Controls.Toolkit palette and values objects: plain settable properties that tell their control to restyle.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Powersoft.Controls.Toolkit
{
    /// <summary>Base of the property bags; a change is passed up to the owning control.</summary>
    public abstract class Storage
    {
        internal event EventHandler Changed;

        protected void Notify() => Changed?.Invoke(this, EventArgs.Empty);

        internal T Child<T>(T child) where T : Storage
        {
            child.Changed += (s, e) => Notify();
            return child;
        }

        protected void Set<T>(ref T field, T value)
        {
            field = value;
            Notify();
        }
    }

    public class PaletteBack : Storage
    {
        private Color _color1 = Color.Empty;
        public Color Color1 { get => _color1; set => Set(ref _color1, value); }
    }

    public class PaletteContentText : Storage
    {
        private Font _font;
        private PaletteRelativeAlign _textH = PaletteRelativeAlign.Center;
        private PaletteRelativeAlign _textV = PaletteRelativeAlign.Center;
        internal bool AlignSet { get; private set; }
        public Font Font { get => _font; set => Set(ref _font, value); }
        public PaletteRelativeAlign TextH { get => _textH; set { AlignSet = true; Set(ref _textH, value); } }
        public PaletteRelativeAlign TextV { get => _textV; set { AlignSet = true; Set(ref _textV, value); } }
    }

    public class PaletteContentImage : Storage
    {
        private PaletteImageEffect _effect;
        private PaletteRelativeAlign _imageH = PaletteRelativeAlign.Near;
        private PaletteRelativeAlign _imageV = PaletteRelativeAlign.Center;
        internal bool AlignSet { get; private set; }
        /// <summary>
        /// Effect is stored and raises Changed, but Look.Apply does not read it, so images are
        /// drawn unchanged.
        /// </summary>
        public PaletteImageEffect Effect { get => _effect; set => Set(ref _effect, value); }
        public PaletteRelativeAlign ImageH { get => _imageH; set { AlignSet = true; Set(ref _imageH, value); } }
        public PaletteRelativeAlign ImageV { get => _imageV; set { AlignSet = true; Set(ref _imageV, value); } }
    }

    public class PaletteContent : Storage
    {
        private int _adjacentGap;
        private Padding _padding = new Padding(-1);

        public PaletteContent()
        {
            Image = Child(new PaletteContentImage());
            ShortText = Child(new PaletteContentText());
            LongText = Child(new PaletteContentText());
        }

        public int AdjacentGap { get => _adjacentGap; set => Set(ref _adjacentGap, value); }
        public Padding Padding { get => _padding; set => Set(ref _padding, value); }
        public PaletteContentImage Image { get; }
        public PaletteContentText ShortText { get; }
        public PaletteContentText LongText { get; }
    }

    public class PaletteDoubleRedirect : Storage
    {
        public PaletteDoubleRedirect() => Back = Child(new PaletteBack());

        public PaletteBack Back { get; }
    }

    public class PaletteTripleRedirect : PaletteDoubleRedirect
    {
        public PaletteTripleRedirect() => Content = Child(new PaletteContent());

        public PaletteContent Content { get; }
    }

    public class PaletteHeaderButtonRedirect : PaletteTripleRedirect { }

    public class PaletteHeaderPaddingRedirect : PaletteTripleRedirect { }

    public class PaletteFormRedirect : PaletteDoubleRedirect
    {
        public PaletteFormRedirect() => Header = Child(new PaletteHeaderButtonRedirect());

        public PaletteHeaderButtonRedirect Header { get; }
    }

    public class PaletteHeaderGroupRedirect : PaletteDoubleRedirect
    {
        public PaletteHeaderGroupRedirect() => HeaderPrimary = Child(new PaletteHeaderPaddingRedirect());

        public PaletteHeaderPaddingRedirect HeaderPrimary { get; }
    }

    public class PaletteGroupBoxRedirect : PaletteDoubleRedirect { }

    public class PaletteInputControlContentStates : Storage
    {
        private Padding _padding;
        public Padding Padding { get => _padding; set => Set(ref _padding, value); }
    }

    public class PaletteInputControlTripleRedirect : Storage
    {
        public PaletteInputControlTripleRedirect() => Content = Child(new PaletteInputControlContentStates());

        public PaletteInputControlContentStates Content { get; }
    }

    public class PaletteTabTriple : Storage
    {
        public PaletteTabTriple() => Back = Child(new PaletteBack());

        public PaletteBack Back { get; }
    }

    public class PaletteColorButtonStrings : Storage
    {
        /// <summary>
        /// Unlike the other bags, these strings are plain properties: setting them raises no
        /// Changed.
        /// </summary>
        public string MoreColors { get; set; }
        public string RecentColors { get; set; }
        public string StandardColors { get; set; }
        public string ThemeColors { get; set; }
    }

    public class LabelValues : Storage
    {
        private string _text = string.Empty;
        public string Text { get => _text; set => Set(ref _text, value ?? string.Empty); }
    }

    public class ButtonValues : Storage
    {
        private string _text = string.Empty;
        private string _extraText = string.Empty;
        private Image _image;
        public string Text { get => _text; set => Set(ref _text, value ?? string.Empty); }
        public string ExtraText { get => _extraText; set => Set(ref _extraText, value ?? string.Empty); }
        public Image Image { get => _image; set => Set(ref _image, value); }
    }

    public class ColorButtonValues : Storage
    {
        private string _text = string.Empty;
        private Image _image;
        public string Text { get => _text; set => Set(ref _text, value ?? string.Empty); }
        public Image Image { get => _image; set => Set(ref _image, value); }
    }

    public abstract class HeaderValuesBase : Storage
    {
        private string _heading = string.Empty;
        public string Heading { get => _heading; set => Set(ref _heading, value ?? string.Empty); }
    }

    public class CaptionValues : HeaderValuesBase { }

    public class DataGridViewStyles : Storage
    {
        private DataGridViewStyle _style;
        private PaletteBackStyle _styleBackground;
        private GridStyle _styleColumn;
        private GridStyle _styleDataCells;
        private GridStyle _styleRow;
        public DataGridViewStyle Style { get => _style; set => Set(ref _style, value); }
        public PaletteBackStyle StyleBackground { get => _styleBackground; set => Set(ref _styleBackground, value); }
        public GridStyle StyleColumn { get => _styleColumn; set => Set(ref _styleColumn, value); }
        public GridStyle StyleDataCells { get => _styleDataCells; set => Set(ref _styleDataCells, value); }
        public GridStyle StyleRow { get => _styleRow; set => Set(ref _styleRow, value); }
    }

    /// <summary>Maps the palette alignments onto WinForms alignments.</summary>
    internal static class Align
    {
        public static ContentAlignment From(PaletteRelativeAlign h, PaletteRelativeAlign v)
        {
            int col = h == PaletteRelativeAlign.Near ? 0 : h == PaletteRelativeAlign.Center ? 1 : 2;
            int row = v == PaletteRelativeAlign.Near ? 0 : v == PaletteRelativeAlign.Center ? 1 : 2;
            return (ContentAlignment)(1 << (row * 4 + col));
        }
    }
}
