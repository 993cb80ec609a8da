// Stand-in for iText's iText.Kernel.Pdf PdfWriter, PdfReader and PdfDocument: a PDF written through PDFsharp, or one read for merging.
using System;
using System.Collections.Generic;
using System.IO;
using iText.Kernel.Events;
using iText.Kernel.Geom;
using iText.StandIn;

namespace iText.Kernel.Pdf
{
    /// <summary>The file or stream a PDF is written to; the PDF goes out when its document is closed.</summary>
    public class PdfWriter : IDisposable
    {
        internal Stream Stream { get; private set; }

        public PdfWriter(string filename)
            : this(new FileStream(filename, FileMode.Create, FileAccess.Write))
        {
        }

        public PdfWriter(Stream os)
        {
            Stream = os ?? throw new ArgumentNullException(nameof(os));
        }

        public void Close()
        {
            Stream?.Dispose();
            Stream = null;
        }

        public void Dispose()
        {
            Close();
        }
    }

    public class PdfReader : IDisposable
    {
        internal string FileName { get; }

        public PdfReader(string filename)
        {
            if (!File.Exists(filename)) throw new FileNotFoundException("The PDF file was not found.", filename);
            FileName = filename;
        }

        public void Close()
        {
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// A PDF being written (over a <see cref="PdfWriter"/>) or read (over a <see cref="PdfReader"/>).
    /// The pages of a layout document are laid out by MigraDoc one section at a time (a section
    /// ends at an area break and at close); the file is written when the document is closed.
    /// </summary>
    public class PdfDocument : IDisposable
    {
        private readonly PdfWriter writer;
        private readonly PdfDocumentInfo info = new PdfDocumentInfo();
        private readonly List<KeyValuePair<string, IEventHandler>> handlers = new List<KeyValuePair<string, IEventHandler>>();
        private PageSize defaultPageSize = PageSize.Initial;
        private bool closed;
        private int pagesWritten;

        internal PdfSharp.Pdf.PdfDocument Output { get; }
        internal PdfSharp.Pdf.PdfDocument Source { get; }
        internal iText.Layout.Document Layout { get; set; }

        public PdfDocument(PdfWriter writer)
        {
            this.writer = writer ?? throw new ArgumentNullException(nameof(writer));
            FontCatalog.Install();
            Output = new PdfSharp.Pdf.PdfDocument();
        }

        public PdfDocument(PdfReader reader)
        {
            if (reader == null) throw new ArgumentNullException(nameof(reader));
            try
            {
                Source = PdfSharp.Pdf.IO.PdfReader.Open(reader.FileName, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import);
            }
            catch (Exception ex) when (!(ex is PdfException))
            {
                throw new PdfException("The PDF can't be read: " + ex.Message, ex);
            }
        }

        public void AddEventHandler(string type, IEventHandler handler)
        {
            handlers.Add(new KeyValuePair<string, IEventHandler>(type, handler));
        }

        internal void Dispatch(string type, PdfPage page)
        {
            foreach (var entry in handlers.ToArray())
            {
                if (entry.Key == type) entry.Value.HandleEvent(new PdfDocumentEvent(type, this, page));
            }
        }

        public PageSize GetDefaultPageSize()
        {
            return defaultPageSize;
        }

        public void SetDefaultPageSize(PageSize pageSize)
        {
            defaultPageSize = pageSize ?? throw new ArgumentNullException(nameof(pageSize));
        }

        public PdfDocumentInfo GetDocumentInfo()
        {
            return info;
        }

        /// <summary>
        /// Pages so far. While a layout document is open its current section counts as one page,
        /// however many it will fill; the count is exact once the document is closed.
        /// </summary>
        public int GetNumberOfPages()
        {
            if (closed) return pagesWritten;
            if (Source != null) return Source.PageCount;
            return Output.PageCount + (Layout?.OpenPageCount ?? 0);
        }

        /// <summary>Lays out what is left of the layout document, writes the PDF and closes the writer.</summary>
        public void Close()
        {
            if (closed) return;
            closed = true;
            if (Source != null)
            {
                pagesWritten = Source.PageCount;
                Source.Dispose();
                return;
            }
            try
            {
                Layout?.Finish();
                Output.Info.Title = info.Title ?? string.Empty;
                Output.Info.Author = info.Author ?? string.Empty;
                Output.Info.Subject = info.Subject ?? string.Empty;
                Output.Info.Keywords = info.Keywords ?? string.Empty;
                Output.Info.Creator = info.Creator ?? string.Empty;
                pagesWritten = Output.PageCount;
                if (pagesWritten == 0) throw new PdfException("The document has no pages.");
                Output.Save(writer.Stream, false);
            }
            catch (Exception ex) when (!(ex is PdfException))
            {
                throw new PdfException("The PDF can't be written: " + ex.Message, ex);
            }
            finally
            {
                writer.Close();
            }
        }

        public void Dispose()
        {
            Close();
        }
    }
}
