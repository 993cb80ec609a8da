/*
 * Shows a course's annual initial-level centralizer table in a grid view and exports it to PDF.
 * The constructor registers itself with the view and loads the table held in AppBook for the
 * view's course into tableData and the view. DataComplete then styles the grid columns and builds
 * group headers from the table's column extended properties. GeneratePdf and PreviewPdf both read
 * the shared tableData, sort its default view by id, copy it, and write a timestamped PDF in the
 * temp folder. Each returns that path, or an empty string after showing an error message for the
 * exceptions it catches.
 */
using JALVIVIK.Controllers;
using JALVIVIK.Models;
using JALVIVIK.Controllers.Models;
using System;
using System.Data;
using System.Drawing;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Infrastructure;
using System.Linq;
using System.Collections.Generic;
using SuperGridConst = DevComponents.DotNetBar.SuperGrid.Style;
using JALVIVIK.Presentation.Views.ViewContracts;
using JALVIVIK.Models.Interfaces;
using iText.Kernel.Pdf;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Colors;
using iText.Layout;
using iText.Layout.Element;
using iText.Layout.Properties;
using iText.Layout.Borders;
using iText.Kernel.Events;
using System.IO;
using Color = iText.Kernel.Colors.Color;

namespace JALVIVIK.Presentation.Presenters
{
    /// <summary>
    /// Every method that reads tableData assumes the constructor's LoadDatos2 call found the annual
    /// table for the current course.
    /// </summary>
    public class CentralizerInicialAnualPresenter
    {
        private readonly ICentralizerInicialAnualControl control;
        private readonly IStorageRepository storageRepository;
        /// <summary>
        /// One font instance is shared by all bold column headers, bold cells and group headers in
        /// the grid.
        /// </summary>
        private readonly Font boldFont = new Font("Verdana", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        /// <summary>
        /// This is the same DataTable handed to the view as its data, so sorting its DefaultView
        /// here also affects that shared object.
        /// </summary>
        private DataTable tableData;
        public CentralizerInicialAnualPresenter(ICentralizerInicialAnualControl view)
        {
            this.control = view;
            // The view is given this presenter before the data is loaded, so it can call back into
            // the presenter when it receives the table.
            control.SetController(this);
            this.storageRepository = RepositoryFactory.GetStorageRepository();
            LoadDatos2();
        }

        /// <summary>
        /// Styles the grid columns and rebuilds the group headers from the extended properties of
        /// each DataColumn, then asks the view to apply sorting.
        /// </summary>
        public void DataComplete()
        {
            DevComponents.DotNetBar.SuperGrid.GridColumn grpColumn;
            DevComponents.DotNetBar.SuperGrid.ColumnGroupHeader oHeader1 = null;
            DevComponents.DotNetBar.SuperGrid.ColumnGroupHeader oChileHeader = null;

            // Group headers are rebuilt from scratch on every call, while column styling is kept
            // between calls.
            control.GroupHeaders.Clear();
            foreach (DataColumn col in tableData.Columns)
            {
                grpColumn = control.Columns[col.ColumnName];
                // A null Tag marks a column that has not been styled yet; setting Tag to the
                // column's Order value below means a later call skips this block for that column.
                if (grpColumn.Tag == null)
                {
                    // Boolean properties default to false when absent, except Visible, which
                    // defaults to true. Width defaults to 30 and Order to 0.
                    grpColumn.FilterAutoScan = col.ExtendedProperties["FilterAutoScan"] != null && bool.Parse(col.ExtendedProperties["FilterAutoScan"].ToString());
                    grpColumn.DirectionVertical = col.ExtendedProperties["DirectionVertical"] != null && bool.Parse(col.ExtendedProperties["DirectionVertical"].ToString());
                    grpColumn.Visible = col.ExtendedProperties["Visible"] == null || bool.Parse(col.ExtendedProperties["Visible"].ToString());
                    grpColumn.HeaderText = col.Caption;
                    grpColumn.Width = col.ExtendedProperties["Width"] == null ? 30 : int.Parse(col.ExtendedProperties["Width"].ToString());
                    grpColumn.DataType = col.DataType;
                    grpColumn.Tag = col.ExtendedProperties["Order"] == null ? 0 : int.Parse(col.ExtendedProperties["Order"].ToString());
                    grpColumn.ReadOnly = col.ExtendedProperties["ReadOnly"] != null && bool.Parse(col.ExtendedProperties["ReadOnly"].ToString());
                    // Only the presence of the Wrap key matters here; its value is never read.
                    if (col.ExtendedProperties.ContainsKey("Wrap"))
                        grpColumn.CellStyles.Default.AllowWrap = SuperGridConst.Tbool.True;

                    // Every column needs an Alignment entry, because it is read without a null
                    // check. "Left" and any unrecognised value both give MiddleLeft, so only
                    // "Center" changes the result.
                    switch (col.ExtendedProperties["Alignment"].ToString())
                    {
                        case "Left":
                            grpColumn.CellStyles.Default.Alignment = SuperGridConst.Alignment.MiddleLeft;
                            break;
                        case "Center":
                            grpColumn.CellStyles.Default.Alignment = SuperGridConst.Alignment.MiddleCenter;
                            break;
                        default:
                            grpColumn.CellStyles.Default.Alignment = SuperGridConst.Alignment.MiddleLeft;
                            break;
                    }
                    // A column without FilterAutoScan can be neither sorted nor filtered.
                    if (!grpColumn.FilterAutoScan)
                    {
                        grpColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
                        grpColumn.EnableFiltering = SuperGridConst.Tbool.False;
                    }

                    if (col.ExtendedProperties["isBold"] != null && bool.Parse(col.ExtendedProperties["isBold"].ToString()))
                    {
                        grpColumn.HeaderStyles.Default.Font = boldFont;
                        grpColumn.CellStyles.Default.Font = boldFont;
                    }
                }
                // Consecutive columns with the same ColumnGroup1 name share one header. It starts
                // with End = Ordinal - 1 and grows by one per column. For example, columns 3, 4
                // and 5 give Start 3 and End 2, then 3, 4 and 5.
                if (col.ExtendedProperties["ColumnGroup1"] != null)
                {
                    // The lookup by name returns null for a header not yet added in this call,
                    // which is what triggers its creation.
                    oHeader1 = control.GroupHeaders[col.ExtendedProperties["ColumnGroup1"].ToString()];
                    if (oHeader1 == null)
                    {
                        oHeader1 = new DevComponents.DotNetBar.SuperGrid.ColumnGroupHeader();
                        oHeader1.HeaderText = col.ExtendedProperties["ColumnGroup1"].ToString();
                        oHeader1.Name = col.ExtendedProperties["ColumnGroup1"].ToString();
                        oHeader1.StartDisplayIndex = col.Ordinal;
                        oHeader1.EndDisplayIndex = col.Ordinal - 1;
                        oHeader1.HeaderStyles.Default.Font = boldFont;
                        oHeader1.RowHeight = 26;
                        oHeader1.HeaderStyles.Default.AllowWrap = SuperGridConst.Tbool.NotSet;
                        oHeader1.ToolTip = oHeader1.HeaderText;
                        control.GroupHeaders.Add(oHeader1);
                    }
                    // Each column in the group extends the header span by one position.
                    oHeader1.EndDisplayIndex++;
                }

                // The second-level header is nested under oHeader1. That is the last first-level
                // header assigned in any iteration so far, so ColumnGroup2 relies on a
                // ColumnGroup1 having been seen first.
                if (col.ExtendedProperties["ColumnGroup2"] != null)
                {
                    oChileHeader = oHeader1.GroupHeaders[col.ExtendedProperties["ColumnGroup2"].ToString()];
                    if (oChileHeader == null)
                    {
                        oChileHeader = new DevComponents.DotNetBar.SuperGrid.ColumnGroupHeader();
                        oChileHeader.HeaderText = col.ExtendedProperties["ColumnGroup2"].ToString();
                        oChileHeader.Name = col.ExtendedProperties["ColumnGroup2"].ToString();
                        oChileHeader.StartDisplayIndex = col.Ordinal;
                        oChileHeader.EndDisplayIndex = col.Ordinal - 1;
                        oChileHeader.HeaderStyles.Default.Font = boldFont;
                        oChileHeader.RowHeight = 26;
                        oChileHeader.HeaderStyles.Default.AllowWrap = SuperGridConst.Tbool.NotSet;
                        oChileHeader.ToolTip = oChileHeader.HeaderText;
                        oHeader1.GroupHeaders.Add(oChileHeader);
                    }
                    oChileHeader.EndDisplayIndex++;
                }
            }

            // Sorting is configured only after all columns and headers exist.
            control.AddSort();
        }
        /// <summary>
        /// Uses the course-derived table name to fetch the annual table from AppBook. If that name
        /// is absent, tableData and the view's data are left as they were.
        /// </summary>
        public void LoadDatos2()
        {
            string ts = AppBook.GetNameTableAnual(control.Curso);
            if (AppBook.Contains(ts))
            {
                tableData = AppBook.Get(ts);
                control.Data = tableData;
            }
        }

        /// <summary>
        /// Builds the report data and hands it to AnnualCentralizerInitialReport, which writes the
        /// file. It returns the file path, or an empty string after showing the error.
        /// </summary>
        public string GeneratePdf()
        {
            string rs;
            string DestinationPath;
            // A timestamp in the name gives each export its own file in the user's temp folder.
            string fileName = string.Format(Utilities.FILENAME_CENTRALIZADOR_INICIAL_ANUAL, DateTime.Now.ToString(Utilities.SHORT_DATETIME));
            DestinationPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), fileName);

