/*
 * Describes how a SharpTable cell looks: alignment, colours, font, padding, border widths and
 * colour, left rotation and a line clamp. SharpCell starts each cell from a clone of the table's
 * default instance.
 */
using System.Drawing;

namespace JALVIVIK.Controllers.Tables
{
    public class SharpCellStyle
    {
        /// <summary>
        /// The defaults are alignment "cen", a transparent background, black Arial text at size 8,
        /// padding of 2 on each side, and black borders of width 0.4. Bold, italic and rotation are
        /// off, and ClampLines is 0.
        /// </summary>
        private string _aligment = "cen";
        private Color _backgroundColor = Color.Transparent;
        private Color _fontColor = Color.Black;
        private float _fontSize = 8;
        private string _fontFamily = "Arial";
        private bool _bold;
        private bool _italic;
        private SharpPadding _padding = new SharpPadding(2, 2, 2, 2);
        private SharpBorder _borderWidth = new SharpBorder(0.4f);
        private Color _borderColor = Color.Black;
        private bool _rotateLeft;
        private int _clampLines;

        public SharpCellStyle()
        {
        }

        public string Alignment { get => _aligment; set => _aligment = value; }
        public Color BackgroundColor { get => _backgroundColor; set => _backgroundColor = value; }
        public Color FontColor { get => _fontColor; set => _fontColor = value; }
        public float FontSize { get => _fontSize; set => _fontSize = value; }
        public string FontFamily { get => _fontFamily; set => _fontFamily = value; }
        public bool IsBold { get => _bold; set => _bold = value; }
        public bool IsItalic { get => _italic; set => _italic = value; }
        public SharpPadding Padding { get => _padding; set => _padding = value; }
        public SharpBorder BorderWidth { get => _borderWidth; set => _borderWidth = value; }
        public Color BorderColor { get => _borderColor; set => _borderColor = value; }
        public bool RotateLeft { get => _rotateLeft; set => _rotateLeft = value; }
        public int ClampLines { get => _clampLines; set => _clampLines = value; }

        /// <summary>
        /// Colours are structs and strings are immutable, so copying them is enough. Padding and
        /// BorderWidth are objects, so they are copied with their own Clone methods rather than
        /// shared between the two styles.
        /// </summary>
        public SharpCellStyle Clone()
        {
            return new SharpCellStyle
            {
                Alignment = Alignment,
                BackgroundColor = BackgroundColor,
                FontColor = FontColor,
                FontSize = FontSize,
                FontFamily = FontFamily,
                IsBold = IsBold,
                IsItalic = IsItalic,
                Padding = Padding.Clone(),
                BorderWidth = BorderWidth.Clone(),
                BorderColor = BorderColor,
                RotateLeft = RotateLeft,
                ClampLines = ClampLines
            };
        }
    }
}
