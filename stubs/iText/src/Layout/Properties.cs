// Stand-in for iText's iText.Layout.Properties: alignments, area-break types and widths in points or percent.
using System;

namespace iText.Layout.Properties
{
    /// <summary>
    /// Only NEXT_PAGE exists in this stub; iText's enum also has NEXT_AREA and LAST_PAGE.
    /// </summary>
    public enum AreaBreakType
    {
        NEXT_PAGE
    }

    public enum HorizontalAlignment
    {
        LEFT,
        CENTER,
        RIGHT
    }

    /// <summary>
    /// This stub lacks iText's JUSTIFIED_ALL member.
    /// </summary>
    public enum TextAlignment
    {
        LEFT,
        CENTER,
        RIGHT,
        JUSTIFIED
    }

    public enum VerticalAlignment
    {
        TOP,
        MIDDLE,
        BOTTOM
    }

    public class UnitValue
    {
        internal bool IsPercent { get; }
        internal float Value { get; }

        private UnitValue(bool isPercent, float value)
        {
            IsPercent = isPercent;
            Value = value;
        }

        public static UnitValue CreatePointValue(float value)
        {
            return new UnitValue(false, value);
        }

        public static UnitValue CreatePercentValue(float value)
        {
            return new UnitValue(true, value);
        }

        /// <summary>Percent values in the proportion of the given numbers, adding up to 100.</summary>
        public static UnitValue[] CreatePercentArray(float[] values)
        {
            if (values == null) throw new ArgumentNullException(nameof(values));
            float sum = 0;
            foreach (var v in values) sum += v;
            var result = new UnitValue[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                result[i] = CreatePercentValue(sum > 0 ? values[i] * 100f / sum : 100f / values.Length);
            }
            return result;
        }
    }
}
