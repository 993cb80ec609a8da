namespace JALVIVIK.Controllers
{
	using iText.IO.Image;
	using iText.Kernel.Colors;
	using iText.Kernel.Geom;
	using iText.Kernel.Pdf;
	using iText.Kernel.Font;
	using iText.Kernel.Pdf.Canvas;
	using iText.Layout;
	using iText.Layout.Borders;
	using iText.Layout.Element;
	using iText.Layout.Properties;

	/// <summary>
	/// Class <code>PdfExtensions</code> .
	/// </summary>
	public class PdfExtensions
	{
		/// <summary>Arial bold font.</summary>
		public readonly PdfFont arialBold = PdfFontFactory.CreateFont("Fonts/arialbd.ttf");

		//============================================================
		/// <summary>Arial normal font.</summary>
		public readonly PdfFont arialNormal = PdfFontFactory.CreateFont("Fonts/arial.ttf");
	}
}
