/*
 * Contracts of the objects PdfReportGenerator hands each new and each finished page to: the start
 * handler draws the header and says how tall it is, the end handler draws the footer and says how
 * tall it is, so the generator can keep the body clear of both.
 */
using iText.Kernel.Pdf;
using iText.Layout;

namespace JALVIVIK.Controllers
{
    public interface IPageEventHandler
    {
        void HandlePageEvent(PdfPage page, PdfDocument pdfDocument, Document document);
    }

    public interface IStartPageHandler : IPageEventHandler
    {
        float GetHeaderHeight();
    }

    public interface IEndPageHandler : IPageEventHandler
    {
        float GetFooterHeight();
    }
}
