// Stand-in for DotNetBar's element styles (ElementStyle, ItemStyle, ColorEx, eCornerType, eHorizontalAlignment).
using System.Drawing;

namespace DevComponents.DotNetBar
{
    /// <summary>Corner shape of a styled element.</summary>
    public enum eCornerType
    {
        Square
    }

    /// <summary>A colour value held by a style.</summary>
    public class ColorEx
    {
        public Color Color { get; set; } = Color.Empty;
    }

    /// <summary>Background style of a control.</summary>
    public class ElementStyle
    {
        public eCornerType CornerType { get; set; }
    }

    /// <summary>Style of an item bar; BackColor1 paints its background.</summary>
    public class ItemStyle
    {
        public ColorEx BackColor1 { get; } = new ColorEx();
    }
}

namespace DevComponents.Editors
{
    /// <summary>Horizontal alignment of the text inside an input editor.</summary>
    public enum eHorizontalAlignment
    {
        Left,
        Center,
        Right
    }
}

namespace DevComponents.DotNetBar.Controls
{
    // The callers import this namespace without using a type from it; this keeps it present.
    internal static class NamespaceMarker
    {
    }
}

namespace DevComponents.DotNetBar.Data
{
    // The callers import this namespace without using a type from it; this keeps it present.
    internal static class NamespaceMarker
    {
    }
}

namespace DevComponents.DotNetBar.SuperGrid.Primitives
{
    // The callers import this namespace without using a type from it; this keeps it present.
    internal static class NamespaceMarker
    {
    }
}
