/*
 * Renders one grades sheet to a PDF file with iText. The constructor creates the fonts, opens the
 * target file, sets the page size, orientation and metadata, and attaches a header/footer handler
 * that runs at the end of every page. It then widens the body margins by the header and footer
 * heights so content stays clear of them. Compose adds the grades table, a right-aligned place and
 * date line and a signature block in that order, then closes the document, so it is meant to be
 * called once. The data-row background lives in a field that AddTable sets before each row and
 * AddCell reads, so every cell takes the stripe of the row being built.
 */
using System;
using System.IO;
using System.Linq;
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

namespace JALVIVIK.Controllers
{
    /// <summary>
    /// The registro calificacion pdf.
    /// </summary>
    public class RegistroCalificacionPdf
    {
        /// <summary>
        /// Report data source: page setup, logos, header texts, the table with its header cells,
        /// rows and styles, and the place/date and teacher strings.
        /// </summary>
        private readonly Models.PdfReportData _model;
        private readonly PdfDocument _pdfDocument;
        private readonly Document _document;
        /// <summary>
        /// Built from the paper dimensions and rotated for landscape; handing it to Document also
        /// makes it the PDF's default page size, which AddTable reads.
        /// </summary>
        private readonly PageSize _pageSize;
        /// <summary>
        /// Fixed light grey background shared by every header cell.
        /// </summary>
        private readonly Color _colorBg;
        /// <summary>
        /// Not readonly because AddTable switches it between white and the alternate row colour
        /// before each data row.
        /// </summary>
        private Color _colorLine;
        /// <summary>
        /// Draws logos and header/footer texts on each page through the END_PAGE event; its header
        /// and footer heights feed the body margins.
        /// </summary>
        private readonly HeaderFooterPdf _headerFooterPdf;
        /// <summary>
        /// Disposed explicitly only on the failure paths of the constructor and Compose.
        /// </summary>
        private readonly FileStream _stream;

        // Fuentes para los títulos simples
        private readonly PdfFont _fontRegular;
        /// <summary>
        /// This and _fontRegular serve the place/date line and the signature block.
        /// </summary>
        private readonly PdfFont _fontBold;

        // Fuentes para la cabecera de tabla
        private readonly PdfFont _fontHeaderRegular;
        /// <summary>
        /// Built from the header cell style's font family; AddHeader picks bold or regular per
        /// cell.
        /// </summary>
        private readonly PdfFont _fontHeaderBold;

        // Fuentes para las filas de tabla
        private readonly PdfFont _fontRowRegular;
        /// <summary>
        /// Built from the data cell style's font family; AddCell picks bold or regular per cell.
        /// </summary>
        private readonly PdfFont _fontRowBold;

