// Stand-in for iText's iText.Kernel.Pdf.Canvas.PdfCanvas and iText.Kernel.Utils.PdfMerger: drawing onto a page and copying pages between PDFs.
using System;
using iText.Kernel.Pdf;

namespace iText.Kernel.Pdf.Canvas
{
    public class PdfCanvas
    {
        internal PdfPage Page { get; }
        internal bool Before { get; }

        /// <summary>
        /// This stub ignores the resources and document arguments and keeps only the page and
        /// position from the stream, while iText's PdfCanvas draws into that stream with those
        /// resources.
        /// </summary>
        public PdfCanvas(PdfStream contentStream, PdfResources resources, PdfDocument document)
        {
            if (contentStream == null) throw new ArgumentNullException(nameof(contentStream));
            Page = contentStream.Page;
            Before = contentStream.Before;
        }
    }
}

namespace iText.Kernel.Utils
{
    public class PdfMerger
    {
        private readonly PdfDocument target;

        public PdfMerger(PdfDocument pdfDocument)
        {
            target = pdfDocument ?? throw new ArgumentNullException(nameof(pdfDocument));
        }

        /// <summary>Appends pages <paramref name="fromPage"/> to <paramref name="toPage"/> (1-based) of a read PDF.</summary>
        public PdfMerger Merge(PdfDocument from, int fromPage, int toPage)
        {
            if (from?.Source == null) throw new ArgumentException("Only a PDF opened with a PdfReader can be merged.", nameof(from));
            if (target.Output == null) throw new InvalidOperationException("The target PDF is not being written.");
            for (int i = Math.Max(1, fromPage); i <= Math.Min(toPage, from.Source.PageCount); i++)
            {
                target.Output.AddPage(from.Source.Pages[i - 1]);
            }
            return this;
        }
    }
}
