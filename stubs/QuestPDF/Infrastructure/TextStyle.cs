// Stands in for QuestPDF.Infrastructure.TextStyle: immutable text properties, each set or inherited.
namespace QuestPDF.Infrastructure
{
    public class TextStyle
    {
        internal string[] FontFamilies { get; private set; }
        internal float? Size { get; private set; }
        internal bool? IsBold { get; private set; }
        internal Color? Color { get; private set; }
        internal float? LineHeight { get; private set; }
        internal float? LetterSpacing { get; private set; }

        public static TextStyle Default { get; } = new TextStyle();

        internal TextStyle With(string[] fontFamilies = null, float? size = null, bool? bold = null, Color? color = null,
            float? lineHeight = null, float? letterSpacing = null)
        {
            var copy = (TextStyle)MemberwiseClone();
            copy.FontFamilies = fontFamilies ?? FontFamilies;
            copy.Size = size ?? Size;
            copy.IsBold = bold ?? IsBold;
            copy.Color = color ?? Color;
            copy.LineHeight = lineHeight ?? LineHeight;
            copy.LetterSpacing = letterSpacing ?? LetterSpacing;
            return copy;
        }

        /// <summary>
        /// The properties set in <paramref name="inner"/> win over this style's.
        /// </summary>
        internal TextStyle Merge(TextStyle inner)
        {
            if (inner == null)
            {
                return this;
            }

            return With(inner.FontFamilies, inner.Size, inner.IsBold, inner.Color, inner.LineHeight, inner.LetterSpacing);
        }
    }
}
