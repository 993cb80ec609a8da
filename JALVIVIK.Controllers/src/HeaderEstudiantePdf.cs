/*
 * Draws a letterhead at the top of a PDF page whenever iText raises the document event this
 * handler is registered for. The constructor decodes both logos and keeps the teacher, school and
 * course. HandleEvent draws the table from Head into a fixed band behind the page's existing
 * content. Head places a logo on each side with five school lines between them. Beneath that, a
 * full-width nested table shows a fixed heading and two label/value rows for level, teacher,
 * course and CI.
 */
using System;
using System.IO;
using JALVIVIK.Models.DataModels;
using iText.IO.Font.Constants;
using iText.IO.Image;
using iText.Kernel.Events;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas;
using iText.Kernel.Pdf.Extgstate;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;
using Cell = iText.Layout.Element.Cell;
using Rectangle = iText.Kernel.Geom.Rectangle;
using Table = iText.Layout.Element.Table;

namespace JALVIVIK.Controllers
{
    internal class HeaderEstudiantePdf : IEventHandler
    {
        private Image leftLogo, rightLogo;
        private Profesor profesor;
        private UnidadEducativa entidad;
        /// <summary>
        /// Supplies nivel.descripcion, grado and paralelo. Both curso and curso.nivel must be
        /// non-null, or Head throws NullReferenceException when the first header is drawn.
        /// </summary>
        private Curso curso;
        private PdfFont letra = PdfFontFactory.CreateFont(StandardFonts.COURIER);
        private PdfFont letra1 = PdfFontFactory.CreateFont(StandardFonts.COURIER_BOLD);
        private PdfFont letra2 = PdfFontFactory.CreateFont(StandardFonts.TIMES_ROMAN);
        private float[] anchos = { 15f, 70f, 15f };
        /// <summary>
        /// The nested table widths are label, value, label, value in percent; the 16% columns hold
        /// the short Nivel and Curso labels.
        /// </summary>
        private float[] anchos1 = { 16f, 37f, 10f, 37f };
        private string strTitle;

        public HeaderEstudiantePdf(byte[] logo, byte[] logo1, Profesor profesor, UnidadEducativa entidad,
            Curso curso, string title)
        {
            // The logo bytes must be an image format ImageDataFactory recognizes, so decoding
            // errors surface at construction and not during page output.
            leftLogo = new Image(ImageDataFactory.Create(logo));
            rightLogo = new Image(ImageDataFactory.Create(logo1));
            this.profesor = profesor;
            this.entidad = entidad;
            this.curso = curso;
            this.strTitle = title;
        }

        public void HandleEvent(iText.Kernel.Events.Event evt)
        {
            PdfDocumentEvent docEvent = (PdfDocumentEvent)evt;
            PdfDocument pdf = docEvent.GetDocument();
            PdfPage page = docEvent.GetPage();
            // NewContentStreamBefore places the header in a stream drawn before the page's own
            // content, so anything the body draws in the same area covers it.
            PdfCanvas template = new PdfCanvas(page.NewContentStreamBefore(), page.GetResources(), pdf);
            // The band is 35 pt in from the left, page right minus 70 wide and 160 tall, ending 20
            // pt below the top. On A4 (595 × 842) it covers x 35–560 and y 662–822.
            Rectangle area = new Rectangle(
                35, page.GetPageSize().GetTop() - 180,
                page.GetPageSize().GetRight() - 70, 160);

            new Canvas(template, area)
                .Add(Head(docEvent));
        }

