/*
 * Presents a student measurement table in a grid and lets the user keep or discard edits. It also
 * turns the same table into a sorted PDF report. The constructor registers itself with the view
 * and then loads the table that belongs to the view's course from the in-memory book. DataComplete
 * then configures the grid's columns and group headers from each DataColumn's ExtendedProperties.
 * SaveData2 stores the table as XML through the note-table repository, and RemoveData2 rolls back
 * unsaved edits. PreviewPdf copies the rows into a sorted table and renders them with iText,
 * returning the temporary file path or an empty string.
 */
using System.Data;
using System.Drawing.Design;
using JALVIVIK.Models;
using JALVIVIK.Presentation.Views.ViewContracts;
using DevComponents.DotNetBar.SuperGrid;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Models.DataModels;
using System;
using System.Drawing;
using JALVIVIK.Infrastructure;
using iText.Kernel.Colors;
using iText.Kernel.Pdf;
using iText.Layout;
using iText.Layout.Element;
using iText.Layout.Borders;
using System.Collections.Generic;
using iText.Layout.Properties;
using JALVIVIK.Controllers;
using System.IO;
using iText.Kernel.Font;
using iText.Kernel.Events;
using iText.Kernel.Geom;
using iText.IO.Image;

namespace JALVIVIK.Presentation.Presenters
{
    public class AntropometricaPresenter
    {
        /// <summary>
        /// The view owns the grid; this presenter only adjusts the grid's columns and forwards
        /// undo, redo and button updates to it.
        /// </summary>
        private readonly IAntropometricaControl _view;
        private readonly IStorageRepository _storageRepository;
        private readonly INoteTableRepository _noteTablesRepository;
        /// <summary>
        /// Stays null when LoadData finds no table for the course, so DataComplete, SaveData2,
        /// RemoveData2 and PreviewPdf all depend on LoadData having found one.
        /// </summary>
        private DataTable _NotesTable;
        private string _nameTable;

        private NoteBookInicialPresenter _bookPresenter;
        /// <summary>
        /// Shared by every column, cell or group header that asks for the bold style in
        /// DataComplete, and by every group header it creates.
        /// </summary>
        readonly Font fonte = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

        public AntropometricaPresenter(IAntropometricaControl view)
        {
            _view = view;
            // The view is handed this presenter before LoadData assigns its Data, so handlers the
            // grid raises while binding can already reach the presenter.
            _view.SetController(this);

            _storageRepository = RepositoryFactory.GetStorageRepository();
            _noteTablesRepository = RepositoryFactory.GetNoteTableRepository();

            LoadData();
        }

        public NoteBookInicialPresenter bookPresenter
        {
            get { return _bookPresenter; }
            set { _bookPresenter = value; }
        }

        /// <summary>
        /// Forwards grid edits to the book presenter, which must be assigned through bookPresenter
        /// before the first edit.
        /// </summary>
        public void CellChangeValue()
        {
            bookPresenter.OnChangeValue();
        }

        /// <summary>
        /// Expects the view to already hold a grid column named after every DataColumn, so run it
        /// after Data has been bound.
        /// </summary>
        public void DataComplete()
        {

            ColumnGroupHeader header = null;
            foreach (DataColumn item in _NotesTable.Columns)
            {
                GridColumn column = _view.Columns[item.ColumnName];
                // Each missing setting has its own default: auto-scan off, vertical header on,
                // visible, width 30 and not read-only.
                column.FilterAutoScan = (item.ExtendedProperties["FilterAutoScan"] != null) ? bool.Parse(item.ExtendedProperties["FilterAutoScan"].ToString()) : false;
                column.DirectionVertical = (item.ExtendedProperties["DirectionVertical"] == null) ? true : bool.Parse(item.ExtendedProperties["DirectionVertical"].ToString());
                column.Visible = (item.ExtendedProperties["Visible"] == null) ? true : bool.Parse(item.ExtendedProperties["Visible"].ToString());
                column.HeaderText = item.Caption;
                column.Width = (item.ExtendedProperties["Width"] == null ? 30 : int.Parse(item.ExtendedProperties["Width"].ToString()));
                column.DataType = item.DataType;
                column.ReadOnly = (item.ExtendedProperties["ReadOnly"] != null && bool.Parse(item.ExtendedProperties["ReadOnly"].ToString()));


                // Every column needs a Alignment entry, because its value is read without a
                // null check; any value other than center or right falls back to left.
                switch (item.ExtendedProperties["Alignment"].ToString().ToLower())
                {
                    case "center":
                        column.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
                        break;
                    case "left":
                        column.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
                        break;
                    case "right":
                        column.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
                        break;
                    default:
                        column.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
                        break;
                }

                // Columns without auto-scan lose both sorting and filtering, which leaves the
                // filter feature only on columns marked for it.
                if (!column.FilterAutoScan)
                {
                    column.ColumnSortMode = ColumnSortMode.None;
                    column.EnableFiltering = DevComponents.DotNetBar.SuperGrid.Style.Tbool.False;
                }

                if((item.ExtendedProperties["set_style"] != null ? bool.Parse(item.ExtendedProperties["set_style"].ToString()) : false ) == true)
                {
                    column.HeaderStyles.Default.Font = fonte;
                    column.CellStyles.Default.Font = fonte;
                }

                // A group header spans the columns that name it as parent, counted one per column.
                // For example, ordinals 4, 5 and 6 under one parent create the header at 4 with
                // end 3, then raise the end to 4, 5 and 6. The count therefore assumes those
                // columns sit next to each other.
                if (item.ExtendedProperties["GroupFirst"] != null)
                {
                    header = _view.GroupHeaders[item.ExtendedProperties["GroupFirst"].ToString()];
                    if(header == null)
                    {
                        header = new ColumnGroupHeader();
                        header.HeaderText = item.ExtendedProperties["GroupFirst"].ToString();
                        header.Name = item.ExtendedProperties["GroupFirst"].ToString();
                        header.StartDisplayIndex = item.Ordinal;
                        // Starts one before the start so that the increment below, which runs for
                        // the creating column too, lands the end on that column.
                        header.EndDisplayIndex = item.Ordinal - 1;
                        header.HeaderStyles.Default.Font = fonte;
                        header.ToolTip = header.HeaderText;
                        _view.GroupHeaders.Add(header);
                    }

                    header.EndDisplayIndex += 1;
                }
            }
        }