            // Sorting the view and then calling ToTable copies the rows in id order into a
            // separate table named TableFinally.
            tableData.DefaultView.Sort = "id ASC";
            DataTable td = tableData.DefaultView.ToTable("TableFinally");

            // This object is built outside the try block, so failures while downloading the logos
            // or reading the parameters reach the caller instead of the error message.
            PdfReportData dta = new PdfReportData
            {
                Logo1 = storageRepository.DownloadImage(SystemImages.MINISTERIO),
                Logo2 = storageRepository.DownloadImage(SystemImages.SUBSISTEMA),
                Distrito = AppData.Parametros.unidad.distrito,
                UnidadEducativa = AppData.Parametros.unidad.nombre,
                CodigoSie = AppData.Parametros.unidad.sie,
                Titulo = ConstReportes.TituloInicialAnual,
                Nivel = control.Curso.nivel.descripcion,
                Campo = null,
                Area = null,
                Grado = control.Curso.ToString(),
                Profesor = AppData.Parametros.profesor.nombre,
                Idc = AppData.Parametros.profesor.ci,
                LugarFecha = AppData.Parametros.unidad.Lugar,
                TableDatos = td.GetSharpTableCentralizerAnualInicial()
            };

            try
            {
                // The using block disposes the report before the path is returned, so the file is
                // complete when the caller opens it.
                using (AnnualCentralizerInitialReport oReport = new AnnualCentralizerInitialReport(DestinationPath, AppData.PageSettingsCentralizadorAnual, dta))
                    oReport.GeneratePdf();
                rs = DestinationPath;
            }
            catch (Exception ex)
            {
                control.MessageError(ex.Message, "Centralizador annual final");
                rs = string.Empty;
            }
            return rs;
        }

