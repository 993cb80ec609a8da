/*
 * Base for iText report generators: the constructor opens the output file, builds the writer, PDF
 * document and layout document, and then hooks the start-page and end-page events. A subclass
 * supplies AddContent. A caller runs GeneratePdf, which writes the metadata before the content,
 * and then Dispose closes the layout document, the PDF document and the writer in that order.
 * OnStartPage and OnEndPage pass each page to the optional StartPageHandler and EndPageHandler, so
 * pages are decorated only when those properties are set.
 */
using System;
using iText.Kernel.Pdf;
using iText.Layout;
using iText.Kernel.Pdf.Canvas;
using iText.Kernel.Colors;
using iText.Kernel.Events;
using iText.Kernel.Geom;

namespace JALVIVIK.Controllers
{
	public abstract class PdfReportGenerator : IDisposable
	{
		protected PdfDocument PdfDocument { get; private set; }

		protected PdfWriter Writer { get; private set; }

		protected Document Document { get; private set; }

		public IStartPageHandler StartPageHandler { get; set; }

		public IEndPageHandler EndPageHandler { get; set; }

		private readonly string _filePath;
		private readonly PageSize _pageSize;
		private readonly float _marginLeft;
		private readonly float _marginTop;
		private readonly float _marginRight;
		private readonly float _marginBottom;
		private bool _disposed;

		protected PdfReportGenerator(
			string filePath,
			PageSize pageSize = null,
			bool landscape = false,
			float marginLeft = 36f,
			float marginTop = 36f,
			float marginRight = 36f,
			float marginBottom = 36f)
		{
			_filePath = filePath;
			// A null size falls back to LETTER, and Rotate swaps width and height, so 612 x 792
			// points becomes 792 x 612 for landscape.
			_pageSize = pageSize ?? PageSize.LETTER;
			if (landscape) _pageSize = _pageSize.Rotate();
			_marginLeft = marginLeft;
			_marginTop = marginTop;
			_marginRight = marginRight;
			_marginBottom = marginBottom;

			// The document has to exist before the events are registered, because
			// RegisterPageEvents adds its handlers to PdfDocument.
			InitializeDocument();
			RegisterPageEvents();
		}

		private void InitializeDocument()
		{
			Writer = new PdfWriter(_filePath);
			PdfDocument   = new PdfDocument(Writer);
			Document      = new Document(PdfDocument, _pageSize, false);
			// SetMargins takes top, right, bottom, left, which differs from the constructor's
			// left-first parameter order.
			Document.SetMargins(_marginTop, _marginRight, _marginBottom, _marginLeft);
		}

		private void RegisterPageEvents()
		{
			PdfDocument.AddEventHandler(PdfDocumentEvent.START_PAGE, new StartPageEventHandler(this));
			PdfDocument.AddEventHandler(PdfDocumentEvent.END_PAGE, new EndPageEventHandler(this));
		}

		protected virtual void AddMetadata()
		{
			var info = PdfDocument.GetDocumentInfo();
			info
			  .SetAuthor(string.Format("{0} (c) ORGEJEMPLO", DateTime.Now.Year))
			  .SetKeywords("pdf reports, itext, documentos pdf, generacion de reportes en pdf");
		}

		public virtual void OnStartPage(PdfPage page)
		{
			if (StartPageHandler == null) return;

			StartPageHandler.HandlePageEvent(page, PdfDocument, Document);
		}

		protected abstract void AddContent();

		/// <summary>
		/// Writes the report's metadata and content; disposing the generator closes the file.
		/// </summary>
		public void GeneratePdf()
		{
			AddMetadata();
			AddContent();
		}

		public virtual void OnEndPage(PdfPage page)
		{
			if (EndPageHandler == null) return;

			EndPageHandler.HandlePageEvent(page, PdfDocument, Document);
		}
		private void CloseDocument()
		{
			Document?.Close();
		}

		public void Dispose()
		{
			// The flag turns every Dispose call after the first into a no-op.
			if (_disposed) return;
			Document?.Close();
			PdfDocument?.Close();
			Writer?.Close();
			_disposed = true;
		}
	}
}
