/*
 * Builds a header table and draws it at the top of each PDF page, acting as an iText event
 * handler. When a page event arrives, HandleEvent opens a canvas on a new content stream placed
 * before the page's own content. It then lays out the table that PageHeader builds from the stored
 * course, teacher, school, title and logos. SetData supplies the course and title, and PageHeader
 * also reads ue, profesor and both logo images, so all of them must be set before the first page
 * event. The detail rows switch between two layouts depending on the course level.
 */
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
using System;
using JALVIVIK.Models.DataModels;

namespace JALVIVIK.Controllers
{
    /// <summary>
    /// Holds one header's data and draws it on every page event it receives; the fields are read
    /// fresh on each event, so changing them between pages changes the later headers.
    /// </summary>
    class HeaderPdf : IEventHandler
    {
        private PdfFont normal = PdfFontFactory.CreateFont("Helvetica");
        private PdfFont bold = PdfFontFactory.CreateFont("Helvetica-Bold");
        /// <summary>
        /// Percent widths summing to 100 for the six-column outer table; the logos sit in the 15
        /// and 10 columns at the two ends.
        /// </summary>
        private float[] columnWidthsHeader = { 15f, 10f, 25f, 15f, 25f, 10f };
        /// <summary>
        /// Label and value column percentages for the nested detail table.
        /// </summary>
        private float[] columnWidthsHeader2 = { 35f, 65f };
        private Image logoImage;
        private Image logoImage2;
        private Profesor profesor;
        private UnidadEducativa ue;
        private CursoMateria cursoMateria;
        private string titulo;

        public void HandleEvent(Event @event)
        {
            // The cast expects a PdfDocumentEvent; any other event type fails with an
            // InvalidCastException.
            PdfDocumentEvent documentEvent = (PdfDocumentEvent)@event;
            PdfDocument pdfDoc = documentEvent.GetDocument();
            PdfPage page = documentEvent.GetPage();
            // NewContentStreamBefore puts the header beneath whatever the page body draws, so
            // overlapping body content covers the header and not the reverse.
            PdfCanvas pdfCanvas = new PdfCanvas(page.NewContentStreamBefore(), page.GetResources(), pdfDoc);
            // The band starts 35 pt from the left, sits 20 pt below the top edge, is 160 pt tall
            // and leaves a 35 pt right margin; on an A4 page (595 x 842) that gives x 35, y 662,
            // width 525.
            Rectangle area = new Rectangle(35, page.GetPageSize().GetTop() - 180, page.GetPageSize().GetRight() - 70, 160);
            // Close finishes the layout on this canvas; each page gets its own canvas and a newly
            // built table.
            new Canvas(pdfCanvas, area).Add(PageHeader(documentEvent)).Close();
        }

        /// <summary>
        /// Must be called before pages are emitted, because PageHeader reads cursoMateria and
        /// titulo on every event.
        /// </summary>
        public void SetData(CursoMateria cursoMateria, string titulo)
        {
            this.cursoMateria = cursoMateria;
            this.titulo = titulo;
        }