        /// <summary>
        /// Writes the landscape PDF directly with iText. It has a repeated page header, one header
        /// row of column titles, shaded data rows, a notice paragraph and a footer table.
        /// </summary>
        public string PreviewPdf()
        {
            tableData.DefaultView.Sort = "id ASC";

            DataTable td = tableData.DefaultView.ToTable("TableFinally");
            string rs;

            Document doc;
            PdfDocument pdfDocument;
            // The left margin is 40 mm and the other margins are 10 mm; the utility converts both
            // to PDF points.
            float leftMargin = Util.MillimetersToPoints(40);
            float marginNormal = Util.MillimetersToPoints(10);
            PdfFont pdffb = PdfFontFactory.CreateFont("Verdana");
            PdfFont pdff = PdfFontFactory.CreateFont("Arial");

            SolidBorder solidBorder = new SolidBorder(1.5f);

            string fileName = string.Format(Utilities.FILENAME_CENTRALIZADOR_INICIAL_ANUAL, DateTime.Now.ToString(Utilities.SHORT_DATETIME));
            string dest = System.IO.Path.Combine(System.IO.Path.GetTempPath(), fileName);

            // Both logos are downloaded once and reused by the page header handler on every page.
            var i1 = storageRepository.DownloadImage(SystemImages.MINISTERIO);
            var i2 = storageRepository.DownloadImage(SystemImages.SUBSISTEMA);
            // This title goes to the page header, and the metadata title below uses the same
            // initial-level title.
            string tp = ConstReportes.TituloInicialAnual;

            try
            {
                // Only iText PdfException is caught below; other exceptions, such as a file error,
                // reach the caller.
                using (PdfWriter writer = new PdfWriter(dest))
                {
                    using (pdfDocument = new PdfDocument(writer))
                    {
                        //metadatos
                        PdfDocumentInfo info = pdfDocument.GetDocumentInfo().SetTitle(ConstReportes.TituloInicialAnual);

                        info.SetAuthor(ConstReportes.AutorPrograma + DateTime.Now.Year);
                        info.SetSubject(ConstReportes.AsuntoPdfAnualInicial);
                        info.SetKeywords(ConstReportes.PalabrasClavePdf);
                        info.SetCreator(ConstReportes.CreadorPdf);

                        HeaderCentralizadorAnualPdf eventHandler = new HeaderCentralizadorAnualPdf(i1.ToArray(), i2.ToArray(),
                                                                                                      AppData.Parametros.profesor,
                                                                                                      AppData.Parametros.unidad, control.Curso, tp);
                        // Registered for END_PAGE, the handler draws the header after each page's
                        // content is laid out, so every page gets it.
                        pdfDocument.AddEventHandler(PdfDocumentEvent.END_PAGE, eventHandler);

                        doc = new Document(pdfDocument, PageSize.LETTER.Rotate());

                        doc.SetMargins(leftMargin, marginNormal, marginNormal, marginNormal);

                        // The five column widths add up to 735, the same as the table width set
                        // here.
                        Table table = new Table(new List<float>() { 15, 165, 185, 185, 185 }.ToArray()).SetWidth(UnitValue.CreatePointValue(735));

                        table.SetFixedLayout();
                        // SetSkipFirstHeader(false) keeps the header row on the first page, and
                        // iText repeats header cells on the following pages.
                        table.SetSkipFirstHeader(false);

                        Dictionary<string, HeaderTable> headerCentralizador = td.GetHeaderTableCentralizadorInicialAnual();

                        // Header cells are added in the order given by the header dictionary. Keys
                        // with no matching column in the copied table are skipped, so the
                        // dictionary controls both the order and which columns get a header.
                        foreach (KeyValuePair<string, HeaderTable> item in headerCentralizador)
                        {
                            if (td.Columns.Contains(item.Key))
                            {


                                DataColumn column = td.Columns[item.Key];
                                table.AddHeaderCell(CreateCell(column.Caption, pdffb, 8, TextAlignment.CENTER, VerticalAlignment.MIDDLE,
                                                             HorizontalAlignment.CENTER, column.GetDataRotate(), item.Value.RowSpan, item.Value.ColSpan,
                                                                item.Value.Width, null, column.GetDataBorderRight()));

                            }
                        }

                        int 
                            identificador = 0;
                        bool 
                            irow = false;
                        Color 
                            c_color = ColorConstants.WHITE, 
                            c_colortext = ColorConstants.BLACK;
                        string data = string.Empty;
                        // identificador numbers the rows from 1 in id order. irow switches the
                        // background on each row: white for the first row, light gray for the
                        // second, and so on.
                        foreach (DataRow dr in td.Rows)
                        {
                            identificador++;
                            if (irow)
                            { 
                                c_color = ColorConstants.LIGHT_GRAY;
                            }
                            else
                            {
                                c_color = ColorConstants.WHITE;
                            }
                            foreach (DataColumn dc in td.Columns)
                            {
                                // Columns marked with NumberRow get no cell in the body.
                                if (dc.ExtendedProperties["NumberRow"] == null)
                                {
                                    if (dc.DataType.Equals(typeof(string)))
                                        data = dr.Field<string>(dc);
                                    else if (dc.DataType.Equals(typeof(int)))
                                    {
                                        // The id column shows the running row number rather than
                                        // the stored id. Any other int column shows zero as a
                                        // blank cell; for example, 0 prints as an empty cell and 7
                                        // prints as "7".
                                        if (dc.ColumnName.Equals("id"))
                                            data = identificador.ToString();
                                        else
                                            data = dr.Field<int>(dc).Equals(0) ? string.Empty : dr.Field<int>(dc).ToString();
                                    }

                                    // A null string value is printed as an empty cell.
                                    table.AddCell(CreateCell(data ?? string.Empty, dc.GetDataBold() ? pdffb : pdff, 8, dc.GetDataTextAlignment(),c_color, dc.GetDataBorderRight(), c_colortext));
                                }
                            }
                            irow = !irow;
                        }
                        doc.Add(table);
                        doc.Add(new Paragraph("Estimado Maestro/a la información ha sido procesada con exito si tiene alguna duda o sugerencia, por favor contacte al administrador del sistema.").SetTextAlignment(TextAlignment.CENTER).SetFontSize(9).SetFont(pdffb));
                        // The four empty paragraphs only add vertical space between the notice and
                        // the footer table.
                        doc.Add(new Paragraph(string.Empty));
                        doc.Add(new Paragraph(string.Empty));
                        doc.Add(new Paragraph(string.Empty));
                        doc.Add(new Paragraph(string.Empty));
                        Table table_footer = new PdfExtensions().AgregarFooter();
                        doc.Add(table_footer);

                        // The document is closed inside the PdfDocument using block so the content
                        // is flushed before the writer is disposed.
                        doc.Close();
                    }
                    // The path is set only after the writer has been disposed, so a returned path
                    // points to a finished file.
                    rs = dest;
                }
            }
            catch (iText.Kernel.PdfException ex)
            {
                control.MessageError(ex.Message, "Centralizador annual inicial");
                rs = string.Empty;
            }
            return rs;
        }

