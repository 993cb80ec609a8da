/*
 * Draws a fixed header block onto a PDF page whenever a document event is passed to HandleEvent.
 * The constructor decodes the two logo byte arrays once and keeps the school and course data. Each
 * event opens a canvas on a content stream placed before the page's own content and fills a set
 * rectangle with the table built by Table. That table is a three-column outer grid: logos on the
 * left and right, and the title, level and a nested four-column label/value grid in the middle.
 */
using System;
using iText.IO.Image;
using iText.Kernel.Events;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf.Canvas;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;
using iText.Kernel.Pdf;
using iText.Layout.Font;
using JALVIVIK.Models.DataModels;
namespace JALVIVIK.Controllers
{
    class HeaderPrelibreta2 : IEventHandler
    {
        Image logo;
        Image logo2;
        UnidadEducativa UnidadEducativa;

        Curso curso;
        /// <summary>
        /// Field initializers run on every construction, so each handler reads these three font
        /// files from fixed Windows paths and depends on them being present.
        /// </summary>
        PdfFont boldFont = PdfFontFactory.CreateFont("c:/windows/Fonts/calibrib.TTF");
        PdfFont normalFont = PdfFontFactory.CreateFont("c:/windows/Fonts/calibri.TTF");
        PdfFont subtitleFont = PdfFontFactory.CreateFont("c:/windows/Fonts/Arial.TTF");
        /// <summary>
        /// Percent widths for the outer grid: 15% for each logo column and 70% for the centred
        /// middle column.
        /// </summary>
        float[] columnWidths = new float[] { 15, 70, 15 };
        /// <summary>
        /// Percent widths for the inner grid, which holds two label/value pairs per row: label 15%,
        /// value 50%, label 15%, value 20%.
        /// </summary>
        float[] columnWidths2 = new float[] { 15, 50, 15, 20 };
        public HeaderPrelibreta2(byte[] Logo, byte[] Logo2, UnidadEducativa _UnidadEducativa, Curso _Curso)
        {
            // Both logos are decoded once here and reused for every page this handler draws.
            logo = new Image(ImageDataFactory
               .Create(Logo));
            logo2 = new Image(ImageDataFactory
               .Create(Logo2));
            UnidadEducativa = _UnidadEducativa;
            curso = _Curso;
        }

        public void HandleEvent(Event @event)
        {

            PdfDocumentEvent docEvent = (PdfDocumentEvent)@event;
            PdfDocument pdfDoc = docEvent.GetDocument();
            PdfPage page = docEvent.GetPage();

            // NewContentStreamBefore puts the header beneath the page's existing content, so
            // anything the body draws in the same area paints over it.
            PdfCanvas pdfCanvas = new PdfCanvas(page.NewContentStreamBefore(), page.GetResources(), pdfDoc);
            // The box starts 35pt from the left and is page right minus 70 wide, which leaves 35pt
            // on each side; it is 160pt tall and its top edge sits 20pt below the page top. On A4
            // (595 x 842) it covers x 35..560 and y 662..822.
            Rectangle rectangle = new Rectangle(35, page.GetPageSize().GetTop() - 180, page.GetPageSize().GetRight() - 70,
                    160);
            new Canvas(pdfCanvas, rectangle)
                    .Add(this.Table(docEvent));

        }



