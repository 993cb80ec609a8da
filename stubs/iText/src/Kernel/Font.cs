// Stand-in for iText's iText.Kernel.Font: fonts named by standard name, family name or TTF path, mapped onto the installed TTF fonts.
using iText.StandIn;

namespace iText.Kernel.Font
{
    /// <summary>A font: the installed family it maps to and its weight and slant.</summary>
    public class PdfFont
    {
        internal string Family { get; }
        internal bool Bold { get; }
        internal bool Italic { get; }

        internal PdfFont(string family, bool bold, bool italic)
        {
            Family = family;
            Bold = bold;
            Italic = italic;
        }
    }

    public sealed class PdfFontFactory
    {
        public enum EmbeddingStrategy
        {
            PREFER_EMBEDDED
        }

        private PdfFontFactory()
        {
        }

        /// <summary>A standard font name ("Helvetica-Bold"), a family name ("Arial") or a TTF file path.</summary>
        public static PdfFont CreateFont(string fontProgram)
        {
            return FontNames.Parse(fontProgram, false);
        }

        /// <summary>A registered font by name; <paramref name="style"/> is one of the FontStyles flags.</summary>
        public static PdfFont CreateRegisteredFont(string fontName, string encoding, EmbeddingStrategy embeddingStrategy, int style)
        {
            return FontNames.Parse(fontName, (style & iText.IO.Font.Constants.FontStyles.BOLD) != 0);
        }

        public static PdfFont CreateRegisteredFont(string fontName, string encoding, EmbeddingStrategy embeddingStrategy, bool cached)
        {
            return FontNames.Parse(fontName, false);
        }

        /// <summary>Whether the font folders were read and hold the named family ("Arial-Bold": Arial).</summary>
        public static bool IsRegistered(string fontName)
        {
            return FontCatalog.Instance.Holds(fontName.Split('-')[0]);
        }

        /// <summary>A registered font by name, its style taken from the name.</summary>
        public static PdfFont CreateRegisteredFont(string fontName)
        {
            return FontNames.Parse(fontName, false);
        }

        /// <summary>Reads the fonts of the system's font folders; gives how many font files were found.</summary>
        public static int RegisterSystemDirectories()
        {
            return FontCatalog.Instance.Scan();
        }
    }
}
