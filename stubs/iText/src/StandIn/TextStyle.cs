// Stand-in helper for iText's inherited text properties: font, size, weight, colour and alignment handed from a container to its content.
using iText.Kernel.Colors;
using iText.Kernel.Font;
using iText.Layout.Properties;

namespace iText.StandIn
{
    internal sealed class TextStyle
    {
        public PdfFont Font;
        public float Size;
        public bool Bold;
        public Color Color;
        public TextAlignment? Align;

        /// <summary>Where a cell puts images and tables that set no alignment of their own.</summary>
        public HorizontalAlignment? BlockAlign;

        /// <summary>Helvetica, 12 points, black.</summary>
        public static TextStyle Default()
        {
            return new TextStyle
            {
                Font = FontNames.Parse("Helvetica", false),
                Size = 12,
                Color = ColorConstants.BLACK,
            };
        }

        /// <summary>This style with what the element (or its styles) sets.</summary>
        public TextStyle With(IPropertyHolder holder)
        {
            var result = (TextStyle)MemberwiseClone();
            result.Font = holder.Get(p => p.Font) ?? Font;
            result.Size = holder.GetValue(p => p.FontSize) ?? Size;
            result.Bold = holder.GetValue(p => p.Bold) ?? Bold;
            result.Color = holder.Get(p => p.FontColor) ?? Color;
            result.Align = holder.GetValue(p => p.TextAlignment) ?? Align;
            result.BlockAlign = null;
            return result;
        }
    }
}
