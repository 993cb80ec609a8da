/*
 * Stores four float insets and can copy them.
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
        /// The parameters run left, top, right, bottom, which is not the order the properties are
        /// declared in. Positional calls must follow this order: new SharpPadding(2, 4) sets Left
        /// to 2 and Top to 4.
        /// </summary>
        public SharpPadding(float left = 0f, float top = 0f, float right = 0f, float bottom = 0f)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public float Top
        {
            get => _top;
            set => _top = value;
        }

        public float Right
        {
            get => _right;
            set => _right = value;
        }

        public float Bottom
        {
            get => _bottom;
            set => _bottom = value;
        }

        public float Left
        {
            get => _left;
            set => _left = value;
        }

        public SharpPadding Clone()
        {
            // Returns an independent copy, so edits to the copy do not reach this instance.
            return new SharpPadding { Top = Top, Right = Right, Bottom = Bottom, Left = Left };
        }
    }
}
