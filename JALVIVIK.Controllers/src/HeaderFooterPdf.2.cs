/*
 * Draws a repeating page header onto a PDF built with iText, acting as a handler for document page
 * events. Recompose stores the material, company and floor-material texts, rebuilds the header
 * table from them and measures its laid-out height; HandleEvent then draws that table and a
 * paragraph onto each page in rectangles derived from the margins and stored heights. Recompose
 * must run before the first page event, because HandleEvent adds headerTable and sizes the header
 * box with headerHeight. GetHeaderHeight lets callers read the measured height, which is 0 until
 * Recompose has run.
 */
using JALVIVIK.Infrastructure;
using JALVIVIK.Models.Models;
using iText.IO.Font;
using iText.IO.Font.Constants;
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
using System;

namespace JALVIVIK.Controllers
{
    class HeaderFooterPdf : IEventHandler
    {
        #region Fields

        /// <summary>
        /// Page margins, converted to points with Infrastructure.Util.ToPoints wherever a rectangle
        /// is computed.
        /// </summary>
        private readonly Margins margins;
        /// <summary>
        /// Layout document whose PdfDocument supplies the page width used when measuring the
        /// header.
        /// </summary>
        private readonly Document doc;
        private readonly PdfFont titleFont;
        private readonly PdfFont valueFont;       
        /// <summary>
        /// Relative widths of the outer header columns: with a total of 15 they give about 6.7%,
        /// 80% and 13.3% of the width, so the middle text column is far wider than the two logo
        /// columns.
        /// </summary>
        private readonly float[] headerCellsWidths = { 1f, 12f, 2f };
        /// <summary>
        /// Four equal weights (25% each) for the inner label/value table built by both second-row
        /// methods.
        /// </summary>
        private readonly float[] footerCellsWidths = { 4f, 4f, 4f, 4f };
        /// <summary>
        /// Header height in points as measured by Recompose plus 5; it stays 0 until Recompose
        /// runs.
        /// </summary>
        private float headerHeight = 0f;
        private float footerHeight = 0f;

        #endregion

        #region Properties

        #region Header properties

        /// <summary>
        /// Rebuilt on each Recompose call and drawn unchanged on every page after that.
        /// </summary>
        private Table headerTable;
        private Paragraph attentionLabel;
        private readonly Image GalletecLogoImage;
        private readonly Image BelbetecLogoImage;
        private readonly string manager_full_name;
        private readonly string test_number;
        private string material_full_name;
        private string CMPDF_product_full_name;
        private string CMPDF_product_floor_material_type;
        private readonly string CMPDF_representative_full_name;
        private readonly string test_type;
        private readonly string test_title;
        private readonly string attention_text;

        private Image getGalletecLogoImage()
        {
            return GalletecLogoImage;
        }

        private Image getBelbetecLogoImage()
        {
            return BelbetecLogoImage;
        }

        private string getmanager_full_name()
        {
            return manager_full_name;
        }

        private string get_test_number()
        {
            return test_number;
        }

        private string get_material_full_name()
        {
            return material_full_name;
        }

        private void setMaterialFullName(string value)
        {
            material_full_name = value;
        }

        private string getCMPDF_product_full_name()
        {
            return CMPDF_product_full_name;
        }

        /// <summary>
        /// Sets the product full name field, which the header prints after the "Company:" label.
        /// </summary>
        private void setCompanyName(string value)
        {
            CMPDF_product_full_name = value;
        }

        private string get_CMPDF_product_floor_material_type()
        {
            return CMPDF_product_floor_material_type;
        }

        /// <summary>
        /// Sets the floor-material text; whether it is null or empty decides which detail-row
        /// layout createHeaderTable builds.
        /// </summary>
        private void setFloorMaterialType(string value)
        {
            CMPDF_product_floor_material_type = value;
        }

        private string getCMPDF_representativefullname()
        {
            return CMPDF_representative_full_name;
        }

        private string get_test_type()
        {
            return test_type;
        }

        private string get_test_title()
        {
            return test_title;
        }

        private string get_attention_text()
        {
            return attention_text;
        }

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// The three setters must run before createHeaderTable, which reads those fields. The
        /// height is measured only after the table exists, and the extra 5 points leave a gap below
        /// the content inside the header box.
        /// </summary>
        public void Recompose(string material_full_name, string CMPDF_product_full_name, string CMPDF_product_floor_material_type)
        {
            setMaterialFullName(material_full_name);
            setCompanyName(CMPDF_product_full_name);
            setFloorMaterialType(CMPDF_product_floor_material_type);

            headerTable = createHeaderTable();
            headerHeight = calculateHeight(headerTable) + 5;
        }