        private Table Table(PdfDocumentEvent @event)
        {
            // Cells fill left to right, so the order of the AddCell calls sets the layout. Both
            // logos span three rows, which leaves only the middle column free in rows two and
            // three for the level and the inner grid.
            Table table = new Table(UnitValue.CreatePercentArray(columnWidths)).UseAllAvailableWidth();
            table.SetBorder(Border.NO_BORDER);
            table.SetPadding(0);

            // Linea en 1
            logo.ScaleToFit(50, 50);
            // ScaleToFit keeps each logo's aspect ratio inside a 50x50 box, and repeating it on
            // later pages gives the same size.
            logo2.ScaleToFit(50, 50);
            Cell cell11 = new Cell(3, 1).Add(logo).SetTextAlignment(TextAlignment.LEFT);
            cell11.SetBorder(Border.NO_BORDER);
            table.AddCell(cell11);
            cell11 = new Cell(1, 1).Add(new Paragraph("SISTEMA DE EDUCACIÓN PLURINACIONAL").SetTextAlignment(TextAlignment
                    .CENTER)).SetBorder(Border
                    .NO_BORDER).SetFont(boldFont).SetFontSize(14);
            table.AddCell(cell11);


            cell11 = new Cell(3, 1).Add(logo2.SetHorizontalAlignment(HorizontalAlignment.RIGHT)).SetHorizontalAlignment(HorizontalAlignment.RIGHT);
            cell11.SetBorder(Border.NO_BORDER);
            table.AddCell(cell11);


            // curso.nivel must be non-null, or building the header throws on every page event.
            cell11 = new Cell(1, 1).Add(new Paragraph(curso.nivel.descripcion).SetTextAlignment(TextAlignment
                   .CENTER)).SetBorder(Border
                   .NO_BORDER).SetFont(boldFont).SetFontSize(10);
            table.AddCell(cell11);

            // The twelve cells below fill three rows of two label/value pairs, and this grid goes
            // into the third row of the middle column.
            Table tableHeader = new Table(UnitValue.CreatePercentArray(columnWidths2)).UseAllAvailableWidth();
            tableHeader.SetPadding(0);

            cell11 = new Cell(1, 1);
            cell11.Add(new Paragraph("UNIDAD EDUCATIVA:"));
            cell11.SetFont(boldFont).SetFontSize(8);
            cell11.SetBorder(Border
                .NO_BORDER);
            tableHeader.AddCell(cell11);

            cell11 = new Cell();
            // Concatenation turns a null sie or nombre into an empty string, so with a null sie
            // the cell shows just a leading space and the name.
            cell11.Add(new Paragraph(UnidadEducativa.sie + " " + UnidadEducativa.nombre));
            cell11.SetFont(subtitleFont).SetFontSize(8);
            cell11.SetBorder(Border
                .NO_BORDER);
            tableHeader.AddCell(cell11);


            cell11 = new Cell();
            cell11.Add(new Paragraph("DEPARTAMENTO:"));
            cell11.SetFont(boldFont).SetFontSize(8);
            cell11.SetBorder(Border
                .NO_BORDER);
            tableHeader.AddCell(cell11);

            cell11 = new Cell();
            cell11.Add(new Paragraph(UnidadEducativa.departamento));
            cell11.SetFont(subtitleFont).SetFontSize(8);
            cell11.SetBorder(Border
                .NO_BORDER);
            tableHeader.AddCell(cell11);


            cell11 = new Cell();
            cell11.Add(new Paragraph("DISTRITO:"));
            cell11.SetFont(boldFont).SetFontSize(8);
            cell11.SetBorder(Border
                .NO_BORDER);
            tableHeader.AddCell(cell11);

            cell11 = new Cell();
            cell11.Add(new Paragraph(UnidadEducativa.distrito));
            cell11.SetFont(subtitleFont).SetFontSize(8);
            cell11.SetBorder(Border
                .NO_BORDER);
            tableHeader.AddCell(cell11);


            cell11 = new Cell();
            cell11.Add(new Paragraph("NIVEL:"));
            cell11.SetFont(boldFont).SetFontSize(8);
            cell11.SetBorder(Border
                .NO_BORDER);
            tableHeader.AddCell(cell11);

            cell11 = new Cell();
            cell11.Add(new Paragraph(""));
            cell11.SetFont(subtitleFont).SetFontSize(8);
            cell11.SetBorder(Border
                .NO_BORDER);
            tableHeader.AddCell(cell11);


            cell11 = new Cell();
            cell11.Add(new Paragraph("TURNO:"));
            cell11.SetFont(boldFont).SetFontSize(8);
            cell11.SetBorder(Border
                .NO_BORDER);
            tableHeader.AddCell(cell11);

            cell11 = new Cell();
            cell11.Add(new Paragraph(UnidadEducativa.turno));
            cell11.SetFont(subtitleFont).SetFontSize(8);
            cell11.SetBorder(Border
                .NO_BORDER);
            tableHeader.AddCell(cell11);


            cell11 = new Cell();
            cell11.Add(new Paragraph("GESTIÓN:"));
            cell11.SetFont(boldFont).SetFontSize(8);
            cell11.SetBorder(Border
                .NO_BORDER);
            tableHeader.AddCell(cell11);
            cell11 = new Cell();
            // The year is read from the local clock each time a header is drawn, not from the
            // course or school data.
            cell11.Add(new Paragraph(DateTime.Now.Year.ToString()));
            cell11.SetFont(subtitleFont).SetFontSize(8);
            cell11.SetBorder(Border
                .NO_BORDER);
            tableHeader.AddCell(cell11);

            // A borderless cell with no padding lets the inner grid span the full width of the
            // middle column.
            cell11 = new Cell(1, 1);
            cell11.Add(tableHeader);
            cell11.SetBorder(Border.NO_BORDER).SetPadding(0);
            table.AddCell(cell11);
            return table;
        }

    }

}
