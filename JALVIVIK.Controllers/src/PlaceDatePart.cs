/*
 * Builds the iText version of the place-and-date line: a right-aligned 8-point paragraph with no
 * padding, in an Arial font that is looked up once per instance.
 */
using iText.IO.Font.Constants;
using iText.Kernel.Font;
using iText.Kernel.Pdf;
using iText.Layout;
using iText.Layout.Element;
using iText.Layout.Properties;

namespace JALVIVIK.Controllers
{
	public class PlaceDatePart
	{
		private readonly PdfFont pdfFont;
		private readonly string _LugarFecha;

		public PlaceDatePart(string lugarFecha)
		{
			this._LugarFecha = lugarFecha;
			// Looks up Arial among the fonts registered with PdfFontFactory, preferring to embed
			// it.
			pdfFont = PdfFontFactory.CreateRegisteredFont("Arial", string.Empty, PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, FontStyles.NORMAL);
		}

		public string LugarFecha => _LugarFecha;

		public Paragraph Compose()
		{
			return new Paragraph(LugarFecha)
				.SetTextAlignment(TextAlignment.RIGHT)
				.SetFont(pdfFont)
				.SetFontSize(8)
				.SetPaddings(0, 0, 0, 0);
		}
	}
}
