using iText.IO.Font.Constants;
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
    /// <summary>
    /// Draws the same centred footer paragraph inside the margins at the bottom of each page. The
    /// footer height is fixed at construction so that page layout can reserve room for it.
    /// </summary>
    public class DefaultEndPageHandler : IEndPageHandler, IPageEventHandler
    {
        /// <summary>The font for the page end.</summary>
        private readonly PdfFont fontBlackInEndPage = PdfFontFactory.CreateRegisteredFont(StandardFontFamilies.HELVETICA, string.Empty, PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, FontStyles.BOLD);

        /// <summary>The current document.</summary>
        private readonly Document document;

        /// <summary>
        /// The left margin for the page.
        /// </summary>
        private readonly float marginLeft;

        /// <summary>
        /// The top margin for the page.
        /// </summary>
        private readonly float marginTop;

        /// <summary>
        /// The right margin for the page.
        /// </summary>
        private readonly float marginRight;

        /// <summary>
        /// The bottom margin for the page.
        /// </summary>
        private readonly float marginBottom;

        /// <summary>
        /// The height of the page end.
        /// </summary>
        private float heightOfEndPage;

        /// <summary>
        /// The paragraph of the page end.
        /// </summary>
        private Paragraph pageEnd;

        /// <summary>
        /// Contenido del footer.
        /// </summary>
        private readonly string textFooter;

        /// <summary>
        /// Gets the text for the end of every page..
        /// </summary>
        /// <returns></returns>
        private string GetEndPageText()
        {
            return textFooter;
        }

        /// <summary>
        /// Gets the height of the footer.
        /// </summary>
        /// <returns></returns>
        public float GetFooterHeight()
        {
            return heightOfEndPage;
        }

        /// <summary>
        /// Handles the page event.
        /// </summary>
        /// <param name="page">The page.</param>
        /// <param name="pdfDocument">The current PDF document.</param>
        /// <param name="document">The current document.</param>
        public void HandlePageEvent(PdfPage page, PdfDocument pdfDocument, Document document)
        {
            // Draws on a content stream placed before the page's existing content, so the footer
            // is painted underneath anything already on the page.
            PdfCanvas pdfCanvasInEndPage = new PdfCanvas(page.NewContentStreamBefore(), page.GetResources(), pdfDocument);

            // Determinar la posición y tamaño del canvas
            Rectangle endPageRectangle = CreateEndPageRectangle(pdfDocument);

            Canvas canvasInEndPage = new Canvas(pdfCanvasInEndPage, endPageRectangle);

            // Agregar el párrafo itemizado al canvas
            canvasInEndPage.Add(this.pageEnd);

            // Closing the canvas finishes the drawing onto this page's content stream.
            canvasInEndPage.Close();
        }

        /// <summary>
        /// Creates the end page rectangle.
        /// </summary>
        /// <param name="pdfDocument">The current PDF document.</param>
        /// <returns></returns>
        private Rectangle CreateEndPageRectangle(PdfDocument pdfDocument)
        {
            // The rectangle's bottom edge sits on the bottom margin and extends upward by the
            // measured footer height. The margins go through ToPoints before being added to the
            // page coordinates.
            float bottom = pdfDocument.GetDefaultPageSize().GetBottom() + JALVIVIK.Infrastructure.Util.ToPoints(this.marginBottom);

            float x = pdfDocument.GetDefaultPageSize().GetX() + JALVIVIK.Infrastructure.Util.ToPoints(this.marginLeft);

            // The footer spans the space between the left and right margins. For example, a
            // 612-point page with 36-point margins after conversion gives 540 points.
            float width = pdfDocument.GetDefaultPageSize().GetWidth() - JALVIVIK.Infrastructure.Util.ToPoints(this.marginLeft) - JALVIVIK.Infrastructure.Util.ToPoints(this.marginRight);

            float height = this.heightOfEndPage;

            return new Rectangle(x, bottom, width, height);
        }

        /// <summary>
        /// Gets the height of the given element.
        /// </summary>
        /// <param name="element">The element for evaluation to determinate the height.</param>
        /// <returns></returns>
        private float GetElementHeight(IElement element)
        {
            //Create element renderer in a tree
            IRenderer wrapRenderer = element.CreateRendererSubTree();
            // The renderer is given a document renderer as its parent so that layout can resolve
            // properties inherited from the document.
            wrapRenderer.SetParent(new DocumentRenderer(this.document));

            //Calculate its height after layout.
            float width = CreateEndPageRectangle(this.document.GetPdfDocument()).GetWidth();
            float elementHeight = wrapRenderer.Layout(new LayoutContext(new LayoutArea(0, new Rectangle(0, 0, width, PageSize.LEGAL.GetHeight())))).GetOccupiedArea().GetBBox().GetHeight();

            return elementHeight;
        }

        /// <summary>
        /// Calculates the end page.
        /// </summary>
        /// <returns></returns>
        private Paragraph CalculateEndPage()
        {
            Paragraph pageEnd = new Paragraph(this.GetEndPageText()).SetTextAlignment(TextAlignment.CENTER);

            // Uses 7-point bold text with padding only on top. Changing the size or padding
            // changes the height measured in the constructor.
            pageEnd.SetFont(this.fontBlackInEndPage).SetFontSize(7f).SetPaddings(3F, 0F, 0F, 0F);

            return pageEnd;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultEndPageHandler"/> class.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="marginLeft">The left margin for the page.</param>
        /// <param name="marginTop">The top margin for the page.</param>
        /// <param name="marginRight">The right margin for the page.</param>
        /// <param name="marginBottom">The bottom margin for the page.</param>
        /// <param name="piePagina">Contenido del footer.</param>
        public DefaultEndPageHandler(Document document, float marginLeft, float marginTop, float marginRight, float marginBottom, string piePagina)
        {
            this.document = document;
            this.marginLeft = marginLeft;
            this.marginTop = marginTop;
            this.marginRight = marginRight;
            this.marginBottom = marginBottom;
            textFooter = piePagina;
            pageEnd = this.CalculateEndPage();
            // The paragraph must be built before this line, because its height is measured here
            // once and reused for every page's footer rectangle.
            this.heightOfEndPage = this.GetElementHeight(this.pageEnd);
        }
    }
}
