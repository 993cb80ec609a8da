/*
 * Builds one bold, centered footer paragraph from the given text when constructed, measures its
 * height once by laying it out off-page, and on each page event draws it in a rectangle set on the
 * bottom margin. The measured height sizes that rectangle and is exposed so the document layout
 * can reserve matching space.
 */
using JALVIVIK.Infrastructure;
using iText.IO.Font.Constants;
using iText.IO.Font;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas;
using iText.Layout;
using iText.Layout.Element;
using iText.Layout.Layout;
using iText.Layout.Properties;
using iText.Layout.Renderer;

namespace JALVIVIK.Controllers
{
    public class DefaultEndPageHandler : IEndPageHandler, IPageEventHandler
    {
        private readonly Document _document;
        private readonly float _marginLeft, _marginTop, _marginRight, _marginBottom;
        private readonly PdfFont font = PdfFontFactory.CreateRegisteredFont("Arial", string.Empty, PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, FontStyles.BOLD);
        private float _footerHeight;
        private Paragraph textoPie;
        private readonly string piePagina2;

        public DefaultEndPageHandler(Document document, float marginLeft, float marginTop, float marginRight, float marginBottom, string piePagina)
        {
            _document = document;
            _marginLeft = marginLeft;
            _marginTop = marginTop;
            _marginRight = marginRight;
            _marginBottom = marginBottom;
            piePagina2 = piePagina;
            // The paragraph must exist before its height is measured, and both must be set before
            // any page event reads them.
            this.textoPie = CreatePieFooter();
            this._footerHeight = CalculateFooterHeight(textoPie);
        }

        private string GetPiePagina()
        {
            return this.piePagina2;
        }

        public float GetFooterHeight()
        {
            return _footerHeight;
        }

        public void HandlePageEvent(PdfPage page, PdfDocument pdfDocument, Document document)
        {
            Rectangle footerRect;
            // Drawing into a stream placed before the page's existing content puts the footer
            // beneath anything already on the page.
            PdfCanvas canvas = new PdfCanvas(page.NewContentStreamBefore(), page.GetResources(), pdfDocument);
            Rectangle area = CreateRectangleAtBottom(pdfDocument);
            footerRect = area;
            new Canvas(canvas, footerRect).Add(textoPie).Close();
        }

        private Rectangle CreateRectangleAtBottom(PdfDocument pdfDocument)
        {
            // The rectangle uses the document's default page size, not the size of the page being
            // handled.
            float lineY = pdfDocument.GetDefaultPageSize().GetX() + Util.ToPoints(_marginLeft);
            float bottomLine = pdfDocument.GetDefaultPageSize().GetBottom() + Util.ToPoints(_marginBottom);
            // With a 595-wide page and converted left and right margins of 56 each, the width is
            // 595 - 56 - 56 = 483.
            float lineWidth = pdfDocument.GetDefaultPageSize().GetWidth() - Util.ToPoints(_marginLeft) - Util.ToPoints(_marginRight);
            float footerHeight = _footerHeight;

            Rectangle area = new Rectangle(lineY, bottomLine, lineWidth, footerHeight);
            return area;
        }

        private float CalculateFooterHeight(IElement textoPieLegal)
        {
            var textoPieLegal2 = (textoPieLegal);
            var render = textoPieLegal2.CreateRendererSubTree();
            // Parenting to the document renderer lets the paragraph resolve properties inherited
            // from the document during layout.
            render.SetParent(new DocumentRenderer(_document));
            // Laying out inside a legal-height area as wide as the footer rectangle on page 0 gives
            // the occupied box height, including the 3-point top padding.
            float layoutWidth = CreateRectangleAtBottom(_document.GetPdfDocument()).GetWidth();
            var height = render.Layout(new LayoutContext(new LayoutArea(0, new Rectangle(layoutWidth, PageSize.LEGAL.GetHeight())))).GetOccupiedArea().GetBBox().GetHeight();
            return height;
        }

        private Paragraph CreatePieFooter()
        {
            return new Paragraph(GetPiePagina()).SetTextAlignment(TextAlignment.CENTER)
                .SetFont(this.font)
                .SetFontSize(7)
                .SetPaddings(3, 0, 0, 0);
        }
    }
}