        /// <summary>
        /// Builds a body cell with a tight fixed leading of 7 points. It uses the given background
        /// and font colour, and adds a 1.5-point right border when borderRight is set to visually
        /// separate column blocks.
        /// </summary>
        private Cell CreateCell(string 
            dataText, PdfFont pdfFont, int fontSize, TextAlignment txa, Color backgroundColor, bool borderRight,Color fontColor)
        {
            Cell cell = new Cell();

            Paragraph parrafoInternoCell = new Paragraph(dataText).SetTextAlignment(txa).SetFixedLeading(7f);
            
            cell.SetBackgroundColor(backgroundColor);
            cell.Add(parrafoInternoCell);
            cell.SetFont(pdfFont).SetFontSize(fontSize).SetFontColor(fontColor);
            if (borderRight)
            {
                cell.SetBorderRight(new SolidBorder(1.5f));
            }
            return cell;
        }
        /// <summary>
        /// Builds a header cell, with optional row and column spans, optional 90-degree rotation
        /// and an optional fixed paragraph width.
        /// </summary>
        private Cell CreateCell(string dataText, PdfFont pdfFont, int fontSize, TextAlignment textAlignment,
            VerticalAlignment verticalAlignment, HorizontalAlignment horizontalAlignment, bool isRotate, int rowSpan,
             int colSpan, int width, Color backgroundColor, bool borderRight)
        {
            Cell cell;
            // Spans are used only when rowSpan or colSpan is non-zero. When both are 0, a plain
            // cell with the default 1 by 1 span is created.
            if (rowSpan.Equals(0) && colSpan.Equals(0))
            {
                cell = new Cell();
            }
            else
            {
                cell = new Cell(rowSpan, colSpan);
            }
            Paragraph paragraph = new Paragraph(dataText).SetTextAlignment(textAlignment).SetHorizontalAlignment(horizontalAlignment).SetFixedLeading(7f);

            if (isRotate)
            {
                // Math.PI / 2 radians turns the text 90 degrees. With left alignment and bottom
                // vertical alignment, the rotated text starts at the bottom of the cell.
                paragraph.SetRotationAngle(Math.PI / 2);
                paragraph.SetTextAlignment(TextAlignment.LEFT);
                cell.SetVerticalAlignment(VerticalAlignment.BOTTOM);
            }
            else
            {
                cell.SetVerticalAlignment(verticalAlignment);
            }
            // A width of 0 means no fixed paragraph width, so the text sizes to the cell.
            if (!width.Equals(0))
            {
                paragraph.SetWidth(width);
            }
            cell.Add(paragraph);
            cell.SetFont(pdfFont).SetFontSize(fontSize);

            if (borderRight)
            {
                cell.SetBorderRight(new SolidBorder(1.5f));
            }

            // The header caller passes null, so header cells keep iText's default background.
            if (backgroundColor != null)
            {
                cell.SetBackgroundColor(backgroundColor);
            }

            return cell;
        }
    }
}
