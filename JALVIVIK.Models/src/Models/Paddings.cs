/*
 * Holds four float padding sides with no validation, so negative values are kept as given. Note
 * the four-argument constructor takes left, top, right, bottom in that order, unlike the order the
 * fields are declared in.
 */
namespace JALVIVIK.Models.Models
{
    public class Paddings
    {
        private float _top;

        private float _right;

        private float _bottom;

        private float _left;

        public Paddings() : this(0)
        {
        }
 
        /// <summary>
        /// Paddings(5) binds to this overload rather than the four-argument one with defaults,
        /// because C# prefers a candidate that omits no optional parameters, so all four sides
        /// become 5.
        /// </summary>
        public Paddings(float uniform) : this(uniform, uniform, uniform, uniform)
        {
        }

        public Paddings(float left = 0, float top = 0, float right = 0, float bottom = 0)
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

       
    }
}
