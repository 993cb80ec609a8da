// Stand-in helper for iText's Document: one run of pages, laid out by MigraDoc into the PDF being written.
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Layout.Element;
using MigraDoc.Rendering;
using MD = MigraDoc.DocumentObjectModel;

namespace iText.StandIn
{
    internal sealed class LayoutSection
    {
        private readonly MD.Document document;
        private readonly MD.Section section;
        private readonly double bodyWidth;
        private readonly PageSize size;

        /// <summary>The page the page handlers get; what they draw on it goes onto each page of this section.</summary>
        internal PdfPage EventPage { get; }

        internal LayoutSection(PageSize size, double top, double right, double bottom, double left)
        {
            this.size = size;
            document = Builder.NewDocument();
            section = Builder.AddSection(document, size.GetWidth(), size.GetHeight(), top, right, bottom, left);
            bodyWidth = System.Math.Max(1, size.GetWidth() - left - right);
            EventPage = new PdfPage(size);
        }

        internal void Add(IElement element, TextStyle style)
        {
            if (element is Image image && image.FixedLeft.HasValue)
            {
                Builder.AddFixedImage(section, image, size.GetHeight());
                return;
            }
            Builder.AddBlock(section.Elements, element, bodyWidth, style, default(Pad), false);
        }

        /// <summary>Appends this section's pages to the PDF and puts the page handlers' drawing on each.</summary>
        internal void Render(PdfSharp.Pdf.PdfDocument output)
        {
            int first = output.PageCount;
            var renderer = new PdfDocumentRenderer { Document = document, PdfDocument = output };
            renderer.RenderDocument();
            for (int i = first; i < output.PageCount; i++)
            {
                EventPage.ApplyTo(output.Pages[i]);
            }
        }
    }
}
