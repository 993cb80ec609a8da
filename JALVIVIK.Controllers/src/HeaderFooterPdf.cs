/*
 * Draws a running header and footer on each PDF page as an iText page event handler. Recompose
 * stores the file name, test date and test address, rebuilds the header table from them, and
 * measures its height by laying it out off-page. HandleEvent then paints that same table and the
 * footer paragraph into rectangles worked out from the page margins. Recompose must run before the
 * first page event, because HandleEvent uses whatever firstHeader and headerTableHeight hold at
 * that moment. Which detail block the header shows depends on whether a test address was given.
 */
using iText.IO.Font;
using iText.IO.Font.Constants;
using iText.IO.Image;
using iText.Kernel.Events;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;
using JALVIVIK.Infrastructure;
using JALVIVIK.Models.Models;
using System;
using iText.Kernel.Font;
using Document = iText.Layout.Document;

namespace JALVIVIK.Controllers
{
    class HeaderFooterPdf : IEventHandler
    {
        private readonly Margins pgMargins;
        private readonly Document _doc;
        private readonly PdfFont boldFont;
        private readonly PdfFont regularFont;
        private readonly float[] firstHeaderTableWidths;
        /// <summary>
        /// Percent widths for the label column and the value column of the nested detail table, so
        /// every label takes 30% of the header width.
        /// </summary>
        private readonly float[] secondHeaderTableWidths = {30, 70};
        /// <summary>
        /// Measured header height plus 5 points. It sizes the header rectangle on every page and is
        /// what GetHeaderHeight returns; it stays 0 until Recompose has run.
        /// </summary>
        private float headerTableHeight;
        private float _footerTableHeight;
        /// <summary>
        /// Built once per Recompose and added unchanged to every page, so all pages show the same
        /// file, date and address until the next Recompose.
        /// </summary>
        private Table firstHeader;
        private Paragraph defaultFooter;
        private readonly Image _leftImage;
        private readonly Image _rightImage;
        private readonly string _reporterName;
        private readonly string _satisfactoryStandardText;
        /// <summary>
        /// These three values are the only per-report data that can change after construction;
        /// Recompose overwrites them together before rebuilding the header.
        /// </summary>
        private string _srcName;
        private string _testDate;
        private string _testIp;
        private readonly string _fileType;
        private readonly string _titleDes;
        private readonly string _fileTypeDes;
        private readonly string _subTitleDes;

        /// <summary>
        /// Level, grade and area are the three values Recompose changes per sheet; the other texts
        /// stay for the whole document. The footer is built and measured once.
        /// </summary>
        public HeaderFooterPdf(Document doc, Margins margins, byte[] logo1, byte[] logo2, string distrito, string unidadEducativa,
            string titulo, string piePagina, string profesor, string idc, string nivel, string grado, string area)
        {
            _doc = doc;
            pgMargins = margins;
            boldFont = PdfFontFactory.CreateFont(StandardFonts.HELVETICA_BOLD);
            regularFont = PdfFontFactory.CreateFont(StandardFonts.HELVETICA);
            firstHeaderTableWidths = new float[] { 12, 25, 26, 25, 12 };
            _leftImage = new Image(ImageDataFactory.Create(logo1));
            _rightImage = new Image(ImageDataFactory.Create(logo2));
            _reporterName = unidadEducativa;
            _satisfactoryStandardText = distrito;
            _titleDes = titulo;
            _fileType = piePagina;
            _fileTypeDes = profesor;
            _subTitleDes = idc;
            defaultFooter = createDefaultFooter();
            _footerTableHeight = getElementHeight(defaultFooter);
            Recompose(nivel, grado, area);
        }

        private iText.Layout.Element.Image getLeftImage()
        {
            return _leftImage;
        }

        private iText.Layout.Element.Image getRightImage()
        {
            return _rightImage;
        }

        private string getreporterName()
        {
            return _reporterName;
        }

        private string getsatisfactoryStandardText()
        {
            return _satisfactoryStandardText;
        }

        private string getSrcName()
        {
            return _srcName;
        }

        private void setSrcName(string value)
        {
            _srcName = value;
        }

        private string getTestDate()
        {
            return _testDate;
        }

        private void setTestDate(string value)
        {
            _testDate = value;
        }

