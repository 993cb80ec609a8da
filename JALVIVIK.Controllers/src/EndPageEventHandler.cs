/*
 * Bridges iText's page events to the generator: each event is cast to PdfDocumentEvent, and its
 * page is passed to the generator's OnEndPage.
 */
using iText.Kernel.Events;

namespace JALVIVIK.Controllers
{
    public class EndPageEventHandler : IEventHandler
    {
        private readonly PdfReportGenerator _generator;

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
