/*
 * Writes every centralizer in a list into one iText PDF. Each centralizer starts on a new page.
 * One header-and-footer handler is built from the first entry and draws at the start of each page.
 * Before each entry, Compose recomposes it with that entry's level, grade and area and resets the
 * margins to its heights. The instance owns the output stream, and if setup or composing fails it
 * closes what it can, disposes the stream and rethrows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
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
using JALVIVIK.Models.Models;
using iText.Layout.Properties;

namespace JALVIVIK.Controllers
{
    public class CentralizadoresPdf
    {
        /// <summary>
        /// Entries are written in list order.
        /// </summary>
        private readonly List<PdfReportData> _list;
        private readonly PageSettings _page;
        private readonly PdfDocument _pdf;
        private readonly Document _document;
        private readonly PageSize _pageSize;
        private readonly HeaderFooterPdf _headerAndFooter;
        /// <summary>
        /// Kept so the file can be disposed when construction or composing fails.
        /// </summary>
        private readonly FileStream _stream;

        public CentralizadoresPdf(PageSettings page, List<PdfReportData> reportData, string filePath)
        {
            _page = page;
            _list = reportData;
            // FileMode.Create overwrites an existing file.
            _stream = new FileStream(filePath, FileMode.Create);
            try
            {
                _pdf = new PdfDocument(new PdfWriter(_stream));
                _pageSize = new PageSize(_page.PaperSize.Width, _page.PaperSize.Height);
                if (_page.Landscape) _pageSize = _pageSize.Rotate();
                AddDocumentInfo(_pdf);
                _document = new Document(_pdf, _pageSize);
                // First throws on an empty list; the catch then disposes the stream and rethrows.
                var first = _list.First();
                // The last three arguments are empty strings; per-entry level, grade and area
                // arrive later through Recompose.
                _headerAndFooter = new HeaderFooterPdf(_document, _page.Margins, 
                                                              first.Logo1.ToArray(), 
                                                              first.Logo2.ToArray(), 
                                                              first.Distrito, 
                                                              first.UnidadEducativa, 
                                                              first.Titulo, 
                                                              first.PiePagina, 
                                                              first.Profesor,   
                                                              first.Idc,
                                                              $"{string.Empty}", 
                                                              $"{string.Empty}", 
                                                              $"{string.Empty}");
                // START_PAGE draws the header as each page opens, so it shows the values from the
                // latest Recompose.
                _pdf.AddEventHandler(PdfDocumentEvent.START_PAGE, _headerAndFooter);
            }
            catch
            {
                _stream.Dispose();
                throw;
            }
        }

        public void Compose()
        {

            try
            {
                foreach (var centraliz in _list)
                {
                    // Recompose comes first because the header and footer heights used for the
                    // margins may change with the entry's text.
                    _headerAndFooter.Recompose(centraliz.Nivel, centraliz.Grado, centraliz.Area);
                    _document.SetMargins(_page.Margins.Top.ToPoints() + _headerAndFooter.GetHeaderHeight(),
                                         _page.Margins.Right.ToPoints(),
                                         _page.Margins.Bottom.ToPoints() + _headerAndFooter.GetFooterHeight(),
                                         _page.Margins.Left.ToPoints());
                    // A break only when pages exist keeps the first entry from leaving a blank
                    // first page. Each later entry starts on a fresh page.
                    if (_document.GetPdfDocument().GetNumberOfPages() != 0) _document.Add(new AreaBreak());
                    _document.Add(new TablePart(centraliz.TableDatos, _pdf, _document).Compose());
                    _document.Add(new PlaceDatePart(centraliz.LugarFecha).Compose());
                    _document.Add(new SignPart(centraliz.Profesor).Compose());
                }
            }
            catch
            {
                // A failure while closing is swallowed so the original exception is the one
                // rethrown.
                try { CloseDocument(); } catch { }
                // Disposed directly in case closing failed before releasing the file.
                _stream.Dispose();
                throw;
            }
            // Only reached when every entry was added.
            CloseDocument();
        }


        private void AddDocumentInfo(PdfDocument pdf)
        {
            var info = pdf.GetDocumentInfo();
            info.SetTitle("Bologin APP");
            info.SetAuthor(string.Format("Sistema de Gesion Academica {0}", System.DateTime.Now.Year));
            info.SetSubject("Bologin APP");
            info.SetKeywords("Planificador Anual, Administración");
            // The creator value differs from the other writers, marking output made with iText.
            info.SetCreator("BologinApp iText");
        }
        /// <summary>
        /// The Document closes before the PdfDocument so pending content is flushed.
        /// </summary>
        public void CloseDocument()
        {
            _document.Close();
            _pdf.Close();
        }
    }
}
