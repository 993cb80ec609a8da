/*
 * Builds a page header table, with two logos flanking three small heading lines, a centred title
 * and a grid of labelled details, and draws it at the top of PDF pages. The constructor stores the
 * texts and images, builds the table once with NewHeader, then measures it with GetHeight and
 * keeps the result in headerHeight. HandlePageEvent later draws that same table into the band from
 * NewRectangleForHeader, which hangs below the top margin and is headerHeight tall. NewHeader
 * picks one of two detail grids depending on whether Bank has text.
 */
using System;
using JALVIVIK.Infrastructure;
using iText.IO.Font;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Layout;
using iText.Layout.Properties;
using iText.Layout.Renderer;

namespace JALVIVIK.Controllers
{
    public class DefaultStartPageHandler : IStartPageHandler, IPageEventHandler
    {
        /// <summary>
        /// Used only to measure the header in GetHeight; page events draw on the document passed to
        /// HandlePageEvent.
        /// </summary>
        private readonly Document document;
        private readonly PdfFont headingFont;
        private readonly PdfFont contentFont;
        /// <summary>
        /// Relative widths of the header's five columns; they sum to 100, so on a 500-point band
        /// they become 60, 125, 130, 125 and 60 points.
        /// </summary>
        private readonly float[] headerColumns;
        /// <summary>
        /// Label, value, label, value widths for the detail grid, so each grid row holds two
        /// label-value pairs.
        /// </summary>
        private readonly float[] clientInfoColumns;
        /// <summary>
        /// Margins as given to the constructor; each is converted with Util.ToPoints wherever a
        /// coordinate is needed.
        /// </summary>
        private readonly float leftMargin;
        private readonly float topMargin;
        private readonly float rightMargin;
        private readonly float bottomMargin;
        /// <summary>
        /// Set once by the constructor after the header is built, and zero until then.
        /// </summary>
        private float headerHeight;
        /// <summary>
        /// Built once and added again on every page event.
        /// </summary>
        private Table header;
        private readonly Image image;
        private readonly Image watermark;
        private readonly string officeName;
        private readonly string ackNo;
        private string branch;
        private string email;
        private string bank;
        private readonly string website;
        private readonly string mobile;
        private readonly string rmName;

        private Image Image => image;
        private Image Watermark => watermark;
        private string OfficeName => officeName;
        private string AckNo => ackNo;

        private string Branch
        {
            get => branch;
            set => branch = value;
        }

        private string Email
        {
            get => email;
            set => email = value;
        }

        private string Bank
        {
            get => bank;
            set => bank = value;
        }

        private string Website => website;
        private string Mobile => mobile;
        private string RmName => rmName;

        /// <summary>
        /// Margins are in the page settings' centimetres. The eight texts fill the header's eight
        /// slots; the header is built and measured once, here.
        /// </summary>
        public DefaultStartPageHandler(Document document, float leftMargin, float topMargin, float rightMargin, float bottomMargin,
            byte[] logo1, byte[] logo2, string distrito, string unidadEducativa, string nivel, string grado, string area,
            string profesor, string idc, string titulo)
        {
            this.document = document;
            this.leftMargin = leftMargin;
            this.topMargin = topMargin;
            this.rightMargin = rightMargin;
            this.bottomMargin = bottomMargin;
            // Standard PDF fonts, so no font file has to be loaded or embedded.
            headingFont = PdfFontFactory.CreateFont(iText.IO.Font.Constants.StandardFonts.HELVETICA_BOLD);
            contentFont = PdfFontFactory.CreateFont(iText.IO.Font.Constants.StandardFonts.HELVETICA);
            headerColumns = new float[] { 12, 25, 26, 25, 12 };
            clientInfoColumns = new float[] { 15, 35, 15, 35 };
            // Both logos are decoded here, once, and the same Image objects are placed in the
            // header table.
            image = new Image(iText.IO.Image.ImageDataFactory.Create(logo1));
            watermark = new Image(iText.IO.Image.ImageDataFactory.Create(logo2));
            officeName = unidadEducativa;
            ackNo = idc;
            rmName = titulo;
            branch = distrito;
            website = nivel;
            email = profesor;
            mobile = grado;
            bank = area;
            // Order matters: the table must exist before it is measured. headerHeight is still
            // zero during GetHeight, which does not matter there because that call only uses the
            // band's width, not its bottom or height.
            header = NewHeader();
            headerHeight = GetHeight(header);
        }

