/*
 * Draws a header block onto PDF pages as an iText event handler. The constructor decodes the two
 * logo byte arrays into images and stores the teacher, school unit, course and title. For each
 * event it receives, HandleEvent opens a canvas on a new content stream behind the page's existing
 * content and places the table from Header inside a fixed rectangle near the top edge. Header
 * builds a three-column outer table, with the logos on the sides and the school lines in the
 * middle, and nests a four-column grid below it for the title and the labeled course and teacher
 * values.
 */
using iText.IO.Font.Constants;
using iText.Kernel.Events;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf.Canvas;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;
using System;

namespace JALVIVIK.Controllers
{
    class HeaderCentralizadorAnualPdf : IEventHandler
    {
        /// <summary>
        /// The decoded logos are stored once and reused by every call to Header, so each page draws
        /// the same Image objects.
        /// </summary>
        Image logoIzquierdo;
        Image logoDerecho;
        JALVIVIK.Models.DataModels.Profesor profesor;
        JALVIVIK.Models.DataModels.UnidadEducativa unidadeducativa;
        JALVIVIK.Models.DataModels.Curso curso;
       
        String titulo;
        /// <summary>
        /// Three separate Helvetica font objects are kept, but all three are created the same way.
        /// </summary>
        PdfFont font1 = PdfFontFactory.CreateFont(StandardFonts.HELVETICA);
        PdfFont font2 = PdfFontFactory.CreateFont(StandardFonts.HELVETICA);
        PdfFont font3 = PdfFontFactory.CreateFont(StandardFonts.HELVETICA);

        /// <summary>
        /// Percent widths of the outer table: left logo, centered school text, right logo.
        /// </summary>
        float[] widths1 = { 15, 70, 15 };
        /// <summary>
        /// Percent widths of the nested grid, which alternates label and value columns (label,
        /// value, label, value).
        /// </summary>
        float[] widths2 = { 23, 30, 10, 37 };
        public HeaderCentralizadorAnualPdf(byte[] logo1, byte[] logo2, JALVIVIK.Models.DataModels.Profesor profesor, JALVIVIK.Models.DataModels.UnidadEducativa unidadeducativa, JALVIVIK.Models.DataModels.Curso curso, string titulo)
        {
            // Decoding happens here, so the byte arrays must hold an image format iText can read
            // before any page is rendered.
            this.logoIzquierdo = new Image(iText.IO.Image.ImageDataFactory.Create(logo1));
            this.logoDerecho = new Image(iText.IO.Image.ImageDataFactory.Create(logo2));
            this.profesor = profesor;
            this.unidadeducativa = unidadeducativa;
            this.curso = curso;
            this.titulo = titulo;
        }

        public void HandleEvent(Event evt)
        {
            PdfDocumentEvent docEvent = (PdfDocumentEvent)evt;
            
            iText.Kernel.Pdf.PdfDocument pdfDoc = docEvent.GetDocument();
            iText.Kernel.Pdf.PdfPage page = docEvent.GetPage();

            // NewContentStreamBefore puts the header in a stream that comes before the page's own
            // content, so the body is painted over it wherever the two overlap.
            PdfCanvas pdfCanvas = new PdfCanvas(page.NewContentStreamBefore(), page.GetResources(), pdfDoc);

            // The arguments are x, y, width and height. On an A4 page (595 x 842) this gives y =
            // 662 and width 525, so the box spans 662 to 822 with a 35pt margin on each side and
            // 20pt below the top edge.
            Rectangle rectangle = new Rectangle(35, page.GetPageSize().GetTop() - 180, page.GetPageSize().GetRight() - 70, 160);
            new Canvas(pdfCanvas, rectangle)
                .Add(Header(docEvent));
        }

