/*
 * Stores top, right, bottom and left padding as floats, and Clone copies them into a new instance.
 */
namespace JALVIVIK.Controllers.Tables
{
    public class SharpPadding
    {
        private float _top;
        private float _right;
        private float _bottom;
        private float _left;

        /// <summary>
        /// Arguments run left, top, right, bottom, unlike the property order; new SharpPadding(2,
        /// 4) gives Left 2, Top 4 and zero Right and Bottom.
        /// </summary>
        public SharpPadding(float left = 0, float top = 0, float right = 0, float bottom = 0)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public float Top
        {
            get => _top;
            set
            {
                _top = value;
            }
        }

        public float Right
        {
            get => _right;
            set
            {
                _right = value;
            }
        }

        public float Bottom
        {
            get => _bottom;
            set
            {
                _bottom = value;
            }
        }

        public float Left
        {
            get => _left;
            set
            {
                _left = value;
            }
        }

        /// <summary>
        /// Builds an all-zero instance and copies each side in, so later changes to either object
        /// leave the other unchanged.
        /// </summary>
        public SharpPadding Clone()
        {
            SharpPadding padding = new SharpPadding();
            padding.Top = Top;
            padding.Right = Right;
            padding.Bottom = Bottom;
            padding.Left = Left;
            return padding;
        }
    }
}
