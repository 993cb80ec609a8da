/*
 * Draws a letterhead at the top of a PDF page each time iText raises the document event this
 * handler is registered for. The constructor decodes both logos and keeps the teacher, school and
 * title text. HandleEvent opens a canvas behind the page's existing content and lays the table
 * from Head into a fixed band near the top. Head builds a three-column grid with a logo on each
 * side and the school details in the middle. Below them, a full-width row holds a nested table
 * with the title and the teacher's name and CI.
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
using iText.Kernel.Pdf.Extgstate;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;
using Rectangle = iText.Kernel.Geom.Rectangle;

namespace JALVIVIK.Controllers
{
    internal class HeaderCuadroHonorPdf : IEventHandler
    {
        /// <summary>
        /// Decoded once in the constructor and reused in the header of every page the handler
        /// draws.
        /// </summary>
        private Image leftLogo, rightLogo;
        private Profesor profesor;
        private UnidadEducativa entidad;
        /// <summary>
        /// Courier is used for headings and labels, bold Courier for the teacher's values, and
        /// Times Roman for the small school lines; each font is created once per handler instance.
        /// </summary>
        private PdfFont letra = PdfFontFactory.CreateFont(StandardFonts.COURIER);
        private PdfFont letra1 = PdfFontFactory.CreateFont(StandardFonts.COURIER_BOLD);
        private PdfFont letra2 = PdfFontFactory.CreateFont(StandardFonts.TIMES_ROMAN);
        /// <summary>
        /// Outer grid widths in percent are logo, centre text and logo. anchos1 sets the nested
        /// table's label, value, label, value columns.
        /// </summary>
        private float[] anchos = { 15f, 70f, 15f };
        private float[] anchos1 = { 23f, 30f, 10f, 37f };
        private string strTitle;

        public HeaderCuadroHonorPdf(byte[] logo, byte[] logo1, Profesor profesor, UnidadEducativa entidad, string title)
        {
            // The byte arrays must be in an image format ImageDataFactory recognizes, so a bad
            // logo fails when the handler is constructed rather than while pages are written.
            leftLogo = new Image(ImageDataFactory.Create(logo));
            rightLogo = new Image(ImageDataFactory.Create(logo1));
            this.profesor = profesor;
            this.entidad = entidad;
            this.strTitle = title;
        }

        public void HandleEvent(iText.Kernel.Events.Event evt)
        {
            PdfDocumentEvent docEvent = (PdfDocumentEvent)evt;
            PdfDocument pdf = docEvent.GetDocument();
            PdfPage page = docEvent.GetPage();
            // NewContentStreamBefore puts the header in a stream rendered before the page's own
            // content, so body text drawn on the page paints over the header rather than under it.
            PdfCanvas template = new PdfCanvas(page.NewContentStreamBefore(), page.GetResources(), pdf);
            // The band starts 35 pt from the left and is page right minus 70 wide, leaving a 35 pt
            // margin on each side; it is 160 tall and ends 20 pt below the top edge. On A4 (595 ×
            // 842) it covers x 35–560 and y 662–822, so body content must start below it to avoid
            // overlap.
            Rectangle area = new Rectangle(
                35, page.GetPageSize().GetTop() - 180,
                page.GetPageSize().GetRight() - 70, 160);

            new Canvas(template, area)
                .Add(Head(docEvent));
        }

        private Table Head(PdfDocumentEvent evt)
        {
            var table = new Table(UnitValue.CreatePercentArray(anchos)).UseAllAvailableWidth();
            leftLogo.ScaleToFit(40, 40);
            rightLogo.ScaleToFit(40, 40);

            // The order of AddCell calls fixes the layout. The left logo spans rows 0–4 of column
            // 0, the next cell lands in row 0 column 1, and the right logo spans rows 0–4 of
            // column 2. Each later single cell then falls into column 1 of rows 1–4. Adding the
            // right logo later would shift the centre lines into the wrong columns.
            var cell = new Cell(5, 1);
            cell.Add(leftLogo).SetHorizontalAlignment(HorizontalAlignment.LEFT);
            cell.SetBorder(Border.NO_BORDER);
            table.AddCell(cell);

            cell = new Cell(1, 1);
            cell.Add(new Paragraph(String.Concat("ESTADO PLURINACIONAL DE BOLIVIA"))
                .SetTextAlignment(TextAlignment.CENTER).SetFixedLeading(10));
            // Zero padding plus a fixed leading close to the font size keeps the five centre lines
            // compact beside the 40 pt logos.
            cell.SetBorder(Border.NO_BORDER).SetPadding(0);
            cell.SetFont(letra).SetFontSize(10);
            table.AddCell(cell);

            cell = new Cell(5, 1);
            cell.Add(rightLogo).SetHorizontalAlignment(HorizontalAlignment.RIGHT);
            cell.SetBorder(Border.NO_BORDER);
            table.AddCell(cell);

            cell = new Cell(1, 1);
            // The school name is wrapped in literal double quotes, so a name X prints as "X".
            cell.Add(new Paragraph(String.Concat("\"" + entidad.nombre + "\""))
                .SetTextAlignment(TextAlignment.CENTER).SetFixedLeading(10));
            cell.SetBorder(Border.NO_BORDER).SetPadding(0);
            cell.SetFont(letra).SetFontSize(12);
            table.AddCell(cell);

            cell = new Cell(1, 1);
            cell.Add(new Paragraph("SIE " + entidad.sie)
                .SetTextAlignment(TextAlignment.CENTER).SetFixedLeading(8));
            cell.SetBorder(Border.NO_BORDER).SetPadding(0);
            cell.SetFont(letra2).SetFontSize(8);
            table.AddCell(cell);

            cell = new Cell(1, 1);
            cell.Add(new Paragraph("DISTRITO EDUCATIVO " + entidad.distrito)
                .SetFixedLeading(8f).SetTextAlignment(TextAlignment.CENTER));
            cell.SetFont(letra2).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER).SetPadding(0);
            table.AddCell(cell);

            // The year comes from the clock when the page is rendered, not from the school data.
            cell = new Cell(1, 1);
            cell.Add(new Paragraph("GESTIÓN " + $"{DateTime.Now.Year}")
                .SetFixedLeading(8f).SetTextAlignment(TextAlignment.CENTER));
            cell.SetFont(letra2).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER).SetPadding(0);
            table.AddCell(cell);

            // The nested table has a title row across all four columns, then one row with the
            // Docente label, the name, the CI label and the number.
            Table table2 = new Table(UnitValue.CreatePercentArray(anchos1)).UseAllAvailableWidth();

            cell = new Cell(1, 4);
            cell.Add(new Paragraph(strTitle).SetTextAlignment(TextAlignment.CENTER));
            cell.SetFont(letra).SetFontSize(10);
            cell.SetBorder(Border.NO_BORDER);
            table2.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph("Docente:").SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(letra).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            table2.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph(profesor.nombre));
            cell.SetFont(letra1).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            table2.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph("CI:").SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(letra).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            table2.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph(profesor.ci));
            cell.SetFont(letra1).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            table2.AddCell(cell);


            // This cell spans all three outer columns, so it becomes row 5 at full width beneath
            // the logos.
            cell = new Cell(1, 3)
                .Add(table2)
                .SetBorder(Border.NO_BORDER);

            table.AddCell(cell);

            return table;
        }

    }
}
