// Stand-in for iText's iText.Layout.ElementPropertyContainer, RootElement and Style: the fluent property setters the callers chain.
using System.Collections.Generic;
using iText.Kernel.Colors;
using iText.Kernel.Font;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;
using iText.StandIn;

namespace iText.Layout
{
    public abstract class ElementPropertyContainer<T> : IPropertyHolder
        where T : ElementPropertyContainer<T>
    {
        private readonly Props props = new Props();
        private readonly List<Style> styles = new List<Style>();

        Props IPropertyHolder.Props => props;

        List<Style> IPropertyHolder.Styles => styles;

        internal Props OwnProps => props;

        internal List<Style> OwnStyles => styles;

        private T Self => (T)this;

        public T SetFont(PdfFont font)
        {
            props.Font = font;
            return Self;
        }

        public T SetFontSize(float fontSize)
        {
            props.FontSize = fontSize;
            return Self;
        }

        public T SetBold()
        {
            props.Bold = true;
            return Self;
        }

        public T SetFontColor(Color fontColor)
        {
            props.FontColor = fontColor;
            return Self;
        }

        public T SetTextAlignment(TextAlignment? alignment)
        {
            props.TextAlignment = alignment;
            return Self;
        }

        public T SetHorizontalAlignment(HorizontalAlignment? horizontalAlignment)
        {
            props.HorizontalAlignment = horizontalAlignment;
            return Self;
        }

        public T SetBackgroundColor(Color backgroundColor)
        {
            props.BackgroundSet = true;
            props.Background = backgroundColor;
            return Self;
        }

        /// <summary>Sets all four sides.</summary>
        public T SetBorder(Border border)
        {
            props.BorderTop = border;
            props.BorderRight = border;
            props.BorderBottom = border;
            props.BorderLeft = border;
            return Self;
        }

        public T SetBorderTop(Border border)
        {
            props.BorderTop = border;
            return Self;
        }

        public T SetBorderRight(Border border)
        {
            props.BorderRight = border;
            return Self;
        }

        public T SetBorderBottom(Border border)
        {
            props.BorderBottom = border;
            return Self;
        }

        public T SetBorderLeft(Border border)
        {
            props.BorderLeft = border;
            return Self;
        }

        /// <summary>Drawn with this opacity (0 transparent, 1 opaque); taken into account for images.</summary>
        public T SetOpacity(float? opacity)
        {
            props.Opacity = opacity;
            return Self;
        }

        /// <summary>Shifts the element from where the flow puts it, in points.</summary>
        public T SetRelativePosition(float left, float top, float right, float bottom)
        {
            // iText's setter also marks the element's position as relative; this stub stores only
            // the four offsets, in the order left, top, right, bottom.
            props.RelativePosition = new[] { left, top, right, bottom };
            return Self;
        }
    }

    /// <summary>A set of properties that elements take over where they don't set their own.</summary>
    public class Style : ElementPropertyContainer<Style>
    {
        public Style SetPaddingTop(float value)
        {
            OwnProps.PaddingTop = value;
            return this;
        }

        public Style SetPaddingRight(float value)
        {
            OwnProps.PaddingRight = value;
            return this;
        }

        public Style SetPaddingBottom(float value)
        {
            OwnProps.PaddingBottom = value;
            return this;
        }

        public Style SetPaddingLeft(float value)
        {
            OwnProps.PaddingLeft = value;
            return this;
        }

        public Style SetPaddings(float paddingTop, float paddingRight, float paddingBottom, float paddingLeft)
        {
            OwnProps.PaddingTop = paddingTop;
            OwnProps.PaddingRight = paddingRight;
            OwnProps.PaddingBottom = paddingBottom;
            OwnProps.PaddingLeft = paddingLeft;
            return this;
        }

        public Style SetVerticalAlignment(VerticalAlignment? verticalAlignment)
        {
            OwnProps.VerticalAlignment = verticalAlignment;
            return this;
        }
    }

    /// <summary>What a document or a canvas lays elements onto.</summary>
    public abstract class RootElement<T> : ElementPropertyContainer<T>
        where T : RootElement<T>
    {
        public T Add(IBlockElement element)
        {
            AddElement(element);
            return (T)this;
        }

        public T Add(Image image)
        {
            AddElement(image);
            return (T)this;
        }

        internal abstract void AddElement(IElement element);
    }
}