        /// <summary>
        /// Builds a renderer tree for the element and parents it to a DocumentRenderer for doc, so
        /// inherited properties resolve as they would in the real document. The returned value is
        /// the height of the bounding box the layout occupies.
        /// </summary>
        private float calculateHeight(IElement element)
        {
            IRenderer renderer = element.CreateRendererSubTree().SetParent(new DocumentRenderer(doc));
            // The layout area is as wide as the real header box and as tall as a legal-size page,
            // so the result is the height the content needs at the width it is drawn at.
            float width = ContentRectangle(doc.GetPdfDocument()).GetWidth();
            LayoutResult result = renderer.Layout(new LayoutContext(new LayoutArea(0, new Rectangle(0, 0, width, PageSize.LEGAL.GetHeight()))));
            float height = result.GetOccupiedArea().GetBBox().GetHeight();
            return height;
        }

        #endregion

        #region Methods


        /// <summary>
        /// The cast assumes a PdfDocumentEvent; any other event type makes it throw
        /// InvalidCastException.
        /// </summary>
        public void HandleEvent(Event @event)
        {
            PdfDocumentEvent docEvent = (PdfDocumentEvent)@event;
            PdfDocument pdfDoc = docEvent.GetDocument();
            PdfPage page = docEvent.GetPage();

            // NewContentStreamBefore places this drawing before the page's existing content
            // stream, so the header is painted first and the page body is drawn over it.
            PdfCanvas headerCanvas = new PdfCanvas(page.NewContentStreamBefore(), page.GetResources(), pdfDoc);
            Rectangle headerArea = ContentRectangle(pdfDoc);
            new Canvas(headerCanvas, headerArea).Add(headerTable).Close();

            // The bottom rectangle reuses the same PdfCanvas, so both drawings end up in the one
            // content stream placed before the page body.
            Rectangle footerArea = ContentRectangle(docEvent);
            new Canvas(headerCanvas, footerArea).Add(attentionLabel).Close();
        }

        /// <summary>
        /// Top band of the document's default page size, sized to the measured header. Example:
        /// default page top 842, top margin 36 points and headerHeight 80 give y = 842 − 36 − 80 =
        /// 726, so the box spans 726 to 806. The width is the page width minus both side margins.
        /// </summary>
        private Rectangle ContentRectangle(PdfDocument pdfDoc)
        {
            float x = pdfDoc.GetDefaultPageSize().GetX() + Infrastructure.Util.ToPoints(margins.Left);
            float y = pdfDoc.GetDefaultPageSize().GetTop() - Infrastructure.Util.ToPoints(margins.Top) - headerHeight;
            float width = pdfDoc.GetDefaultPageSize().GetWidth() - Infrastructure.Util.ToPoints(margins.Right) - Infrastructure.Util.ToPoints(margins.Left);
            float height = headerHeight;

            Rectangle pageRectangle = new Rectangle(x, y, width, height);
            return pageRectangle;
        }

        /// <summary>
        /// Outer table layout: row one holds the left logo (spanning three rows), the attention
        /// text and the right logo (spanning three rows). Rows two and three fill only the middle
        /// column with the date and PO# lines, because the logos already occupy the outer cells.
        /// Row four is the title across all three columns, and row five holds the nested detail
        /// table.
        /// </summary>
        private Table createHeaderTable()
        {
            // ScaleToFit changes the shared Image objects themselves, so every rebuild leaves both
            // logos at no more than 50×50 points with their aspect ratio kept.
            getGalletecLogoImage().ScaleToFit(50, 50);
            getBelbetecLogoImage().ScaleToFit(50, 50);
            Table table = new Table(UnitValue.CreatePercentArray(headerCellsWidths)).UseAllAvailableWidth();

            // Galletec Logo
            Cell cell = new Cell(3, 1)
                    .Add(getGalletecLogoImage())
                    .SetHorizontalAlignment(HorizontalAlignment.LEFT)
                    .SetBorder(Border.NO_BORDER);
            table.AddCell(cell);

            // Attention Info Text
           cell = new Cell(1, 1)
                .Add(new Paragraph("Attention" + getmanager_full_name())
                    .SetTextAlignment(TextAlignment.CENTER).SetFixedLeading(6))
                .SetBorder(Border.NO_BORDER)
                .SetFont(titleFont)
                .SetFontSize(7);
            table.AddCell(cell);

            // Belbetec Windows Logo
            cell = new Cell(3, 1)
                .Add(getBelbetecLogoImage())
                .SetHorizontalAlignment(HorizontalAlignment.RIGHT)
                .SetBorder(Border.NO_BORDER);
            table.AddCell(cell);

            // Date and year Info Text
            cell = new Cell(1, 1)
                .Add(new Paragraph("Date: " + DateTime.Now.Year)
                    .SetTextAlignment(TextAlignment.CENTER).SetFixedLeading(6))
                .SetBorder(Border.NO_BORDER)
                .SetFont(titleFont)
                .SetFontSize(7);
            table.AddCell(cell);

            // test number Info Text
            cell = new Cell(1, 1).Add(new Paragraph("PO#: " + get_test_number())
                    .SetTextAlignment(TextAlignment.CENTER).SetFixedLeading(6))
                .SetBorder(Border.NO_BORDER)
                .SetFont(titleFont)
                .SetFontSize(7);
            table.AddCell(cell);

            // test title
            cell = new Cell(1, 3)
                .Add(new Paragraph(get_test_title()).SetTextAlignment(TextAlignment.CENTER).SetFixedLeading(10))
                .SetBorder(Border.NO_BORDER)
                .SetFont(titleFont)
                .SetFontSize(12)
                .SetPaddingTop(10);
            table.AddCell(cell);

            // A null or empty floor-material type selects the layout without the "Type:" pair,
            // which shows the test type instead.
            Table secondTableRow = string.IsNullOrEmpty(get_CMPDF_product_floor_material_type())
                                    ? secondRowWithoutManom()
                                    : secondRow();

            cell = new Cell(1, 3)
                .Add(secondTableRow)
                .SetBorder(Border.NO_BORDER);
            table.AddCell(cell);

            return table;
        }

