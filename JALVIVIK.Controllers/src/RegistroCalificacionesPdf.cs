/*
 * Writes several grades tables into one PDF file with iText, each table starting on a new page
 * with its own level, grade and area in the header. The constructor opens the file, sets the page
 * size, orientation and metadata, registers a header/footer handler for page start, and builds the
 * place/date paragraph and signature table once. Compose walks the model's tables in order,
 * refreshing the handler's texts, recomputing margins from the header and footer heights, and
 * breaking the page when something is already written. It then adds the table, the place/date line
 * and the signatures, and closes the document when the loop ends.
 */
using System;
using System.IO;
using System.Linq;
using JALVIVIK.Infrastructure;
using iText.Kernel.Events;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Layout;
using iText.Layout.Element;

namespace JALVIVIK.Controllers
{
    public class RegistroCalificacionesPdf
    {
        private readonly Models.PdfsModel _model;
        private readonly PdfDocument _pdfDocument;
        private readonly Document _document;
        private readonly PageSize _pageSize;
        private readonly HeaderFooterPdf _headerFooterPdf;
        private readonly Paragraph _paragraph;
        private readonly Table _table;

        public RegistroCalificacionesPdf(Models.PdfsModel model, string filePath)
        {
            _model = model;

            // **Inicializar el documento**
            _pdfDocument = new PdfDocument(new PdfWriter(new FileStream(filePath, FileMode.Create)));
            _pageSize = new PageSize(model.Page.PaperSize.Width, model.Page.PaperSize.Height);

            // **Rotar si es orientación Landscape**
            if (model.Page.Landscape)
            {
                // Rotate swaps width and height for landscape.
                _pageSize = _pageSize.Rotate();
            }

            // **Fijar metadatos del documento**
            SetDocumentInfo(_pdfDocument);

            // **Crear el documento de iText**
            _document = new Document(_pdfDocument, _pageSize);

            // **Añadir cabecera/pie de página**
            _headerFooterPdf = new HeaderFooterPdf(
                _document,
                _model.Page.Margins,
                model.Logo1.ToArray(),
                model.Logo2.ToArray(),
                model.Distrito,
                model.UnidadEducativa,
                model.Titulo,
                model.PiePagina,
                model.Profesor,
                model.Idc,
                string.Empty,
                string.Empty,
                string.Empty);

            // Level, grade and area start empty and are filled per table by Recompose; the handler
            // runs as each page starts, so it draws whatever texts were set before that page
            // opened.
            _pdfDocument.AddEventHandler(PdfDocumentEvent.START_PAGE, _headerFooterPdf);

            // **Generar lugar, fecha y tabla de firmas**
            _paragraph = new PlaceDatePart(model.LugarFecha).Compose();
            // Both parts are built once and the same instances are added after every table.
            _table = new SignPart(model.Profesor).Compose();
        }

        /// <summary>
        /// Composes this instance.
        /// </summary>
        public void Compose()
        {
            try
            {
                foreach (var item in _model.Cuadros)
                {
                    // **Refrescar cabecera/pie de página**
                    _headerFooterPdf.Recompose(item.Nivel, item.Grado, item.Area);

                    // **Establecer márgenes del documento**
                    _document.SetMargins(
                        Util.ToPoints(_model.Page.Margins.Top) + _headerFooterPdf.GetHeaderHeight(),
                        Util.ToPoints(_model.Page.Margins.Right),
                        Util.ToPoints(_model.Page.Margins.Bottom) + _headerFooterPdf.GetFooterHeight(),
                        Util.ToPoints(_model.Page.Margins.Left));

                    // **Insertar salto de página a partir del segundo cuadro**
                    if (_document.GetPdfDocument().GetNumberOfPages() != 0)
                    {
                        // The first table finds 0 pages and gets no break; from the second one on,
                        // the break opens a page after the texts and margins above were updated,
                        // so that page's header shows this table's values.
                        _document.Add(new AreaBreak());
                    }

                    // **Construir las partes y añadirlas al documento**
                    _document.Add(new TablePart(item.TableDatos, _pdfDocument, _document).Compose());
                    _document.Add(_paragraph);
                    _document.Add(_table);
                }
            }
            finally
            {
                // Runs on success and failure alike, so the document is closed even when a table
                // fails, and any exception still propagates.
                CloseDocument();
            }
        }

        /// <summary>
        /// Establece los metadatos del documento
        /// </summary>
        /// <param name="document">The pdf document.</param>
        private void SetDocumentInfo(PdfDocument document)
        {
            var info = document.GetDocumentInfo();
            info.SetTitle("Planilla de calificaciones");
            info.SetAuthor($"Secretaría Técnica Pedagógica (STP), Ministerio de Educación, Gobierno de Bolivia - {DateTime.Now.Year}");
            info.SetSubject("Planilla de calificaciones");
            info.SetKeywords("Planilla de calificaciones, Sistema Técnico Pedagógico, STP");
            info.SetCreator("STP-Bolivia");
        }

        /// <summary>
        /// Closes the document.
        /// </summary>
        public void CloseDocument()
        {
            // Closes the layout Document first, then the PdfDocument.
            _document.Close();
            _pdfDocument.Close();
        }
    }
}
