/*
 * Holds the print style of one table cell: alignment, colours, font, padding, border widths and
 * colour, left rotation and a line clamp count. The defaults give 8-point Arial in black on a
 * transparent background, with 2-unit padding on each side and borders built from a 0.4 width.
 * Clone makes an independent copy, which SharpCell relies on when it starts from the table's
 * default style.
 */
namespace JALVIVIK.Controllers.Tables
{
    public class SharpCellStyle
    {
        private string _align = "0";
        private System.Drawing.Color _bgColor = System.Drawing.Color.Transparent;
        private System.Drawing.Color _fontColor = System.Drawing.Color.Black;
        private float _fontSize = 8;
        private string _fontFamily = "Arial";
        private bool _isBold;
        private bool _isItalic;
        private SharpPadding _padding = new SharpPadding(2f, 2f, 2f, 2f);
        /// <summary>
        /// Built from a single width value rather than four per-side values.
        /// </summary>
        private SharpBorder _borderWidth = new SharpBorder(0.4f);
        private System.Drawing.Color _borderColor = System.Drawing.Color.Black;
        private bool _rotateLeft;
        private int _clampLines;

        public SharpCellStyle() {}

        public string Alignment { get => this._align; set => this._align = value; }

        public System.Drawing.Color BackgroundColor { get => this._bgColor; set => this._bgColor = value; }

        public System.Drawing.Color FontColor { get => this._fontColor; set => this._fontColor = value; }

        public float FontSize { get => this._fontSize; set => this._fontSize = value; }

        public string FontFamily { get => this._fontFamily; set => this._fontFamily = value; }

        public bool IsBold { get => this._isBold; set => this._isBold = value; }

        public bool IsItalic { get => this._isItalic; set => this._isItalic = value; }

        /// <summary>
        /// The setter keeps the given instance, so two styles assigned the same padding share it
        /// until one is cloned.
        /// </summary>
        public SharpPadding Padding { get => this._padding; set => this._padding = value; }

        public SharpBorder BorderWidth { get => this._borderWidth; set => this._borderWidth = value; }

        public System.Drawing.Color BorderColor { get => this._borderColor; set => this._borderColor = value; }

        public bool RotateLeft { get => this._rotateLeft; set => this._rotateLeft = value; }

        public int ClampLines { get => this._clampLines; set => this._clampLines = value; }

        /// <summary>
        /// Padding and BorderWidth are cloned because they are reference types. Colours are structs
        /// and strings are immutable, so copying them directly is enough.
        /// </summary>
        public SharpCellStyle Clone()
        {
            return new SharpCellStyle()
            {
                Alignment = this.Alignment,
                BackgroundColor = this.BackgroundColor,
                FontColor = this.FontColor,
                FontSize = this.FontSize,
                FontFamily = this.FontFamily,
                IsBold = this.IsBold,
                IsItalic = this.IsItalic,
                Padding = this.Padding.Clone(),
                BorderWidth = this.BorderWidth.Clone(),
                BorderColor = this.BorderColor,
                RotateLeft = this.RotateLeft,
                ClampLines = this.ClampLines
            };
        }
    }
}