        private Table PageHeader(PdfDocumentEvent docEvent)
        {
            // Six percent columns. Both logo cells span three rows, and the right one is added after
            // the first text line, so the three text lines stack in the middle four columns. The
            // title spans three of them and the detail table spans five.
            Table headerTable = new Table(UnitValue.CreatePercentArray(columnWidthsHeader)).UseAllAvailableWidth();
            Cell cell = new Cell();
            // ScaleToFit keeps the aspect ratio, so a 200 x 100 logo becomes 40 x 20; repeating it
            // on every page gives the same size each time.
            logoImage.ScaleToFit(40, 40);
            logoImage2.ScaleToFit(40, 40);
            cell = new Cell(3, 1);
            cell.Add(logoImage).SetHorizontalAlignment(HorizontalAlignment.LEFT);
            cell.SetBorder(Border.NO_BORDER);
            headerTable.AddCell(cell);
            cell = new Cell(1, 4);
            // A 6 pt leading under a 7 pt font packs the three text lines tightly between the
            // logos.
            cell.Add(new Paragraph("Gobierno Autónomo de " + ue.distrito).SetFixedLeading(6).SetTextAlignment(TextAlignment.CENTER));
            cell.SetBorder(Border.NO_BORDER);
            cell.SetFont(normal).SetFontSize(7);
            headerTable.AddCell(cell);
            cell = new Cell(3, 1);
            cell.Add(logoImage2).SetHorizontalAlignment(HorizontalAlignment.RIGHT);
            cell.SetBorder(Border.NO_BORDER);
            headerTable.AddCell(cell);
            cell = new Cell(1, 4);
            // The year comes from the system clock at render time, not from the course data.
            cell.Add(new Paragraph(@"Año lectivo " + DateTime.Now.Year).SetFixedLeading(6).SetTextAlignment(TextAlignment.CENTER));
            cell.SetBorder(Border.NO_BORDER);
            cell.SetFont(normal).SetFontSize(7);
            headerTable.AddCell(cell);
            cell = new Cell(1, 4);
            cell.Add(new Paragraph("Sociedad en Movimiento " + ue.nombre).SetFixedLeading(6).SetTextAlignment(TextAlignment.CENTER));
            cell.SetBorder(Border.NO_BORDER);
            cell.SetFont(normal).SetFontSize(7);
            headerTable.AddCell(cell);
            cell = new Cell(1, 3);
            // The title uses a 10 pt leading for its 12 pt font.
            cell.Add(new Paragraph(titulo).SetFixedLeading(10).SetTextAlignment(TextAlignment.CENTER)); ;
            cell.SetFont(normal).SetFontSize(12);
            cell.SetBorder(Border.NO_BORDER);
            headerTable.AddCell(cell);

            // Two-column label/value table; each branch below adds exactly two cells per row,
            // which keeps every label in the left column.
            Table header2 = new Table(UnitValue.CreatePercentArray(columnWidthsHeader2)).UseAllAvailableWidth();
            cell = new Cell();
            cell.Add(new Paragraph("Nivel:").SetFixedLeading(8).SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(normal).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            header2.AddCell(cell);
            cell = new Cell();
            cell.Add(new Paragraph(cursoMateria.curso.nivel.descripcion).SetFixedLeading(8));
            cell.SetFont(bold).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            header2.AddCell(cell);

            // The match is case-sensitive, so only the exact abbreviation INIC shows the teacher
            // in the second row. Any other level shows the subject area there and moves the
            // teacher to the fourth row. A null abreviatura throws here.
            if (cursoMateria.curso.nivel.abreviatura.Equals("INIC"))
            {
                cell = new Cell();
                cell.Add(new Paragraph("Profesor:").SetFixedLeading(8).SetTextAlignment(TextAlignment.RIGHT));
                cell.SetFont(normal).SetFontSize(8);
                cell.SetBorder(Border.NO_BORDER);
                header2.AddCell(cell);
                cell = new Cell();
                cell.Add(new Paragraph(profesor.nombre).SetFixedLeading(8));
                cell.SetFont(bold).SetFontSize(8);
                cell.SetBorder(Border.NO_BORDER);
                header2.AddCell(cell);
            }
            else
            {
                cell = new Cell();
                cell.Add(new Paragraph("Materia:").SetFixedLeading(8).SetTextAlignment(TextAlignment.RIGHT));
                cell.SetFont(normal).SetFontSize(8);
                cell.SetBorder(Border.NO_BORDER);
                header2.AddCell(cell);
                cell = new Cell();
                cell.Add(new Paragraph(cursoMateria.materia.area).SetFixedLeading(8));
                cell.SetFont(bold).SetFontSize(8);
                cell.SetBorder(Border.NO_BORDER);
                header2.AddCell(cell);
            }
            cell = new Cell();
            cell.Add(new Paragraph("Curso:").SetFixedLeading(8).SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(normal).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            header2.AddCell(cell);
            cell = new Cell();
            // In this verbatim string the doubled quotes are literal quotes, so grado 3 and
            // paralelo A give the text 3° "be" A; the leading empty string makes each plus a text
            // concatenation.
            cell.Add(new Paragraph("" + cursoMateria.curso.grado + @"° ""be"" " + cursoMateria.curso.paralelo).SetFixedLeading(8));
            cell.SetFont(bold).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            header2.AddCell(cell);

            // Same level test as above, this time choosing what fills the fourth row.
            if (cursoMateria.curso.nivel.abreviatura.Equals("INIC"))
            {
                cell = new Cell();
                cell.Add(new Paragraph("Turno:").SetFixedLeading(8).SetTextAlignment(TextAlignment.RIGHT));
                cell.SetFont(normal).SetFontSize(8);
                cell.SetBorder(Border.NO_BORDER);
                header2.AddCell(cell);
                cell = new Cell();
                // The Turno value is the teacher's ci, and a null ci prints an empty cell instead
                // of failing.
                cell.Add(new Paragraph("" + (profesor.ci != null ? profesor.ci : "")).SetFixedLeading(8));
                cell.SetFont(bold).SetFontSize(8);
                cell.SetBorder(Border.NO_BORDER);
                header2.AddCell(cell);
            }
            else
            {
                cell = new Cell();
                cell.Add(new Paragraph("Profesor:").SetFixedLeading(8).SetTextAlignment(TextAlignment.RIGHT));
                cell.SetFont(normal).SetFontSize(8);
                cell.SetBorder(Border.NO_BORDER);
                header2.AddCell(cell);
                cell = new Cell();
                cell.Add(new Paragraph(profesor.nombre).SetFixedLeading(8));
                cell.SetFont(bold).SetFontSize(8);
                cell.SetBorder(Border.NO_BORDER);
                header2.AddCell(cell);
            }
            // The nested table goes into a single cell spanning five of the six outer columns.
            cell = new Cell(1, 5);
            cell.Add(header2);
            cell.SetBorder(Border.NO_BORDER);
            headerTable.AddCell(cell);

            return headerTable;
        }
    }
}
