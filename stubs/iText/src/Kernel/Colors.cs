// Stand-in for iText's iText.Kernel.Colors: RGB colours, the named constants and CSS colour names the callers use.
using System;
using System.Globalization;

namespace iText.Kernel.Colors
{
    public class Color
    {
        internal int R { get; }
        internal int G { get; }
        internal int B { get; }

        internal Color(int r, int g, int b)
        {
            R = Clamp(r);
            G = Clamp(g);
            B = Clamp(b);
        }

        private static int Clamp(int v)
        {
            return v < 0 ? 0 : (v > 255 ? 255 : v);
        }
    }

    public class DeviceRgb : Color
    {
        public DeviceRgb(int r, int g, int b)
            : base(r, g, b)
        {
        }
    }

    public class ColorConstants
    {
        public static readonly Color BLACK = new DeviceRgb(0, 0, 0);
        public static readonly Color LIGHT_GRAY = new DeviceRgb(192, 192, 192);
        public static readonly Color WHITE = new DeviceRgb(255, 255, 255);
    }

    public class WebColors
    {
        /// <summary>
        /// Reads "#rgb", "#rrggbb", "rgb(r,g,b)" or a colour name; a blank or unknown name gives null
        /// (the callers then leave the background unset).
        /// </summary>
        public static DeviceRgb GetRGBColor(string name)
        {
            if (string.IsNullOrWhiteSpace(name)) return null;
            string s = name.Trim().ToLowerInvariant();
            if (s.StartsWith("#")) s = s.Substring(1);
            if ((s.Length == 3 || s.Length == 6) && int.TryParse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int hex))
            {
                if (s.Length == 3)
                {
                    return new DeviceRgb(((hex >> 8) & 0xF) * 17, ((hex >> 4) & 0xF) * 17, (hex & 0xF) * 17);
                }
                return new DeviceRgb((hex >> 16) & 0xFF, (hex >> 8) & 0xFF, hex & 0xFF);
            }
            if (s.StartsWith("rgb(") && s.EndsWith(")"))
            {
                var parts = s.Substring(4, s.Length - 5).Split(',');
                if (parts.Length == 3
                    && int.TryParse(parts[0].Trim(), out int r)
                    && int.TryParse(parts[1].Trim(), out int g)
                    && int.TryParse(parts[2].Trim(), out int b))
                {
                    return new DeviceRgb(r, g, b);
                }
                return null;
            }
            // Names are looked up among System.Drawing's known colours, which also hold Windows
            // system colour names such as Control; iText reads only its own table of CSS colour
            // names.
            var known = System.Drawing.Color.FromName(name.Trim());
            return known.IsKnownColor ? new DeviceRgb(known.R, known.G, known.B) : null;
        }
    }
}
