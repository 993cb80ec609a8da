/*
 * Writes one centralizer report to a PDF file with iText. The constructor opens the output file
 * and sizes the page. It then sets the document metadata and registers a header-and-footer handler
 * that draws on every finished page. Last, it widens the top and bottom margins by that header's
 * and footer's heights. Compose adds the table, the place-and-date line and the signature block in
 * that order, then closes the document.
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
    public class CentralizadorInicialPdf
    {
        private readonly PdfReportData _model;
        private readonly PdfDocument _pdf;
        private readonly Document _document;
        private readonly PageSize _pageSize;
        private readonly Header2FooterPdf _headerAndFooter;

        public CentralizadorInicialPdf(PdfReportData model, string filePath)
        {
            _model = model;
            // FileMode.Create replaces any existing file at filePath.
            _pdf = new PdfDocument(new PdfWriter(new FileStream(filePath, FileMode.Create)));
            _pageSize = new PageSize(model.Page.PaperSize.Width, model.Page.PaperSize.Height);
            // Rotate swaps width and height, so a 595 x 842 portrait page becomes 842 x 595.
            if (model.Page.Landscape) _pageSize = _pageSize.Rotate();
            AddDocumentInfo(_pdf);
            _document = new Document(_pdf, _pageSize);
            // The logos are handed over as byte arrays taken with ToArray.
            _headerAndFooter = new Header2FooterPdf(_document, _model.Page.Margins, model.Logo1.ToArray(), 
                                                    model.Logo2.ToArray(), model.Distrito, model.UnidadEducativa, 
                                                    model.CodigoSie, 
                                                    model.Titulo, 
                                                    model.PiePagina, model.Profesor, 
                                                    model.Idc, model.Nivel, model.Grado, 
                                                    model.Campo, 
                                                    model.Area);
            // On END_PAGE the handler draws header and footer onto each page once its content is
            // laid out.
            _pdf.AddEventHandler(PdfDocumentEvent.END_PAGE, _headerAndFooter);
            // The margins reserve the header's and footer's heights on top of the configured ones,
            // so body content never runs under them.
            _document.SetMargins(_model.Page.Margins.Top.ToPoints() + _headerAndFooter.GetHeaderHeight(),
                                 _model.Page.Margins.Right.ToPoints(),
                                 _model.Page.Margins.Bottom.ToPoints() + _headerAndFooter.GetFooterHeight(),
                                 _model.Page.Margins.Left.ToPoints());
        }

        public void Compose()
        {
            // Parts are added in reading order: table first, then place and date, then signature.
            _document.Add(new TablePart(_model.TableDatos, _pdf, _document).Compose());
            _document.Add(new PlaceDatePart(_model.LugarFecha).Compose());
            _document.Add(new SignPart(_model.Profesor).Compose());
            CloseDocument();
        }

        private void AddDocumentInfo(PdfDocument pdf)
        {
            var info = pdf.GetDocumentInfo();
            info.SetTitle("Bologin APP");
            // The author line carries the year current when the file is generated.
            info.SetAuthor(string.Format("Sistema de Gesion Academica {0}", System.DateTime.Now.Year));
            info.SetSubject("Bologin APP");
            info.SetKeywords("Planificador Anual, Administración");
            info.SetCreator("BologinApp");
        }
        /// <summary>
        /// The Document is closed before the PdfDocument so pending layout content is flushed
        /// first.
        /// </summary>
        public void CloseDocument()
        {
            _document.Close();
            _pdf.Close();
        }
    }
}
