// Stand-in for iText's iText.Layout.Document and iText.Layout.Canvas: page layout of added elements through MigraDoc, and drawing on a page area.
using System;
using iText.Kernel.Events;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas;
using iText.Layout.Element;
using iText.StandIn;

namespace iText.Layout
{
    /// <summary>
    /// Lays the added elements out on pages of the PDF document's default page size, inside the
    /// margins. The elements are taken over when they are added. Pages run in sections: a section
    /// opens with the first element added after the start or an area break, with the page size and
    /// margins then in force, and it is laid out (MigraDoc) when the next area break comes or the
    /// document closes. When a section opens, the START_PAGE and then END_PAGE handlers are called
    /// once; what they draw goes onto every page of that section.
    /// </summary>
    public class Document : RootElement<Document>, IDisposable
    {
        private readonly PdfDocument pdfDocument;
        private float topMargin = 36;
        private float rightMargin = 36;
        private float bottomMargin = 36;
        private float leftMargin = 36;
        private LayoutSection section;
        private bool finished;

        public Document(PdfDocument pdfDoc, PageSize pageSize)
            : this(pdfDoc, pageSize, true)
        {
        }

        /// <summary><paramref name="immediateFlush"/> changes nothing here: each section is laid out when it ends.</summary>
        public Document(PdfDocument pdfDoc, PageSize pageSize, bool immediateFlush)
        {
            pdfDocument = pdfDoc ?? throw new ArgumentNullException(nameof(pdfDoc));
            if (pageSize != null) pdfDocument.SetDefaultPageSize(pageSize);
            pdfDocument.Layout = this;
        }

        /// <summary>Ends the current page; the next element starts a new one.</summary>
        public Document Add(AreaBreak areaBreak)
        {
            EnsureSection();
            FlushSection();
            return this;
        }

        internal override void AddElement(IElement element)
        {
            if (finished) throw new InvalidOperationException("The document is closed.");
            if (element == null) throw new ArgumentNullException(nameof(element));
            EnsureSection();
            section.Add(element, TextStyle.Default().With(this));
        }

        public PdfDocument GetPdfDocument()
        {
            return pdfDocument;
        }

        public void SetMargins(float topMargin, float rightMargin, float bottomMargin, float leftMargin)
        {
            this.topMargin = topMargin;
            this.rightMargin = rightMargin;
            this.bottomMargin = bottomMargin;
            this.leftMargin = leftMargin;
        }

        public float GetLeftMargin()
        {
            return leftMargin;
        }

        public float GetRightMargin()
        {
            return rightMargin;
        }

        /// <summary>1 while a section is open (its pages are not counted yet), else 0.</summary>
        internal int OpenPageCount => section != null ? 1 : 0;

        private void EnsureSection()
        {
            if (section != null) return;
            var size = pdfDocument.GetDefaultPageSize();
            section = new LayoutSection(size, topMargin, rightMargin, bottomMargin, leftMargin);
            pdfDocument.Dispatch(PdfDocumentEvent.START_PAGE, section.EventPage);
            pdfDocument.Dispatch(PdfDocumentEvent.END_PAGE, section.EventPage);
        }

        private void FlushSection()
        {
            if (section == null) return;
            var current = section;
            section = null;
            current.Render(pdfDocument.Output);
        }

        /// <summary>Lays out the open section; called when the PDF document closes.</summary>
        internal void Finish()
        {
            if (finished) return;
            finished = true;
            FlushSection();
        }

        /// <summary>Lays out what is left, then writes and closes the PDF document.</summary>
        public void Close()
        {
            Finish();
            pdfDocument.Close();
        }

        public void Dispose()
        {
            Close();
        }
    }

    /// <summary>Draws elements into an area of a page, top down, from the top of the area.</summary>
    public class Canvas : RootElement<Canvas>
    {
        private readonly PdfCanvas pdfCanvas;
        private readonly Rectangle rootArea;
        private double used;

        public Canvas(PdfCanvas pdfCanvas, Rectangle rootArea)
        {
            this.pdfCanvas = pdfCanvas ?? throw new ArgumentNullException(nameof(pdfCanvas));
            this.rootArea = rootArea ?? throw new ArgumentNullException(nameof(rootArea));
        }

        internal override void AddElement(IElement element)
        {
            if (element == null) throw new ArgumentNullException(nameof(element));
            var drawing = new PageDrawing(element, TextStyle.Default().With(this), rootArea, used, pdfCanvas.Before);
            pdfCanvas.Page.Drawings.Add(drawing);
            used += drawing.Height;
        }

        public void Close()
        {
        }
    }
}
