/*
 * Holds four per-side border widths as floats.
 */
namespace JALVIVIK.Controllers.Tables
{
    public partial class SharpBorder 
    {
        private float _top;
        private float _right;
        private float _bottom;
        private float _left;

        /// <summary>
        /// Arguments go left, top, right, bottom, not in the order the properties are declared: (1,
        /// 2, 3, 4) gives Left 1, Top 2, Right 3, Bottom 4.
        /// </summary>
        public SharpBorder(float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        /// <summary>
        /// The same width on all four sides; no argument gives no border.
        /// </summary>
        public SharpBorder(float width = 0f) : this(width, width, width, width)
        {
        }

        public float Top { get => _top; set => _top = value; }
        public float Right { get => _right; set => _right = value; }
        public float Bottom { get => _bottom; set => _bottom = value; }
        public float Left { get => _left; set => _left = value; }

        /// <summary>
        /// Returns a separate instance with the same four widths, so changing the copy leaves the
        /// source untouched.
        /// </summary>
        public SharpBorder Clone()
        {
            return new SharpBorder
            {
                Top = this.Top,
                Right = this.Right,
                Bottom = this.Bottom,
                Left = this.Left
            };
            
        }
    }
}
