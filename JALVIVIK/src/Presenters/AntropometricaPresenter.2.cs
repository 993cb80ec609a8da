/*
 * Binds a cached anthropometric DataTable to a grid view, shapes the grid's columns from
 * per-column extended properties, saves the table back as XML, and renders it as a Letter-size PDF
 * in the temp folder. The constructor links the view to this presenter, gets the repositories and
 * loads the table. The loaded table is then shared by DataComplete, SaveDatos and PreviewPdf.
 * DataComplete looks up view.Columns by each data column's name, so it only works once view.Data
 * has been set. Cell edits go through CellChangeValue to the parent notebook presenter.
 */
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;

using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Presentation.Views.ViewContracts;
using System.Windows.Forms;
using JALVIVIK.Controllers;
using JALVIVIK.Models;
using JALVIVIK.Infrastructure;
using iText.Layout;
using iText.Kernel.Pdf;
using iText.Kernel.Colors;
using iText.Kernel.Events;
using iText.Layout.Element;
using iText.Layout.Borders;
using iText.Layout.Properties;
using iText.Kernel.Font;
using iText.IO.Font.Constants;

namespace JALVIVIK.Presentation.Presenters
{
    
    /// <summary>
    /// Sits between the anthropometric grid view and the repositories; the view calls back into it
    /// for editing, saving, undo/redo and export.
    /// </summary>
    public class AntropometricaPresenter
    {
        private readonly IAntropometricaControl view;
        private readonly IRegistroInicialRepository registroRepository;
        private readonly IStorageRepository storageRepository;
        /// <summary>
        /// Bold 8.25 pt Arial shared by group headers and by the headers and cells of columns
        /// flagged FixedWidth.
        /// </summary>
        private readonly Font fuenteEncabezado = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        

        /// <summary>
        /// Stays null until LoadData finds the course table; PreviewPdf checks for null, while
        /// DataComplete and SaveDatos dereference it directly.
        /// </summary>
        private DataTable dataInsideControl;
        private RegistroInicial m_RegistroInicial;

        /// <summary>
        /// Parent presenter that CellChangeValue notifies; it must be assigned through
        /// bookPresenter before any cell change is reported, or the call throws.
        /// </summary>
        private NoteBookInicialPresenter m_Presenter;

        /// <summary>
        /// SetController runs before LoadData, so the view already knows its controller when
        /// LoadData reads view.CursoMateria and assigns view.Data.
        /// </summary>
        public AntropometricaPresenter(IAntropometricaControl view)
        {
            this.view = view;
            this.view.SetController(this);

            this.registroRepository = RepositoryFactory.GetRegistroInicialRepository();
            this.storageRepository = RepositoryFactory.GetStorageRepository();

            this.LoadData();
        }

        public NoteBookInicialPresenter bookPresenter
        {
            get { return m_Presenter; }
            set { m_Presenter = value; }
        }

        /// <summary>
        /// Forwards every grid edit to the parent notebook presenter through OnChangeValue.
        /// </summary>
        public void CellChangeValue()
        {
            this.bookPresenter.OnChangeValue();
        }

