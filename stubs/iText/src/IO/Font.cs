// Stand-in for iText's iText.IO.Font and iText.IO.Font.Constants: the font names and style flags the callers pass to PdfFontFactory.
namespace iText.IO.Font
{
    /// <summary>The older names of the standard fonts.</summary>
    public class FontConstants
    {
        public static readonly string HELVETICA = "Helvetica";
        public static readonly string HELVETICA_BOLD = "Helvetica-Bold";
        public static readonly string HELVETICA_OBLIQUE = "Helvetica-Oblique";
        public static readonly string TIMES_ROMAN = "Times-Roman";
        public static readonly string TIMES_ITALIC = "Times-Italic";
    }

    /// <summary>A font program; only named in signatures.</summary>
    public abstract class FontProgram
    {
    }
}

namespace iText.IO.Font.Constants
{
    public sealed class FontStyles
    {
        public const int NORMAL = 0;
        public const int BOLD = 1;

        private FontStyles()
        {
        }
    }

    public sealed class StandardFonts
    {
        public const string COURIER = "Courier";
        public const string COURIER_BOLD = "Courier-Bold";
        public const string HELVETICA = "Helvetica";
        public const string HELVETICA_BOLD = "Helvetica-Bold";
        public const string TIMES_BOLD = "Times-Bold";
        public const string TIMES_ROMAN = "Times-Roman";

        private StandardFonts()
        {
        }
    }

    public sealed class StandardFontFamilies
    {
        public const string HELVETICA = "Helvetica";

        private StandardFontFamilies()
        {
        }
    }
}