        /// <summary>
        /// Returns the height measured in the constructor; the header is never rebuilt, so the
        /// value stays fixed.
        /// </summary>
        public float GetHeaderHeight()
        {
            return headerHeight;
        }

        public void HandlePageEvent(PdfPage page, PdfDocument pdfDocument, Document document)
        {
            // The canvas writes to a content stream placed before the page's existing streams, so
            // the header is painted first and later content in the same area draws over it.
            PdfCanvas pdfCanvas = new PdfCanvas(page.NewContentStreamBefore(), page.GetResources(), pdfDocument);
            Rectangle columns = NewRectangleForHeader(pdfDocument);
            // The Canvas is bound to the header band and closed straight after adding, which
            // completes the header's layout on this page.
            new Canvas(pdfCanvas, columns)
                .Add(header)
                .Close();
        }

        private float GetHeight(IElement element)
        {
            // Builds a detached renderer tree for the element and gives it a DocumentRenderer
            // parent, so it is laid out as it would be inside the document.
            var renderer = element.CreateRendererSubTree();
            renderer.SetParent(new DocumentRenderer(this.document));
            // Lays the element out on page 0, in an area as wide as the header band and as tall as
            // a legal-size page, just to measure it. The height is that of the first layout pass,
            // so content that would not fit on one legal page is not fully counted.
            float width = NewRectangleForHeader(this.document.GetPdfDocument()).GetWidth();
            return renderer.Layout(new LayoutContext(new LayoutArea(0, new Rectangle(0, 0, width, PageSize.LEGAL.GetHeight())))).GetOccupiedArea().GetBBox().GetHeight();
        }

        private Rectangle NewRectangleForHeader(PdfDocument pdfDocument)
        {
            // Left x coordinate of the band: the page's left edge plus the left margin in points.
            float x = pdfDocument.GetDefaultPageSize().GetX() + Util.ToPoints(this.leftMargin);
            // Bottom edge: page top minus the top margin in points, minus the header height. With
            // a page top of 842, a top margin of 28 points and a 100-point header, the band runs
            // from 714 up to 814.
            float bottom = (pdfDocument.GetDefaultPageSize().GetTop() - Util.ToPoints(this.topMargin)) - this.headerHeight;
            // Full page width less both side margins, so the header table, which uses all
            // available width, spans exactly the space between the margins.
            float width = pdfDocument.GetDefaultPageSize().GetWidth() - Util.ToPoints(this.leftMargin) - Util.ToPoints(this.rightMargin);
            float height = this.headerHeight;
            return new Rectangle(x, bottom, width, height);
        }