        private string getTestIp()
        {
            return _testIp;
        }

        private void setTestIp(string value)
        {
            _testIp = value;
        }

        private string getfileType()
        {
            return _fileType;
        }

        private string getTitleDes()
        {
            return _titleDes;
        }

        private string getfileTypeDes()
        {
            return _fileTypeDes;
        }

        private string getSubTitleDes()
        {
            return _subTitleDes;
        }

        /// <summary>
        /// The three setters must run before CreateFirstHeaderTable, because the table reads the
        /// values through the getters and chooses its layout from the test address. The height must
        /// be measured after the rebuild, or the header rectangle keeps the size of the previous
        /// header.
        /// </summary>
        public void Recompose(string srcName, string testDate, string testIp)
        {
            setSrcName(srcName);
            setTestDate(testDate);
            setTestIp(testIp);

            firstHeader = CreateFirstHeaderTable();
            // The extra 5 points leave a small gap. For example, a table that lays out to 90
            // points gives a header height of 95.
            headerTableHeight = getElementHeight(firstHeader) + 5;
        }

        /// <summary>
        /// Measures an element without drawing it: iText lays the element out on a detached
        /// renderer tree and reports the height it occupied.
        /// </summary>
        private float getElementHeight(IElement element)
        {
            var renderer = element.CreateRendererSubTree();
            // The renderer needs a document parent so that it can resolve inherited properties
            // such as fonts from _doc during layout.
            renderer.SetParent(new iText.Layout.Renderer.DocumentRenderer(_doc));
            // Lays out on page 0 into an area as wide as the header rectangle and as tall as a
            // LEGAL page. Content taller than that area would be
            // cut off in the measurement, so the result never exceeds the LEGAL height.
            float width = GetHeaderTableArea(_doc.GetPdfDocument()).GetWidth();
            var area = renderer.Layout(new iText.Layout.Layout.LayoutContext(new iText.Layout.Layout.LayoutArea(0, new Rectangle(0, 0, width, PageSize.LEGAL.GetHeight())))).GetOccupiedArea();
            return area.GetBBox().GetHeight();
        }

        public void HandleEvent(Event currentEvent)
        {
            PdfDocumentEvent pdfEvent = (PdfDocumentEvent)currentEvent;
            PdfDocument pdfDocument = pdfEvent.GetDocument();
            PdfPage page = pdfEvent.GetPage();
            // Writing to a new content stream placed before the page's own content draws the
            // header and footer underneath the body, so body content overlaps them rather than
            // being covered.
            PdfCanvas pdfCanvas = new PdfCanvas(page.NewContentStreamBefore(), page.GetResources(), pdfDocument);
            Rectangle footerRect = GetHeaderTableArea(pdfDocument);
            // The same firstHeader instance is added on each page event; Close flushes this page's
            // drawing.
            new Canvas(pdfCanvas, footerRect)
                .Add(firstHeader)
                .Close();
            Rectangle footer2Area = GetFooterTableArea(pdfEvent);
            
            new Canvas(pdfCanvas, footer2Area)
                .Add(defaultFooter)
                .Close();
        }
        /// <summary>
        /// Rectangle whose top edge sits at the top margin and which extends headerTableHeight
        /// downward. For example, with a 792-point page, a top margin that converts to 36 points
        /// and a height of 95, y is 661 and the top is at 756.
        /// </summary>
        private Rectangle GetHeaderTableArea(PdfDocument pdfDocument)
        {
            float x = pdfDocument.GetDefaultPageSize().GetX() + Util.ToPoints(pgMargins.Left);
            float yTop = pdfDocument.GetDefaultPageSize().GetTop() - Util.ToPoints(pgMargins.Top) - headerTableHeight;
            // Width is the default page width minus both side margins, so the header spans exactly
            // the text column.
            float width = pdfDocument.GetDefaultPageSize().GetWidth() - Util.ToPoints(pgMargins.Right) - Util.ToPoints(pgMargins.Left);
            float height = headerTableHeight;
            return new Rectangle(x, yTop, width, height);
        }

