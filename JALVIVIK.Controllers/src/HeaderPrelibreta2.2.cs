/*
 * Draws a page header through an iText event handler. For each page event it opens a drawing
 * surface beneath the page's existing content, limited to a fixed band near the top of the page.
 * It then adds a table built from the logo, the QR image, the school name constant and the course
 * level. Below those sits a nested table of label/value pairs taken from the UnidadEducativa. The
 * two images are decoded once in the constructor and reused on every page, and HandleEvent only
 * accepts PdfDocumentEvent instances, since any other event fails the cast.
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
    class HeaderPrelibreta2 : IEventHandler
    {
        /// <summary>
        /// The same Image instances are added on every page, and WriteHeader rescales them to fit a
        /// 50x50 box on each call.
        /// </summary>
        private Image logo;
        private Image qr;
        private UnidadEducativa ue;
        private Curso curso;
        private PdfFont subtitles = PdfFontFactory.CreateFont(FontConstants.HELVETICA);
        private PdfFont bodyFont = PdfFontFactory.CreateFont(FontConstants.HELVETICA_BOLD);
        private PdfFont grayFont = PdfFontFactory.CreateFont(FontConstants.HELVETICA_OBLIQUE);
        /// <summary>
        /// Relative column widths for the outer table: logo 15, centre block 70, QR 15, which sum
        /// to 100.
        /// </summary>
        private float[] headerDatosPercentage = { 15f, 70f, 15f };
        /// <summary>
        /// Four columns laid out as label, value, label, value, so the twelve cells added in
        /// WriteHeader fill three rows.
        /// </summary>
        private float[] headerAdicionalPercentage = { 15f, 50f, 15f, 20f };

        /// <summary>
        /// Both byte arrays must hold image data that ImageDataFactory can decode, because decoding
        /// happens here rather than per page.
        /// </summary>
        public HeaderPrelibreta2(byte[] logoBytes, byte[] qrBytes, UnidadEducativa UEASociada, Curso cur)
        {
            logo = new Image(ImageDataFactory.Create(logoBytes));
            qr = new Image(ImageDataFactory.Create(qrBytes));
            ue = UEASociada;
            curso = cur;
        }

        public void HandleEvent(Event @event)
        {
            PdfDocumentEvent docEvent = (PdfDocumentEvent)@event;
            PdfDocument pdfDoc = docEvent.GetDocument();
            PdfPage page = docEvent.GetPage();
            // NewContentStreamBefore puts the header underneath anything already drawn on the
            // page, so body content is painted over it.
            PdfCanvas canvasPdf = new PdfCanvas(page.NewContentStreamBefore(), page.GetResources(), pdfDoc);
            // Rectangle takes x, y, width and height: a 35pt left margin, a width of the page's
            // right edge minus 70 (35pt on each side) and a 160pt height. On an A4 page (595x842)
            // that gives x=35, y=662 and width=525, so the band spans 662 to 822.
            Rectangle area = new Rectangle(35, page.GetPageSize().GetTop() - 180, page.GetPageSize().GetRight() - 70, 160);
            Canvas canvas = new Canvas(canvasPdf, area);
            canvas.Add(WriteHeader(docEvent));
        }


        /// <summary>
        /// The logo and QR cells each span three rows in columns one and three, so the name, level
        /// and nested table added later stack in the middle column. The order of the AddCell calls
        /// therefore decides the layout.
        /// </summary>
        private Table WriteHeader(PdfDocumentEvent page)
        {
            Table table = new Table(UnitValue.CreatePercentArray(headerDatosPercentage)).UseAllAvailableWidth();
            table.SetBorder(Border.NO_BORDER);
            table.SetPadding(0);

            logo.ScaleToFit(50, 50);
            qr.ScaleToFit(50, 50);
          
            Cell logoCell = new Cell(3, 1)
                   .Add(logo)
                   .SetTextAlignment(TextAlignment.LEFT)
                   .SetBorder(Border.NO_BORDER);
            table.AddCell(logoCell);
       
            Cell nameIE = new Cell(1, 1)
                .Add(new Paragraph($"{Constants.NOMBRE_ESCUELA}").SetTextAlignment(TextAlignment.CENTER))
                .SetBorder(Border.NO_BORDER)
                .SetFont(subtitles)
                .SetFontSize(14);
            table.AddCell(nameIE);

            
            // Added third, so it takes row one, column three, next to the school name.
            Cell qrCell = new Cell(3, 1)
                    .Add(qr.SetHorizontalAlignment(HorizontalAlignment.CENTER))
                    .SetHorizontalAlignment(HorizontalAlignment.CENTER)
                    .SetBorder(Border.NO_BORDER);
            table.AddCell(qrCell);

            

            // With columns one and three filled by the row spans, this cell lands in row two of
            // the middle column. A null curso.nivel throws here.
            Cell cellNivel = new Cell(1, 1)
                .Add(new Paragraph(curso.nivel.descripcion).SetTextAlignment(TextAlignment.CENTER))
                .SetBorder(Border.NO_BORDER)
                .SetFont(subtitles)
                .SetFontSize(10);
            table.AddCell(cellNivel);

            Table table2 = new Table(UnitValue.CreatePercentArray(headerAdicionalPercentage)).UseAllAvailableWidth();
            table2.SetPadding(0);

            Cell name = new Cell(1, 1);
            name.Add(new Paragraph($"{Constants.APELLIDO_NOMBRE}"));
            name.SetFont(subtitles).SetFontSize(8);
            name.SetBorder(Border.NO_BORDER);
            // Row one pairs the name label with "sie - nombre" and the department label with its
            // value.
            table2.AddCell(name);

            Cell nameAns = new Cell();
            nameAns.Add(new Paragraph($"{ue.sie} - {ue.nombre}"));
            nameAns.SetFont(grayFont).SetFontSize(8);
            nameAns.SetBorder(Border.NO_BORDER);
            table2.AddCell(nameAns);

            Cell department = new Cell();
            department.Add(new Paragraph($"{Constants.DEPARTAMENTO}"));
            department.SetFont(subtitles).SetFontSize(8);
            department.SetBorder(Border.NO_BORDER);
            table2.AddCell(department);

            Cell departmentAns = new Cell();
            departmentAns.Add(new Paragraph($"{ue.departamento}"));
            departmentAns.SetFont(grayFont).SetFontSize(8);
            departmentAns.SetBorder(Border.NO_BORDER);
            table2.AddCell(departmentAns);

            Cell province = new Cell();
            province.Add(new Paragraph($"{Constants.DISTRITO}"));
            province.SetFont(subtitles).SetFontSize(8);
            province.SetBorder(Border.NO_BORDER);
            // Row two pairs the district label with its value and the teacher label with an empty
            // value.
            table2.AddCell(province);

            Cell provinceAns = new Cell();
            provinceAns.Add(new Paragraph($"{ue.distrito}"));
            provinceAns.SetFont(grayFont).SetFontSize(8);
            provinceAns.SetBorder(Border.NO_BORDER);
            table2.AddCell(provinceAns);

            Cell career = new Cell();
            career.Add(new Paragraph($"{Constants.PROFESOR}"));
            career.SetFont(subtitles).SetFontSize(8);
            career.SetBorder(Border.NO_BORDER);
            table2.AddCell(career);

            Cell careerAns = new Cell();
            careerAns.Add(new Paragraph($""));
            careerAns.SetFont(grayFont).SetFontSize(8);
            careerAns.SetBorder(Border.NO_BORDER);
            table2.AddCell(careerAns);

            Cell sucursal = new Cell();
            sucursal.Add(new Paragraph($"{Constants.TURNO}"));
            sucursal.SetFont(subtitles).SetFontSize(8);
            sucursal.SetBorder(Border.NO_BORDER);
            table2.AddCell(sucursal);

            Cell sucursalAns = new Cell();
            sucursalAns.Add(new Paragraph($"{ue.turno}"));
            sucursalAns.SetFont(grayFont).SetFontSize(8);
            sucursalAns.SetBorder(Border.NO_BORDER);
            table2.AddCell(sucursalAns);

            Cell period = new Cell();
            period.Add(new Paragraph($"{Constants.GESTION}"));
            period.SetFont(subtitles).SetFontSize(8);
            period.SetBorder(Border.NO_BORDER);
            table2.AddCell(period);

            Cell periodAns = new Cell();
            // The period comes from the machine's current local year, not from the course or
            // school data.
            periodAns.Add(new Paragraph($"{DateTime.Now.Year.ToString()}"));
            periodAns.SetFont(grayFont).SetFontSize(8);
            periodAns.SetBorder(Border.NO_BORDER);
            table2.AddCell(periodAns);

            // Ends up as row three of the middle column, beneath the level.
            Cell cellTable2 = new Cell(1, 1)
             .Add(table2)
             .SetBorder(Border.NO_BORDER).SetPadding(0);
            table.AddCell(cellTable2);

            return table;

        }
    }
}
