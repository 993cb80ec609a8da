// Stand-in for iText's iText.Kernel.Events: page-start and page-end events handed to the handlers the callers register.
using iText.Kernel.Pdf;

namespace iText.Kernel.Events
{
    /// <summary>
    /// Page events carry a type string readable only inside this assembly, unlike iText, whose
    /// GetEventType is public.
    /// </summary>
    public class Event
    {
        private readonly string type;

        protected Event(string type)
        {
            this.type = type;
        }

        internal string EventType => type;
    }

    public interface IEventHandler
    {
        void HandleEvent(Event @event);
    }

    public class PdfDocumentEvent : Event
    {
        public static readonly string START_PAGE = "StartPdfPage";
        public static readonly string END_PAGE = "EndPdfPage";

        private readonly PdfDocument document;
        private readonly PdfPage page;

        internal PdfDocumentEvent(string type, PdfDocument document, PdfPage page)
            : base(type)
        {
            this.document = document;
            this.page = page;
        }

        public PdfDocument GetDocument()
        {
            return document;
        }

        public PdfPage GetPage()
        {
            return page;
        }
    }
}