        private Table CreateFirstHeaderTable()
        {
            Cell cell;

            // UseAllAvailableWidth makes the percent columns share the full width of the header
            // rectangle.
            Table table = new Table(UnitValue.CreatePercentArray(firstHeaderTableWidths)).UseAllAvailableWidth();
            // ScaleToFit changes the shared image objects themselves, so each rebuild reuses the
            // same images, capped at 50 by 50 points with their aspect ratio kept.
            getLeftImage().ScaleToFit(50, 50);
            getRightImage().ScaleToFit(50, 50);

            // The logo cells span three rows so the images sit beside the three stacked text
            // lines. iText places each cell in the next free slot, so these spans must fit the
            // column count set by firstHeaderTableWidths.
            Cell cell00 = new Cell(3, 1);
            cell00.Add(getLeftImage()).SetHorizontalAlignment(HorizontalAlignment.LEFT);
            cell00.SetBorder(Border.NO_BORDER);

            table.AddCell(cell00);


            Cell cell01 = new Cell(1, 1);
            cell01.Add(new Paragraph("Prepared By: " + getreporterName()).SetFixedLeading(6).SetTextAlignment(TextAlignment.CENTER));
            cell01.SetBorder(Border.NO_BORDER).SetFont(boldFont).SetFontSize(7);
            table.AddCell(cell01);

            Cell cell02 = new Cell(1, 1);
            // The year comes from the clock when Recompose runs, not when each page is drawn.
            cell02.Add(new Paragraph($"Report Generated on {DateTime.Now.Year}").SetFixedLeading(6)
                .SetTextAlignment(TextAlignment.CENTER));
            cell02.SetBorder(Border.NO_BORDER).SetFont(boldFont).SetFontSize(7);
            table.AddCell(cell02);

            Cell cell03 = new Cell(1, 1);
            cell03.Add(new Paragraph("Satisfactory Standard: " + getsatisfactoryStandardText()).SetFixedLeading(6).SetTextAlignment(TextAlignment.CENTER));
            cell03.SetBorder(Border.NO_BORDER).SetFont(boldFont).SetFontSize(7);
            table.AddCell(cell03);

            Cell cell04 = new Cell(3, 1);
            cell04.Add(getRightImage()).SetHorizontalAlignment(HorizontalAlignment.RIGHT);
            cell04.SetBorder(Border.NO_BORDER);
            table.AddCell(cell04);


            /* Document title */
            cell = new Cell(1, 3);
            cell.Add(new Paragraph(getTitleDes()).SetFixedLeading(10).SetTextAlignment(TextAlignment.CENTER));
            // The extra 10 points of top padding separate the title from the logo rows above it.
            cell.SetBorder(Border.NO_BORDER).SetFont(boldFont).SetFontSize(12).SetPaddingTop(10);
            table.AddCell(cell);

            /* Second table as a cell */
            Table tableTest = string.IsNullOrEmpty(getTestIp()) ?
                CreateSecondHeaderTableTwo() :
                CreateSecondHeaderTableSingle();

            /* Add the second table in a cell with colspan 3 */
            cell = new Cell(1, 3);
            // The test address picks the detail block. A null or empty address gives the variant
            // with file name, type, date and description; any other value gives the variant with
            // file name, IPv6 address, date and type.
            cell.Add(tableTest);
            cell.SetBorder(Border.NO_BORDER);
            table.AddCell(cell);

            return table;
        }

