/*
 * Abstract base for iText report generators that own a writer, a PdfDocument and a layout Document
 * for one output file. The constructor stores the path, page size and margins, opens the file
 * immediately and attaches start-page and end-page event handlers that call back into this
 * instance. OnStartPage and OnEndPage forward each page to optional handler objects assigned
 * through the public properties. Dispose closes the layout document, the PDF document and the
 * writer once, in that order.
 */
using iText.IO.Font;
using iText.Kernel.Events;
using System;
using System.Net.Http;
using iText.IO.Image;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Layout;
using iText.Layout.Element;
using iText.Layout.Properties;
using iText.Kernel.Pdf.Canvas.Draw;
using JALVIVIK.Controllers.Models;
using ImageData = iText.IO.Image.ImageData;

namespace JALVIVIK.Controllers
{
    public abstract class PdfReportGenerator : IDisposable
    {
        private PdfDocument pdfDocument;
        private PdfWriter writer;
        private Document document;
        private IStartPageHandler startPageHandler;
        private IEndPageHandler endPageHandler;
        private readonly string filePath;
        private readonly PageSize pageSize;
        private readonly float marginLeft;
        private readonly float marginRight;
        private readonly float marginTop;
        private readonly float marginBottom;
        /// <summary>
        /// Set by Dispose so that later calls return early.
        /// </summary>
        private bool disposed;

        protected PdfDocument PdfDocument
        {
            get { return pdfDocument; }
            private set { this.pdfDocument = value; }
        }

        protected PdfWriter Writer
        {
            get { return writer; }
            private set { this.writer = value; }
        }

        protected Document Document
        {
            get { return document; }
            private set { this.document = value; }
        }

        public IStartPageHandler StartPageHandler
        {
            get { return startPageHandler; }

            set { this.startPageHandler = value; }
        }

        public IEndPageHandler EndPageHandler
        {
            get { return endPageHandler; }

            set { this.endPageHandler = value; }
        }

        protected abstract void AddContent();

        /// <summary>
        /// Margins are in points; the default of 36 is half an inch on each side.
        /// </summary>
        protected PdfReportGenerator(
            string filePath,
            PageSize pageSize = null,
            bool landscape = false,
            float marginLeft = 36,
            float marginTop = 36,
            float marginRight = 36,
            float marginBottom = 36)
        {
            this.filePath = filePath;
            // A null size falls back to Letter (612 × 792 points), which becomes 792 × 612 when
            // landscape is requested.
            this.pageSize = pageSize ?? PageSize.LETTER;
            if (landscape)
                this.pageSize = this.pageSize.Rotate();
            this.marginLeft = marginLeft;
            this.marginTop = marginTop;
            this.marginRight = marginRight;
            this.marginBottom = marginBottom;

            // Runs inside the base constructor, so the file is opened before any derived
            // constructor body has assigned its own fields.
            SetupDoument();

            InitPdfEvents();
        }

        private void SetupDoument()
        {
            Writer = new PdfWriter(filePath);
            PdfDocument = new PdfDocument(Writer);
            // Passing false keeps laid-out content unflushed until the document is closed, rather
            // than writing each page as soon as it is finished.
            Document = new Document(PdfDocument, pageSize, false);
            Document.SetMargins(marginTop, marginRight, marginBottom, marginLeft);
        }

        private void InitPdfEvents()
        {
            // The handlers are attached to START_PAGE and END_PAGE and receive this generator so they
            // can call OnStartPage and OnEndPage.
            PdfDocument.AddEventHandler(PdfDocumentEvent.START_PAGE,
                       new StartPageEventHandler(this));

            PdfDocument.AddEventHandler(PdfDocumentEvent.END_PAGE,
                      new EndPageEventHandler(this));
        }

        protected virtual void AddMetadata()
        {
            PdfDocument.GetDocumentInfo()
                .SetAuthor(string.Format("SIE DUA - Geramos Sofware educativo", DateTime.Now.Year))
                .SetKeywords("Reportes, SIE, UNIDAD EDUCATIVA");
        }

        /// <summary>
        /// With no handler assigned the page event is ignored.
        /// </summary>
        public virtual void OnStartPage(PdfPage page)
        {
            if (StartPageHandler == null) return;
            StartPageHandler.HandlePageEvent(page, PdfDocument, Document);
        }

        public virtual void OnEndPage(PdfPage page)
        {
            if (EndPageHandler == null) return;
            EndPageHandler.HandlePageEvent(page, PdfDocument, Document);
        }

        private void CloseDocument()
        {
            if (Document == null) return;
            Document.Close();
        }

        /// <summary>
        /// The closes are ordered from the layout document down to the raw writer, and the
        /// null-conditional calls tolerate fields that were never assigned.
        /// </summary>
        public void Dispose()
        {
            if (disposed) return;

            Document?.Close();
            PdfDocument?.Close();
            Writer?.Close();

            disposed = true;
        }
    }

}
