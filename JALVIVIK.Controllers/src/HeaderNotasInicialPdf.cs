/*
 * Draws a header table onto a PDF page each time iText raises the document event this handler is
 * registered for. The constructor builds the fonts and both logo images once, keeps the teacher
 * and school, and stores the course and title through SetData. HandleEvent opens a drawing area
 * near the top of the event's page and adds the table that crearEncabezado builds from that stored
 * state. Calling SetData between pages changes what the next header shows.
 */
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas;
using iText.Layout;
using iText.Layout.Element;
using iText.Layout.Properties;
using System;
using JALVIVIK.Models.DataModels;
using iText.Kernel.Font;
using iText.Kernel.Events;
using Border = iText.Layout.Borders.Border;

namespace JALVIVIK.Controllers
{
    internal class HeaderNotasInicialPdf : iText.Kernel.Events.IEventHandler
    {
        
        /// <summary>
        /// Bold face, used for the fixed labels, the school lines and the title; helvetica is the
        /// regular face for the values.
        /// </summary>
        private PdfFont fuente;
        private PdfFont helvetica;
        /// <summary>
        /// Relative widths of the outer table's five columns, which add up to 100: logo, three text
        /// columns, logo.
        /// </summary>
        private float[] anchocolumnasencabezado;
        /// <summary>
        /// Four columns for label/value pairs, also adding up to 100.
        /// </summary>
        private float[] anchocolumnasencabezado2;
        /// <summary>
        /// These image objects are built once and reused, so each header rescales the same
        /// instances.
        /// </summary>
        private iText.Layout.Element.Image imagen;
        private iText.Layout.Element.Image imagen2;
        private Profesor profesorEmisor;
        private UnidadEducativa institucion;
        private CursoMateria cursoMateria;
        private string lpParcial;

        public HeaderNotasInicialPdf(byte[] logo, byte[] logo2, Profesor profesor, UnidadEducativa unidad, CursoMateria curso, string titulo)
        {
            fuente = PdfFontFactory.CreateFont(iText.IO.Font.Constants.StandardFonts.HELVETICA_BOLD);
            helvetica = PdfFontFactory.CreateFont(iText.IO.Font.Constants.StandardFonts.HELVETICA);
            anchocolumnasencabezado = new float[] { 12, 25, 26, 25, 12 };
            anchocolumnasencabezado2 = new float[] { 20, 30, 20, 30 };
            imagen = new iText.Layout.Element.Image(iText.IO.Image.ImageDataFactory.Create(logo));
            imagen2 = new iText.Layout.Element.Image(iText.IO.Image.ImageDataFactory.Create(logo2));
            profesorEmisor = profesor;
            institucion = unidad;
            SetData(curso, titulo);
        }

        /// <summary>
        /// Replaces the course and title used by later headers; a page that has already been
        /// handled keeps what it was drawn with.
        /// </summary>
        public void SetData(CursoMateria lpCurso, string lpPeriodo)
        {
            cursoMateria = lpCurso;
            lpParcial = lpPeriodo;
        }

        public void HandleEvent(Event evento)
        {

            // The cast throws InvalidCastException for any event that is not a PdfDocumentEvent.
            PdfDocumentEvent docEvent = (PdfDocumentEvent)evento;
            PdfDocument pdfDoc = docEvent.GetDocument();
            PdfPage page = docEvent.GetPage();
            // The new content stream goes before the page's existing content, so the header is
            // painted first and anything on the page that overlaps it is drawn over it.
            PdfCanvas pdfCanvas = new PdfCanvas(page.NewContentStreamBefore(),
                page.GetResources(), pdfDoc);
            // Rectangle takes left, bottom, width and height: the box sits 35 in from the left and
            // 20 below the top, is 160 high, and leaves 35 on each side. On an A4 page (595 x 842)
            // it runs from y 662 to 822 and is 525 wide.
            Rectangle area =
                new Rectangle(35, page.GetPageSize().GetTop() - 180, page.GetPageSize().GetRight() - 70, 160);
            Canvas canvas = new Canvas(pdfCanvas, area);
            canvas.Add(crearEncabezado(docEvent));
        }

