// Stands in for QuestPDF.Helpers: page sizes and the named colours the project uses.
using QuestPDF.Infrastructure;

namespace QuestPDF.Helpers
{
    public class PageSize
    {
        public PageSize(float width, float height, Unit unit = Unit.Point)
        {
            Width = UnitConversion.ToPoints(width, unit);
            Height = UnitConversion.ToPoints(height, unit);
        }

        /// <summary>In points.</summary>
        internal float Width { get; }

        /// <summary>In points.</summary>
        internal float Height { get; }
    }

    public static class PageSizeExtensions
    {
        /// <summary>
        /// The same size with the longer side horizontal.
        /// </summary>
        public static PageSize Landscape(this PageSize size)
        {
            return size.Width >= size.Height ? new PageSize(size.Width, size.Height) : new PageSize(size.Height, size.Width);
        }
    }

    public static class Colors
    {
        public static readonly Color Black = "#000000";
        public static readonly Color White = "#FFFFFF";

        public static class Grey
        {
            public static readonly Color Lighten1 = "#BDBDBD";
            public static readonly Color Lighten3 = "#EEEEEE";
        }
    }
}
