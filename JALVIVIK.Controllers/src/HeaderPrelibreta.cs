/*
 * Draws a LIBRETA ESCOLAR header at the top of each PDF page, acting as an iText event handler.
 * The constructor decodes two logo images from bytes and keeps the school and course. On each page
 * event, HandleEvent lays out the table built by PageHeader in a fixed band at the top, on a
 * content stream placed before the page's own content. The header is a three-column frame with
 * logos at the sides, the title and level in the middle, and a nested grid of school details below
 * them.
 */
using System.IO;
using iText.IO.Image;
using iText.Kernel.Events;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;
using JALVIVIK.Models.DataModels;
using System;

namespace JALVIVIK.Controllers
{
    class HeaderPrelibreta : IEventHandler
    {
        private PdfFont bold = PdfFontFactory.CreateFont("Helvetica-Bold");
        private PdfFont normal = PdfFontFactory.CreateFont("Helvetica");
        private PdfFont cursive = PdfFontFactory.CreateFont("Helvetica");
        /// <summary>
        /// Percent widths of 15/70/15: left logo, centre text, right logo.
        /// </summary>
        private float[] columnWidthsHeader = { 15, 70f, 15f };
        /// <summary>
        /// Two label/value pairs per row, with 15 percent for each label and 50 and 20 percent for
        /// the two values.
        /// </summary>
        private float[] columnWidthsHeader2 = { 15f, 50f, 15f, 20f };
        private Image logoImage;
        private Image logoImage2;
        private UnidadEducativa ue;
        private Curso curso;

        /// <summary>
        /// Both byte arrays must hold image data that ImageDataFactory can parse; the images are
        /// decoded once here and reused on every page.
        /// </summary>
        public HeaderPrelibreta(byte[] imagen, byte[] imagen2, UnidadEducativa ue, Curso curso)
        {
            logoImage = new Image(ImageDataFactory.Create(imagen));
            logoImage2 = new Image(ImageDataFactory.Create(imagen2));
            this.ue = ue;
            this.curso = curso;
        }

        public void HandleEvent(Event @event)
        {
            // Expects a PdfDocumentEvent; any other event fails the cast.
            PdfDocumentEvent documentEvent = (PdfDocumentEvent)@event;
            PdfDocument pdfDoc = documentEvent.GetDocument();
            PdfPage page = documentEvent.GetPage();
            PdfCanvas pdfCanvas = new PdfCanvas(page.NewContentStreamBefore(), page.GetResources(), pdfDoc);
            // The band is 160 pt tall and starts 180 pt below the top edge, with width equal to
            // the page's right edge minus 70; on a Letter page (612 x 792) that gives y 612 and
            // width 542.
            Rectangle area = new Rectangle(35, page.GetPageSize().GetTop() - 180, page.GetPageSize().GetRight() - 70, 160);
            Canvas canvas = new Canvas(pdfCanvas, area);
            // The table is laid out straight into the page's background stream, and a new canvas
            // and table are made for each page.
            canvas.Add(PageHeader(documentEvent));
        }

        /// <summary>
        /// The rows come out as logo, LIBRETA ESCOLAR, logo, then the level description in the
        /// middle, then the detail grid in the middle of the third row, because both logo cells
        /// span three rows.
        /// </summary>
        private Table PageHeader(PdfDocumentEvent docEvent)
        {
            Table headerTable = new Table(UnitValue.CreatePercentArray(columnWidthsHeader)).UseAllAvailableWidth();
            headerTable.SetBorder(Border.NO_BORDER);
            headerTable.SetPadding(0);
            // Scales the logos within 50 x 50 while keeping the aspect ratio; reapplying this on
            // each page gives the same result every time.
            logoImage.ScaleToFit(50, 50);
            logoImage2.ScaleToFit(50, 50);
            Cell cell = new Cell(3, 1);
            cell.Add(logoImage).SetTextAlignment(TextAlignment.LEFT);
            cell.SetBorder(Border.NO_BORDER);
            headerTable.AddCell(cell);
            cell = new Cell(1, 1);
            cell.Add(new Paragraph("LIBRETA ESCOLAR").SetTextAlignment(TextAlignment.CENTER));
            cell.SetBorder(Border.NO_BORDER);
            cell.SetFont(bold).SetFontSize(14);
            headerTable.AddCell(cell);
            cell = new Cell(3, 1);
            // Both the image and its cell are right-aligned, so the logo sits against the right
            // edge of the last column.
            cell.Add(logoImage2.SetHorizontalAlignment(HorizontalAlignment.RIGHT)).SetHorizontalAlignment(HorizontalAlignment.RIGHT);
            cell.SetBorder(Border.NO_BORDER);
            headerTable.AddCell(cell);
            cell = new Cell(1, 1);
            // The level name goes under the title; a null curso or nivel throws here.
            cell.Add(new Paragraph(curso.nivel.descripcion).SetTextAlignment(TextAlignment.CENTER));
            cell.SetBorder(Border.NO_BORDER);
            cell.SetFont(bold).SetFontSize(10);
            headerTable.AddCell(cell);

            Table headerTable2 = new Table(UnitValue.CreatePercentArray(columnWidthsHeader2)).UseAllAvailableWidth();
            headerTable2.SetPadding(0);
            cell = new Cell(1, 1);
            // Twelve cells follow, forming six label/value pairs that fill three rows of the
            // four-column grid.
            cell.Add(new Paragraph("Nombre de la Unidad Educativa: "));
            cell.SetFont(bold).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            headerTable2.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph(ue.sie + @" " + ue.nombre));
            cell.SetFont(cursive).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            headerTable2.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph("Dependencia: "));
            cell.SetFont(bold).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            headerTable2.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph(ue.departamento));
            cell.SetFont(cursive).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            headerTable2.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph("Distrito Educativo: "));
            cell.SetFont(bold).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            headerTable2.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph(ue.distrito));
            cell.SetFont(cursive).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            headerTable2.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph("Curso: "));
            cell.SetFont(bold).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            headerTable2.AddCell(cell);
            cell = new Cell();
            // The Curso value is an empty paragraph, but the cell still counts, which keeps Turno
            // and Gestión together on the next row in label/value order.
            cell.Add(new Paragraph(""));
            cell.SetFont(cursive).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            headerTable2.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph("Turno: "));
            cell.SetFont(bold).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            headerTable2.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph(ue.turno));
            cell.SetFont(cursive).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            headerTable2.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph("Gestión: "));
            cell.SetFont(bold).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            headerTable2.AddCell(cell);
            cell = new Cell();
            // Gestión shows the current calendar year at render time.
            cell.Add(new Paragraph(DateTime.Now.Year.ToString()));
            cell.SetFont(cursive).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            headerTable2.AddCell(cell);
            // The grid lands in the middle column of the third row, between the two three-row logo
            // cells, and zero padding lets it use the full column width.
            cell = new Cell(1, 1);
            cell.Add(headerTable2);
            cell.SetBorder(Border.NO_BORDER).SetPadding(0);
            headerTable.AddCell(cell);
            return headerTable;
        }
    }
}
