/*
 * Describes how a cell looks: font, colours as hex strings, alignment, four borders sharing one
 * colour, and text rotation, each starting from a fixed default. Merge layers one style over
 * another, and the renderer copies the resulting values onto ClosedXML cells.
 */
namespace Reporting.Spreadsheet
{
    /// <summary>
    /// Represents generic cell styling
    /// </summary>
    public class CellStyle
    {
        private string _fontName = "Arial";
        private int _fontSize = 11;
        /// <summary>
        /// Left at the enum's default value, which Merge treats as unset.
        /// </summary>
        private FontWeight _fontWeight;
        private bool _italic = false;
        private bool _underline = false;
        /// <summary>
        /// The defaults are six-digit hex strings with no leading hash; the renderer passes colour
        /// strings to XLColor.FromHtml.
        /// </summary>
        private string _foregroundColor = "000000";
        private string _backgroundColor = "FFFFFF";
        /// <summary>
        /// Left and Center are the defaults that Merge compares against to decide whether an
        /// override set an alignment.
        /// </summary>
        private HorizontalAlignment _horizontalAlignment = HorizontalAlignment.Left;
        private VerticalAlignment _verticalAlignment = VerticalAlignment.Center;
        private BorderStyle _borderTop = BorderStyle.None;
        private BorderStyle _borderBottom = BorderStyle.None;
        private BorderStyle _borderLeft = BorderStyle.None;
        private BorderStyle _borderRight = BorderStyle.None;
        private string _borderColor = "000000";
        private TextRotation _rotation;

        public string FontName { get => _fontName; set => _fontName = value; }
        public int FontSize { get => _fontSize; set => _fontSize = value; }
        public FontWeight FontWeight { get => _fontWeight; set => _fontWeight = value; }
        public bool Italic { get => _italic; set => _italic = value; }
        public bool Underline { get => _underline; set => _underline = value; }
        public string ForegroundColor { get => _foregroundColor; set => _foregroundColor = value; }
        public string BackgroundColor { get => _backgroundColor; set => _backgroundColor = value; }
        public HorizontalAlignment HorizontalAlignment { get => _horizontalAlignment; set => _horizontalAlignment = value; }
        public VerticalAlignment VerticalAlignment { get => _verticalAlignment; set => _verticalAlignment = value; }
        public BorderStyle BorderTop { get => _borderTop; set => _borderTop = value; }
        public BorderStyle BorderBottom { get => _borderBottom; set => _borderBottom = value; }
        public BorderStyle BorderLeft { get => _borderLeft; set => _borderLeft = value; }
        public BorderStyle BorderRight { get => _borderRight; set => _borderRight = value; }
        public string BorderColor { get => _borderColor; set => _borderColor = value; }
        public TextRotation Rotation { get => _rotation; set => _rotation = value; }

        /// <summary>
        /// Creates a new style by merging this style with another style, 
        /// where properties from the passed style take precedence
        /// </summary>
        public CellStyle Merge(CellStyle overrides)
        {
            // A null override returns this same instance rather than a copy, so changing the
            // result also changes the base style.
            if (overrides == null)
                return this;

            // An override property wins only when it differs from the constructor default, so an
            // override cannot set a property back to that default: with base FontSize 14 and
            // override FontSize 11 the result is 14. String properties fall back to the base only
            // when the override's value is null, which happens only if a caller assigns null.
            // Italic and Underline are always taken from the override, so base Italic true with
            // override Italic false gives false.
            return new CellStyle
            {
                FontName = overrides.FontName ?? FontName,
                FontSize = overrides.FontSize != 11 ? overrides.FontSize : FontSize,
                FontWeight = overrides.FontWeight != default(FontWeight) ? overrides.FontWeight : FontWeight,
                Italic = overrides.Italic,
                Underline = overrides.Underline,
                ForegroundColor = overrides.ForegroundColor ?? ForegroundColor,
                BackgroundColor = overrides.BackgroundColor ?? BackgroundColor,
                HorizontalAlignment = overrides.HorizontalAlignment != HorizontalAlignment.Left ? overrides.HorizontalAlignment : HorizontalAlignment,
                VerticalAlignment = overrides.VerticalAlignment != VerticalAlignment.Center ? overrides.VerticalAlignment : VerticalAlignment,
                BorderTop = overrides.BorderTop != BorderStyle.None ? overrides.BorderTop : BorderTop,
                BorderBottom = overrides.BorderBottom != BorderStyle.None ? overrides.BorderBottom : BorderBottom,
                BorderLeft = overrides.BorderLeft != BorderStyle.None ? overrides.BorderLeft : BorderLeft,
                BorderRight = overrides.BorderRight != BorderStyle.None ? overrides.BorderRight : BorderRight,
                BorderColor = overrides.BorderColor ?? BorderColor,
                Rotation = overrides.Rotation != default(TextRotation) ? overrides.Rotation : Rotation
            };
        }
    }
}
