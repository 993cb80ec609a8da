/*
 * Writes the annual grade summary straight to a file with iText. The constructor opens the output,
 * sets the document info, registers a page-start handler that draws the shared header and footer,
 * and then widens the body margins by their heights. Compose adds the table, the place and date,
 * and the signature in that order, then closes everything, so nothing can be added after it.
 */
using System;
using System.IO;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Infrastructure;
using iText.Kernel.Events;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Layout;
using iText.Layout.Element;

namespace JALVIVIK.Controllers
{
    public class CentralizadorAnualPdf
    {
        private readonly PdfReportData _model;
        private readonly PdfDocument _pdfDocument;
        private readonly Document _document;
        private readonly PageSize _pageSize;
        private readonly Header2FooterPdf _header;

        public CentralizadorAnualPdf(PdfReportData model, string filePath)
        {
            _model = model;
            // FileMode.Create overwrites any file that already exists at filePath.
            _pdfDocument = new PdfDocument(new PdfWriter(new FileStream(filePath, FileMode.Create)));
            _pageSize = new PageSize(model.Page.PaperSize.Width, model.Page.PaperSize.Height);
            if (model.Page.Landscape)
            {
                // Rotate() returns the size with width and height swapped, which gives the
                // landscape page.
                _pageSize = _pageSize.Rotate();
            }

            ConfigureProperties(_pdfDocument);
            _document = new Document(_pdfDocument, _pageSize);
            _header = new Header2FooterPdf(_document, _model.Page.Margins,
                model.Logo1.ToArray(), model.Logo2.ToArray(),
                model.Distrito, model.UnidadEducativa,
                model.CodigoSie, model.Titulo, model.PiePagina,
                model.Profesor, model.Idc, model.Nivel, model.Grado, model.Campo, model.Area);
            // The handler is registered before any content is added, so it also runs for the first
            // page.
            _pdfDocument.AddEventHandler(PdfDocumentEvent.START_PAGE, _header);
            // Adding the header and footer heights to the top and bottom margins reserves room for
            // what the handler draws, so the body starts below the header and ends above the
            // footer.
            _document.SetMargins(
                _model.Page.Margins.Top.ToPoints() + _header.GetHeaderHeight(),
                _model.Page.Margins.Right.ToPoints(),
                _model.Page.Margins.Bottom.ToPoints() + _header.GetFooterHeight(),
                _model.Page.Margins.Left.ToPoints());
        }

        public void Compose()
        {
            try
            {
                _document.Add(new TablePart(_model.TableDatos, _pdfDocument, _document).Compose());
                _document.Add(new PlaceDatePart(_model.LugarFecha).Compose());
                _document.Add(new SignPart(_model.Profesor).Compose());
            }
            finally
            {
                CloseDocument();
            }
        }

        private void ConfigureProperties(PdfDocument document)
        {
            var info = document.GetDocumentInfo();
            info.SetTitle($"CENTRALIZADOR DE NOTAS ANUAL ALTERNATIVO");
            info.SetAuthor($"Sistema de Notas e Informe de Estudiantes.SINEA - {DateTime.Now.Year}");
            info.SetSubject($"CENTRALIZADOR DE NOTAS ANUAL ALTERNATIVO");
            info.SetKeywords("CENTRALIZADOR,ANUAL,PDF,ALTERNATIVO,PRIMARIA");
            info.SetCreator("SINEA V1");
        }
        /// <summary>
        /// The layout document is closed first, then the PDF document it wraps.
        /// </summary>
        public void CloseDocument()
        {
            _document.Close();
            _pdfDocument.Close();
        }
    }
}
