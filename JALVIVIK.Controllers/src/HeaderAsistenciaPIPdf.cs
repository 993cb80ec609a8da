/*
 * Draws a header band on PDF pages as an iText event handler. When an event fires, HandleEvent
 * opens a canvas over a fixed area near the top of the page and adds the table that header builds.
 * The table holds two logos, year and district lines, a centred message, and a nested table with
 * level, grade, parallel and teacher name. SetData assigns curso and mensaje. header also reads
 * the fonts, column widths, logos, profesor and unidadEducativa fields, so every one of them must
 * hold a value before an event is handled.
 */
using System;
using JALVIVIK.Models.DataModels;
using iText.IO.Font.Constants;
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

namespace JALVIVIK.Controllers
{
    /// <summary>
    /// State lives in fields, so one instance draws the same header on each page it handles until
    /// SetData replaces the course or message.
    /// </summary>
    class HeaderAsistenciaPIPdf : IEventHandler
    {

        private PdfFont fontBold;
        private PdfFont fontNormal;
        /// <summary>
        /// Percent widths for the outer table; header puts five cells in its first row, so the
        /// layout expects five columns.
        /// </summary>
        private readonly float[] columnWidths;
        /// <summary>
        /// Percent widths for the nested table, which receives eight cells as four label/value
        /// pairs, one of them blank.
        /// </summary>
        private readonly float[] columnWidths1;
        private Image logoMineduca;
        private Image logoHeader;
        private Profesor profesor;
        private UnidadEducativa unidadEducativa;
        private Curso curso;
        private string mensaje;
        public void HandleEvent(Event @event)
        {
            PdfDocumentEvent documentEvent = (PdfDocumentEvent)@event;
            PdfDocument pdfDoc = documentEvent.GetDocument();
            PdfPage page = documentEvent.GetPage();
            // The new content stream is placed before the page's existing streams, so the header
            // is painted underneath the body content.
            PdfCanvas pdfCanvas = new PdfCanvas(page.NewContentStreamBefore(), page.GetResources(), pdfDoc);
            // The box starts 35 pt from the left, is 70 pt narrower than the page and is 160 pt
            // tall with its top 20 pt below the page top; on A4 (595 x 842) it spans x 35 to 560
            // and y 662 to 822.
            Rectangle rootAreaTop = new Rectangle(35, page.GetPageSize().GetTop() - (160 + 20), page.GetPageSize()
                    .GetRight() - 70, 160);
            Canvas canvasTop = new Canvas(pdfCanvas, rootAreaTop);
            canvasTop.Add(header(documentEvent));
        }
        /// <summary>
        /// Later events use these values, so call this before the pages that need this course and
        /// message are finished.
        /// </summary>
        public void SetData(Curso c, string msg)
        {
            curso = c;
            mensaje = msg;
        } 
        /// <summary>
        /// Builds a fresh table on each call, so every page gets its own copy laid out with the
        /// current field values.
        /// </summary>
        private Table header(PdfDocumentEvent documentEvent)
        {
            var headerTable = new Table(UnitValue.CreatePercentArray(columnWidths))
                    .UseAllAvailableWidth();
            // Rescales the shared logo images on every call to fit inside 40 x 40 pt, keeping
            // their aspect ratio.
            this.logoMineduca.ScaleToFit(40, 40);
            this.logoHeader.ScaleToFit(40, 40);
            //fila 1.1 izquierll izquierda
            Cell cell = new Cell(3, 1)
                    .Add(this.logoMineduca)
                    .SetHorizontalAlignment(HorizontalAlignment.LEFT)
                    .SetBorder(Border.NO_BORDER);
            // The left logo spans three rows of the first column.
            headerTable.AddCell(cell);

            //primera columna fila 1
            cell = new Cell(1, 1)
                   .Add(new Paragraph("AÑO LECTIVO " + DateTime.Now.Year).SetFixedLeading(6f))
                   .SetTextAlignment(TextAlignment.CENTER)
                   .SetBorder(Border.NO_BORDER)
                   .SetFont(this.fontBold)
                   .SetFontSize(7f);
            // The year comes from the system clock at render time, not from the course.
            headerTable.AddCell(cell);

            cell = new Cell(1, 1)
                 .Add(new Paragraph("PARCIAL: " + DateTime.Now.Year).SetFixedLeading(6f))
                 .SetTextAlignment(TextAlignment.CENTER)
                 .SetBorder(Border.NO_BORDER)
                 .SetFont(this.fontBold)
                 .SetFontSize(7f);
            headerTable.AddCell(cell);

            cell = new Cell(1, 1)
               .Add(new Paragraph("DISTRITO: " + unidadEducativa.distrito).SetFixedLeading(6f))
               .SetTextAlignment(TextAlignment.CENTER)
               .SetBorder(Border.NO_BORDER)
               .SetFont(this.fontBold)
               .SetFontSize(7f);
            // The district comes from unidadEducativa, so that field must be set or this line
            // throws.
            headerTable.AddCell(cell);

            cell = new Cell(3, 1)
                    .Add(this.logoHeader.SetHorizontalAlignment(HorizontalAlignment.RIGHT))
                    .SetHorizontalAlignment(HorizontalAlignment.RIGHT)
                    .SetBorder(Border.NO_BORDER);
            // The right logo mirrors the left one and spans three rows of the last column.
            headerTable.AddCell(cell);

            cell = new Cell(1, 3)
                    .Add(new Paragraph(mensaje).SetFixedLeading(10f))
                    .SetFont(this.fontBold)
                    .SetFontSize(12f)
                    .SetTextAlignment(TextAlignment.CENTER)
                    .SetBorder(Border.NO_BORDER);
            // The message spans the three middle columns in the row below the year and district
            // lines.
            headerTable.AddCell(cell);

            Table headerTable1 = new Table(UnitValue.CreatePercentArray(columnWidths1))
                .UseAllAvailableWidth();

            cell = new Cell()
                    .Add(new Paragraph("NIVEL:").SetFixedLeading(8f))
                    .SetFont(this.fontBold)
                    .SetFontSize(8f)
                    .SetTextAlignment(TextAlignment.RIGHT)
                    .SetBorder(Border.NO_BORDER);
            headerTable1.AddCell(cell);

            cell = new Cell()
                    .Add(new Paragraph(curso.nivel.descripcion).SetFixedLeading(8f))
                    .SetFont(this.fontNormal)
                    .SetFontSize(8f)
                    .SetBorder(Border.NO_BORDER);
            headerTable1.AddCell(cell);

            cell = new Cell()
                   .Add(new Paragraph(string.Empty).SetFixedLeading(8f))
                   .SetFont(this.fontBold)
                   .SetFontSize(8f)
                   .SetTextAlignment(TextAlignment.RIGHT)
                   .SetBorder(Border.NO_BORDER);
            // An empty label cell; together with the next cell it fills one label/value slot with
            // blanks.
            headerTable1.AddCell(cell);

            cell = new Cell()
                    .Add(new Paragraph(string.Empty).SetFixedLeading(8f))
                    .SetFont(this.fontNormal)
                    .SetFontSize(8f)
                    .SetBorder(Border.NO_BORDER);
            headerTable1.AddCell(cell);

            cell = new Cell()
                   .Add(new Paragraph("GRADO: ").SetFixedLeading(8f))
                   .SetFont(this.fontBold)
                   .SetFontSize(8f)
                   .SetTextAlignment(TextAlignment.RIGHT)
                   .SetBorder(Border.NO_BORDER);
            headerTable1.AddCell(cell);

            // Grade and parallel are joined by a space, so grade 3 and parallel A print as "3 A".
            cell = new Cell()
                   .Add(new Paragraph(curso.grado + " " + curso.paralelo).SetFixedLeading(8f))
                   .SetFont(this.fontNormal)
                   .SetFontSize(8f)
                   .SetBorder(Border.NO_BORDER);
            headerTable1.AddCell(cell);


            cell = new Cell()
                    .Add(new Paragraph("DOCENTE: ").SetFixedLeading(8f))
                    .SetFont(this.fontBold)
                    .SetFontSize(8f)
                    .SetTextAlignment(TextAlignment.RIGHT)
                    .SetBorder(Border.NO_BORDER);
            headerTable1.AddCell(cell);

            cell = new Cell()
                   .Add(new Paragraph(profesor.nombre).SetFixedLeading(8f))
                   .SetFont(this.fontNormal)
                   .SetFontSize(8f)
                   .SetBorder(Border.NO_BORDER);
            headerTable1.AddCell(cell);

            // The nested table goes into a cell spanning five columns, so it can run under the
            // full header width.
            cell = new Cell(1, 5)
                .Add(headerTable1)
                .SetBorder(Border.NO_BORDER);
            
            headerTable.AddCell(cell);

            // HandleEvent adds the returned table to the top canvas.
            return headerTable;

        }
    }
}
