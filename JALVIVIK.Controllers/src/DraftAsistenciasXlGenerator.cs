/*
 * Builds one attendance worksheet per report by copying the "PLANTILLAASISTENCIA" template sheet
 * and then filling the copy in a fixed order: insert and label the category columns, fill the
 * headers, write the data rows, write the statistics block, and set the place and teacher cells.
 * The steps that add columns or rows run before the steps that read named ranges, and each step
 * looks up its ranges when it runs rather than holding them from earlier. Nothing is generated if
 * the package has no file or if the template sheet is missing. The template itself is deleted once
 * every copy exists.
 */
using System.Collections.Generic;
using System.Linq;
using JALVIVIK.Controllers.Tables;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using JALVIVIK.Infrastructure;
using JALVIVIK.Controllers.Models;

namespace JALVIVIK.Controllers
{
    public partial class DraftAsistenciasXlGenerator : ExcelReportsGenerator
    {
        /// <summary>
        /// One entry per sheet to produce. The sheets are appended in the order of this list.
        /// </summary>
        private readonly List<ExcelReportData> _reportsData;

        public DraftAsistenciasXlGenerator(List<ExcelReportData> reportsData, string templatePath = null) : base(templatePath)
        {
            _reportsData = reportsData;
        }

        protected override void CreateContent()
        {
            if (Package.File != null && Worksheets.ContainsKey("PLANTILLAASISTENCIA"))
            {
                foreach (var report in _reportsData)
                {
                    // The template is copied under the report's NameSheet, and EPPlus rejects a
                    // sheet name that already exists.
                    ExcelWorksheet templateSheet = Worksheets["PLANTILLAASISTENCIA"];
                    ExcelWorksheet currentSheet = Package.Workbook.Worksheets.Add(report.NameSheet, templateSheet);

                    Worksheets.Add(currentSheet.Name, currentSheet);

                    InsertColumns(currentSheet, report);
                    FillHeaders(currentSheet, report);
                    InsertLines(currentSheet, report);
                    StatisticTable(currentSheet, report);
                    InsertData(currentSheet, report);
                }

                // The template is deleted only after the loop, because every copy is made from it.
                Package.Workbook.Worksheets.Delete("PLANTILLAASISTENCIA");
            }
        }

        /// <summary>
        /// The template column block is widened first. With count equal to the number of columns
        /// minus 2, count − 3 columns are inserted at column 4, taking their style from column 4.
        /// For example, 10 columns give count 8, so 5 columns are inserted. Then each column that
        /// has a category, taken in order from column C, gets width 1 through Util, with its
        /// category in row 11 and its caption in row 12. Columns without a category are skipped and
        /// do not use up a sheet column.
        /// </summary>
        private void InsertColumns(ExcelWorksheet ws, ExcelReportData report)
        {
            int start = 3;
            int count = report.Table.Columns.Count - 2;
            ws.InsertColumn(4, count - 3, 4);

            foreach (XlColumn column in report.Table.Columns)
            {
                if (string.IsNullOrEmpty(column.Category))
                {
                    continue;
                }

                ws.Column(start).Width = Util.GetTrueColumnWidth(1);
                ws.Cells[11, start].Value = column.Category;
                ws.Cells[12, start].Value = column.Caption;

                start++;
            }

            // Counts the columns in each category. GroupBy keeps the order in which each category
            // first appears, so the merges line up with the headers written above only when
            // columns of the same category are adjacent.
            var colspans = report.Table.Columns.Where(x => !string.IsNullOrEmpty(x.Category))
                .GroupBy(x => x.Category)
                .Select(x => x.Count()).ToArray();

            // For example, colspans [3, 2] merge columns 3–5 of row 11, move start to 5, and then
            // merge columns 6–7.
            start = 2;
            foreach (var colspan in colspans)
            {
                ws.Cells[11, start + 1, 11, colspan + start].Merge = true;
                ws.Cells[11, start + 1, 11, colspan + start].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;

                start = colspan + start;
            }
        }

        /// <summary>
        /// Data row Index goes to sheet row Index + 13, and value Index goes to column Index + 1.
        /// The template holds three rows. Beyond that, rows are inserted at row 15 with the style
        /// of row 14, so 10 rows insert 7. Rows with an odd Index are shaded grey (217, 217, 217)
        /// from column 1 to the last column of "DaysTablesStatisticRows". Only the column of that
        /// range is used, and inserting rows does not change it. Each data row is 12 high.
        /// </summary>
        private void InsertLines(ExcelWorksheet ws, ExcelReportData report)
        {
            var range = ws.Names["DaysTablesStatisticRows"];

            if (report.Table.Rows.Count > 3)
                ws.InsertRow(15, report.Table.Rows.Count - 3, 14);

            foreach (XlRow row in report.Table.Rows)
            {
                if (row.Index % 2 != 0)
                {
                    ws.Cells[row.Index + 13, 1, row.Index + 13, range.End.Column].Style.Fill.PatternType = ExcelFillStyle.Solid;
                    ws.Cells[row.Index + 13, 1, row.Index + 13, range.End.Column].Style.Fill.BackgroundColor.SetColor(0, 217, 217, 217);
                }

                foreach (XlColumn column in report.Table.Columns)
                {
                    ws.Cells[row.Index + 13, column.Index + 1].Value = row[column.Index].Value;
                }

                ws.Row(row.Index + 13).Height = 12;
            }
        }

        /// <summary>
        /// If there is no statistics table, the sheet keeps the template's block unchanged.
        /// </summary>
        private void StatisticTable(ExcelWorksheet ws, ExcelReportData report)
        {
            if (report.TableStatistical == null)
            {
                return;
            }

            // Each float array becomes one sheet row, starting at the top-left cell of
            // "StatisticRangeTotal", and the column resets for each row. For example, two arrays
            // of three values fill a 2×3 block.
            var range = ws.Names["StatisticRangeTotal"];
            var column = range.Start.Column;
            var row = range.Start.Row;

            foreach (float[] item in report.TableStatistical)
            {
                foreach (var count in item)
                {
                    ws.Cells[row, column++].Value = count;
                }

                column = range.Start.Column;
                row++;
            }
        }

        private void InsertData(ExcelWorksheet ws, ExcelReportData report)
        {
            var nameplace = ws.Names["nameplace"];
            // The place is written as a string-literal formula with any quotes doubled, so a place
            // containing "X" yields ="…""X""…". A null place yields ="".
            ws.Cells[nameplace.Start.Row, nameplace.Start.Column].Formula = "=\"" + (report.Lugar ?? string.Empty).Replace("\"", "\"\"") + "\"";

            var teacher = ws.Names["Docente"];
            // The teacher is written as a plain value, not as a formula.
            ws.Cells[teacher.Start.Row, teacher.Start.Column].Value = report.Profesor;
        }
    }
}
