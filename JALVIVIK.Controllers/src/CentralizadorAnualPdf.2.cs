using JALVIVIK.Controllers.Models;
using JALVIVIK.Infrastructure;

using iText.IO.Font.Constants;
using iText.Kernel.Colors;
using iText.Kernel.Events;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;

using System;
using System.Linq;


namespace JALVIVIK.Controllers
{
    /// <summary>
    /// Writes the same report with iText instead of QuestPDF, straight to a file, with the header
    /// and footer drawn on every page by a page event.
    /// </summary>
    public class CentralizadorAnualPdf
    {
        // Almancena los datos necesarios para generar el PDF
        private readonly PdfReportData model;
        /// <summary>
        /// The PdfDocument owns the file stream; it stays open until CloseDocument runs.
        /// </summary>
        private readonly iText.Kernel.Pdf.PdfDocument pdf;
        private readonly Document document;
        // Almanena el tamaño de la página
        private readonly PageSize pageRotate;
        /// <summary>
        /// The header and footer handler is created after the Document so it can draw on its pages,
        /// and before content is added so the first page gets one too.
        /// </summary>
        private readonly Header2FooterPdf headerFooter;

        public CentralizadorAnualPdf(PdfReportData model, string filePath)
        {
            // Almacena los datos del pdf
            this.model = model;

            // Se instancia el pdf
            pdf = new PdfDocument(new PdfWriter(new System.IO.FileStream(filePath, System.IO.FileMode.Create)));

            // Propiedades del pdf
            pageRotate = new PageSize(model.Page.PaperSize.Width, model.Page.PaperSize.Height);
            // iText's Rotate swaps width and height to give the landscape size.
            if (model.Page.Landscape)
                pageRotate = pageRotate.Rotate();
            // Metadata is set before the Document is built and any page exists.
            Meta(pdf);

            // Se instancia el document
            document = new Document(pdf, pageRotate);
            // Instanciar el manejador de cabeceras y pies de página
            // Se pasan todos los elementos, incluyendo las imágenes en bytes y los márgenes
            headerFooter = new Header2FooterPdf(document,
                model.Page.Margins, model.Logo1.ToArray(), model.Logo2.ToArray(), model.Distrito,
                model.UnidadEducativa, model.CodigoSie,
                model.Titulo, model.PiePagina,
                model.Profesor, model.Idc, model.Nivel, model.Grado, model.Campo,
                model.Area);
            // Se añaden los intercaladores de cabecera y pie
            pdf.AddEventHandler(PdfDocumentEvent.START_PAGE, headerFooter);
            // Se establecen los márgenes del body para dejar espacio a la cabecera y pie
            // El margen superior se incrementa con la altura de la cabecera
            // El margen inferior se incrementa con la altura del pie de página
            document.SetMargins(
                model.Page.Margins.Top.ToPoints() + headerFooter.GetHeaderHeight(), // Se indica el espacio de debe reservarse para la cabecera...
                model.Page.Margins.Right.ToPoints(),
                model.Page.Margins.Bottom.ToPoints() + headerFooter.GetFooterHeight(), // Se indica el espacio que debe reservarse para el pie...
                model.Page.Margins.Left.ToPoints());
        }

        // Definición del contenido
        public void Compose()
        {
            // Para añadir un p, una imágen, una tabla, etc.
            // Se definen con add y coma impidiendo el salto de página (añade
            // el contenido secuencialmente)

            // Añadir la tabla
            document.Add(new TablePart(model.TableDatos, pdf, document).Compose());
            // Luego la fecha y lugar
            document.Add(new PlaceDatePart(model.LugarFecha).Compose());
            // Y por último la firma
            document.Add(new SignPart(model.Profesor).Compose());
            // Cerramos el pdf, pero antes cerramos el document
            CloseDocument();
        }

        // Método que genera los meta datos
        private void Meta(PdfDocument pdf)
        {
            // Author is the fixed system name plus the current year, not the teacher as in the
            // QuestPDF version.
            PdfDocumentInfo meta = pdf.GetDocumentInfo();
            // Asignar el título
            meta.SetTitle("Centralizador Anual");
            // Asignar el autor
            meta.SetAuthor($"Sistema de Información Escolar {DateTime.Now.Year}");
            // Asignar el tema
            meta.SetSubject("Centralizador Anual");
            meta.SetKeywords("Inicial, Oficial, Regular, Formal, Inicial Oficial Regular Formal");
            meta.SetCreator("Sistema de Información Escolar");
        }


        // Cierra el documento y el PDF
        // Esta función se ejecuta despues de procesar el documento
        public void CloseDocument()
        {
            // Antes de cerrar el documento, se puede establecer aquí
            // tareas inmediatamente antes de cerrar
            document.Close();
            // The Document is closed first so pending content is flushed, then the PdfDocument
            // closes and writes the file.
            pdf.Close();
        }
    }
}
