/*
 * Holds four non-negative float margins with value equality. The constructor and every setter pass
 * through ValidateMarginValue, so a negative side can never be stored; the parameterless
 * constructor leaves all four at 0. Equals, the == operator and GetHashCode all compare the four
 * sides, and Clone yields an independent copy since every field is a float.
 */
namespace JALVIVIK.Models.Models
{
    public class Margins : System.ICloneable
    {
        private float _left, _right, _top, _bottom;

        public Margins()
        {
        }

        public Margins(float left, float right, float top, float bottom)
        {
            ValidateMarginValue(left, nameof(left));
            ValidateMarginValue(right, nameof(right));
            ValidateMarginValue(top, nameof(top));
            ValidateMarginValue(bottom, nameof(bottom));
            _left = left;
            _right = right;
            _top = top;
            _bottom = bottom;
        }

        /// <summary>
        /// Rejects only negatives; 0 is allowed, and the exception is thrown before the field
        /// changes, so a failed setter leaves the old value in place.
        /// </summary>
        private void ValidateMarginValue(float v, string name)
        {
            if (v < 0)
            {
                throw new System.ArgumentException(string.Format("Margin {0} must be" +
                                                                 "greater than or equal to 0: {1}",
                    name,
                    v));
            }
        }

        public float Left
        {
            get { return _left; }
            set
            {
                ValidateMarginValue(value, nameof(Left));
                _left = value;
            }
        }

        public float Right
        {
            get { return _right; }
            set
            {
                ValidateMarginValue(value, nameof(Right));
                _right = value;
            }
        }

        public float Top
        {
            get { return _top; }
            set
            {
                ValidateMarginValue(value, nameof(Top));
                _top = value;
            }
        }

        public float Bottom
        {
            get { return _bottom; }
            set
            {
                ValidateMarginValue(value, nameof(Bottom));
                _bottom = value;
            }
        }

        public object Clone()
        {
            // A memberwise copy is enough here because the class holds only value-type fields, so
            // changing the clone never affects the source.
            return MemberwiseClone();
        }

        public override bool Equals(object obj)
        {
            Margins m2 = obj as Margins;
            // This goes through the overloaded == operator, which compares values, so any Margins
            // with equal sides returns true here, not just the same instance.
            if (m2 == this)
            {
                return true;
            }

            if (m2 == null)
            {
                return false;
            }

            return m2.Left == Left && m2.Right == Right
                                   && m2.Top == Top && m2.Bottom == Bottom;
        }

        // ReSharper disable once NonReadonlyMemberInGetHashCode
        public override int GetHashCode()
        {
            // Casting truncates, so 1.2 and 1.7 hash alike, which stays consistent with Equals.
            // The rotations by 13, 26 and 7 bits keep swapped sides apart: Left=1, Right=0 gives
            // 1, while Left=0, Right=1 gives 8192.
            uint left = (uint) Left;
            uint right = (uint) Right;
            uint top = (uint) Top;
            uint bottom = (uint) Bottom;

            return (int) left
                   ^ (int) ((right << 13) | (right >> 19))
                   ^ (int) ((top << 26) | (top >> 6))
                   ^ (int) ((bottom << 7) | (bottom >> 25));
        }

        public static bool operator ==(Margins m1, Margins m2)
        {
            // The (object) casts compare references without calling this operator again; if
            // exactly one side is null the result is false, and two nulls count as equal.
            if (((object) m1 == null) != ((object) m2 == null))
            {
                return false;
            }

            return (object) m1 == null || m1.Left == m2.Left && m1.Top == m2.Top &&
                   m1.Right == m2.Right && m1.Bottom == m2.Bottom;
        }

        public static bool operator !=(Margins m1, Margins m2)
        {
            return !(m1 == m2);
        }

        public override string ToString()
        {
            return "{left="
                   + Left.ToString(System.Globalization.CultureInfo.InvariantCulture)
                   + ",right=" + Right.ToString(System.Globalization.CultureInfo.InvariantCulture)
                   + ",top=" + Top.ToString(System.Globalization.CultureInfo.InvariantCulture)
                   + ",bottom=" + Bottom.ToString(System.Globalization.CultureInfo.InvariantCulture) + "}";
        }
    }
}
