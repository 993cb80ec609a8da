// Stands in for QuestPDF's page fluent API: Page(...) on the document container and the page descriptor.
using System;
using QuestPDF.Drawing;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace QuestPDF.Fluent
{
    public class PageDescriptor
    {
        private readonly PageModel _page;

        internal PageDescriptor(PageModel page)
        {
            _page = page;
        }

        public void Size(PageSize pageSize)
        {
            _page.Size = pageSize ?? throw new ArgumentNullException(nameof(pageSize));
        }

        public void Margin(float value, Unit unit = Unit.Point)
        {
            var points = UnitConversion.ToPoints(value, unit);
            _page.MarginTop = _page.MarginRight = _page.MarginBottom = _page.MarginLeft = points;
        }

        public void MarginTop(float value, Unit unit = Unit.Point)
        {
            _page.MarginTop = UnitConversion.ToPoints(value, unit);
        }

        public void MarginBottom(float value, Unit unit = Unit.Point)
        {
            _page.MarginBottom = UnitConversion.ToPoints(value, unit);
        }

        public void MarginLeft(float value, Unit unit = Unit.Point)
        {
            _page.MarginLeft = UnitConversion.ToPoints(value, unit);
        }

        public void MarginRight(float value, Unit unit = Unit.Point)
        {
            _page.MarginRight = UnitConversion.ToPoints(value, unit);
        }

        /// <summary>Repeated at the top of every page.</summary>
        public IContainer Header()
        {
            return _page.Header;
        }

        /// <summary>Flows over as many pages as it needs.</summary>
        public IContainer Content()
        {
            return _page.Content;
        }

        /// <summary>Repeated at the bottom of every page.</summary>
        public IContainer Footer()
        {
            return _page.Footer;
        }
    }

    public static class PageExtensions
    {
        /// <summary>
        /// Adds a page template; each call starts a new run of pages.
        /// </summary>
        public static IDocumentContainer Page(this IDocumentContainer document, Action<PageDescriptor> handler)
        {
            var model = document as DocumentModel ?? throw new ArgumentException("The document container was not made by this library.", nameof(document));
            var page = new PageModel();
            model.Pages.Add(page);
            handler(new PageDescriptor(page));
            return document;
        }
    }

    public static class GenerateExtensions
    {
        /// <summary>
        /// Lays the document out and writes it as a PDF file, replacing any file at the path.
        /// </summary>
        public static void GeneratePdf(this IDocument document, string filePath)
        {
            DocumentWriter.Write(document, filePath);
        }
    }
}
