using System.IO;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Infrastructure;

namespace JALVIVIK.Controllers
{
    /// <summary>
    /// Fills a multi-column Excel template whose columns can span several sheet columns; nothing is
    /// written when the package has no file.
    /// </summary>
    public class CentralizadorXlGenerator : ExcelReportGenerator
    {
        private readonly ExcelReportData _reportData;

        public CentralizadorXlGenerator(ExcelReportData reportData, string templatePath = null)
            : base(templatePath)
        {
            _reportData = reportData;
        }

        protected override void ConfigureComponents()
        {
        }

        /// <summary>
        /// School, report and teacher lines go in the first rows of column A, above the captions
        /// of row 10, with Logo2 beside them.
        /// </summary>
        protected override void CreateHeader()
        {
            if (Package.File != null)
            {
                Worksheet.Cells["A1"].Value = _reportData.UnidadEducativa;
                Worksheet.Cells["A2"].Value = string.Format("{0} {1}", Strings.SieCode, _reportData.CodigoSie);
                Worksheet.Cells["A3"].Value = string.Format("{0} {1}", Strings.DistrictAddress, _reportData.DireccionDistrital);
                Worksheet.Cells["A4"].Value = _reportData.TituloReporte;
                Worksheet.Cells["A5"].Value = _reportData.Nivel;
                Worksheet.Cells["A6"].Value = _reportData.Grado;
                Worksheet.Cells["A7"].Value = _reportData.Profesor;
                Worksheet.Cells["A8"].Value = _reportData.Idc;
                using (var image = System.Drawing.Image.FromStream(_reportData.Logo2))
                {
                    ExcelPicture logo = Worksheet.Drawings.AddPicture("Logo2", image);
                    logo.SetSize(70, 70);
                    logo.SetPosition(0, 0, 5, 200);
                }
            }
        }

        protected override void CreateColumns()
        {
            if (Package.File != null)
            {
                var table = Worksheet.Names["Table"];
                // The template's sheet columns hold six table columns (number, the name spanning
                // two sheet columns and four grades); with 9 table columns, cols is 6 and the
                // insert call is given 3 extra columns.
                var cols = _reportData.Table.Columns.Count - 3;
                if (cols >= 3)
                {
                    Worksheet.InsertColumn(table.Start.Column - 1, cols - 3, table.Start.Column - 1);
                }
                // colSpanAcum adds up the extra sheet columns of each spanned column and shifts
                // later columns right by it; with ColSpan 3 on a column, every later column moves
                // two sheet columns to the right.
                int colSpanAcum = 1;
                foreach (var col in _reportData.Table.Columns)
                {
                    Worksheet.Cells[10, col.Index + colSpanAcum].Value = col.Caption;
                    // Only grade columns are narrowed; the description and number columns keep
                    // their template widths.
                    if (!col.Name.Equals("DescHeader"))
                    {
                        if (!col.Name.Equals("NumHeader"))
                            Worksheet.Column(col.Index + colSpanAcum).Width = Util.GetTrueColumnWidth(4.29);
                    }
                    if (col.ColSpan > 1) colSpanAcum += col.ColSpan - 1;
                }
            }
        }

        protected override void CreateBody()
        {
            if (Package.File != null)
            {
                var table = Worksheet.Names["Table"];
                // Three data rows exist in the template starting at row 12, so Count - 3 more rows
                // are inserted with row 12's style when there are more than three.
                if (_reportData.Table.Rows.Count > 3)
                    Worksheet.InsertRow(13, _reportData.Table.Rows.Count - 3, 12);
                var colSpanAcum = 1;
                foreach (var row in _reportData.Table.Rows)
                {
                    if (row.Index % 2 != 0)
                    {
                        // Banding on odd indexes covers column 1 through the end of the named
                        // Table range, so it follows the inserted columns.
                        Worksheet.Cells[row.Index + 11, 1, row.Index + 11, table.End.Column].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        Worksheet.Cells[row.Index + 11, 1, row.Index + 11, table.End.Column].Style.Fill.BackgroundColor.SetColor(0, 217, 217, 217);
                    }
                    // The span offset restarts for each row so cell positions match the header
                    // written in CreateColumns.
                    colSpanAcum = 1;
                    foreach (var col in _reportData.Table.Columns)
                    {
                        // Zero values are left blank, so empty grades do not show as 0.
                        if (!row[col.Index].Value.Equals(0))
                        {
                            Worksheet.Cells[row.Index + 11, col.Index + colSpanAcum].Value = row[col.Index].Value;
                        }
                        if (col.ColSpan > 1) colSpanAcum += col.ColSpan - 1;
                    }
                    Worksheet.Row(row.Index + 11).Height = 14;
                }
            }
        }

        protected override void CreateFooter()
        {
            if (Package.File != null)
            {
                var lugar = Worksheet.Names["Lugar"];
                // TODAY() is evaluated when the workbook is opened, so the date changes each time
                // the sheet is viewed.
                Worksheet.Cells[lugar.Start.Row, lugar.Start.Column].Formula = string.Format("\"{0} \"&TEXT(TODAY(),\"dd/mm/yyyy\")&\"{1}\"", _reportData.Lugar, Strings.CheckDate1);
                var firma = Worksheet.Names["FirmaProfesor"];
                Worksheet.Cells[firma.Start.Row, firma.Start.Column].Value = _reportData.Profesor;
            }
        }
    }
}
