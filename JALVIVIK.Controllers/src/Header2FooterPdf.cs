/*
 * Draws the same header and footer on PDF pages through iText's event mechanism. The constructor
 * builds a header table and a footer paragraph once, then lays each out off-page to measure its
 * height. The header holds two logos flanking six centred text lines, with a label/value info grid
 * beneath. On each page event, HandleEvent draws those two prebuilt elements into rectangles
 * inside the margins: the header just below the top margin, the footer just above the bottom
 * margin. The measured heights are exposed through GetHeaderHeight and GetFooterHeight, but the
 * handler never changes the document's margins, so body text stays clear of these areas only if
 * the caller reserves that space.
 */
using System;
using JALVIVIK.Models.Models;
using iText.IO.Image;
using iText.Kernel.Events;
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
    /// <summary>
    /// Implements IEventHandler so it can be registered with a PdfDocument; it keeps no per-page
    /// state, so one instance serves every page.
    /// </summary>
    internal class Header2FooterPdf : IEventHandler
    {
        /// <summary>
        /// Every margin value is passed through Util.ToPoints wherever it enters an area
        /// calculation.
        /// </summary>
        private readonly Margins margins;
        private readonly Document document;
        private readonly PdfFont titleFont;
        private readonly PdfFont textFont;
        /// <summary>
        /// Relative widths that UnitValue.CreatePercentArray turns into percentages: 15 for each
        /// logo column at the sides and 70 for the text column.
        /// </summary>
        private readonly float[] headerColumns;
        /// <summary>
        /// Two label/value pairs per info row: label 20, value 30, label 20, value 30.
        /// </summary>
        private readonly float[] infoColumns;
        /// <summary>
        /// Set once in the constructor from MeasureHeight; GetHeaderArea reads it, so it must hold
        /// the measured value before any page event.
        /// </summary>
        private float headerHeight;
        private float footerHeight;
        /// <summary>
        /// Built once and added to a fresh Canvas on every page, so each page shows identical
        /// header content.
        /// </summary>
        private Table headerTable;
        private Paragraph footerParagraph;
        /// <summary>
        /// Scaled in place by BuildHeader; the getters return these same instances.
        /// </summary>
        private readonly Image leftLogo;
        private readonly Image rightLogo;
        /// <summary>
        /// The field names differ from the constructor arguments that fill them; the constructor
        /// assignments give the mapping, e.g. cnpj holds codigoSie.
        /// </summary>
        private readonly string stateRegistration;
        private readonly string headerCaption;
        private readonly string cnpj;
        private readonly string clientName;
        private readonly string issueTime;
        private readonly string productionDate;
        private readonly string userName;
        private readonly string validationKey;
        private readonly string validUntil;
        private readonly string reportTitle;
        private readonly string footerText;
        /// <summary>
        /// The eleven texts fill the header's and footer's eleven slots; both are built and
        /// measured once, here.
        /// </summary>
        public Header2FooterPdf(Document document, Margins margins, byte[] logo1, byte[] logo2, string distrito, string unidadEducativa,
            string codigoSie, string titulo, string piePagina, string profesor, string idc, string nivel, string grado, string campo, string area)
        {
            this.document = document;
            this.margins = margins;
            // titleFont is the bold face used for labels, the caption, the report title and the
            // footer; textFont is used for values and the plain header lines.
            titleFont = PdfFontFactory.CreateFont(iText.IO.Font.Constants.StandardFonts.HELVETICA_BOLD);
            textFont = PdfFontFactory.CreateFont(iText.IO.Font.Constants.StandardFonts.HELVETICA);
            headerColumns = new float[] { 15, 70, 15 };
            infoColumns = new float[] { 20, 30, 20, 30 };
            // ImageDataFactory.Create parses the byte arrays here, so unrecognised image data
            // fails during construction rather than during a page event.
            leftLogo = new Image(ImageDataFactory.Create(logo1));
            rightLogo = new Image(ImageDataFactory.Create(logo2));
            stateRegistration = distrito;
            headerCaption = unidadEducativa;
            cnpj = codigoSie;
            reportTitle = titulo;
            footerText = piePagina;
            clientName = profesor;
            validationKey = idc;
            productionDate = nivel;
            issueTime = grado;
            userName = campo;
            validUntil = area;
            // Order matters: each element is built before it is measured. MeasureHeight calls
            // GetHeaderArea only for its width, which does not depend on headerHeight, so it works
            // while headerHeight is still 0.
            headerTable = BuildHeader();
            headerHeight = MeasureHeight(headerTable);
            footerParagraph = BuildFooter();
            footerHeight = MeasureHeight(footerParagraph);
        }

        /// <summary>
        /// Plain accessors used by the build methods; the image accessors return the stored
        /// instances.
        /// </summary>
        private Image GetLeftLogo() { return leftLogo; }
        private Image GetRightLogo() { return rightLogo; }
        private string GetStateRegistration() { return stateRegistration; }
        private string GetHeaderCaption() { return headerCaption; }
        private string GetCnpj() { return cnpj; }
        private string GetClientName() { return clientName; }
        private string GetIssueTime() { return issueTime; }
        private string GetProductionDate() { return productionDate; }
        private string GetUserName() { return userName; }
        private string GetValidationKey() { return validationKey; }
        private string GetValidUntil() { return validUntil; }
        private string GetReportTitle() { return reportTitle; }
        private string GetFooterText() { return footerText; }
        /// <summary>
        /// Lays the element out alone to learn how tall it will be, so that space can be reserved
        /// for it before any page is drawn. The renderer is given a document renderer as parent so
        /// it inherits the document's fonts and properties; without it the measured height may not
        /// match what is drawn. The layout area is as wide as the header and footer rectangles and
        /// as tall as a legal-size page, so text wraps at the width it is drawn at.
        /// </summary>
        private float MeasureHeight(IElement element)
        {
            IRenderer renderer = element.CreateRendererSubTree();
            // The footer is measured at this header width too, which matches the footer area only
            // when the current page is as wide as the default page size.
            float width = GetHeaderArea(document.GetPdfDocument()).GetWidth();
            float height = renderer
                .SetParent(new DocumentRenderer(document))
                .Layout(new LayoutContext(new LayoutArea(0, new Rectangle(0, 0, width, PageSize.LEGAL.GetHeight()))))
                .GetOccupiedArea()
                .GetBBox()
                .GetHeight();
            return height;
        }
        public void HandleEvent(Event currentEvent)
        {
            // The cast throws InvalidCastException unless the handler is registered for a
            // PdfDocumentEvent type, such as page start or end.
            PdfDocumentEvent documentEvent = (PdfDocumentEvent)currentEvent;
            PdfDocument pdf = documentEvent.GetDocument();
            PdfPage page = documentEvent.GetPage();
            // NewContentStreamBefore places these drawings in a stream ahead of the page's own
            // content, so body content is painted over the header and footer rather than under
            // them.
            PdfCanvas pdfCanvas = new PdfCanvas(page.NewContentStreamBefore(),page.GetResources(),pdf);
            Rectangle headerArea = this.GetHeaderArea(pdf);
            new Canvas(pdfCanvas, headerArea)
                .Add(this.headerTable)
                .Close();
            Rectangle footerArea = this.GetFooterArea(documentEvent);
            new Canvas(pdfCanvas, footerArea)
                .Add(this.footerParagraph)
                .Close();
        }

        private Rectangle GetHeaderArea(PdfDocument pdf)
        {
            float x = pdf.GetDefaultPageSize().GetX() + JALVIVIK.Infrastructure.Util.ToPoints(this.margins.Left);
            // The bottom edge is placed headerHeight below the top margin so the top edge touches
            // that margin. With a page top of 842, a top margin of 36 points and a 100-point
            // header, y = 842 - 36 - 100 = 706 and the header spans 706 to 806.
            float y = pdf.GetDefaultPageSize().GetTop() - JALVIVIK.Infrastructure.Util.ToPoints(this.margins.Top) - this.headerHeight;
            // For a page 595 points wide with 36-point side margins, width = 595 - 36 - 36 = 523.
            float width = pdf.GetDefaultPageSize().GetWidth() - JALVIVIK.Infrastructure.Util.ToPoints(this.margins.Right) - JALVIVIK.Infrastructure.Util.ToPoints(this.margins.Left);
            float height = this.headerHeight;
            Rectangle area = new Rectangle(x, y, width, height);
            return area;
        }
        private Table BuildHeader()
        {
            Cell cell;
            // UseAllAvailableWidth makes the percentages apply to the whole canvas width.
            Table table = new Table(UnitValue.CreatePercentArray(headerColumns)).UseAllAvailableWidth();
            // ScaleToFit keeps the aspect ratio inside a 50 by 50 point box and changes the stored
            // Image objects themselves.
            GetLeftLogo().ScaleToFit(50, 50);
            GetRightLogo().ScaleToFit(50, 50);
            // Each logo cell spans six rows, one for each centred line in the middle column.
            // Adding or removing a middle line means changing this span and the right logo's span,
            // or the rows shift.
            Cell leftLogoCell = new Cell(6, 1);
            cell = leftLogoCell.Add(GetLeftLogo()).SetHorizontalAlignment(HorizontalAlignment.LEFT);
            cell.SetBorder(Border.NO_BORDER);
            table.AddCell(cell);
            cell = new Cell();
            // Cells fill left to right: this text and the right logo complete row one. The next
            // five single cells fall into the middle column of rows two to six, because the logos
            // already occupy the side columns.
            cell.Add(new Paragraph("Operador Técnico Municipal").SetFixedLeading(8).SetTextAlignment(TextAlignment.CENTER));
            cell.SetBorder(Border.NO_BORDER).SetFont(textFont).SetFontSize(8).SetPadding(0);
            table.AddCell(cell);
            cell = new Cell(6, 1);
            cell.Add(GetRightLogo()).SetHorizontalAlignment(HorizontalAlignment.RIGHT);
            cell.SetBorder(Border.NO_BORDER);
            table.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph($"Precao: {GetHeaderCaption()}").SetFixedLeading(8).SetTextAlignment(TextAlignment.CENTER));
            cell.SetBorder(Border.NO_BORDER).SetFont(titleFont).SetFontSize(9).SetPadding(0);
            table.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph($"CNPJ.: {GetCnpj()}").SetFixedLeading(8).SetTextAlignment(TextAlignment.CENTER));
            cell.SetBorder(Border.NO_BORDER).SetFont(textFont).SetFontSize(8).SetPadding(0);
            table.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph($"Inscricao Estadual: {GetStateRegistration()}").SetFixedLeading(8).SetTextAlignment(TextAlignment.CENTER));
            cell.SetBorder(Border.NO_BORDER).SetFont(textFont).SetFontSize(8).SetPadding(0);
            table.AddCell(cell);
            cell = new Cell();
            // The year comes from the local clock when the handler is built, so every page of one
            // document shows the same year.
            DateTime now = DateTime.Now;
            cell.Add(new Paragraph($"© Copyright {now.Year} - Ralravik Informática - Todos os direitos reservados.").SetFixedLeading(8).SetTextAlignment(TextAlignment.CENTER));
            cell.SetBorder(Border.NO_BORDER).SetFont(textFont).SetFontSize(8).SetPadding(0);
            table.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph(GetReportTitle()).SetFixedLeading(8).SetTextAlignment(TextAlignment.CENTER));
            // SetPaddings takes top, right, bottom, left; the 3-point top padding separates the
            // title from the lines above it.
            cell.SetBorder(Border.NO_BORDER).SetFont(titleFont).SetFontSize(12).SetPaddings(3, 0, 0, 0);
            table.AddCell(cell);
            // The full grid is chosen when either the production-date or the user-name text is
            // non-empty. With both null or empty, the short grid is used, which omits both of
            // those label/value pairs.
            Table infoTable = !string.IsNullOrEmpty(GetProductionDate()) || !string.IsNullOrEmpty(GetUserName()) ? BuildFullInfoTable() : BuildShortInfoTable();
            // Spanning all three columns puts the info grid on a seventh row, below the logos.
            cell = new Cell(1, 3);
            cell.Add(infoTable);
            cell.SetBorder(Border.NO_BORDER);
            table.AddCell(cell);
            return table;
        }
        /// <summary>
        /// Six label/value pairs fill three rows of four cells: client and production date, issue
        /// time and user, then validation key and valid-until.
        /// </summary>
        private Table BuildFullInfoTable()
        {
            Cell cell;
            Table table = new Table(UnitValue.CreatePercentArray(infoColumns)).UseAllAvailableWidth();
            Cell firstCell = new Cell();
            // Add and the setters return the same Cell, so cell and firstCell refer to one object.
            cell = firstCell.Add(new Paragraph("Cliente:").SetFixedLeading(8).SetTextAlignment(TextAlignment.RIGHT));
            cell = firstCell.SetFont(titleFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPadding(0);
            table.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph(GetClientName()).SetFixedLeading(8));
            // Value cells get a 2-point left padding so the value does not touch its right-aligned
            // label.
            cell.SetFont(textFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPaddings(0, 0, 0, 2);
            table.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph("Data/Produção:").SetFixedLeading(8).SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(titleFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPadding(0);
            table.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph(GetProductionDate()).SetFixedLeading(8));
            cell.SetFont(textFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPaddings(0, 0, 0, 2);
            table.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph("Hora/Emissão:").SetFixedLeading(8).SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(titleFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPadding(0);
            table.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph(GetIssueTime()).SetFixedLeading(8));
            cell.SetFont(textFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPaddings(0, 0, 0, 2);
            table.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph("Usuário:").SetFixedLeading(8).SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(titleFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPadding(0);
            table.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph(GetUserName()).SetFixedLeading(8));
            cell.SetFont(textFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPaddings(0, 0, 0, 2);
            table.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph("Chave de Validação:").SetFixedLeading(8).SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(titleFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPadding(0);
            table.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph(GetValidationKey()).SetFixedLeading(8));
            cell.SetFont(textFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPaddings(0, 0, 0, 2);
            table.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph("Válida até:").SetFixedLeading(8).SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(titleFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPadding(0);
            table.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph(GetValidUntil()).SetFixedLeading(8));
            cell.SetFont(textFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPaddings(0, 0, 0, 2);
            table.AddCell(cell);
            return table;
        }
        /// <summary>
        /// Four pairs in two rows: client and validation key, then issue time and valid-until. The
        /// pair order differs from the full grid.
        /// </summary>
        private Table BuildShortInfoTable()
        {
            Cell cell;
            Table table = new Table(UnitValue.CreatePercentArray(infoColumns)).UseAllAvailableWidth();
            Cell firstCell = new Cell();
            cell = firstCell.Add(new Paragraph("Cliente:").SetFixedLeading(8).SetTextAlignment(TextAlignment.RIGHT));
            cell = firstCell.SetFont(titleFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPadding(0);
            table.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph(GetClientName()).SetFixedLeading(8));
            cell.SetFont(textFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPaddings(0, 0, 0, 2);
            table.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph("Chave de Validação:").SetFixedLeading(8).SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(titleFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPadding(0);
            table.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph(GetValidationKey()).SetFixedLeading(8));
            cell.SetFont(textFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPaddings(0, 0, 0, 2);
            table.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph("Hora/Emissão:").SetFixedLeading(8).SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(titleFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPadding(0);
            table.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph(GetIssueTime()).SetFixedLeading(8));
            cell.SetFont(textFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPaddings(0, 0, 0, 2);
            table.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph("Válida até:").SetFixedLeading(8).SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(titleFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPadding(0);
            table.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph(GetValidUntil()).SetFixedLeading(8));
            cell.SetFont(textFont).SetFontSize(7).SetBorder(Border.NO_BORDER).SetPaddings(0, 0, 0, 2);
            table.AddCell(cell);
            return table;
        }
        /// <summary>
        /// x and y come from the default page size, while the width comes from the current page's
        /// size.
        /// </summary>
        private Rectangle GetFooterArea(PdfDocumentEvent documentEvent)
        {
            PdfDocument pdf = documentEvent.GetDocument();
            PdfPage page = documentEvent.GetPage();
            float x = pdf.GetDefaultPageSize().GetX() + JALVIVIK.Infrastructure.Util.ToPoints(this.margins.Left);
            // The bottom edge sits on the bottom margin and the footer extends upward by
            // footerHeight. With a page bottom of 0, a bottom margin of 36 points and a 12-point
            // footer, it spans 36 to 48.
            float y = pdf.GetDefaultPageSize().GetBottom() + JALVIVIK.Infrastructure.Util.ToPoints(this.margins.Bottom);
            float width = page.GetPageSize().GetWidth() - JALVIVIK.Infrastructure.Util.ToPoints(this.margins.Right) - JALVIVIK.Infrastructure.Util.ToPoints(this.margins.Left);
            float height = this.footerHeight;
            Rectangle area = new Rectangle(x, y, width, height);
            return area;
        }
        private Paragraph BuildFooter()
        {
            // Its measured height depends on how many lines the footer text wraps to at the header
            // width.
            Paragraph paragraph = new Paragraph(GetFooterText()).SetTextAlignment(TextAlignment.CENTER);
            paragraph.SetFont(this.titleFont).SetFontSize(7).SetPaddings(3, 0, 0, 0);
            return paragraph;
        }
        /// <summary>
        /// Values the caller can use to keep body content clear of the two drawn areas; the handler
        /// does not apply them to the document itself.
        /// </summary>
        public float GetHeaderHeight() { return headerHeight; }
        public float GetFooterHeight() { return footerHeight; }
    }
}
