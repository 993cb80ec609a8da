/*
 * Draws a report-card header onto a PDF page each time the handler receives a document page event.
 * The constructor stores the two logo images and the school, course-subject, teacher and term
 * data. HandleEvent opens a canvas on a new content stream of the event's page and lays out the
 * table that GetHeaderTable builds fresh on each call. That table puts a logo on each side of a
 * centred block of school details, with a nested grid of course and teacher labels and values
 * beneath them.
 */
using iText.Kernel.Events;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;
using iText.Kernel.Colors;
using JALVIVIK.Models.DataModels;
using System;
using iText.IO.Image;
using System.Security.Cryptography;

namespace JALVIVIK.Controllers
{
    /// <summary>
    /// Holds its images, fonts and data in instance fields, so one instance serves every page it is
    /// called for, and each page shows the same header.
    /// </summary>
    class HeaderBoletinPdf : IEventHandler
    {
        /// <summary>
        /// Both images are decoded once in the constructor and then reused and rescaled on every
        /// page.
        /// </summary>
        Image imgLogo;
        Image imgLogoNombre;
        /// <summary>
        /// Field initializers, so each handler instance loads its own three fonts from the
        /// Constantes names before the constructor body runs.
        /// </summary>
        PdfFont fonteModaLarga = PdfFontFactory.CreateFont(Constantes.FontModaLarga);
        PdfFont fonteModaLargaOblicua = PdfFontFactory.CreateFont(Constantes.FontModaOblicua);
        PdfFont fonteModaFinoOblicua = PdfFontFactory.CreateFont(Constantes.FontModaLowGrosor);
        /// <summary>
        /// Percent widths summing to 100: left logo, centred text, right logo.
        /// </summary>
        float[] anchuraCeldas1 = { 15, 70, 15 };
        /// <summary>
        /// Percent widths summing to 100 for label, value, label, value in the nested grid.
        /// </summary>
        float[] anchuraCeldas3 = { 23, 37, 10, 30 };
        /// <summary>
        /// Read again on every page render, so changes to these objects after construction appear
        /// on later pages.
        /// </summary>
        Profesor profesor;
        UnidadEducativa unidadEducativa;
        CursoMateria cursoMateria;
        string trimestre;

        /// <summary>
        /// The byte arrays must hold image data that ImageDataFactory can recognise.
        /// </summary>
        public HeaderBoletinPdf(byte[] imageBytes, byte[] imageNombreBytes, Profesor pro, UnidadEducativa uni, CursoMateria cur, string tri)
        {
            imgLogo = new Image(ImageDataFactory.Create(imageBytes));
            imgLogoNombre = new Image(ImageDataFactory.Create(imageNombreBytes));
            profesor = pro;
            unidadEducativa = uni;
            cursoMateria = cur;
            trimestre = tri;
		}

        public void HandleEvent(Event @event)
        {
            // The cast only succeeds for PdfDocumentEvent; any other Event type throws
            // InvalidCastException here.
            PdfDocumentEvent docEvent = (PdfDocumentEvent)@event;
            PdfDocument pdfDoc = docEvent.GetDocument();
            PdfPage page = docEvent.GetPage();
            // NewContentStreamBefore places the header beneath the page's existing content, so
            // body content that overlaps it is painted on top.
            PdfCanvas pdfCanvas = new PdfCanvas(page.NewContentStreamBefore(), page.GetResources(), pdfDoc);
            // Arguments are x, y, width and height. On an A4 page (595 by 842 points) this gives x
            // 35, y 662, width 525 and height 160, so the box spans 662 to 822, leaving 35 points
            // at each side and 20 at the top.
            Rectangle rectangulo = new Rectangle(35, page.GetPageSize().GetTop() - 180, page.GetPageSize().GetRight() - 70, 160);
            // The table is laid out inside that 160-point box, so it has to fit within that
            // height.
            new Canvas(pdfCanvas, rectangulo).Add(GetHeaderTable(docEvent));
        }

