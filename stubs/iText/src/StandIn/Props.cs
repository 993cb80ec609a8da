// Stand-in helper for iText's element properties: what a caller set on an element or a style, read back with style fallback.
using System;
using System.Collections.Generic;
using iText.Kernel.Colors;
using iText.Kernel.Font;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Properties;

namespace iText.StandIn
{
    internal sealed class Props
    {
        public PdfFont Font;
        public float? FontSize;
        public bool? Bold;
        public Color FontColor;
        public TextAlignment? TextAlignment;
        public HorizontalAlignment? HorizontalAlignment;
        public VerticalAlignment? VerticalAlignment;
        public bool BackgroundSet;
        public Color Background;
        public Border BorderTop;
        public Border BorderRight;
        public Border BorderBottom;
        public Border BorderLeft;
        public float? PaddingTop;
        public float? PaddingRight;
        public float? PaddingBottom;
        public float? PaddingLeft;
        public float? MarginTop;
        public float? Leading;
        public double? Rotation;
        public UnitValue Width;
        public float? Height;
        public bool? KeepTogether;
        public float? Opacity;
        public float[] RelativePosition;
    }

    /// <summary>Implemented by every element and style: its own properties and the styles added to it.</summary>
    internal interface IPropertyHolder
    {
        Props Props { get; }

        List<Style> Styles { get; }
    }

    internal static class PropsExtensions
    {
        /// <summary>The element's own value, else the one of the last style added that sets it.</summary>
        public static T Get<T>(this IPropertyHolder holder, Func<Props, T> pick) where T : class
        {
            var own = pick(holder.Props);
            if (own != null) return own;
            var styles = holder.Styles;
            for (int i = styles.Count - 1; i >= 0; i--)
            {
                var value = pick(((IPropertyHolder)styles[i]).Props);
                if (value != null) return value;
            }
            return null;
        }

        public static T? GetValue<T>(this IPropertyHolder holder, Func<Props, T?> pick) where T : struct
        {
            var own = pick(holder.Props);
            if (own.HasValue) return own;
            var styles = holder.Styles;
            for (int i = styles.Count - 1; i >= 0; i--)
            {
                var value = pick(((IPropertyHolder)styles[i]).Props);
                if (value.HasValue) return value;
            }
            return null;
        }

        public static bool TryGetBackground(this IPropertyHolder holder, out Color color)
        {
            color = null;
            if (holder.Props.BackgroundSet)
            {
                color = holder.Props.Background;
                return true;
            }
            var styles = holder.Styles;
            for (int i = styles.Count - 1; i >= 0; i--)
            {
                var props = ((IPropertyHolder)styles[i]).Props;
                if (props.BackgroundSet)
                {
                    color = props.Background;
                    return true;
                }
            }
            return false;
        }
    }
}