        private Table Head(PdfDocumentEvent evt)
        {
            var table = new Table(UnitValue.CreatePercentArray(anchos)).UseAllAvailableWidth();
            // Each logo is fit inside a 40 × 40 pt box with its aspect ratio kept. This runs on
            // every page with the same bounds, on the same shared Image objects.
            leftLogo.ScaleToFit(40, 40);
            rightLogo.ScaleToFit(40, 40);

            // The order of AddCell calls fixes the grid. The left logo spans rows 0–4 of column 0
            // and the following cell takes row 0 column 1. Then the right logo spans rows 0–4 of
            // column 2, so every later single cell fills column 1 of rows 1–4.
            var cell = new Cell(5, 1);
            cell.Add(leftLogo).SetHorizontalAlignment(HorizontalAlignment.LEFT);
            cell.SetBorder(Border.NO_BORDER);
            table.AddCell(cell);

            cell = new Cell(1, 1);
            // A fixed leading of 6 is below the 8–12 pt font sizes, so lines sit closer than their
            // own height and the centre block stays short beside the logos.
            cell.Add(new Paragraph(String.Concat("ESTADO PLURINACIONAL DE BOLIVIA"))
                .SetTextAlignment(TextAlignment.CENTER).SetFixedLeading(6));
            cell.SetBorder(Border.NO_BORDER);
            cell.SetFont(letra).SetFontSize(10);
            table.AddCell(cell);

            cell = new Cell(5, 1);
            // Right alignment is set on both the image and the cell so the logo sits against the
            // right edge of its 15% column.
            cell.Add(rightLogo.SetHorizontalAlignment(HorizontalAlignment.RIGHT)).SetHorizontalAlignment(HorizontalAlignment.RIGHT);
            cell.SetBorder(Border.NO_BORDER);
            table.AddCell(cell);

            cell = new Cell(1, 1);
            // The school name is wrapped in literal double quotes, so a name X prints as "X".
            cell.Add(new Paragraph(String.Concat("\"" + entidad.nombre + "\""))
                .SetTextAlignment(TextAlignment.CENTER).SetFixedLeading(6));
            cell.SetBorder(Border.NO_BORDER);
            cell.SetFont(letra).SetFontSize(12);
            table.AddCell(cell);

            cell = new Cell(1, 1);
            cell.Add(new Paragraph("SIE " + entidad.sie)
                .SetTextAlignment(TextAlignment.CENTER).SetFixedLeading(6));
            cell.SetBorder(Border.NO_BORDER);
            cell.SetFont(letra2).SetFontSize(8);
            table.AddCell(cell);

            cell = new Cell(1, 1);
            cell.Add(new Paragraph("DISTRITO EDUCATIVO " + entidad.distrito)
                .SetFixedLeading(6).SetTextAlignment(TextAlignment.CENTER));
            cell.SetFont(letra2).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            table.AddCell(cell);

            cell = new Cell(1, 1);
            // The year is read from the clock at render time, not from the school or course.
            cell.Add(new Paragraph("GESTIÓN " + $"{DateTime.Now.Year}")
                .SetFixedLeading(6).SetTextAlignment(TextAlignment.CENTER));
            cell.SetFont(letra2).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            table.AddCell(cell);

            // Cells fill four per row from left to right. After the heading that spans four
            // columns, the first pair row is Nivel and Docente and the second is Curso and C.I.
            Table table2 = new Table(UnitValue.CreatePercentArray(anchos1)).UseAllAvailableWidth();

            cell = new Cell(1, 4);
            cell.Add(new Paragraph("ADMINISTRATIVA UNIDAD EDUCATIVA")
                .SetTextAlignment(TextAlignment.CENTER));
            cell.SetFont(letra).SetFontSize(12);
            cell.SetBorder(Border.NO_BORDER);
            table2.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph("Nivel:")
                .SetFixedLeading(6)
                .SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(letra).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            table2.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph(this.curso.nivel.descripcion).SetFixedLeading(6));
            cell.SetFont(letra1).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            table2.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph("Docente:")
                .SetFixedLeading(6)
                .SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(letra).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            table2.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph(profesor.nombre).SetFixedLeading(6));
            cell.SetFont(letra1).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            table2.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph("Curso:")
                .SetFixedLeading(6)
                .SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(letra).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            table2.AddCell(cell);

            cell = new Cell();
            // Builds the course text from grade and section; for example, grado 3 with paralelo
            // "A" gives "3º A".
            cell.Add(new Paragraph(this.curso.grado + "º" + " " + this.curso.paralelo).SetFixedLeading(6));
            cell.SetFont(letra1).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            table2.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph("C.I:")
                .SetFixedLeading(6)
                .SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(letra).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            table2.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph(profesor.ci).SetFixedLeading(6));
            cell.SetFont(letra1).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            table2.AddCell(cell);

            // This cell spans the three outer columns, becoming row 5 at full width under the
            // logos and centre lines.
            cell = new Cell(1, 3)
                .Add(table2)
                .SetBorder(Border.NO_BORDER);

            table.AddCell(cell);

            return table;
        }

    }

}