        Table GetHeaderTable(PdfDocumentEvent docEvent)
        {

            // Layout trace: row 1 holds the left logo, the Constantes text and the right logo.
            // Both logos span five rows, so rows 2 to 5 fill only the middle column. Row 6 holds
            // the nested grid across all three columns.
            Table tablaPrincipal = new Table(UnitValue.CreatePercentArray(anchuraCeldas1)).UseAllAvailableWidth();

            // ScaleToFit keeps the aspect ratio within 40 by 40, so repeating it on every page
            // gives the same size.
            imgLogo.ScaleToFit(40, 40);
            imgLogoNombre.ScaleToFit(40, 40);

            // Spans rows 1 to 5 of the first column, which forces the later single cells into the
            // middle.
            Cell celda1 = new Cell(5, 1);
            {
                celda1.Add(imgLogo).SetHorizontalAlignment(HorizontalAlignment.LEFT);
                celda1.SetBorder(iText.Layout.Borders.Border.NO_BORDER);
                tablaPrincipal.AddCell(celda1);
            }

            Cell celda2 = new Cell(1, 1);
            {
                celda2.Add(new Paragraph(Constantes.CamaraRGBH).SetFixedLeading(10).SetTextAlignment(TextAlignment.CENTER));
                celda2.SetBorder(iText.Layout.Borders.Border.NO_BORDER).SetPadding(0);
                celda2.SetFont(fonteModaLarga).SetFontSize(10);
                tablaPrincipal.AddCell(celda2);
            }

            // Added third so it takes column 3 of row 1 before the middle-column cells of rows 2
            // to 5.
            Cell celda4 = new Cell(5, 1);
            {
                celda4.Add(imgLogoNombre).SetHorizontalAlignment(HorizontalAlignment.RIGHT);
                celda4.SetBorder(iText.Layout.Borders.Border.NO_BORDER);
                tablaPrincipal.AddCell(celda4);
            }

            Cell celda5 = new Cell(1, 1);
            {
                // The school name is wrapped in literal double quotes.
                celda5.Add(new Paragraph("\"" + unidadEducativa.nombre + "\"").SetFixedLeading(10).SetTextAlignment(TextAlignment.CENTER));
                celda5.SetBorder(iText.Layout.Borders.Border.NO_BORDER).SetPadding(0);
                celda5.SetFont(fonteModaLarga).SetFontSize(12);
                tablaPrincipal.AddCell(celda5);
            }


            Cell celda6 = new Cell(1, 1);
            {
                // Rows 3 to 5 use the thinner oblique font at size 8 with leading 8, to stay
                // compact inside the 160-point box.
                celda6.Add(new Paragraph("SIE: " + unidadEducativa.sie).SetFixedLeading(8).SetTextAlignment(TextAlignment.CENTER));
                celda6.SetBorder(iText.Layout.Borders.Border.NO_BORDER).SetPadding(0);
                celda6.SetFont(fonteModaFinoOblicua).SetFontSize(8);
                tablaPrincipal.AddCell(celda6);
            }
            Cell celda7 = new Cell(1, 1);
            {
                celda7.Add(new Paragraph("Distrito: " + unidadEducativa.distrito).SetFixedLeading(8).SetTextAlignment(TextAlignment.CENTER));
                celda7.SetFont(fonteModaFinoOblicua).SetFontSize(8);
                celda7.SetBorder(iText.Layout.Borders.Border.NO_BORDER).SetPadding(0);
                tablaPrincipal.AddCell(celda7);
            }

            Cell celda8 = new Cell(1, 1);
            {
                // The year comes from the system clock at render time, not from the stored data.
                celda8.Add(new Paragraph("Gestión educativa " + DateTime.Now.Year).SetFixedLeading(8).SetTextAlignment(TextAlignment.CENTER));
                celda8.SetFont(fonteModaFinoOblicua)
                    .SetFontSize(8);
                celda8.SetBorder(iText.Layout.Borders.Border.NO_BORDER).SetPadding(0);
                tablaPrincipal.AddCell(celda8);
            }

            // Nested grid: row 1 is the title and rows 2 to 4 each hold two label and value pairs.
            Table tableIzquierda = new Table(UnitValue.CreatePercentArray(anchuraCeldas3)).UseAllAvailableWidth();
            // Spans all four columns, so the label and value cells start on a fresh row.
            Cell celda9 = new Cell(1, 4);
            {
                celda9.Add(new Paragraph("SISTEMA DE INFORMACION RUDE WEB")
                    .SetTextAlignment(TextAlignment.CENTER));
                celda9.SetFont(fonteModaLarga)
                    .SetFontSize(10);
                celda9.SetBorder(iText.Layout.Borders.Border.NO_BORDER);
                tableIzquierda.AddCell(celda9);
            }

            //Row 1.
            Cell cellC1 = new Cell();
            {
                // Labels are right-aligned in the upright font so they sit against their oblique
                // values in the next column.
                cellC1.Add(new Paragraph("NIVEL: ").SetTextAlignment(TextAlignment.RIGHT));
                cellC1.SetFont(fonteModaLarga)
                    .SetFontSize(8);
                cellC1.SetBorder(iText.Layout.Borders.Border.NO_BORDER);
                tableIzquierda.AddCell(cellC1);
            }
            Cell cellC2 = new Cell();
            {
                cellC2.Add(new Paragraph(cursoMateria.curso.nivel.descripcion));
                cellC2.SetFont(fonteModaLargaOblicua)
                .SetFontSize(8);
                cellC2.SetBorder(iText.Layout.Borders.Border.NO_BORDER);
                tableIzquierda.AddCell(cellC2);
            }
            Cell cell2 = new Cell();
            {
                cell2.Add(new Paragraph("AREA: ").SetTextAlignment(TextAlignment.RIGHT));
                cell2.SetFont(fonteModaLarga)
                .SetFontSize(8);
                cell2.SetBorder(iText.Layout.Borders.Border.NO_BORDER);
                tableIzquierda.AddCell(cell2);
            }
            Cell cell3 = new Cell();
            {
                // The value shown under AREA is taken from materia.campo.
                cell3.Add(new Paragraph(cursoMateria.materia.campo));
                cell3.SetFont(fonteModaLargaOblicua)
                .SetFontSize(8);
                cell3.SetBorder(iText.Layout.Borders.Border.NO_BORDER);
                tableIzquierda.AddCell(cell3);
            }
            Cell cellC9 = new Cell();
            {
                cellC9.Add(new Paragraph("CURSO: ").SetTextAlignment(TextAlignment.RIGHT));
                cellC9.SetFont(fonteModaLarga)
                .SetFontSize(8);
                cellC9.SetBorder(iText.Layout.Borders.Border.NO_BORDER);
                tableIzquierda.AddCell(cellC9);
            }
            Cell cellC10 = new Cell();
            {
                // The parallel follows the grade in literal double quotes.
                cellC10.Add(new Paragraph(cursoMateria.curso.grado + "\"" + cursoMateria.curso.paralelo + "\""));
                cellC10.SetFont(fonteModaLargaOblicua) 
                .SetFontSize(8);
                cellC10.SetBorder(iText.Layout.Borders.Border.NO_BORDER);
                tableIzquierda.AddCell(cellC10);
            }
            Cell cell4 = new Cell();
            {
                cell4.Add(new Paragraph("MATERIA: ").SetTextAlignment(TextAlignment.RIGHT));
                cell4.SetFont(fonteModaLarga)
                .SetFontSize(8);
                cell4.SetBorder(iText.Layout.Borders.Border.NO_BORDER);
                tableIzquierda.AddCell(cell4);
            }
            Cell cell5 = new Cell();
            {
                // The value shown under MATERIA is taken from materia.area.
                cell5.Add(new Paragraph(cursoMateria.materia.area));
                cell5.SetFont(fonteModaLargaOblicua)
                .SetFontSize(8);
                cell5.SetBorder(iText.Layout.Borders.Border.NO_BORDER);
                tableIzquierda.AddCell(cell5);
            }
            Cell cell11 = new Cell();
            {
                cell11.Add(new Paragraph("DOCENTE: ").SetTextAlignment(TextAlignment.RIGHT));
                cell11.SetFont(fonteModaLarga)
                .SetFontSize(8);
                cell11.SetBorder(iText.Layout.Borders.Border.NO_BORDER);
                tableIzquierda.AddCell(cell11);
            }
            Cell cell12 = new Cell();
            {
                // The teacher's name and C.I. make up the last row of pairs.
                cell12.Add(new Paragraph(profesor.nombre));
                cell12.SetFont(fonteModaLargaOblicua)
                .SetFontSize(8);
                cell12.SetBorder(iText.Layout.Borders.Border.NO_BORDER);
                tableIzquierda.AddCell(cell12);
            }
            Cell cell13 = new Cell();
            {
                cell13.Add(new Paragraph("C.I.: ").SetTextAlignment(TextAlignment.RIGHT));
                cell13.SetFont(fonteModaLarga)
                .SetFontSize(8);
                cell13.SetBorder(iText.Layout.Borders.Border.NO_BORDER);
                tableIzquierda.AddCell(cell13);
            }
            Cell cell14 = new Cell();
            {
                cell14.Add(new Paragraph(profesor.ci)); 
                cell14.SetFont(fonteModaLargaOblicua)
                .SetFontSize(8);
                cell14.SetBorder(iText.Layout.Borders.Border.NO_BORDER);
                tableIzquierda.AddCell(cell14);
            }
            // Spans all three main columns as row 6, after both logo row spans have ended.
            Cell cell9 = new Cell(1, 3);
            {
                cell9.Add(tableIzquierda);
                cell9.SetBorder(iText.Layout.Borders.Border.NO_BORDER);
                tablaPrincipal.AddCell(cell9);
            }

            // A new table is built on every call, so no layout element is carried over between
            // pages.
            return tablaPrincipal;
        }
    }
}