        /// <summary>
        /// Fills the 4-column grid row by row with label/value pairs: "Material Tested" and
        /// "Inspectors" on the first line, then "Company" and "Test Type" on the second. Labels are
        /// right-aligned in titleFont with no padding; values use valueFont with a 2-point left
        /// padding so they sit just after their labels.
        /// </summary>
        private Table secondRowWithoutManom()
        {
            var table = new Table(UnitValue.CreatePercentArray(footerCellsWidths)).UseAllAvailableWidth();
            Cell cell = new Cell()
                .Add(new Paragraph("Material Tested: ").SetFixedLeading(8)
                        .SetTextAlignment(TextAlignment.RIGHT))
                .SetFont(titleFont)
                .SetFontSize(7)
                .SetBorder(Border.NO_BORDER)
                .SetPadding(0);
            table.AddCell(cell);

            cell = new Cell()
                .Add(new Paragraph(get_material_full_name()).SetFixedLeading(8))
                .SetFont(valueFont)
                .SetFontSize(7)
                .SetBorder(Border.NO_BORDER)
                .SetPaddings(0, 0, 0, 2);
            table.AddCell(cell);

            cell = new Cell()
                .Add(new Paragraph("Inspectors: ").SetFixedLeading(8)
                        .SetTextAlignment(TextAlignment.RIGHT))
                .SetFont(titleFont)
                .SetFontSize(7)
                .SetBorder(Border.NO_BORDER)
                .SetPadding(0);
            table.AddCell(cell);

            cell = new Cell()
                .Add(new Paragraph(getCMPDF_representativefullname()).SetFixedLeading(8))
                .SetFont(valueFont)
                .SetFontSize(7)
                .SetBorder(Border.NO_BORDER)
                .SetPaddings(0, 0, 0, 2);
            table.AddCell(cell);

            cell = new Cell()
                .Add(new Paragraph("Company: ").SetFixedLeading(8)
                        .SetTextAlignment(TextAlignment.RIGHT))
                .SetFont(titleFont)
                .SetFontSize(7)
                .SetBorder(Border.NO_BORDER)
                .SetPadding(0);
            table.AddCell(cell);

            cell = new Cell()
                .Add(new Paragraph(getCMPDF_product_full_name()).SetFixedLeading(8))
                .SetFont(valueFont)
                .SetFontSize(7)
                .SetBorder(Border.NO_BORDER)
                .SetPaddings(0, 0, 0, 2);
            table.AddCell(cell);

            cell = new Cell()
                .Add(new Paragraph("Test Type: ").SetFixedLeading(8)
                        .SetTextAlignment(TextAlignment.RIGHT))
                .SetFont(titleFont)
                .SetFontSize(7)
                .SetBorder(Border.NO_BORDER)
                .SetPadding(0);
            table.AddCell(cell);

            cell = new Cell()
                .Add(new Paragraph(get_test_type()).SetFixedLeading(8))
                .SetFont(valueFont)
                .SetFontSize(7)
                .SetBorder(Border.NO_BORDER)
                .SetPaddings(0, 0, 0, 2);
            table.AddCell(cell);
            return table;
        }
        /// <summary>
        /// Same grid as secondRowWithoutManom, but the first line pairs "Material Tested" with
        /// "Type:" (the floor-material text), and the second line holds "Company" and "Inspectors";
        /// the test type is not shown in this layout.
        /// </summary>
        private Table secondRow()
        {
            var table = new Table(UnitValue.CreatePercentArray(footerCellsWidths)).UseAllAvailableWidth();
            Cell cell = new Cell()
                .Add(new Paragraph("Material Tested: ").SetFixedLeading(8)
                        .SetTextAlignment(TextAlignment.RIGHT))
                .SetFont(titleFont)
                .SetFontSize(7)
                .SetBorder(Border.NO_BORDER)
                .SetPadding(0);
            table.AddCell(cell);

            cell = new Cell()
                .Add(new Paragraph(get_material_full_name()).SetFixedLeading(8))
                .SetFont(valueFont)
                .SetFontSize(7)
                .SetBorder(Border.NO_BORDER)
                .SetPaddings(0, 0, 0, 2);
            table.AddCell(cell);

            cell = new Cell()
                .Add(new Paragraph("Type:").SetFixedLeading(8)
                        .SetTextAlignment(TextAlignment.RIGHT))
                .SetFont(titleFont)
                .SetFontSize(7)
                .SetBorder(Border.NO_BORDER)
                .SetPadding(0);
            table.AddCell(cell);

            cell = new Cell()
                .Add(new Paragraph(get_CMPDF_product_floor_material_type()).SetFixedLeading(8))
                .SetFont(valueFont)
                .SetFontSize(7)
                .SetBorder(Border.NO_BORDER)
                .SetPaddings(0, 0, 0, 2);
            table.AddCell(cell);

            cell = new Cell()
                .Add(new Paragraph("Company: ").SetFixedLeading(8)
                        .SetTextAlignment(TextAlignment.RIGHT))
                .SetFont(titleFont)
                .SetFontSize(7)
                .SetBorder(Border.NO_BORDER)
                .SetPadding(0);
            table.AddCell(cell);

            cell = new Cell()
                .Add(new Paragraph(getCMPDF_product_full_name()).SetFixedLeading(8))
                .SetFont(valueFont)
                .SetFontSize(7)
                .SetBorder(Border.NO_BORDER)
                .SetPaddings(0, 0, 0, 2);
            table.AddCell(cell);

            cell = new Cell()
                .Add(new Paragraph("Inspectors: ").SetFixedLeading(8)
                        .SetTextAlignment(TextAlignment.RIGHT))
                .SetFont(titleFont)
                .SetFontSize(7)
                .SetBorder(Border.NO_BORDER)
                .SetPadding(0);
            table.AddCell(cell);

            cell = new Cell()
                .Add(new Paragraph(getCMPDF_representativefullname()).SetFixedLeading(8))
                .SetFont(valueFont)
                .SetFontSize(7)
                .SetBorder(Border.NO_BORDER)
                .SetPaddings(0, 0, 0, 2);
            table.AddCell(cell);

            return table;
        }

