/*
 * Defines the standard page rotation values in degrees as PDF numbers and an event handler that
 * writes one of them into the /Rotate entry of each page it is notified about. The handler starts
 * with the 90-degree value, and SetOrientation changes the value used for every later event.
 */
using iText.IO.Font;
using iText.Kernel.Events;
using iText.IO.Image;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Layout.Element;
using iText.Layout.Properties;
using iText.Kernel.Pdf.Canvas.Draw;

using ImageData = iText.IO.Image.ImageData;
using iText.Kernel.Pdf.Canvas;
using iText.Kernel.Colors;

namespace JALVIVIK.Controllers
{
    public static class PageOrientations
    {
        public static readonly PdfNumber PORTRAIT = new PdfNumber(0);
        public static readonly PdfNumber LANDSCAPE = new PdfNumber(90);
        public static readonly PdfNumber INVERTEDPORTRAIT = new PdfNumber(180);
        public static readonly PdfNumber SEASCAPE = new PdfNumber(270);
    }

    public class PageOrientationsEventHandler : IEventHandler
    {
        private PdfNumber orientation = PageOrientations.LANDSCAPE;

        public void SetOrientation(PdfNumber orientation)
        {
            this.orientation = orientation;
        }

        /// <summary>
        /// The cast assumes the event is a PdfDocumentEvent; any other event type throws
        /// InvalidCastException.
        /// </summary>
        public void HandleEvent(Event @event)
        {
            PdfDocumentEvent docEvent = (PdfDocumentEvent)@event;
            docEvent.GetPage().Put(PdfName.Rotate, orientation);
        }
    }
}
