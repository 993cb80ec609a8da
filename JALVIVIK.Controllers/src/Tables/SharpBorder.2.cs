/*
 * Holds four float border widths for a SharpTable cell and can copy itself.
 */
namespace JALVIVIK.Controllers.Tables
{
    /// <summary>
    /// Границы в SharpTable
    /// </summary>
    public partial class SharpBorder
    {
        private float _top;
        private float _right;
        private float _bottom;
        private float _left;

        /// <summary>
        /// The constructor takes sides in left, top, right, bottom order, which differs from the
        /// order the properties are declared in.
        /// </summary>
        public SharpBorder(float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public float Top { get => _top; set => _top = value; }
        public float Right { get => _right; set => _right = value; }
        public float Bottom { get => _bottom; set => _bottom = value; }
        public float Left { get => _left; set => _left = value; }

        /// <summary>
        /// The copy is a separate instance, so changing one cell's widths leaves the style it was
        /// copied from untouched.
        /// </summary>
        public SharpBorder Clone()
        {
            return new SharpBorder
            {
                Top = Top,
                Right = Right,
                Bottom = Bottom,
                Left = Left
            };
        }

    }
}