        /// <summary>
        /// Builds the detail block used when a test address is present: four rows of label and
        /// value, with bold right-aligned labels and regular-weight values.
        /// </summary>
        private Table CreateSecondHeaderTableSingle()
        {
            Cell cell;
            Table nestedTable = new Table(UnitValue.CreatePercentArray(secondHeaderTableWidths)).UseAllAvailableWidth();

            cell = new Cell();
            cell.Add(new Paragraph("File Name:").SetFixedLeading(8).SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(boldFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPadding(0);
            nestedTable.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph(getSrcName()).SetFixedLeading(8));
            // Two points of left padding keep the value from touching its right-aligned label; all
            // other padding is zeroed so the rows stay tight at 8-point leading.
            cell.SetFont(regularFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPaddings(0, 0, 0, 2);
            nestedTable.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph("Test IPv6:").SetFixedLeading(8).SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(boldFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPadding(0);
            nestedTable.AddCell(cell);

            cell = new Cell();
            // In this variant the address is known to be non-empty, because the caller chose it
            // only for that case.
            cell.Add(new Paragraph(getTestIp()).SetFixedLeading(8));
            cell.SetFont(regularFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPaddings(0, 0, 0, 2);
            nestedTable.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph("Test Date:").SetFixedLeading(8).SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(boldFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPadding(0);
            nestedTable.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph(getTestDate()).SetFixedLeading(8));
            cell.SetFont(regularFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPaddings(0, 0, 0, 2);
            nestedTable.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph("Test Type:").SetFixedLeading(8).SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(boldFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPadding(0);
            nestedTable.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph(getfileTypeDes()).SetFixedLeading(8));
            cell.SetFont(regularFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPaddings(0, 0, 0, 2);
            nestedTable.AddCell(cell);


            return nestedTable;
        }

        /// <summary>
        /// Builds the detail block used when no test address is given. It has the same 30/70 layout
        /// as the other variant but shows the description row instead of the address, and puts the
        /// test type before the date.
        /// </summary>
        private Table CreateSecondHeaderTableTwo()
        {
            Cell cell;
            Table nestedTable = new Table(UnitValue.CreatePercentArray(secondHeaderTableWidths)).UseAllAvailableWidth();

            cell = new Cell();
            cell.Add(new Paragraph("File Name:").SetFixedLeading(8).SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(boldFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPadding(0);
            nestedTable.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph(getSrcName()).SetFixedLeading(8));
            cell.SetFont(regularFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPaddings(0, 0, 0, 2);
            nestedTable.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph("Test Type:").SetFixedLeading(8).SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(boldFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPadding(0);
            nestedTable.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph(getfileTypeDes()).SetFixedLeading(8));
            cell.SetFont(regularFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPaddings(0, 0, 0, 2);
            nestedTable.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph("Test Date:").SetFixedLeading(8).SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(boldFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPadding(0);
            nestedTable.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph(getTestDate()).SetFixedLeading(8));
            cell.SetFont(regularFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPaddings(0, 0, 0, 2);
            nestedTable.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph("Description:").SetFixedLeading(8).SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(boldFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPadding(0);
            nestedTable.AddCell(cell);

            cell = new Cell();

            // The description text is the same for every page and every Recompose, because it is
            // read from a readonly field.
            cell.Add(new Paragraph(getSubTitleDes()).SetFixedLeading(8));
            cell.SetFont(regularFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPaddings(0, 0, 0, 2);
            nestedTable.AddCell(cell);


            return nestedTable;
        }

        /// <summary>
        /// Rectangle anchored at the bottom margin and extending _footerTableHeight upward, inside
        /// the same left and right margins as the header.
        /// </summary>
        private Rectangle GetFooterTableArea(PdfDocumentEvent pdfEvent)
        {
            PdfDocument pdfDocument = pdfEvent.GetDocument();
            PdfPage page = pdfEvent.GetPage();

            float x = pdfDocument.GetDefaultPageSize().GetX() + Util.ToPoints(pgMargins.Left);
            float y = pdfDocument.GetDefaultPageSize().GetBottom() + Util.ToPoints(pgMargins.Bottom);
            // Width is taken from the current page's size, while x comes from the default page
            // size, so both match only when the page keeps the default size.
            float width = page.GetPageSize().GetWidth() - Util.ToPoints(pgMargins.Right) - Util.ToPoints(pgMargins.Left);
            float height = _footerTableHeight;

            return new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// Builds a single centred bold line from the file type text, with 3 points of top padding
        /// above it.
        /// </summary>
        private Paragraph createDefaultFooter()
        {
            return new Paragraph(getfileType())
                .SetTextAlignment(TextAlignment.CENTER).SetFont(boldFont).SetFontSize(7).SetPaddings(3, 0, 0, 0);
        }

        /// <summary>
        /// Returns the header height measured by the last Recompose, including the 5-point gap, or
        /// 0 if Recompose has not run yet.
        /// </summary>
        public float GetHeaderHeight()
        {
            return headerTableHeight;
        }

        /// <summary>
        /// Returns the height used for the footer rectangle in GetFooterTableArea.
        /// </summary>
        public float GetFooterHeight()
        {
            return _footerTableHeight;
        }
    }
}
