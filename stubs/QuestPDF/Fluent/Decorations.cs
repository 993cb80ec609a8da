// Stands in for QuestPDF's decoration fluent API: alignment, border, padding, height, scale, rotation.
using QuestPDF.Drawing;
using QuestPDF.Infrastructure;

namespace QuestPDF.Fluent
{
    public static class AlignmentExtensions
    {
        public static IContainer AlignLeft(this IContainer element)
        {
            return Slot.Decorate(element, d => d.Horizontal = HorizontalAlign.Left);
        }

        public static IContainer AlignCenter(this IContainer element)
        {
            return Slot.Decorate(element, d => d.Horizontal = HorizontalAlign.Center);
        }

        public static IContainer AlignRight(this IContainer element)
        {
            return Slot.Decorate(element, d => d.Horizontal = HorizontalAlign.Right);
        }

        public static IContainer AlignMiddle(this IContainer element)
        {
            return Slot.Decorate(element, d => d.Vertical = VerticalAlign.Middle);
        }

        public static IContainer AlignBottom(this IContainer element)
        {
            return Slot.Decorate(element, d => d.Vertical = VerticalAlign.Bottom);
        }
    }

    public static class BorderExtensions
    {
        /// <summary>
        /// As with padding, every border call here nests a separate decoration, while QuestPDF
        /// changes the border element already returned, so a chain of side calls gives one border
        /// there.
        /// </summary>
        public static IContainer Border(this IContainer element, float value, Unit unit = Unit.Point)
        {
            var width = UnitConversion.ToPoints(value, unit);
            return Slot.Decorate(element, d => d.BorderTop = d.BorderRight = d.BorderBottom = d.BorderLeft = width);
        }

        public static IContainer BorderTop(this IContainer element, float value, Unit unit = Unit.Point)
        {
            return Slot.Decorate(element, d => d.BorderTop = UnitConversion.ToPoints(value, unit));
        }

        public static IContainer BorderRight(this IContainer element, float value, Unit unit = Unit.Point)
        {
            return Slot.Decorate(element, d => d.BorderRight = UnitConversion.ToPoints(value, unit));
        }

        public static IContainer BorderBottom(this IContainer element, float value, Unit unit = Unit.Point)
        {
            return Slot.Decorate(element, d => d.BorderBottom = UnitConversion.ToPoints(value, unit));
        }

        public static IContainer BorderLeft(this IContainer element, float value, Unit unit = Unit.Point)
        {
            return Slot.Decorate(element, d => d.BorderLeft = UnitConversion.ToPoints(value, unit));
        }

        /// <summary>The colour of the borders set around this container (black when not given).</summary>
        public static IContainer BorderColor(this IContainer element, Color color)
        {
            return Slot.Decorate(element, d => d.BorderColor = color);
        }
    }

    public static class PaddingExtensions
    {
        /// <summary>
        /// Each padding call here fills the container with a new nested decoration and returns its
        /// inner slot, so a chain such as Padding(5).PaddingTop(10) makes two decorations; QuestPDF
        /// instead changes the padding element the chain already returned, so there the later call
        /// replaces the top value.
        /// </summary>
        public static IContainer Padding(this IContainer element, float value, Unit unit = Unit.Point)
        {
            var points = UnitConversion.ToPoints(value, unit);
            return Slot.Decorate(element, d => d.PaddingTop = d.PaddingRight = d.PaddingBottom = d.PaddingLeft = points);
        }

        public static IContainer PaddingHorizontal(this IContainer element, float value, Unit unit = Unit.Point)
        {
            var points = UnitConversion.ToPoints(value, unit);
            return Slot.Decorate(element, d => d.PaddingLeft = d.PaddingRight = points);
        }

        public static IContainer PaddingVertical(this IContainer element, float value, Unit unit = Unit.Point)
        {
            var points = UnitConversion.ToPoints(value, unit);
            return Slot.Decorate(element, d => d.PaddingTop = d.PaddingBottom = points);
        }

        public static IContainer PaddingTop(this IContainer element, float value, Unit unit = Unit.Point)
        {
            return Slot.Decorate(element, d => d.PaddingTop = UnitConversion.ToPoints(value, unit));
        }

        public static IContainer PaddingBottom(this IContainer element, float value, Unit unit = Unit.Point)
        {
            return Slot.Decorate(element, d => d.PaddingBottom = UnitConversion.ToPoints(value, unit));
        }

        public static IContainer PaddingLeft(this IContainer element, float value, Unit unit = Unit.Point)
        {
            return Slot.Decorate(element, d => d.PaddingLeft = UnitConversion.ToPoints(value, unit));
        }

        public static IContainer PaddingRight(this IContainer element, float value, Unit unit = Unit.Point)
        {
            return Slot.Decorate(element, d => d.PaddingRight = UnitConversion.ToPoints(value, unit));
        }
    }

    public static class ConstrainedExtensions
    {
        public static IContainer Height(this IContainer element, float value, Unit unit = Unit.Point)
        {
            return Slot.Decorate(element, d => d.Height = UnitConversion.ToPoints(value, unit));
        }
    }

    public static class ScaleExtensions
    {
        /// <summary>
        /// Draws the content at this factor: text, fixed sizes and borders grow or shrink, while
        /// relative widths still fill the space.
        /// </summary>
        public static IContainer Scale(this IContainer element, float factor)
        {
            return Slot.Decorate(element, d => d.Scale = factor);
        }
    }

    public static class RotateExtensions
    {
        /// <summary>Turns the content by the angle in degrees, clockwise; -90 turns it upward.</summary>
        public static IContainer Rotate(this IContainer element, float angle)
        {
            return Slot.Decorate(element, d => d.Rotate = angle);
        }

        public static IContainer RotateLeft(this IContainer element)
        {
            return Rotate(element, -90);
        }
    }
}
