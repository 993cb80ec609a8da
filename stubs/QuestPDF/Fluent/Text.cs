// Stands in for QuestPDF's text and image fluent API: Text with spans and lines, span and style setters, Image.
using System;
using QuestPDF.Drawing;
using QuestPDF.Infrastructure;

namespace QuestPDF.Fluent
{
    public class TextSpanDescriptor
    {
        internal TextSpanDescriptor(TextSpan span)
        {
            Span = span;
        }

        internal TextSpan Span { get; }
    }

    public class TextBlockDescriptor : TextSpanDescriptor
    {
        private readonly TextBlock _block;

        internal TextBlockDescriptor(TextBlock block, TextSpan span) : base(span)
        {
            _block = block;
        }

        /// <summary>
        /// Centre is the only alignment offered here; QuestPDF's TextBlockDescriptor also has
        /// AlignLeft, AlignRight and Justify.
        /// </summary>
        public TextBlockDescriptor AlignCenter()
        {
            _block.Alignment = HorizontalAlign.Center;
            return this;
        }
    }

    public class TextDescriptor
    {
        private readonly TextBlock _block;

        internal TextDescriptor(TextBlock block)
        {
            _block = block;
        }

        public void AlignLeft()
        {
            _block.Alignment = HorizontalAlign.Left;
        }

        public void AlignCenter()
        {
            _block.Alignment = HorizontalAlign.Center;
        }

        public void AlignRight()
        {
            _block.Alignment = HorizontalAlign.Right;
        }

        /// <summary>The style the spans of this text start from.</summary>
        public void DefaultTextStyle(Func<TextStyle, TextStyle> style)
        {
            _block.Style = _block.Style.Merge(style(TextStyle.Default));
        }

        public TextSpanDescriptor Span(string text)
        {
            return new TextSpanDescriptor(Add(text, false));
        }

        /// <summary>The text followed by a line break.</summary>
        public TextSpanDescriptor Line(string text)
        {
            return new TextSpanDescriptor(Add(text, true));
        }

        private TextSpan Add(string text, bool endsLine)
        {
            var span = new TextSpan { Text = text ?? string.Empty, EndsLine = endsLine };
            _block.Spans.Add(span);
            return span;
        }
    }

    public static class TextExtensions
    {
        public static TextBlockDescriptor Text(this IContainer container, string text)
        {
            var block = Slot.Of(container).Fill(new TextBlock());
            var span = new TextSpan { Text = text ?? string.Empty };
            block.Spans.Add(span);
            return new TextBlockDescriptor(block, span);
        }

        public static TextSpanDescriptor Text(this IContainer element, object text)
        {
            return Text(element, text?.ToString());
        }

        public static void Text(this IContainer element, Action<TextDescriptor> content)
        {
            content(new TextDescriptor(Slot.Of(element).Fill(new TextBlock())));
        }
    }

    public static class TextSpanDescriptorExtensions
    {
        public static T Bold<T>(this T descriptor) where T : TextSpanDescriptor
        {
            descriptor.Span.Style = descriptor.Span.Style.Bold();
            return descriptor;
        }

        public static T FontSize<T>(this T descriptor, float value) where T : TextSpanDescriptor
        {
            descriptor.Span.Style = descriptor.Span.Style.FontSize(value);
            return descriptor;
        }

        /// <summary>The first family is used; each is matched to an installed font.</summary>
        public static T FontFamily<T>(this T descriptor, params string[] values) where T : TextSpanDescriptor
        {
            descriptor.Span.Style = descriptor.Span.Style.FontFamily(values);
            return descriptor;
        }

        public static T FontColor<T>(this T descriptor, Color color) where T : TextSpanDescriptor
        {
            descriptor.Span.Style = descriptor.Span.Style.FontColor(color);
            return descriptor;
        }

        /// <summary>Recorded, but the PDF writer draws normal spacing between letters.</summary>
        public static T LetterSpacing<T>(this T descriptor, float factor = 0) where T : TextSpanDescriptor
        {
            descriptor.Span.Style = descriptor.Span.Style.With(letterSpacing: factor);
            return descriptor;
        }
    }

    public static class TextStyleExtensions
    {
        public static TextStyle Bold(this TextStyle style)
        {
            return style.With(bold: true);
        }

        public static TextStyle FontColor(this TextStyle style, Color color)
        {
            return style.With(color: color);
        }

        public static TextStyle FontFamily(this TextStyle style, params string[] values)
        {
            return style.With(fontFamilies: values != null && values.Length > 0 ? values : null);
        }

        public static TextStyle FontSize(this TextStyle style, float value)
        {
            if (value <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(value), value, "The font size must be greater than zero.");
            }

            return style.With(size: value);
        }

        /// <summary>The line height as a multiple of the font's normal line spacing.</summary>
        public static TextStyle LineHeight(this TextStyle style, float? factor)
        {
            return style.With(lineHeight: factor);
        }
    }

    public class ImageDescriptor
    {
        private readonly ImageBlock _image;

        internal ImageDescriptor(ImageBlock image)
        {
            _image = image;
        }

        /// <summary>Scales the image, keeping its proportions, to the height of its container.</summary>
        public ImageDescriptor FitHeight()
        {
            // Fitting to the height is the only fitting option offered here; QuestPDF's
            // ImageDescriptor also has FitWidth, FitArea and FitUnproportionally.
            _image.FitHeight = true;
            return this;
        }
    }

    public static class ImageExtensions
    {
        /// <summary>
        /// A PNG, JPEG or BMP image; by default it is scaled, keeping its proportions, to the width
        /// of its container.
        /// </summary>
        public static ImageDescriptor Image(this IContainer parent, byte[] imageData)
        {
            var image = Slot.Of(parent).Fill(new ImageBlock { Data = imageData ?? throw new ArgumentNullException(nameof(imageData)) });
            return new ImageDescriptor(image);
        }
    }
}