        /// <summary>
        /// Cells fill the three outer columns left to right. Both logos span five rows, so the next
        /// four single cells (name, SIE, district, year) stack in the middle column under the
        /// municipal line, and the final three-column cell starts a new row beneath them.
        /// </summary>
        private Table Header(PdfDocumentEvent docEvent)
        {
            Table headerTable = new Table(UnitValue.CreatePercentArray(widths1)).UseAllAvailableWidth();
            headerTable.SetBorder(Border.NO_BORDER);
            headerTable.SetPadding(0F);

            // ScaleToFit keeps each logo's aspect ratio within a 40 x 40 box. It changes the
            // stored Image, so repeated calls just reapply the same size.
            logoIzquierdo.ScaleToFit(40f, 40f);
            logoDerecho.ScaleToFit(40f, 40f);

            Cell cell = new Cell(5, 1);

            cell.Add(logoIzquierdo).SetHorizontalAlignment(HorizontalAlignment.LEFT);
            cell.SetBorder(Border.NO_BORDER);
            headerTable.AddCell(cell);

            cell = new Cell(1, 1);
            cell.Add(new Paragraph("GOBIERNO AUTÓNOMO MUNICIPAL DE \nLA PAZ").SetFixedLeading(10).SetTextAlignment(TextAlignment.CENTER));
            cell.SetBorder(Border.NO_BORDER).SetPadding(0F);
            cell.SetFont(font1).SetFontSize(10);
            headerTable.AddCell(cell);

            cell = new Cell(5, 1);
            cell.Add(logoDerecho.SetHorizontalAlignment(HorizontalAlignment.RIGHT)).SetHorizontalAlignment(HorizontalAlignment.RIGHT);
            cell.SetBorder(Border.NO_BORDER);
            headerTable.AddCell(cell);

            cell = new Cell(1, 1);
            // The newlines around the school name add blank lines above and below it. With a fixed
            // 10pt leading and a 12pt font, these lines sit tighter than the font size.
            cell.Add(new Paragraph("\n" + unidadeducativa.nombre + "\n").SetFixedLeading(10).SetTextAlignment(TextAlignment.CENTER));
            cell.SetBorder(Border.NO_BORDER).SetPadding(0F);
            cell.SetFont(font1).SetFontSize(12);
            headerTable.AddCell(cell);

            cell = new Cell(1, 1);
            cell.Add(new Paragraph("SIE: " + unidadeducativa.sie).SetFixedLeading(8).SetTextAlignment(TextAlignment.CENTER));
            cell.SetBorder(Border.NO_BORDER).SetPadding(0F);
            cell.SetFont(font3).SetFontSize(8);
            headerTable.AddCell(cell);

            cell = new Cell(1, 1);
            cell.Add(new Paragraph("DISTRITO: " + unidadeducativa.distrito).SetFixedLeading(8).SetTextAlignment(TextAlignment.CENTER));
            cell.SetBorder(Border.NO_BORDER).SetPadding(0F);
            cell.SetFont(font3).SetFontSize(8);
            headerTable.AddCell(cell);

            cell = new Cell(1, 1);
            // The year comes from the system clock each time a header is drawn, not from the
            // course or the school data.
            cell.Add(new Paragraph("GESTION ACADÉMICA  " + DateTime.Now.Year).SetFixedLeading(8).SetTextAlignment(TextAlignment.CENTER));
            cell.SetBorder(Border.NO_BORDER).SetPadding(0F);
            cell.SetFont(font3).SetFontSize(8);
            headerTable.AddCell(cell);

            // The title cell spans all four columns. The eight label and value cells that follow
            // then fill two rows: NIVEL and PROFESOR first, then GRADO/CURSO and C.I.
            Table gridTable = new Table(UnitValue.CreatePercentArray(widths2)).UseAllAvailableWidth();
            gridTable.SetPadding(0);
            cell = new Cell(1, 4);
            cell.Add(new Paragraph(titulo).SetTextAlignment(TextAlignment.CENTER));
            cell.SetFont(font1).SetFontSize(10);
            cell.SetBorder(Border.NO_BORDER);
            gridTable.AddCell(cell);


            cell = new Cell();
            cell.Add(new Paragraph("NIVEL: ").SetFixedLeading(10).SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(font1).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            gridTable.AddCell(cell);

            cell = new Cell();
            // curso.nivel must be set, because reading descripcion through a null reference throws
            // a NullReferenceException.
            cell.Add(new Paragraph(curso.nivel.descripcion).SetFixedLeading(10));
            cell.SetFont(font2).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            gridTable.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph("PROFESOR:").SetFixedLeading(10).SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(font1).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            gridTable.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph(profesor.nombre).SetFixedLeading(10));
            cell.SetFont(font2).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            gridTable.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph("GRADO/CURSO:").SetFixedLeading(10).SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(font1).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            gridTable.AddCell(cell);

            cell = new Cell();
            // Grade and section are joined with one space, for example grado "3" and paralelo "A"
            // give "3 A".
            cell.Add(new Paragraph(curso.grado + " " + curso.paralelo).SetFixedLeading(10));
            cell.SetFont(font2).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            gridTable.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph("C.I.:").SetFixedLeading(10).SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(font1).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            gridTable.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph(profesor.ci).SetFixedLeading(10));
            cell.SetFont(font2).SetFontSize(8);
            cell.SetBorder(Border.NO_BORDER);
            gridTable.AddCell(cell);

            // The cell spans all three outer columns, so the grid runs full width below the logos.
            cell = new Cell(1, 3);
            cell.Add(gridTable);
            cell.SetBorder(Border.NO_BORDER).SetPadding(0F);
            headerTable.AddCell(cell);

            return headerTable;
        }
    }
}