        /// <summary>
        /// Bottom band that starts at the bottom margin of the default page size and is
        /// footerHeight tall. Unlike the header rectangle, its width comes from the current page's
        /// own size.
        /// </summary>
        private Rectangle ContentRectangle(PdfDocumentEvent docEvent)
        {
            PdfPage page = docEvent.GetPage();
            PdfDocument pdfDoc = docEvent.GetDocument();

            float x = pdfDoc.GetDefaultPageSize().GetX() + Infrastructure.Util.ToPoints(margins.Left);
            float y = pdfDoc.GetDefaultPageSize().GetBottom() + Infrastructure.Util.ToPoints(margins.Bottom);
            float width = page.GetPageSize().GetWidth() - Infrastructure.Util.ToPoints(margins.Right) - Infrastructure.Util.ToPoints(margins.Left);
            float height = footerHeight;
            Rectangle pageRectangle = new Rectangle(x, y, width, height);
            return pageRectangle;
        }

        /// <summary>
        /// Centered 7-point paragraph holding the attention text, with 3 points of padding on top
        /// to separate it from whatever lies above it in the bottom band.
        /// </summary>
        private Paragraph createAttentionParapgraph()
        {
            Paragraph paragraph = new Paragraph(get_attention_text())
                           .SetTextAlignment(TextAlignment.CENTER)
                           .SetFont(titleFont)
                           .SetFontSize(7)
                           .SetPaddings(3, 0, 0, 0);

            return paragraph;
        }

        #endregion

        /// <summary>
        /// Returns the measured header height plus the 5-point gap, so callers can reserve at least
        /// that much space at the top of each page.
        /// </summary>
        public float GetHeaderHeight()
        {
            return headerHeight;
        }

        /// <summary>
        /// Returns the height used for the bottom rectangle that HandleEvent draws into.
        /// </summary>
        public float GetFooterHeight()
        {
            return footerHeight;
        }
    }
}