        /// <summary>
        /// Copies layout metadata from each DataColumn's ExtendedProperties onto the grid column of
        /// the same name. When a key is absent, these defaults apply: FilterAutoScan false,
        /// DirectionVertical true, Visible true, Width 30, ReadOnly false.
        /// </summary>
        public void DataComplete()
        {
            ColumnGroupHeader columnGroup = null;

            foreach (DataColumn column in this.dataInsideControl.Columns)
            {
                GridColumn gridColumn = this.view.Columns[column.ColumnName];
                // bool.Parse accepts only "true"/"false" in any case, so any other stored text
                // throws and stops the loop.
                gridColumn.FilterAutoScan = column.ExtendedProperties["FilterAutoScan"] != null && bool.Parse(column.ExtendedProperties["FilterAutoScan"].ToString());
                gridColumn.DirectionVertical = column.ExtendedProperties["DirectionVertical"] != null ? bool.Parse(column.ExtendedProperties["DirectionVertical"].ToString()) : true;
                gridColumn.Visible = column.ExtendedProperties["Visible"] != null ? bool.Parse(column.ExtendedProperties["Visible"].ToString()) : true;
                gridColumn.HeaderText = column.Caption;
                gridColumn.Width = column.ExtendedProperties["Width"] == null ? 30 : int.Parse(column.ExtendedProperties["Width"].ToString());
                gridColumn.DataType = column.DataType;
                gridColumn.ReadOnly = column.ExtendedProperties["ReadOnly"] != null && bool.Parse(column.ExtendedProperties["ReadOnly"].ToString());

                // Alignment has no null check, unlike the other keys, so every column must carry
                // it; "lefth" and any unknown value both give MiddleLeft.
                switch (column.ExtendedProperties["Alignment"].ToString().ToLower())
                {
                    case "lefth":
                        gridColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
                        break;
                    case "center":
                        gridColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
                        break;
                    case "right":
                        gridColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
                        break;
                    default:
                        gridColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
                        break;
                }
                // A column that does not auto-scan filters also loses sorting, so both header
                // interactions are turned off together.
                if (!gridColumn.FilterAutoScan)
                {
                    gridColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
                    gridColumn.EnableFiltering = DevComponents.DotNetBar.SuperGrid.Style.Tbool.False;
                }
                if (column.ExtendedProperties["FixedWidth"] != null && bool.Parse(column.ExtendedProperties["FixedWidth"].ToString()))
                {
                    gridColumn.HeaderStyles.Default.Font = this.fuenteEncabezado;
                    gridColumn.CellStyles.Default.Font = this.fuenteEncabezado;
                }

                // Columns with the same GroupColumn value share one group header, created the
                // first time that name is seen and widened by one for each member.
                if (column.ExtendedProperties["GroupColumn"] != null)
                {
                    columnGroup = this.view.GroupHeaders[column.ExtendedProperties["GroupColumn"].ToString()];
                    if (columnGroup == null)
                    {
                        columnGroup = new ColumnGroupHeader();
                        columnGroup.HeaderText = column.ExtendedProperties["GroupColumn"].ToString();
                        columnGroup.Name = column.ExtendedProperties["GroupColumn"].ToString();
                        columnGroup.StartDisplayIndex = column.Ordinal;
                        // Starting one below the ordinal lets the increment below count the first
                        // member too. Example: first member at ordinal 3 gives 3..2, then 3..3;
                        // the next member at ordinal 4 makes it 3..4. Because the end only grows
                        // by one per member, members must be adjacent for the range to cover them.
                        columnGroup.EndDisplayIndex = column.Ordinal - 1;
                        columnGroup.HeaderStyles.Default.Font = this.fuenteEncabezado;
                        columnGroup.ToolTip = columnGroup.HeaderText;
                        this.view.GroupHeaders.Add(columnGroup);
                    }
                    columnGroup.EndDisplayIndex++;
                }
            }
        }

        /// <summary>
        /// The table name comes from the view's course. If AppBook has no such table, neither the
        /// field nor view.Data changes, so on first load the field stays null.
        /// </summary>
        public void LoadData()
        {
            string nameTable = AppBook.GetNameTableAntropometrica(this.view.CursoMateria.curso);
            if (AppBook.Contains(nameTable))
            {
                this.dataInsideControl = AppBook.Get(nameTable);
                this.view.Data = this.dataInsideControl;
            }
        }

