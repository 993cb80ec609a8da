// Stand-in for iText's iText.Kernel.Geom: rectangles in PDF points (origin at the bottom left) and page sizes.
namespace iText.Kernel.Geom
{
    public class Rectangle
    {
        private readonly float x;
        private readonly float y;
        private readonly float width;
        private readonly float height;

        public Rectangle(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public float GetX()
        {
            return x;
        }

        public float GetBottom()
        {
            return y;
        }

        public float GetTop()
        {
            return y + height;
        }

        public float GetRight()
        {
            return x + width;
        }

        public float GetWidth()
        {
            return width;
        }

        public float GetHeight()
        {
            return height;
        }
    }

    public class PageSize : Rectangle
    {
        public static readonly PageSize LETTER = new PageSize(612, 792);
        public static readonly PageSize LEGAL = new PageSize(612, 1008);

        /// <summary>The size a PDF document starts with until a layout document or a caller sets one (A4).</summary>
        internal static readonly PageSize Initial = new PageSize(595, 842);

        public PageSize(float width, float height)
            : base(0, 0, width, height)
        {
        }

        /// <summary>The same page turned a quarter: width and height swap.</summary>
        public PageSize Rotate()
        {
            return new PageSize(GetHeight(), GetWidth());
        }
    }
}
