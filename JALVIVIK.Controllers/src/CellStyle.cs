/*
 * Groups the formatting for one spreadsheet cell as a plain object with settable properties: fill
 * and font colours, font face and size, bold, italic and underline, rotation, alignment, number
 * format, border and wrapping. It applies nothing itself, so these values take effect only where
 * other code reads them.
 */
using System.Drawing;
using OfficeOpenXml.Style;

namespace JALVIVIK.Controllers
{
    public class CellStyle
    {
        /// <summary>
        /// Both colours are nullable and start as null, so "not chosen" can be told apart from any
        /// real colour.
        /// </summary>
        private Color? _backgroundColor;
        private Color? _fontColor;
        /// <summary>
        /// A new style starts as 10-point Times New Roman until these values are changed.
        /// </summary>
        private string _fontName = "Times New Roman";
        private float _fontSize = 10.0f;
        private bool _bold;
        private bool _italic;
        private bool _underlined;
        /// <summary>
        /// The rotation is stored exactly as given, and no range is enforced here.
        /// </summary>
        private int _rotation;
        private ExcelHorizontalAlignment _horizontalAlignment;
        private ExcelVerticalAlignment _verticalAlignment;
        /// <summary>
        /// The format string is null until it is set, and nothing here checks it.
        /// </summary>
        private string _format;
        /// <summary>
        /// The border is null until assigned, because nothing here creates a default border object.
        /// </summary>
        private BorderStyle _border;
        private bool _wrapText;

        public CellStyle()
        {
            
        }

        public Color? BackgroundColor
        {
            get => _backgroundColor;
            set => _backgroundColor = value;
        }

        public Color? FontColor
        {
            get => _fontColor;
            set => _fontColor = value;
        }

        public string FontName
        {
            get => _fontName;
            set => _fontName = value;
        }

        public float FontSize
        {
            get => _fontSize;
            set => _fontSize = value;
        }

        public bool Bold
        {
            get => _bold;
            set => _bold = value;
        }

        public bool Italic
        {
            get => _italic;
            set => _italic = value;
        }

        public bool Underlined
        {
            get => _underlined;
            set => _underlined = value;
        }

        public int TextRotation
        {
            get => _rotation;
            set => _rotation = value;
        }

        public ExcelHorizontalAlignment HorizontalAlignment
        {
            get => _horizontalAlignment;
            set => _horizontalAlignment = value;
        }

        public ExcelVerticalAlignment VerticalAlignment
        {
            get => _verticalAlignment;
            set => _verticalAlignment = value;
        }

        public string NumberFormat
        {
            get => _format;
            set => _format = value;
        }

        public BorderStyle Border
        {
            get => _border;
            set => _border = value;
        }
        public bool WrapText
        {
            get => _wrapText;
            set => _wrapText = value;
        }
    }
}
