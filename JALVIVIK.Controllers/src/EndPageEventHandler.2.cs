/*
 * Forwards each iText document event to the generator's OnEndPage along with the event's page.
 * Because of the cast, the handler must be registered only for PdfDocumentEvent events.
 */
using iText.Kernel.Events;
using iText.Layout;

namespace JALVIVIK.Controllers
{
    public class EndPageEventHandler : IEventHandler
    {
        readonly PdfReportGenerator _generator;

        public EndPageEventHandler(PdfReportGenerator generator)
        {
            _generator = generator;
        }

        public void HandleEvent(Event @event)
        {
            PdfDocumentEvent docEvent = (PdfDocumentEvent)@event;
            _generator.OnEndPage(docEvent.GetPage());
        }
    }
}
