// Stand-in helper for iText's layout measuring: the height MigraDoc gives content on the first page.
using System;
using iText.Layout.Element;
using MigraDoc.Rendering;
using MD = MigraDoc.DocumentObjectModel;

namespace iText.StandIn
{
    internal static class Measure
    {
        /// <summary>How tall the element lays out in the given width, on a first page of the given height.</summary>
        internal static double Height(IElement element, double width, double pageHeight)
        {
            var document = Builder.NewDocument();
            var section = Builder.AddSection(document, Math.Max(1, width), Clamp(pageHeight), 0, 0, 0, 0);
            Builder.AddBlock(section.Elements, element, Math.Max(1, width), TextStyle.Default(), default(Pad), false);
            return ContentHeight(document);
        }

        internal static double Clamp(double pageHeight)
        {
            return pageHeight <= 0 ? Builder.TallPage : Math.Min(pageHeight, Builder.TallPage);
        }

        /// <summary>The lowest point the content of the first page reaches, from the top of the page.</summary>
        internal static double ContentHeight(MD.Document document)
        {
            var renderer = new DocumentRenderer(document);
            renderer.PrepareDocument();
            double bottom = 0;
            var infos = renderer.GetRenderInfoFromPage(1);
            if (infos == null) return 0;
            foreach (var info in infos)
            {
                var area = info.LayoutInfo.ContentArea;
                bottom = Math.Max(bottom, area.Y.Point + area.Height.Point);
            }
            return bottom;
        }
    }
}
