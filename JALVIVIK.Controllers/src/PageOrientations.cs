namespace JALVIVIK.Controllers
{
	using iText.Kernel.Events;
	using iText.Kernel.Pdf;

	/// <summary>
	/// Class containing enumerators that allow to specify the
	/// orientation of a page.
	/// </summary>
	public static class PageOrientations
	{
		/// <summary>Rotate a page 0 degrees.</summary>
		public static readonly PdfNumber PORTRAIT = new PdfNumber(0);

		//============================================================
		/// <summary>Rotate a page 90 degrees.</summary>
		public static readonly PdfNumber LANDSCAPE = new PdfNumber(90);

		//============================================================
		/// <summary>Rotate a page 180 degrees.</summary>
		public static readonly PdfNumber INVERTEDPORTRAIT = new PdfNumber(180);

		//============================================================
		/// <summary>Rotate a page 270 degrees.</summary>
		public static readonly PdfNumber SEASCAPE = new PdfNumber(270);
	}
}
