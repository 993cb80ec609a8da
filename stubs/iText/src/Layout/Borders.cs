// Stand-in for iText's iText.Layout.Borders: no border, or a solid line of a width and colour.
using iText.Kernel.Colors;

namespace iText.Layout.Borders
{
    public abstract class Border
    {
        /// <summary>No line at all.</summary>
        public static readonly Border NO_BORDER = new NoBorder();

        internal Color Color { get; }
        internal float Width { get; }

        protected Border(Color color, float width)
        {
            Color = color ?? ColorConstants.BLACK;
            Width = width;
        }

        private sealed class NoBorder : Border
        {
            public NoBorder()
                : base(null, 0)
            {
            }
        }
    }

    public class SolidBorder : Border
    {
        public SolidBorder(float width)
            : base(ColorConstants.BLACK, width)
        {
        }

        public SolidBorder(Color color, float width)
            : base(color, width)
        {
        }
    }
}