        public void LoadData()
        {
            // The table key is derived from the view's course, and AppBook must already contain
            // that table; otherwise nothing is bound and _NotesTable keeps its previous value.
            _nameTable = AppBook.GetNameTableAntropometrica(_view.CursoMateria.curso);
            if (AppBook.Contains(_nameTable))
            {
                _NotesTable = AppBook.Get(_nameTable);
                _view.Data = _NotesTable;
            }
        }

        /// <summary>
        /// Writes every current row value, without a schema, as XML text into one NoteTable record
        /// keyed by the table name.
        /// </summary>
        public void SaveData2()
        {
            try
            {
                StringWriter sw = new StringWriter();
                _NotesTable.WriteXml(sw);
                String result = sw.ToString();
                NoteTable note = new NoteTable
                {
                    Id = _nameTable,
                    Level = 2,
                    Type = "L-ANT-02",
                    Data = result
                };

                _noteTablesRepository.Insert(note);

                // Only a successful insert shows the success message; any failure shows the
                // exception text instead.
                _view.MessageService.ShowMessage(Properties.Localization.DataSaved);
            }
            catch (Exception ex)
            {
                _view.MessageService.ShowMessage(ex.Message);
                return;
            }
        }

        /// <summary>
        /// RejectChanges returns rows to their state at the last AcceptChanges. Saving here does
        /// not accept changes, so edits made before a save are rolled back too. Any exception is
        /// swallowed.
        /// </summary>
        public void RemoveData2()
        {
            try
            {
                _NotesTable.RejectChanges();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Returns the path of the written PDF or an empty string, both when no teacher name is set
        /// and when writing fails, so callers must treat an empty result as no file.
        /// </summary>
        public String PreviewPdf()
        {
            if (String.IsNullOrEmpty(AppData.Parametros.profesor.nombre))
            {
                _view.MessageService.ShowError(Properties.Localization.TeacherNameRequired);
                return String.Empty;
            }

            // The sort stays on the table's DefaultView after this call; ToTable copies the rows
            // in that order into a separate table, so the loop below never touches the edited
            // data.
            _NotesTable.DefaultView.Sort = "Orden";
            DataTable dt = _NotesTable.DefaultView.ToTable("table_print");

            String pdfPath;
            Cell cell;

            PdfFont font = PdfFontFactory.CreateFont("Verdana");

            iText.Kernel.Colors.Color colorCellAlternate;

            PdfFont _pdfFont = PdfFontFactory.CreateFont("Verdana");

            iText.Layout.Borders.Border gr = new SolidBorder(1.5f);

            // The name carries only the day, month and year, so every export on the same day
            // reuses one path in the temp folder.
            String pdfContenido = String.Format("SELVOLIX-Estudiante-Antropometrica-{0}.pdf", DateTime.Now.ToString("dd-MM-yyyy"));
            pdfPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), pdfContenido);

            // Both images are fetched before the try block, so a failed download escapes this
            // method instead of producing the empty-string result.
            MemoryStream topContent = _storageRepository.DownloadImage("idLogoAnterior"),
                bottomContent = _storageRepository.DownloadImage("idLogoMinisterio");

            String tituloReporte = "Evaluación Antropometrica";

            try
            {
                using (PdfWriter _writer = new PdfWriter(pdfPath))
                using (PdfDocument _pdfDocument = new PdfDocument(_writer))
                {
                    PdfDocumentInfo info = _pdfDocument.GetDocumentInfo();
                    info.SetTitle("Estudiante Evaluación Antropometrica");
                    info.SetAuthor(" @ " + System.DateTime.Now.Year.ToString());
                    info.SetSubject("SELVOLIX Estudiante");
                    info.SetKeywords("academico estudiantes notas");
                    info.SetCreator("4.0 Development Team @ Polytechnic");

                    HeaderNotasInicialPdf headerFooterPdfs = new HeaderNotasInicialPdf(topContent.ToArray(), bottomContent.ToArray(), AppData.Parametros.profesor, AppData.Parametros.unidad, _view.CursoMateria, tituloReporte);

                    // The handler runs at the end of every page, drawing the logo and signature
                    // images and the teacher, unit and course details passed to it.
                    _pdfDocument.AddEventHandler(PdfDocumentEvent.END_PAGE, headerFooterPdfs);

                    Document _document = new Document(_pdfDocument, PageSize.LETTER);
                    // iText orders margins as top, right, bottom and left; the 80-point top leaves
                    // room for what the page handler draws at the top.
                    _document.SetMargins(80,30,28,26);

                    // Nine columns: the number, the name, the birth date and six score columns.
                    // The header and each body row must both fill exactly nine cells for the grid
                    // to line up.
                    Table table = new Table(new List<float>() { 15, 165, 50, 50, 50, 50, 50, 50, 50 }.ToArray());
                    table.UseAllAvailableWidth();
                    table.SetWidth(UnitValue.CreatePointValue(555.3f));
                    table.SetFixedLayout();
                    // Keeps the header on the first page as well as on every page the table breaks
                    // onto.
                    table.SetSkipFirstHeader(false);

                    // First header row: number, name, birth date, CDC pair (two columns), its Z
                    // score, OPS pair (two columns) and its Z score, which is 1+1+1+2+1+2+1 = 9
                    // cells. The single-row cells then fill the two spanned pairs on the second
                    // row.
                    cell = new Cell(2, 1);
                    cell.Add(new Paragraph("NÚMERO").SetTextAlignment(TextAlignment.CENTER));
                    cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    cell.SetFont(font).SetFontSize(8);
                    table.AddHeaderCell(cell);

                    cell = new Cell(2, 1);
                    cell.Add(new Paragraph("APELLIDOS / NOMBRES\nDEL ESTUDIANTE").SetTextAlignment(TextAlignment.CENTER));
                    cell.SetFont(font).SetFontSize(8);
                    // The thicker right borders after the name and after each Z score column split
                    // the table into groups, matching the body borders set in the row loop.
                    cell.SetBorderRight(gr);
                    cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    table.AddHeaderCell(cell);

                    cell = new Cell(2, 1);
                    cell.Add(new Paragraph("FECHA \nNACIMIENTO").SetTextAlignment(TextAlignment.CENTER));
                    cell.SetFont(font).SetFontSize(8);                
                    cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    table.AddHeaderCell(cell);

                    cell = new Cell(1, 2);
                    cell.Add(new Paragraph("CURVAS C.D.C").SetTextAlignment(TextAlignment.CENTER));
                    cell.SetFont(font).SetFontSize(8);
                    cell.SetBackgroundColor(ColorConstants.LIGHT_GRAY);
                    table.AddHeaderCell(cell);

                    cell = new Cell(2, 1);
                    cell.Add(new Paragraph("Razón\nZ score").SetTextAlignment(TextAlignment.CENTER));
                    cell.SetFont(font).SetFontSize(8);                
                    cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    cell.SetBorderRight(gr);
                    table.AddHeaderCell(cell);

                    cell = new Cell(1, 2);
                    cell.Add(new Paragraph("CURVAS OPS").SetTextAlignment(TextAlignment.CENTER));
                    cell.SetFont(font).SetFontSize(8);
                    cell.SetBackgroundColor(ColorConstants.LIGHT_GRAY);
                    table.AddHeaderCell(cell);

                    cell = new Cell(2, 1);
                    cell.Add(new Paragraph("Razón\nZ score").SetTextAlignment(TextAlignment.CENTER));
                    cell.SetFont(font).SetFontSize(8);                
                    cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    cell.SetBorderRight(gr);
                    table.AddHeaderCell(cell);

                    // These four one-row cells fill the second header row under the CDC and OPS
                    // groups, in that order.
                    cell = new Cell(1, 1);
                    cell.Add(new Paragraph("Parcial IV").SetTextAlignment(TextAlignment.CENTER));
                    cell.SetFont(font).SetFontSize(8);
                    table.AddHeaderCell(cell);

                    cell = new Cell(1, 1);
                    cell.Add(new Paragraph("Parcial V").SetTextAlignment(TextAlignment.CENTER));
                    cell.SetFont(font).SetFontSize(8);
                    table.AddHeaderCell(cell);

                    cell = new Cell(1, 1);
                    cell.Add(new Paragraph("Parcial IV").SetTextAlignment(TextAlignment.CENTER));
                    cell.SetFont(font).SetFontSize(8);
                    table.AddHeaderCell(cell);

                    cell = new Cell(1, 1);
                    cell.Add(new Paragraph("Parcial V").SetTextAlignment(TextAlignment.CENTER));
                    cell.SetFont(font).SetFontSize(8);
                    table.AddHeaderCell(cell);

                    int contador               = 0;
                    Boolean flag               = false;
                    colorCellAlternate         = ColorConstants.WHITE;

                    // Rows alternate starting with white: row 1 white, row 2 gray, row 3 white,
                    // and so on. The counter gives the 1-based number printed in the item column.
                    foreach (DataRow row in dt.Rows)
                    {
                        contador++;

                        if (flag)
                        {
                            colorCellAlternate = ColorConstants.LIGHT_GRAY;
                        }
                        else
                        {
                            colorCellAlternate = ColorConstants.WHITE;
                        }

                        foreach (DataColumn col in dt.Columns)
                        {
                            // The item column is always printed, even when hidden; its stored
                            // value is replaced by the running counter, so numbering follows the
                            // sorted order.
                            if (col.GetVisible() || col.ColumnName.Equals("item"))
                            {
                                cell = new Cell();
                                if(col.ColumnName.Equals("item"))
                                {
                                    cell.Add(new Paragraph(contador.ToString()).SetFixedLeading(8f));
                                }else
                                {
                                    cell.Add(new Paragraph(this.DataFormatString(row[col])).SetFixedLeading(8f));
                                }
                            
                                // Only center and left are applied; any other alignment value
                                // keeps iText's default. Like DataComplete, this reads
                                // Alignment without a null check.
                                switch (col.ExtendedProperties["Alignment"].ToString().ToLower())
                                {
                                    case "center":
                                        cell.SetTextAlignment(TextAlignment.CENTER);
                                        break;
                                    case "left":
                                        cell.SetTextAlignment(TextAlignment.LEFT);
                                        break;
                                }

                                // Matching these names ends the CDC group, the OPS group and the
                                // last column with the same thick border as the header.
                                if (col.ColumnName.Equals("razon_zscore_cd") || col.ColumnName.Equals("razon_zscore_ops") || col.ColumnName.Equals("carencia_familiar"))
                                {
                                    cell.SetBorderRight(gr);
                                }
                                cell.SetFont(_pdfFont).SetFontSize(8).SetBackgroundColor(colorCellAlternate);
                                table.AddCell(cell);
                            }
                        
                        }
                        flag = !flag;
                    }

                    _document.Add(table);
                    _document.Add(new Paragraph("SELVOLIX = educación cristiana bilíngüe internacional").SetTextAlignment(TextAlignment.CENTER).SetFontSize(9f).SetFont(font));

                    //insertando espacios
                    _document.Add(new Paragraph(string.Empty));
                    _document.Add(new Paragraph(string.Empty));
                    _document.Add(new Paragraph(string.Empty));
                    _document.Add(new Paragraph(string.Empty));
                    // The four empty paragraphs above push this footer table down below the
                    // closing line.
                    Table footer_table = new PdfExtensions().AgregarFooter();
                    _document.Add(footer_table);

                    // Closing the Document also closes the PdfDocument and its writer, so the file
                    // is complete before the path is returned.
                    _document.Close();
                }

                return pdfPath;
            }
            catch (Exception)
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Formats one cell value for the report. A decimal becomes grouped text with two decimals,
        /// for example 1234.5 as 1,234.50 under the current culture's separators. A DateTime
        /// becomes day/month/year text. DBNull and all other values fall through to ToString, which
        /// prints DBNull as empty text.
        /// </summary>
        private String DataFormatString(Object val)
        {
            switch (Type.GetTypeCode(val.GetType()))
            {
                case TypeCode.Decimal:
                    return String.Format("{0:#,0.00}", decimal.Parse(val.ToString()));
                case TypeCode.DateTime:
                    return DateTime.Parse(val.ToString()).ToString("dd/MM/yyyy");
                default:
                    return val.ToString();
            }
        }

        /// <summary>
        /// UpdateButtons, Undo and Redo only pass through to the view, which keeps the edit
        /// history.
        /// </summary>
        public void UpdateButtons()
        {
            _view.UpdateButtons();
        }

        public void Undo()
        {
            _view.Undo();
        }

        public void Redo()
        {
            _view.Redo();
        }
    }
}
