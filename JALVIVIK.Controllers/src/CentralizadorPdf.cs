/*
 * Writes one centralizer report to a PDF file with iText. The constructor opens the file, sizes
 * the page and sets metadata. It registers a handler that draws header and footer when each page
 * ends, and grows the top and bottom margins by their heights. Compose adds the table, the
 * place-and-date line and the signature, and closes the document in a finally block, so the file
 * is closed even when adding a part throws.
 */
using System;
using System.ComponentModel.Design;
using System.IO;
using iText.IO.Font.Constants;
using iText.Kernel.Font;
using iText.Kernel.Pdf;
using iText.Kernel.Events;
using iText.Kernel.Geom;
using JALVIVIK.Controllers.Models;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;
using JALVIVIK.Infrastructure;
using iText.Layout.Properties;

namespace JALVIVIK.Controllers
{
    public class CentralizadorPdf
    {
        private readonly PdfReportData _model;
        private readonly PdfDocument _pdf;
        private readonly Document _document;
        private readonly PageSize _pageSize;
        private readonly Header2FooterPdf _headerAndFooter;

        public CentralizadorPdf(PdfReportData model, string filePath)
        {
            _model = model;
            // FileMode.Create overwrites any file already at filePath.
            _pdf = new PdfDocument(new PdfWriter(new FileStream(filePath, FileMode.Create)));
            _pageSize = new PageSize(model.Page.PaperSize.Width, model.Page.PaperSize.Height);
            // For landscape, Rotate swaps the page's width and height.
            if (model.Page.Landscape) _pageSize = _pageSize.Rotate();
            AddDocumentInfo(_pdf);
            _document = new Document(_pdf, _pageSize);
            // Logo bytes are copied out with ToArray.
            _headerAndFooter = new Header2FooterPdf(_document, _model.Page.Margins, model.Logo1.ToArray(), 
                                                    model.Logo2.ToArray(), model.Distrito, model.UnidadEducativa, 
                                                    model.CodigoSie, model.Titulo, 
                                                    model.PiePagina, model.Profesor, model.Idc, model.Nivel, 
                                                    model.Grado, model.Campo, model.Area);
            // END_PAGE makes the handler draw once a page's content is done.
            _pdf.AddEventHandler(PdfDocumentEvent.END_PAGE, _headerAndFooter);
            // The header and footer heights are added to the top and bottom margins, keeping body
            // text clear of them.
            _document.SetMargins(_model.Page.Margins.Top.ToPoints() + _headerAndFooter.GetHeaderHeight(),
                                 _model.Page.Margins.Right.ToPoints(),
                                 _model.Page.Margins.Bottom.ToPoints() + _headerAndFooter.GetFooterHeight(),
                                 _model.Page.Margins.Left.ToPoints());
        }

        public void Compose()
        {
            // The parts go in reading order: table, place and date, signature.
            try
            {
                _document.Add(new TablePart(_model.TableDatos, _pdf, _document).Compose());
                _document.Add(new PlaceDatePart(_model.LugarFecha).Compose());
                _document.Add(new SignPart(_model.Profesor).Compose());
            }
            finally
            {
                // Runs whether or not an Add threw, so the output file is always closed.
                CloseDocument();
            }
        }


        private void AddDocumentInfo(PdfDocument pdf)
        {
            var info = pdf.GetDocumentInfo();
            info.SetTitle("Bologin APP");
            // The author text includes the year at generation time.
            info.SetAuthor(string.Format("Sistema de Gesion Academica {0}", System.DateTime.Now.Year));
            info.SetSubject("Bologin APP");
            info.SetKeywords("Planificador Anual, Administración");
            info.SetCreator("BologinApp");
        }
        /// <summary>
        /// The Document closes before the PdfDocument so laid-out content is flushed first.
        /// </summary>
        public void CloseDocument()
        {
            _document.Close();
            _pdf.Close();
        }
    }
}