        /// <summary>
        /// Serializes the shared table into the record and inserts it through the repository. Any
        /// failure, including a null record, is caught and only shown as a message.
        /// </summary>
        public void SaveDatos()
        {
            try
            {
                // Data and schema are written separately so the stored XML keeps column types and
                // definitions, which the data alone would not carry.
                StringWriter writer = new StringWriter();
                this.dataInsideControl.WriteXml(writer);
                this.m_RegistroInicial.data = writer.ToString();

                writer = new StringWriter();
                this.dataInsideControl.WriteXmlSchema(writer);
                this.m_RegistroInicial.esquema = writer.ToString();

                this.registroRepository.Insert(this.m_RegistroInicial);
                this.view.MessageService.ShowMessage("Los datos de Antropométrica fueron guardados exitosamente.");
            }
            catch (Exception ex)
            {
                this.view.MessageService.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Builds the report and returns its temp-file path, or an empty string after showing an
        /// error. It stops early when the teacher's name is missing or no table has been loaded.
        /// </summary>
        public string PreviewPdf()
        {
            if (string.IsNullOrEmpty(AppData.Parametros.profesor.nombre))
            {
                this.view.MessageService.ShowError("Es necesario tener registrado la información del profesor, consulte su perfil.");
                return string.Empty;
            }

            if (this.dataInsideControl == null)
            {
                this.view.MessageService.ShowError("No hay datos de Antropométrica para exportar.");
                return string.Empty;
            }
            // The sort stays on the shared table's DefaultView after this call. ToTable copies the
            // rows in Ordinal order, and a table without an Ordinal column throws here, outside
            // the try block.
            this.dataInsideControl.DefaultView.Sort = "Ordinal asc";
            DataTable tablaOrdenada = this.dataInsideControl.DefaultView.ToTable("Antropometrica");

            float widthImageLeft = Util.MillimetersToPoints(40);
            float widthImageRight = Util.MillimetersToPoints(10);

            PdfFont defaultFont = PdfFontFactory.CreateFont(StandardFonts.HELVETICA);
            PdfFont fuenteFirmas = PdfFontFactory.CreateFont(StandardFonts.TIMES_ROMAN);
            
            Border border = new SolidBorder(1.5f);

            // The name holds only a yyMMdd stamp, so two exports on the same day write the same
            // path and the later one replaces the earlier.
            string fileName = string.Format("AntropometricaPresenter_{0}.pdf", DateTime.Now.ToString("yyMMdd"));
            string fileFinal = Path.Combine(Path.GetTempPath(), fileName);

            // Both logos are fetched before the try block, so a download failure reaches the
            // caller instead of the error message below.
            MemoryStream logoLeft = this.storageRepository.DownloadImage("biohuella");
            MemoryStream logoRight = this.storageRepository.DownloadImage("dalbelio_logo");
            string mesGenerado = "Generado el ";

            try
            {
                // The using blocks close the writer and the PDF document even when building the
                // layout throws.
                using (var writer = new PdfWriter(fileFinal))
                using (var pdf = new PdfDocument(writer))
                {
                    var info = pdf.GetDocumentInfo();
                    info.SetTitle("AntropometricaPresenter - DalbelioPower 4");
                    info.SetAuthor("Northwind Systems © " + DateTime.Now.Year);
                    info.SetSubject("Registro de  del estudiante");
                    info.SetKeywords("Educación, Ecuador, registro, reportes, sistema, escolar, control");
                    info.SetCreator("A4j, NUp, SuperGid - development");

                    // Registered for START_PAGE, so the header with logos, teacher, unit and
                    // course is drawn on every page. The 80-point top margin below leaves room for
                    // it.
                    HeaderNotasInicialPdf events = new HeaderNotasInicialPdf(
                                                  logoLeft.ToArray(), logoRight.ToArray(),
                                                  AppData.Parametros.profesor,
                                                  AppData.Parametros.unidad,
                                                  this.view.CursoMateria,
                                                  mesGenerado);
                    pdf.AddEventHandler(PdfDocumentEvent.START_PAGE, events);
                    Document document = new Document(pdf, iText.Kernel.Geom.PageSize.LETTER);
                    document.SetMargins(80, 30, 28, 26);      // Top, Right, Bottom, Left

                    // tabla principal                    
                    Table dataGridTable = new Table(new List<float>() { 15, 165, 50, 50, 50, 50, 50, 50, 50 }.ToArray());
                    dataGridTable.UseAllAvailableWidth();
                    dataGridTable.SetWidth(UnitValue.CreatePointValue(555.3f));
                    dataGridTable.SetFixedLayout();
                    // With false, the header rows also appear on the first page, not only on the
                    // pages after it.
                    dataGridTable.SetSkipFirstHeader(false);

                    // The header is two rows over nine columns. Cells spanning two rows take one
                    // column each, while "Peso actual" and "Perímetro Cefálico" span two columns.
                    // The four one-by-one cells at the end fill the second-row slots under those
                    // two spans, left to right.
                    Cell headerCell = new Cell(2, 1);
                    headerCell.Add(new Paragraph("Código").SetTextAlignment(TextAlignment.CENTER));
                    headerCell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    headerCell.SetFont(defaultFont);
                    headerCell.SetFontSize(8.0f);
                    dataGridTable.AddHeaderCell(headerCell);
                    headerCell = new Cell(2, 1);
                    headerCell.Add(new Paragraph("Nombre").SetTextAlignment(TextAlignment.CENTER));
                    headerCell.SetFont(defaultFont);
                    headerCell.SetFontSize(8.0f);
                    // The heavier right borders split the header into blocks, matching the borders
                    // drawn after Curso1, Normal1 and Anormal1 in the data rows.
                    headerCell.SetBorderRight(border);
                    headerCell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    dataGridTable.AddHeaderCell(headerCell);
                    headerCell = new Cell(2, 1);
                    headerCell.Add(new Paragraph("Fecha de Nacimiento").SetTextAlignment(TextAlignment.CENTER));
                    headerCell.SetFont(defaultFont);
                    headerCell.SetFontSize(8.0f);
                    headerCell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    dataGridTable.AddHeaderCell(headerCell);
                    headerCell = new Cell(1, 2);
                    headerCell.Add(new Paragraph("Peso actual").SetTextAlignment(TextAlignment.CENTER));
                    headerCell.SetFont(defaultFont);
                    headerCell.SetFontSize(8.0f);
                    headerCell.SetBackgroundColor(ColorConstants.LIGHT_GRAY);
                    dataGridTable.AddHeaderCell(headerCell);
                    headerCell = new Cell(2, 1);
                    headerCell.Add(new Paragraph("Talla actual").SetTextAlignment(TextAlignment.CENTER));
                    headerCell.SetFont(defaultFont);
                    headerCell.SetFontSize(8.0f);
                    headerCell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    headerCell.SetBorderRight(border);
                    dataGridTable.AddHeaderCell(headerCell);
                    headerCell = new Cell(1, 2);
                    headerCell.Add(new Paragraph("Perímetro Cefálico").SetTextAlignment(TextAlignment.CENTER));
                    headerCell.SetFont(defaultFont);
                    headerCell.SetFontSize(8.0f);
                    headerCell.SetBackgroundColor(ColorConstants.LIGHT_GRAY);
                    dataGridTable.AddHeaderCell(headerCell);
                    headerCell = new Cell(2, 1);
                    headerCell.Add(new Paragraph("Talla actual").SetTextAlignment(TextAlignment.CENTER));
                    headerCell.SetFont(defaultFont);
                    headerCell.SetFontSize(8.0f);
                    headerCell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                    headerCell.SetBorderRight(border);
                    dataGridTable.AddHeaderCell(headerCell);
                    headerCell = new Cell(1, 1);
                    headerCell.Add(new Paragraph("Normal").SetTextAlignment(TextAlignment.CENTER));
                    headerCell.SetFont(defaultFont);
                    headerCell.SetFontSize(8.0f);
                    dataGridTable.AddHeaderCell(headerCell);
                    headerCell = new Cell(1, 1);
                    headerCell.Add(new Paragraph("Anormal").SetTextAlignment(TextAlignment.CENTER));
                    headerCell.SetFont(defaultFont);
                    headerCell.SetFontSize(8.0f);
                    dataGridTable.AddHeaderCell(headerCell);
                    headerCell = new Cell(1, 1);
                    headerCell.Add(new Paragraph("Normal").SetTextAlignment(TextAlignment.CENTER));
                    headerCell.SetFont(defaultFont);
                    headerCell.SetFontSize(8.0f);
                    dataGridTable.AddHeaderCell(headerCell);
                    headerCell = new Cell(1, 1);
                    headerCell.Add(new Paragraph("Anormal").SetTextAlignment(TextAlignment.CENTER));
                    headerCell.SetFont(defaultFont);
                    headerCell.SetFontSize(8.0f);
                    dataGridTable.AddHeaderCell(headerCell);                  

                    // The printed number counts rows from 1 in sorted order, whatever the stored
                    // Ordinal values are. The alterne flag shades every second row light gray.
                    int ordinal = 0;
                    bool alterne = false;
                    iText.Kernel.Colors.Color color = ColorConstants.WHITE;
                    foreach (DataRow fila in tablaOrdenada.Rows)
                    {
                        ordinal++;
                        if (alterne)
                        {
                            color = ColorConstants.LIGHT_GRAY;
                        }
                        else
                        {
                            color = ColorConstants.WHITE;
                        }
                        foreach (DataColumn columna in tablaOrdenada.Columns)
                        {
                            // Columns marked CantExportar are left out. The remaining cells flow
                            // into the nine-column table, so exactly nine exported columns keep
                            // each record on its own row.
                            if (columna.ExtendedProperties["CantExportar"] == null)
                            {
                                var cell = new Cell();
                                if (columna.ColumnName.Equals("Ordinal"))
                                {
                                    cell.Add(new Paragraph(ordinal.ToString()).SetFixedLeading(8.0f));
                                }
                                else
                                {
                                    // Values go through TiposPersonalizados, so decimals print as
                                    // currency and dates as yyyy-MM-dd.
                                    cell.Add(new Paragraph(TiposPersonalizados(fila[columna])).SetFixedLeading(8.0f));
                                }
                                // Only "lefth" and "center" change the cell. "right" and any other
                                // value keep the default alignment, and a missing Alignment key
                                // throws.
                                switch (columna.ExtendedProperties["Alignment"].ToString().ToLower())
                                {
                                    case "lefth":
                                        cell.SetTextAlignment(TextAlignment.LEFT);
                                        break;
                                    case "center":
                                        cell.SetTextAlignment(TextAlignment.CENTER);
                                        break;
                                }
                                if (columna.ColumnName.Equals("Curso1") || columna.ColumnName.Equals("Normal1") || columna.ColumnName.Equals("Anormal1"))
                                {
                                    cell.SetBorderRight(border);
                                }
                                cell.SetFont(fuenteFirmas);
                                cell.SetFontSize(8.0f);
                                cell.SetBackgroundColor(color);
                                dataGridTable.AddCell(cell);
                            }
                        }
                        alterne = !alterne;
                    }
                    document.Add(dataGridTable);

                    //Paragraph .End verificacion
                    Paragraph pInformativo = new Paragraph("Verificación: La presente afirma que es copia fiel del original y en caso de necesitarse el mismo lo solicitaré mediante Petición en Bloque para acción de amparo y responsabilidad legal correspondiente ante las autoridades correspondientes respaldado en la Constitución Política de la Republica del Ecuador.")
                        .SetTextAlignment(TextAlignment.CENTER)
                        .SetFontSize(9)
                        .SetFont(defaultFont);
                    document.Add(pInformativo);

                    // The empty paragraphs add vertical space before the signature block.
                    document.Add(new Paragraph(string.Empty));
                    document.Add(new Paragraph(string.Empty));
                    document.Add(new Paragraph(string.Empty));
                    document.Add(new Paragraph(string.Empty));

                    // The signature footer comes from PdfExtensions and is added as a table after
                    // the verification text.
                    var pdfMaster = new PdfExtensions();
                    Table firmasBlock = pdfMaster.AgregarFooter();
                    document.Add(firmasBlock);

                    // Closing the layout document also closes the underlying PDF, which completes
                    // the file before the using blocks end.
                    document.Close();
                }
            }
            catch (System.Exception ex)
            {
                this.view.MessageService.ShowError(ex.Message);
                return string.Empty;
            }

            // Callers get the full temp path only when every step above succeeded.
            return fileFinal;
        }

        /// <summary>
        /// Formats a cell value by its runtime type. Decimal goes through the current culture's
        /// currency format with two decimals, for example 12.5 becomes "$12.50" under en-US.
        /// DateTime becomes yyyy-MM-dd. Anything else, DBNull included, uses its own ToString, so
        /// empty cells print as empty text.
        /// </summary>
        private string TiposPersonalizados(object valor)
        {
            switch (Type.GetTypeCode(valor.GetType()))
            {
                case TypeCode.Decimal:
                    return string.Format("{0:C2}", decimal.Parse(valor.ToString()));
                case TypeCode.DateTime:
                    return DateTime.Parse(valor.ToString()).ToString("yyyy-MM-dd");
                default:
                    return valor.ToString();
            }
        }

        /// <summary>
        /// Asks the view to refresh its buttons, such as after an edit changes what undo and redo
        /// can do.
        /// </summary>
        public void UpdateButtons()
        {
            this.view.UpdateButtons();
        }

        /// <summary>
        /// Undo history is kept by the view, so this only passes the request on.
        /// </summary>
        public void Undo()
        {
            this.view.Undo();
        }

        /// <summary>
        /// Like Undo, this passes the request to the view's own history.
        /// </summary>
        public void Redo()
        {
            this.view.Redo();
        }
    }
}
