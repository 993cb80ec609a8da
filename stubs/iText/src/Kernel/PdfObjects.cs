// Stand-in for iText's iText.Kernel.Pdf objects the callers name: pages, their content streams and resources, names and numbers.
using System.Collections.Generic;
using iText.Kernel.Geom;
using iText.StandIn;

namespace iText.Kernel.Pdf
{
    public abstract class PdfObject
    {
    }

    public class PdfDictionary : PdfObject
    {
    }

    public class PdfName : PdfObject
    {
        public static readonly PdfName Rotate = new PdfName("Rotate");

        internal string Value { get; }

        private PdfName(string value)
        {
            Value = value;
        }
    }

    public class PdfNumber : PdfObject
    {
        internal int Value { get; }

        public PdfNumber(int value)
        {
            Value = value;
        }
    }

    /// <summary>A content stream of a page; the drawing made on it goes before or after the page's content.</summary>
    public class PdfStream : PdfObject
    {
        internal PdfPage Page { get; }
        internal bool Before { get; }

        internal PdfStream(PdfPage page, bool before)
        {
            Page = page;
            Before = before;
        }
    }

    public class PdfResources : PdfObject
    {
        internal PdfPage Page { get; }

        internal PdfResources(PdfPage page)
        {
            Page = page;
        }
    }

    /// <summary>
    /// A page as the page handlers see it. The layout hands the handlers one page for each run of
    /// pages that starts at a page break (a "section"); what they draw on it and the rotation they
    /// set are taken over onto every page of that run once it is laid out.
    /// </summary>
    public class PdfPage : PdfObject
    {
        private readonly Rectangle size;

        internal List<PageDrawing> Drawings { get; } = new List<PageDrawing>();
        internal int? Rotation { get; private set; }

        internal PdfPage(PageSize size)
        {
            this.size = new Rectangle(0, 0, size.GetWidth(), size.GetHeight());
        }

        public Rectangle GetPageSize()
        {
            return size;
        }

        public PdfResources GetResources()
        {
            return new PdfResources(this);
        }

        public PdfStream NewContentStreamBefore()
        {
            return new PdfStream(this, true);
        }

        /// <summary>Only /Rotate has an effect; it turns the page when it is shown.</summary>
        public PdfPage Put(PdfName key, PdfObject value)
        {
            if (ReferenceEquals(key, PdfName.Rotate) && value is PdfNumber number)
            {
                Rotation = number.Value;
            }
            return this;
        }

        internal void ApplyTo(PdfSharp.Pdf.PdfPage page)
        {
            if (Rotation.HasValue) page.Rotate = Rotation.Value;
            foreach (var drawing in Drawings)
            {
                drawing.Draw(page);
            }
        }
    }

    public class PdfDocumentInfo
    {
        internal string Title;
        internal string Author;
        internal string Subject;
        internal string Keywords;
        internal string Creator;

        public PdfDocumentInfo SetTitle(string title)
        {
            Title = title;
            return this;
        }

        public PdfDocumentInfo SetAuthor(string author)
        {
            Author = author;
            return this;
        }

        public PdfDocumentInfo SetSubject(string subject)
        {
            Subject = subject;
            return this;
        }

        public PdfDocumentInfo SetKeywords(string keywords)
        {
            Keywords = keywords;
            return this;
        }

        public PdfDocumentInfo SetCreator(string creator)
        {
            Creator = creator;
            return this;
        }
    }
}
