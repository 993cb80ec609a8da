// Stand-in for iText's iText.Layout.Layout and iText.Layout.Renderer: measuring how tall an element lays out in a given area.
using System;
using iText.Kernel.Geom;
using iText.Layout.Element;
using iText.StandIn;

namespace iText.Layout.Layout
{
    public class LayoutArea
    {
        private readonly int pageNumber;
        private readonly Rectangle bBox;

        public LayoutArea(int pageNumber, Rectangle bBox)
        {
            this.pageNumber = pageNumber;
            this.bBox = bBox ?? throw new ArgumentNullException(nameof(bBox));
        }

        internal int PageNumber => pageNumber;

        public Rectangle GetBBox()
        {
            return bBox;
        }
    }

    public class LayoutContext
    {
        internal LayoutArea Area { get; }

        public LayoutContext(LayoutArea area)
        {
            Area = area ?? throw new ArgumentNullException(nameof(area));
        }
    }

    public class LayoutResult
    {
        private readonly LayoutArea occupiedArea;

        internal LayoutResult(LayoutArea occupiedArea)
        {
            this.occupiedArea = occupiedArea;
        }

        /// <summary>The part of the area the element took: the full width, from the top down.</summary>
        public LayoutArea GetOccupiedArea()
        {
            return occupiedArea;
        }
    }
}

namespace iText.Layout.Renderer
{
    using iText.Layout.Layout;

    public interface IRenderer
    {
        IRenderer SetParent(IRenderer parent);

        LayoutResult Layout(LayoutContext layoutContext);
    }

    /// <summary>The renderer of a whole document; here it only serves as the parent of an element's renderer.</summary>
    public class DocumentRenderer : IRenderer
    {
        public DocumentRenderer(Document document)
        {
        }

        public IRenderer SetParent(IRenderer parent)
        {
            return this;
        }

        public LayoutResult Layout(LayoutContext layoutContext)
        {
            throw new NotSupportedException("A document is laid out when it is closed.");
        }
    }

    /// <summary>Measures one element: lays it out (MigraDoc) in the width of the area given and reports the height taken on the first page.</summary>
    internal sealed class ElementRenderer : IRenderer
    {
        private readonly IElement element;

        internal ElementRenderer(IElement element)
        {
            this.element = element;
        }

        public IRenderer SetParent(IRenderer parent)
        {
            return this;
        }

        public LayoutResult Layout(LayoutContext layoutContext)
        {
            var box = layoutContext.Area.GetBBox();
            double height = Measure.Height(element, box.GetWidth(), box.GetHeight());
            var occupied = new Rectangle(box.GetX(), box.GetTop() - (float)height, box.GetWidth(), (float)height);
            return new LayoutResult(new LayoutArea(layoutContext.Area.PageNumber, occupied));
        }
    }
}
