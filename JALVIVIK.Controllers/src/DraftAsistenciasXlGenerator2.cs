/*
 * Builds an attendance workbook from a template that holds a worksheet named "Class", making one
 * copy of that sheet per report. Each copy is filled in order: category and caption headers in
 * rows 11 and 12 starting at column 4, merged category cells over those headers, one data row per
 * table row, and the title and teacher cells found through named ranges. The template sheet is
 * deleted once every copy exists. Nothing is generated when the package has no file or no "Class"
 * sheet.
 */
using JALVIVIK.Controllers.Models;
using JALVIVIK.Controllers.Tables;
using JALVIVIK.Infrastructure;
using OfficeOpenXml;
using System.Collections.Generic;
using System.Linq;

namespace JALVIVIK.Controllers
{
    public partial class DraftAsistenciasXlGenerator2 : ExcelReportsGenerator
    {
        /// <summary>
        /// One entry per output worksheet; its NameSheet becomes the copied sheet's name.
        /// </summary>
        private readonly List<ExcelReportData> _reportsData;

        public DraftAsistenciasXlGenerator2(List<ExcelReportData> reportsData, string templatePath = null)
            : base(templatePath)
        {
            _reportsData = reportsData;
        }

        protected override void CreateContent()
        {
            if (Package.File != null && Worksheets.ContainsKey("Class"))
            {
                foreach (var report in _reportsData)
                {
                    var classWorksheet = Worksheets["Class"];
                    // The copy is made from "Class" on each pass, so that sheet can only be
                    // deleted after the loop.
                    var newWorksheet = Package.Workbook.Worksheets.Add(report.NameSheet, classWorksheet);
                    // Registers the copy in the base class's dictionary alongside the template.
                    Worksheets.Add(newWorksheet.Name, newWorksheet);

                    AppendClassInfo(newWorksheet, report);
                    AppendClassColumns(newWorksheet, report);
                    AppendClassRows(newWorksheet, report);
                    TitleAttendance(newWorksheet, report);
                }
                Package.Workbook.Worksheets.Delete("Class");
            }
        }

        private void AppendClassInfo(ExcelWorksheet s,  ExcelReportData excelReportData)
        {
            int iColumn = 4;
            // Headers are written only when the table has at least three columns.
            if (excelReportData.Table.Columns.Count - 2 > 0)
            {
                foreach (XlColumn xlColumn in excelReportData.Table.Columns)
                {
                    // Columns without a category, such as the student columns, get no header and
                    // do not advance iColumn.
                    if( string.IsNullOrEmpty(xlColumn.Category)) 
                        continue;
                    s.Column(iColumn).Width = Util.GetTrueColumnWidth(1.29);
                    s.Cells[11, iColumn].Value = xlColumn.Category;
                    s.Cells[12, iColumn].Value = xlColumn.Caption;
                    iColumn++;
                }
            }
        }

        /// <summary>
        /// Merges the month cells of row 11 over the day columns of each month, in the order the
        /// months first appear; the day columns start at column 4.
        /// </summary>
        private void AppendClassColumns(ExcelWorksheet s, ExcelReportData excelReportData)
        {
            // GroupBy keeps the order in which categories first appear, so A,A,A,B,B gives
            // colspans [3,2]. The merged blocks line up with the headers written in
            // AppendClassInfo only when columns of one category sit next to each other.
            var colspans = excelReportData.Table.Columns.Where(x => !string.IsNullOrEmpty(x.Category))
                .GroupBy(x => x.Category)
                .Select(x => x.Count()).ToArray();
            var start = 3;
            foreach (var colspan in colspans)
            {
                // With start 3 and colspan 3, this merges columns 4 to 6. Start then becomes 6, so
                // the next block of 2 merges columns 7 and 8.
                s.Cells[11, start + 1, 11, colspan + start].Merge = true;
                s.Cells[11, start + 1, 11, colspan + start].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                start = colspan + start;
            }
        }

        private void AppendClassRows(ExcelWorksheet s, ExcelReportData excelReportData)
        {
            if (excelReportData.Table.Rows.Count > 0)
            {
                var range = s.Names["RowsAttendControl"];
                // The template is sized for three data rows. With five rows, two rows are inserted
                // at row 15, styled like row 14.
                if (excelReportData.Table.Rows.Count > 3)
                    s.InsertRow(15, excelReportData.Table.Rows.Count - 3, 14);
                var columnShift = 0;
                foreach (XlRow row in excelReportData.Table.Rows)
                {
                    columnShift = 0;
                    //color fondo en las filas
                    if (row.Index % 2 != 0)
                    {
                        // The shading spans column 1 through the last column of the
                        // RowsAttendControl named range.
                        s.Cells[row.Index + 13, 1, row.Index + 13, range.End.Column].Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                        s.Cells[row.Index + 13, 1, row.Index + 13, range.End.Column].Style.Fill.BackgroundColor.SetColor(0, 217, 217, 217);
                    }
                    foreach (XlColumn xlColumn in excelReportData.Table.Columns)
                    {
                        // After the name column, columnShift moves every later column one to the right,
                        // leaving one sheet column free after the name.
                        s.Cells[row.Index + 13, xlColumn.Index + 1 + columnShift].Value = row[xlColumn.Index].Value;
                        if (xlColumn.Name.Equals("EST_NOMBRES"))
                        {
                            columnShift = 1;
                        }
                    }
                    // Each data row goes to sheet row Index + 13 and is given a fixed height of
                    // 12.
                    s.Row(row.Index + 13).Height = 12;
                }
            }
        }

        private void AppendStatistics(ExcelWorksheet s, ExcelReportData excelReportData)
        {
            if (excelReportData.TableStatistical == null)
            {
                return;
            }
            // The statistics table is written one float array per sheet row, starting at this
            // range's top-left cell.
            var namedRange = s.Names["RowsStatistical"];
            var iColumn = namedRange.Start.Column;
            var iRow = namedRange.Start.Row;
            foreach (float[] item in excelReportData.TableStatistical)
            {
                foreach (float item2 in item)
                {
                    s.Cells[iRow, iColumn++].Value = item2;
                }
                // The column resets for each array, so arrays of uneven length leave ragged rows.
                iColumn = namedRange.Start.Column;
                iRow++;
            }
        }

        private void TitleAttendance(ExcelWorksheet s, ExcelReportData excelReportData)
        {
            var titleRange = s.Names["TitleExcel"];
            // Only the top-left cell of each named range is written.
            s.Cells[titleRange.Start.Row, titleRange.Start.Column].Value = "Reporte de Asistencias del " + excelReportData.Lugar + " extemporáneas";

            var profesorRange = s.Names["ProfesorReport"];
            s.Cells[profesorRange.Start.Row, profesorRange.Start.Column].Value = excelReportData.Profesor;
        }
    }
}