        private Table NewHeader()
        {
            // The five columns form three rows. Row one holds the left logo, three heading cells
            // and the right logo. Both logos span all three rows, so rows two and three each get
            // only the three middle columns, which the title cell and the detail grid fill.
            Table table = new Table(UnitValue.CreatePercentArray(this.headerColumns)).UseAllAvailableWidth();
            // ScaleToFit keeps each logo's proportions inside a 50 by 50 point box, so a 200 by
            // 100 image is drawn 50 by 25.
            this.Image.ScaleToFit(50f, 50f);
            this.Watermark.ScaleToFit(50f, 50f);
            _ = table.AddCell(new Cell(3, 1).Add(this.Image).SetHorizontalAlignment(HorizontalAlignment.LEFT).SetBorder(Border.NO_BORDER));

            var cell = new Cell(1, 1);
            // A fixed 6-point leading under a 7-point font keeps the three heading lines compact.
            _ = cell
                .Add(new Paragraph($"Private & Confidential{OfficeName}").SetFixedLeading(6f).SetTextAlignment(TextAlignment.CENTER))
                .SetBorder(Border.NO_BORDER)
                .SetFont(this.headingFont)
                .SetFontSize(7f);
            _ = table.AddCell(cell);

            cell = new Cell(1, 1);
            _ = cell
                .Add(new Paragraph($"Doc No.: {DateTime.Now.Year}").SetFixedLeading(6f).SetTextAlignment(TextAlignment.CENTER))
                .SetBorder(Border.NO_BORDER)
                .SetFont(this.headingFont)
                .SetFontSize(7f);
            _ = table.AddCell(cell);

            cell = new Cell(1, 1);
            _ = cell
                .Add(new Paragraph($"Ack. No.: {AckNo}").SetFixedLeading(6f).SetTextAlignment(TextAlignment.CENTER))
                .SetBorder(Border.NO_BORDER)
                .SetFont(this.headingFont)
                .SetFontSize(7f);
            _ = table.AddCell(cell);

            // Closes the first row; this right-hand logo cell also spans three rows.
            cell = new Cell(3, 1);
            _ = cell
                .Add(this.Watermark)
                .SetHorizontalAlignment(HorizontalAlignment.RIGHT)
                .SetBorder(Border.NO_BORDER);
            _ = table.AddCell(cell);

            // Title row across the three middle columns; the 10-point top padding separates it
            // from the headings above.
            cell = new Cell(1, 3);
            _ = cell.Add(new Paragraph(this.RmName).SetFixedLeading(10f).SetTextAlignment(TextAlignment.CENTER))
                .SetFont(this.headingFont).SetFontSize(12f).SetBorder(Border.NO_BORDER).SetPaddingTop(10f);
            _ = table.AddCell(cell);

            Table nestedTable;
            // A null or empty Bank selects the grid without a bank entry. Otherwise the bank grid
            // is used, which shows BANK in place of MOBILE.
            if (!string.IsNullOrEmpty(Bank))
            {
                nestedTable = CreateBankBranchTable();
            }
            else
            {
                nestedTable = CreateOnlyBranchTable();
            }

            cell = new Cell(1, 3);
            _ = cell.Add(nestedTable)
                .SetBorder(Border.NO_BORDER);
            _ = table.AddCell(cell);

            return table;
        }

        /// <summary>
        /// Eight cells in four columns make two rows: BRANCH and WEBSITE, then EMAIL and MOBILE.
        /// Labels are bold, right-aligned and unpadded. Values use the regular font with 2 points
        /// of left padding, which keeps them just clear of their label.
        /// </summary>
        private Table CreateOnlyBranchTable()
        {
            Table table = new Table(UnitValue.CreatePercentArray(this.clientInfoColumns)).UseAllAvailableWidth();
            var cell = new Cell();
            _ = cell.Add(new Paragraph("BRANCH").SetFixedLeading(8f).SetTextAlignment(TextAlignment.RIGHT))
                .SetFont(this.headingFont).SetFontSize(7f).SetBorder(Border.NO_BORDER).SetPadding(0f);
            _ = table.AddCell(cell);

            cell = new Cell();
            _ = cell.Add(new Paragraph(Branch).SetFixedLeading(8f))
                .SetFont(this.contentFont).SetFontSize(7f).SetBorder(Border.NO_BORDER)
                .SetPaddings(0f, 0f, 0f, 2f);
            _ = table.AddCell(cell);

            cell = new Cell();
            _ = cell.Add(new Paragraph("WEBSITE").SetFixedLeading(8f).SetTextAlignment(TextAlignment.RIGHT))
                .SetFont(this.headingFont).SetFontSize(7f).SetBorder(Border.NO_BORDER).SetPadding(0f);
            _ = table.AddCell(cell);

            cell = new Cell();
            _ = cell.Add(new Paragraph(Website).SetFixedLeading(8f))
                .SetFont(this.contentFont).SetFontSize(7f).SetBorder(Border.NO_BORDER)
                .SetPaddings(0f, 0f, 0f, 2f);
            _ = table.AddCell(cell);

            cell = new Cell();
            _ = cell.Add(new Paragraph("EMAIL").SetFixedLeading(8f).SetTextAlignment(TextAlignment.RIGHT))
                .SetFont(this.headingFont).SetFontSize(7f).SetBorder(Border.NO_BORDER).SetPadding(0f);
            _ = table.AddCell(cell);

            cell = new Cell();
            _ = cell.Add(new Paragraph(Email).SetFixedLeading(8f))
                .SetFont(this.contentFont).SetFontSize(7f).SetBorder(Border.NO_BORDER)
                .SetPaddings(0f, 0f, 0f, 2f);
            _ = table.AddCell(cell);

            cell = new Cell();
            _ = cell.Add(new Paragraph("MOBILE").SetFixedLeading(8f).SetTextAlignment(TextAlignment.RIGHT))
                .SetFont(this.headingFont).SetFontSize(7f).SetBorder(Border.NO_BORDER).SetPadding(0f);
            _ = table.AddCell(cell);

            cell = new Cell();
            _ = cell.Add(new Paragraph(Mobile).SetFixedLeading(8f))
                .SetFont(this.contentFont).SetFontSize(7f).SetBorder(Border.NO_BORDER)
                .SetPaddings(0f, 0f, 0f, 2f);
            _ = table.AddCell(cell);
            return table;
        }

