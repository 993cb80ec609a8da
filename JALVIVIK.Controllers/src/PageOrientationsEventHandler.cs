namespace JALVIVIK.Controllers
{
	using iText.Kernel.Events;
	using iText.Kernel.Pdf;

	//============================================================
	// PUT A ROTATE VALUE IN THE PDF PAGE OBJECT
	/// <summary>
	/// Class <code>PageOrientationsEventHandler</code> .
	/// </summary>
	public class PageOrientationsEventHandler : IEventHandler
	{
		/// <summary>Orientation.</summary>
		private PdfNumber _orientation = PageOrientations.LANDSCAPE;

		//============================================================
		/// <summary>Constructor.</summary>
		public PageOrientationsEventHandler()
		{
		}

		//============================================================
		/// <summary>Sets the orientation.</summary>
		/// <param name="orientation"></param>
		public void SetOrientation(PdfNumber orientation)
		{
			// The value is read on every later page event, so a change here affects only pages
			// started after the call.
			_orientation = orientation;
		}

		//============================================================
		/// <summary>Handles the event.</summary>
		/// <param name="event"></param>
		public void HandleEvent(iText.Kernel.Events.Event @event)
		{
			// The cast assumes the handler is registered for a document event; any other event
			// type throws here.
			PdfDocumentEvent docEvent = (PdfDocumentEvent)@event;
			PdfPage page = docEvent.GetPage();
			// Rotate only tells viewers how to display the page; the media box and the content
			// drawn on it stay unrotated.
			page.Put(PdfName.Rotate, this._orientation);
		}
	}
}
