/*
 * Passes each iText document event it receives to the report generator's OnStartPage with that
 * event's page.
 */
using iText.Kernel.Events;
using iText.Kernel.Pdf;

namespace JALVIVIK.Controllers
{
    public class StartPageEventHandler : IEventHandler
    {
        private readonly PdfReportGenerator generator;

        public StartPageEventHandler(
            PdfReportGenerator generator)
        {
            this.generator = generator;
        }

        public void HandleEvent(
            Event @event)
        {
            // The cast throws if the handler is registered for an event that is not a
            // PdfDocumentEvent.
            var @eventDoc = (PdfDocumentEvent)@event;

            generator.OnStartPage(
                @eventDoc.GetPage());
        }
    }
}