        /// <summary>
        /// Same layout as CreateOnlyBranchTable, but the rows are BRANCH and BANK, then EMAIL and
        /// WEBSITE, and the mobile number does not appear.
        /// </summary>
        private Table CreateBankBranchTable()
        {
            Table table = new Table(UnitValue.CreatePercentArray(this.clientInfoColumns)).UseAllAvailableWidth();
            var cell = new Cell();
            _ = cell.Add(new Paragraph("BRANCH").SetFixedLeading(8f).SetTextAlignment(TextAlignment.RIGHT))
                .SetFont(this.headingFont).SetFontSize(7f).SetBorder(Border.NO_BORDER).SetPadding(0f);
            _ = table.AddCell(cell);

            cell = new Cell();
            _ = cell.Add(new Paragraph(Branch).SetFixedLeading(8f))
                .SetFont(this.contentFont).SetFontSize(7f).SetBorder(Border.NO_BORDER)
                .SetPaddings(0f, 0f, 0f, 2f);
            _ = table.AddCell(cell);

            cell = new Cell();
            _ = cell.Add(new Paragraph("BANK").SetFixedLeading(8f).SetTextAlignment(TextAlignment.RIGHT))
                .SetFont(this.headingFont).SetFontSize(7f).SetBorder(Border.NO_BORDER).SetPadding(0f);
            _ = table.AddCell(cell);

            cell = new Cell();
            _ = cell.Add(new Paragraph(Bank).SetFixedLeading(8f))
                .SetFont(this.contentFont).SetFontSize(7f).SetBorder(Border.NO_BORDER)
                .SetPaddings(0f, 0f, 0f, 2f);
            _ = table.AddCell(cell);

            cell = new Cell();
            _ = cell.Add(new Paragraph("EMAIL").SetFixedLeading(8f).SetTextAlignment(TextAlignment.RIGHT))
                .SetFont(this.headingFont).SetFontSize(7f).SetBorder(Border.NO_BORDER).SetPadding(0f);
            _ = table.AddCell(cell);

            cell = new Cell();
            _ = cell.Add(new Paragraph(Email).SetFixedLeading(8f))
                .SetFont(this.contentFont).SetFontSize(7f).SetBorder(Border.NO_BORDER)
                .SetPaddings(0f, 0f, 0f, 2f);
            _ = table.AddCell(cell);

            cell = new Cell();
            _ = cell.Add(new Paragraph("WEBSITE").SetFixedLeading(8f).SetTextAlignment(TextAlignment.RIGHT))
                .SetFont(this.headingFont).SetFontSize(7f).SetBorder(Border.NO_BORDER).SetPadding(0f);
            _ = table.AddCell(cell);

            cell = new Cell();
            _ = cell.Add(new Paragraph(Website).SetFixedLeading(8f))
                .SetFont(this.contentFont).SetFontSize(7f).SetBorder(Border.NO_BORDER)
                .SetPaddings(0f, 0f, 0f, 2f);
            _ = table.AddCell(cell);
            return table;
        }
    }
}