        /// <summary>
        /// Genera la tabla del encabezado
        /// </summary>
        private iText.Layout.Element.Table crearEncabezado(PdfDocumentEvent docEvent)
        {
            Cell cell;
            // The outer table fills the canvas width, and its columns split that width by the
            // percentages above.
            Table table = new Table(UnitValue.CreatePercentArray(this.anchocolumnasencabezado))
                .UseAllAvailableWidth();
            // ScaleToFit keeps each logo's aspect ratio, so its longer side becomes 40.
            imagen.ScaleToFit(40, 40);
            imagen2.ScaleToFit(40, 40);


            // Each logo spans three rows so the school lines and the title can sit beside it in
            // the middle columns.
            cell = new Cell(3, 1).Add(imagen).SetHorizontalAlignment(HorizontalAlignment.LEFT)
                .SetBorder(Border.NO_BORDER);
            table.AddCell(cell);


            cell = new Cell(1, 1)
                .Add(new Paragraph("DISTRITO EDUCATIVO " + institucion.distrito).SetFixedLeading(6)
                    .SetTextAlignment(TextAlignment.CENTER))
                .SetBorder(Border.NO_BORDER).SetFont(this.fuente).SetFontSize(7);
            table.AddCell(cell);


            // The year comes from the local clock when the page is drawn, not from the course
            // data.
            cell = new Cell(1, 1).Add(new Paragraph("AÑO " + DateTime.Now.Year).SetFixedLeading(6)
                    .SetTextAlignment(TextAlignment.CENTER))
                .SetBorder(Border.NO_BORDER).SetFont(this.fuente).SetFontSize(7);
            table.AddCell(cell);

            cell = new Cell(1, 1)
                .Add(new Paragraph("UNIDAD EDUCATIVA " + institucion.nombre).SetFixedLeading(6)
                    .SetTextAlignment(TextAlignment.CENTER))
                .SetBorder(Border.NO_BORDER).SetFont(this.fuente).SetFontSize(7);
            table.AddCell(cell);

            cell = new Cell(3, 1).Add(imagen2).SetHorizontalAlignment(HorizontalAlignment.RIGHT)
                .SetBorder(Border.NO_BORDER);
            ;
            table.AddCell(cell);

            // The period title spans the three middle columns between the two logos.
            cell = new Cell(1, 3).Add(new Paragraph(lpParcial).SetFixedLeading(10)
                .SetTextAlignment(TextAlignment.CENTER)).SetFont(this.fuente).SetFontSize(12)
                .SetBorder(Border.NO_BORDER);
            ;
            table.AddCell(cell);

            // The four-column table holds label/value pairs, two pairs to a row.
            Table table2 = new Table(UnitValue.CreatePercentArray(this.anchocolumnasencabezado2)).UseAllAvailableWidth();
            cell = new Cell().Add(new Paragraph("PROFESOR:").SetFixedLeading(8)
                .SetTextAlignment(TextAlignment.RIGHT)).SetFont(this.fuente).SetFontSize(8).SetBorder(Border.NO_BORDER);
            ;
            table2.AddCell(cell);

            cell = new Cell().Add(new Paragraph(this.profesorEmisor.nombre).SetFixedLeading(8)).
                SetFont(this.helvetica).SetFontSize(8).SetBorder(Border.NO_BORDER);
            ;
            table2.AddCell(cell);

            cell = new Cell().Add(new Paragraph("SEMESTRE/NIVEL:").SetFixedLeading(8)
                .SetTextAlignment(TextAlignment.RIGHT)).SetFont(this.fuente).SetFontSize(8).SetBorder(Border.NO_BORDER);
            ;
            table2.AddCell(cell);
            // The course and its level must both be set, or reading this chain throws
            // NullReferenceException.
            cell = new Cell().Add(new Paragraph(cursoMateria.curso.nivel.descripcion).SetFixedLeading(8)).
                SetFont(this.helvetica).SetFontSize(8).SetBorder(Border.NO_BORDER);
            ;
            table2.AddCell(cell);

            cell = new Cell().Add(new Paragraph("CODIGO:").SetFixedLeading(8)
                .SetTextAlignment(TextAlignment.RIGHT)).SetFont(this.fuente).SetFontSize(8).SetBorder(Border.NO_BORDER);
            ;
            table2.AddCell(cell);
            // The grade is followed by the section in double quotes, so grado 5 and paralelo A
            // give 5 "A".
            cell = new Cell().Add(new Paragraph(cursoMateria.curso.grado+" \""+cursoMateria.curso.paralelo+"\"").SetFixedLeading(8)).
                SetFont(this.helvetica).SetFontSize(8).SetBorder(Border.NO_BORDER);
            ;
            table2.AddCell(cell);


            // This empty label and value fill out the second row, which otherwise holds only the
            // CODIGO pair.
            cell = new Cell().Add(new Paragraph(string.Empty).SetFixedLeading(8)
                .SetTextAlignment(TextAlignment.RIGHT)).SetFont(this.fuente).SetFontSize(8).SetBorder(Border.NO_BORDER);
            ;
            table2.AddCell(cell);
            cell = new Cell().Add(new Paragraph(string.Empty).SetFixedLeading(8)).
                SetFont(this.helvetica).SetFontSize(8).SetBorder(Border.NO_BORDER);
            ;
            table2.AddCell(cell);

            // The whole details table goes into one cell that spans all five columns of the outer
            // table.
            cell = new Cell(1,5).Add(table2).SetBorder(Border.NO_BORDER); ;
            table.AddCell(cell);

            return table;
        }

    }
}
