// Stands in for QuestPDF.Infrastructure.Color: an ARGB colour made from bytes or a hex string.
using System;
using System.Globalization;

namespace QuestPDF.Infrastructure
{
    public readonly struct Color
    {
        private readonly uint _argb;

        private Color(uint argb)
        {
            _argb = argb;
        }

        internal byte Alpha => (byte)(_argb >> 24);
        internal byte Red => (byte)(_argb >> 16);
        internal byte Green => (byte)(_argb >> 8);
        internal byte Blue => (byte)_argb;

        public static Color FromRGB(byte red, byte green, byte blue)
        {
            return FromARGB(255, red, green, blue);
        }

        public static Color FromARGB(byte alpha, byte red, byte green, byte blue)
        {
            return new Color(((uint)alpha << 24) | ((uint)red << 16) | ((uint)green << 8) | blue);
        }

        /// <summary>
        /// Reads "#RGB", "#RRGGBB" or "#AARRGGBB" (the '#' is optional).
        /// </summary>
        public static implicit operator Color(string hex)
        {
            var text = (hex ?? string.Empty).Trim().TrimStart('#');
            if (text.Length == 3)
            {
                text = string.Concat(text[0], text[0], text[1], text[1], text[2], text[2]);
            }

            // A four-digit "#ARGB" string is rejected here, though QuestPDF also reads that form.
            if ((text.Length != 6 && text.Length != 8)
                || !uint.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var value))
            {
                throw new ArgumentException($"'{hex}' is not a colour in hex form (#RRGGBB or #AARRGGBB).", nameof(hex));
            }

            return new Color(text.Length == 6 ? 0xFF000000u | value : value);
        }
    }
}
