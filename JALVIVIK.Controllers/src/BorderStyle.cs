/*
 * Describes a cell border in a spreadsheet as four separate side styles plus one colour used for
 * all four sides, and offers static presets for common layouts.
 */
using OfficeOpenXml.Style;

namespace JALVIVIK.Controllers
{
    public class BorderStyle
    {
        /// <summary>
        /// Any side that is never set keeps the enum's default value.
        /// </summary>
        private ExcelBorderStyle _top;
        private ExcelBorderStyle _bottom;
        private ExcelBorderStyle _left;
        private ExcelBorderStyle _right;
        /// <summary>
        /// One colour covers every side, and it is black unless changed.
        /// </summary>
        private System.Drawing.Color _color = System.Drawing.Color.Black;

        public BorderStyle()
        {
            
        }

        public ExcelBorderStyle Top
        {
            get => _top;
            set => _top = value;
        }

        public ExcelBorderStyle Bottom
        {
            get => _bottom;
            set => _bottom = value;
        }

        public ExcelBorderStyle Left
        {
            get => _left;
            set => _left = value;
        }

        public ExcelBorderStyle Right
        {
            get => _right;
            set => _right = value;
        }

        public System.Drawing.Color Color
        {
            get => _color;
            set => _color = value;
        }

        /// <summary>
        /// Each preset getter builds a new instance on every read, so a caller can change the
        /// returned object without altering what later reads of the same preset return.
        /// </summary>
        public static BorderStyle AllThin => new BorderStyle() { Top = ExcelBorderStyle.Thin, Bottom = ExcelBorderStyle.Thin, Left = ExcelBorderStyle.Thin, Right = ExcelBorderStyle.Thin };
        public static BorderStyle ThickRight => new BorderStyle() { Top = ExcelBorderStyle.Thin, Bottom = ExcelBorderStyle.Thin, Left = ExcelBorderStyle.Thin, Right = ExcelBorderStyle.Thick };
        public static BorderStyle DoubleRight => new BorderStyle() { Top = ExcelBorderStyle.Thin, Bottom = ExcelBorderStyle.Thin, Left = ExcelBorderStyle.Thin, Right = ExcelBorderStyle.Double };

    }
}