        /// <summary>
        /// Initializes a new instance of the <see cref="RegistroCalificacionPdf"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="filePath">The file path.</param>
        public RegistroCalificacionPdf(Models.PdfReportData model, string filePath)
        {
            // All fonts are created before the file stream is opened, so a font lookup failure
            // throws before any file is created or truncated.
            _model = model;

            // **Cargar las fuentes registradas**
            _fontRegular = PdfFontFactory.CreateRegisteredFont("Segoe UI", "", PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, FontStyles.NORMAL);
            _fontBold = PdfFontFactory.CreateRegisteredFont("Segoe UI", "", PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, FontStyles.BOLD);

            // Fonts are resolved by family name among fonts registered with PdfFontFactory, so the
            // header and row families, like Segoe UI above, must be registered beforehand.
            _fontHeaderRegular = PdfFontFactory.CreateRegisteredFont(_model.TableDatos.DefaultHeaderCellStyle.FontFamily, "", PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, FontStyles.NORMAL);
            _fontHeaderBold = PdfFontFactory.CreateRegisteredFont(_model.TableDatos.DefaultHeaderCellStyle.FontFamily, "", PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, FontStyles.BOLD);

            _fontRowRegular = PdfFontFactory.CreateRegisteredFont(_model.TableDatos.DefaultCellStyle.FontFamily, "", PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, FontStyles.NORMAL);
            _fontRowBold = PdfFontFactory.CreateRegisteredFont(_model.TableDatos.DefaultCellStyle.FontFamily, "", PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, FontStyles.BOLD);

            // **Inicializar el documento**
            _stream = new FileStream(filePath, FileMode.Create);
            // From here on the file is open; any exception disposes the stream and is rethrown, so
            // a failed construction does not keep the file handle.
            try
            {
            _pdfDocument = new PdfDocument(new PdfWriter(_stream));
            // iText reads these values as points; for example 612 by 792 stays portrait unless
            // rotated below.
            _pageSize = new PageSize(model.Page.PaperSize.Width, model.Page.PaperSize.Height);

            // **Rotar si es orientación Landscape**
            if (model.Page.Landscape)
            {
                // Rotate swaps width and height, so 612 x 792 becomes 792 x 612.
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
                model.Nivel,
                model.Grado,
                model.Area);

            // The handler is attached before the margins below are set; those margins add its
            // header and footer heights to the configured top and bottom margins, e.g. a 50 pt top
            // margin plus an 80 pt header starts content 130 pt down.
            _pdfDocument.AddEventHandler(PdfDocumentEvent.END_PAGE, _headerFooterPdf);

            // **Establecer márgenes del documento**
            _document.SetMargins(
                Util.ToPoints(_model.Page.Margins.Top) + _headerFooterPdf.GetHeaderHeight(),
                Util.ToPoints(_model.Page.Margins.Right),
                Util.ToPoints(_model.Page.Margins.Bottom) + _headerFooterPdf.GetFooterHeight(),
                Util.ToPoints(_model.Page.Margins.Left));

            // Header background; the _colorLine value set here is replaced by AddTable before any
            // data cell uses it.
            _colorBg = new DeviceRgb(238, 238, 238);
            _colorLine = new DeviceRgb(_model.TableDatos.AlternateRowColor.R, _model.TableDatos.AlternateRowColor.G, _model.TableDatos.AlternateRowColor.B);
            }
            catch
            {
                // Only the stream is released here; the PdfDocument and Document objects are not
                // closed before rethrowing.
                _stream.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Composes this instance.
        /// </summary>
        public void Compose()
        {
            // Parts are added in reading order, then CloseDocument finishes the PDF, after which
            // no more content can be added to this instance.
            try
            {
                // **Construir las partes y añadirlas al documento**
                _document.Add(AddTable());
                _document.Add(compuestoPlace());
                _document.Add(AddSignTable());
                CloseDocument();
            }
            catch
            {
                // Any failure while adding or closing disposes the stream and rethrows the
                // original exception.
                _stream.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Constructs the table (estilo existente)
        /// </summary>
        private iText.Layout.Element.Table AddTable()
        {
            // Usable width is the default page width, which is the possibly rotated size passed to
            // Document, minus the side margins; e.g. 842 - 30 - 30 = 782 pt for landscape A4 with
            // 30 pt sides.
            float totalWidth = _pdfDocument.GetDefaultPageSize().GetWidth() - _document.GetLeftMargin() - _document.GetRightMargin();
            // Width applied to each column whose Width is 0, computed by the table model from the
            // usable width.
            float autoWidth = _model.TableDatos.ColumnsWithoutWidth(totalWidth);

            // **Columnas con anchuras definidas o calculadas automáticamente**
            float[] columnWidths = new float[_model.TableDatos.Columns.Count];
            int index = 0;
            foreach (var column in _model.TableDatos.Columns)
            {
                // Zero means automatic; e.g. widths [40, 0, 0] with autoWidth 371 become [40, 371,
                // 371].
                columnWidths[index] = column.Width == 0
                    ? autoWidth
                    : column.Width;
                index++;
            }

            // Widths are consumed in column order, which must match the order in which cells are
            // added below.
            var table = new iText.Layout.Element.Table(columnWidths.ToArray());
            table.SetWidth(UnitValue.CreatePointValue(totalWidth));
            // Fixed layout keeps the computed widths instead of sizing columns from their content.
            table.SetFixedLayout();
            // The header is drawn on the first page as well; cells added with AddHeaderCell repeat
            // on every page the table reaches.
            table.SetSkipFirstHeader(false);
            
            
            // **Estilo general de la tabla**
            table.SetBorder(new SolidBorder(0.5f));

            // **Añadir cabeceras**
            foreach (var headerCell in _model.TableDatos.HeaderCells)
            {
                // Header cells fill the grid left to right in model order using their spans, so
                // the spans must tile the header exactly; only the right border width is taken
                // from the style.
                AddHeader(
                    table,
                    headerCell.Value,
                    (int)headerCell.ColSpan,
                    (int)headerCell.RowSpan,
                    headerCell.Style.IsBold,
                    GetAlignment(headerCell.Style.Alignment),
                    headerCell.Style.RotateLeft,
                    headerCell.Height,
                    headerCell.Style.BorderWidth.Right);
            }

            // **Añadir datos**
            foreach (var row in _model.TableDatos.Rows)
            {
               
                // Even indexes get white and odd ones the alternate colour, so rows 0, 1, 2 come
                // out white, tinted, white; the choice follows row.Index, not the row's position
                // in the list.
                if (row.Index % 2 == 0)
                {
                    _colorLine = new DeviceRgb(255, 255, 255);
                }
                else
                {
                    _colorLine = new DeviceRgb(_model.TableDatos.AlternateRowColor.R, _model.TableDatos.AlternateRowColor.G, _model.TableDatos.AlternateRowColor.B);
                }
                // One cell per column, looked up by column.Index, so each row must supply a cell
                // for every column index.
                foreach (var column in _model.TableDatos.Columns)
                {
                    var style = row[column.Index].Style;
                    // Only the right border width is applied, letting a style mark a thicker
                    // separator after a column.
                    AddCell(
                        table,
                        row[column.Index].Value.ToString(),
                        new DeviceRgb(style.FontColor.R, style.FontColor.G, style.FontColor.B),
                        style.Padding,
                        GetAlignment(style.Alignment),
                        style.IsBold,
                        style.BorderWidth.Right);
                }
            }
            return table;
        }

        /// <summary>
        /// Establece los metadatos del documento
        /// </summary>
        /// <param name="document">The pdf document.</param>
        private void SetDocumentInfo(PdfDocument document)
        {
            // The author string ends with the current year taken from the local clock.
            var info = document.GetDocumentInfo();
            info.SetTitle("Planilla de calificaciones");
            info.SetAuthor($"Secretaría Técnica Pedagógica (STP), Ministerio de Educación, Gobierno de Bolivia - {DateTime.Now.Year}");
            info.SetSubject("Planilla de calificaciones");
            info.SetKeywords("Planilla de calificaciones, Sistema Técnico Pedagógico, STP");
            info.SetCreator("STP-Bolivia");
        }

        /// <summary>
        /// Cabecera
        /// Celda para el título
        /// </summary>
        /// <param name="table">The t.</param>
        /// <param name="text">The text.</param>
        /// <param name="colSpan">The col span.</param>
        /// <param name="rowSpan">The row span.</param>
        /// <param name="bold">The bold.</param>
        /// <param name="alignment">The alignment.</param>
        /// <param name="rotate">The rotate.</param>
        /// <param name="height">The height.</param>
        /// <param name="width">The width.</param>
        private void AddHeader(iText.Layout.Element.Table table, string text, int colSpan, int rowSpan, bool bold, TextAlignment alignment, bool rotate, float height, float width)
        {
            // Usar las fuentes específicas para la cabecera
            var p = new Paragraph(text)
                .SetTextAlignment(alignment)
                .SetHorizontalAlignment(HorizontalAlignment.CENTER)
                .SetFixedLeading(7f)
                .SetFont(_fontHeaderRegular)
                .SetFontSize(8);

            // Bold only swaps the font; size and leading stay the same.
            if (bold)
            {
                p.SetFont(_fontHeaderBold);
            }

            // iText's Cell constructor takes the row span first, then the column span.
            var cell = new iText.Layout.Element.Cell(rowSpan, colSpan)
                .Add(p)
                .SetBackgroundColor(_colorBg)
                .SetVerticalAlignment(VerticalAlignment.MIDDLE)
                .SetHorizontalAlignment(HorizontalAlignment.CENTER);

            // A rotated header is turned a quarter turn (PI/2 radians), left-aligned along its run
            // and anchored at the cell bottom, so the vertical text starts from the bottom edge.
            if (rotate)
            {
                p.SetRotationAngle(Math.PI / 2)
                    .SetTextAlignment(TextAlignment.LEFT);
                cell.SetVerticalAlignment(VerticalAlignment.BOTTOM)
                    .SetHorizontalAlignment(HorizontalAlignment.CENTER);
            }

            // Height is applied as the paragraph width: when rotated, that width runs vertically
            // and bounds the text's height; unrotated, it caps the horizontal width. Zero leaves
            // it unset.
            if (height != 0)
            {
                p.SetWidth(height);
            }

            // Zero keeps the default border; any other value replaces only the right border with a
            // solid line of that width.
            if (width != 0)
            {
                cell.SetBorderRight(new SolidBorder(width));
            }

            table.AddHeaderCell(cell);
        }

        /// <summary>
        /// Celda para los datos de la tabla
        /// </summary>
        /// <param name="table">The table.</param>
        /// <param name="text">The text.</param>
        /// <param name="color">The color.</param>
        /// <param name="padding">The padding.</param>
        /// <param name="alignment">The alignment.</param>
        /// <param name="bold">The bold.</param>
        /// <param name="width">The width.</param>
        private void AddCell(iText.Layout.Element.Table table, string text, Color color, JALVIVIK.Controllers.Tables.SharpPadding padding, TextAlignment alignment, bool bold, float width)
        {
            // Data text uses 8 pt with a fixed 7 pt leading, like the header cells, in the colour
            // from the cell style.
            var p = new Paragraph(text)
                .SetTextAlignment(alignment)
                .SetFixedLeading(7f)
                .SetFont(_fontRowRegular)
                .SetFontSize(8)
                .SetFontColor(color);

            if (bold)
            {
                p.SetFont(_fontRowBold);
            }

            // The background is read from _colorLine, so the stripe depends on the value AddTable
            // set for the current row.
            var cell = new Cell()
                .Add(p)
                .SetBackgroundColor(_colorLine)
                .SetPaddingTop(padding.Top)
                .SetPaddingRight(padding.Right)
                .SetPaddingBottom(padding.Bottom)
                .SetPaddingLeft(padding.Left);

            if (width != 0)
            {
                cell.SetBorderRight(new SolidBorder(width));
            }

            table.AddCell(cell);
        }

        /// <summary>
        /// The get alignment.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>The <see cref="TextAlignment"/>.</returns>
        private TextAlignment GetAlignment(string text)
        {
            // Unknown strings, including null, fall back to left alignment.
            switch (text)
            {
                case "AlignLeft":
                    return TextAlignment.LEFT;
                case "AlignCenter":
                    return TextAlignment.CENTER;
                case "AlignRight":
                    return TextAlignment.RIGHT;
                default:
                    return TextAlignment.LEFT;
            }
        }

            private Paragraph compuestoPlace()
            {
                // Place and date text, right-aligned with zero padding, placed between the table
                // and the signatures.
                var compuesto = new Paragraph(_model.LugarFecha)
           .SetTextAlignment(TextAlignment.RIGHT)
           .SetFont(_fontRegular)
           .SetFontSize(8)
           .SetPaddings(0, 0, 0, 0);
                return compuesto;
            }

        /// <summary>
        /// Crea las firmas 
        /// </summary>
        /// <returns>The <see cref="iText.Layout.Element.Table"/>.</returns>
        private iText.Layout.Element.Table AddSignTable()
        {
            // Two equal borderless columns across the full available width, 5 pt below the
            // place/date line.
            var table = new iText.Layout.Element.Table(UnitValue.CreatePercentArray(new[] { 50f, 50f }))
          .UseAllAvailableWidth();
            table.SetBorder(Border.NO_BORDER);
            table.SetMarginTop(5f);

            // Línea de firma
            var left = new Cell();
            // iText fills cells row by row, so this signature line sits in row 1, column 1.
            left.Add(new Paragraph("____________________________________________").SetTextAlignment(TextAlignment.CENTER).SetFixedLeading(10));
            left.SetFont(_fontRegular).SetFontSize(8).SetPadding(0).SetBorder(Border.NO_BORDER);
            table.AddCell(left);

            // The empty cell spans three rows of column 2 and takes the whole right half, so the
            // next two cells wrap to rows 2 and 3 of column 1, stacking line, name and caption on
            // the left despite their names.
            var centerCell = new Cell(3, 1);
            centerCell.Add(new Paragraph("").SetTextAlignment(TextAlignment.CENTER).SetFixedLeading(10));
            centerCell.SetFont(_fontRegular).SetFontSize(8).SetPadding(0).SetBorder(Border.NO_BORDER);
            table.AddCell(centerCell);

            // Nombre del profesor
            var right = new Cell();
            // Teacher name in bold at 8 pt, in row 2 of column 1.
            right.Add(new Paragraph(_model.Profesor).SetTextAlignment(TextAlignment.CENTER).SetFixedLeading(8));
            right.SetFont(_fontBold).SetFontSize(8).SetPadding(0).SetBorder(Border.NO_BORDER);
            table.AddCell(right);

            var right2 = new Cell();
            right2.Add(new Paragraph("Docente del área").SetTextAlignment(TextAlignment.CENTER).SetFixedLeading(7));
            right2.SetFont(_fontRegular).SetFontSize(7).SetPadding(0).SetBorder(Border.NO_BORDER);
            table.AddCell(right2);

            return table;

        }

        /// <summary>
        /// Closes the document.
        /// </summary>
        public void CloseDocument()
        {
            // Closes the layout Document first, then the PdfDocument; Compose already calls this.
            _document.Close();
            _pdfDocument.Close();
        }
    }
}
