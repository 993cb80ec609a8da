// Stand-in helper for iText's Canvas: an element laid out for an area of a page, drawn onto each page of a section with XGraphics.
using System;
using iText.Kernel.Geom;
using iText.Layout.Element;
using MigraDoc.Rendering;
using PdfSharp.Drawing;

namespace iText.StandIn
{
    internal sealed class PageDrawing
    {
        private readonly Rectangle area;
        private readonly double offset;
        private readonly bool before;
        private readonly DocumentRenderer renderer;

        /// <summary>How tall the element came out.</summary>
        internal double Height { get; }

        /// <summary>
        /// Lays the element out now, as it stands, in the area's width; it is drawn <paramref name="offset"/>
        /// points below the area's top, before (under) or after (over) the page's own content.
        /// </summary>
        internal PageDrawing(IElement element, TextStyle style, Rectangle area, double offset, bool before)
        {
            this.area = area;
            this.offset = offset;
            this.before = before;
            double width = Math.Max(1, area.GetWidth());
            var document = Builder.NewDocument();
            var section = Builder.AddSection(document, width, Builder.TallPage, 0, 0, 0, 0);
            Builder.AddBlock(section.Elements, element, width, style, default(Pad), false);
            renderer = new DocumentRenderer(document);
            renderer.PrepareDocument();
            double bottom = 0;
            var infos = renderer.GetRenderInfoFromPage(1) ?? new RenderInfo[0];
            foreach (var info in infos)
            {
                var content = info.LayoutInfo.ContentArea;
                bottom = Math.Max(bottom, content.Y.Point + content.Height.Point);
            }
            Height = bottom;
        }

        internal void Draw(PdfSharp.Pdf.PdfPage page)
        {
            var options = before ? XGraphicsPdfPageOptions.Prepend : XGraphicsPdfPageOptions.Append;
            using (var gfx = XGraphics.FromPdfPage(page, options))
            {
                // The element was laid out at the top of a page of its own, as wide as the area; that
                // page is drawn shifted to the area's top left corner.
                double top = gfx.PageSize.Height - area.GetTop() + offset;
                var state = gfx.Save();
                gfx.TranslateTransform(area.GetX(), top);
                renderer.RenderPage(gfx, 1);
                gfx.Restore(state);
            }
        }
    }
}
