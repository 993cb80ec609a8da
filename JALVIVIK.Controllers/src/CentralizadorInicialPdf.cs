/*
 * Writes the initial-level grade summary to a file with iText. The constructor creates the output,
 * fills in the document info, attaches a handler that draws the header and footer at the start of
 * each page, and then enlarges the body margins by their heights. Compose adds the table, the
 * place and date, and the signature in that order, then closes the document, so it can only be
 * used once.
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
    public class CentralizadorInicialPdf
    {
        private readonly PdfReportData _model;

        private readonly PdfDocument _pdfDocument;
        private readonly Document _document;
        private readonly PageSize _pageSize;
        private readonly Header2FooterPdf _header;

        public CentralizadorInicialPdf(PdfReportData model, string filePath)
        {
            _model = model;
            // FileMode.Create replaces an existing file at filePath instead of failing.
            _pdfDocument = new PdfDocument(new PdfWriter(new FileStream(filePath, FileMode.Create)));
            _pageSize = new PageSize(model.Page.PaperSize.Width, model.Page.PaperSize.Height);
            if (model.Page.Landscape)
            {
                // Rotate() swaps width and height to produce the landscape size.
                _pageSize = _pageSize.Rotate();
            }

            ConfigureProperties(_pdfDocument);
            _document = new Document(_pdfDocument, _pageSize);
            _header = new Header2FooterPdf(_document, _model.Page.Margins,
                model.Logo1.ToArray(), model.Logo2.ToArray(),
                model.Distrito, model.UnidadEducativa,
                model.CodigoSie, model.Titulo, model.PiePagina,
                model.Profesor, model.Idc, model.Nivel, model.Grado, model.Campo, model.Area);
            // The handler is attached before any content exists, so the first page also gets the
            // header and footer.
            _pdfDocument.AddEventHandler(PdfDocumentEvent.START_PAGE, _header);
            // The header and footer heights are added on top of the page margins so the body flows
            // between what the page-start handler draws, instead of under it.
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
            info.SetTitle($"CENTRALIZADOR DE NOTAS INICIAL ALTERNATIVO");
            info.SetAuthor($"Sistema de Notas e Informe de Estudiantes.SINEA - {DateTime.Now.Year}");
            info.SetSubject($"CENTRALIZADOR DE NOTAS INICIAL ALTERNATIVO");
            info.SetKeywords("CENTRALIZADOR,ANUAL,PDF,ALTERNATIVO,PRIMARIA");
            info.SetCreator("SINEA V1");
        }

        /// <summary>
        /// The layout document is closed before the underlying PDF document.
        /// </summary>
        public void CloseDocument()
        {
            _document.Close();
            _pdfDocument.Close();
        }
    }
}
