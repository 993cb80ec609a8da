/*
 * Builds one attendance sheet per report entry by copying the TEMPLATE1 worksheet and filling it
 * in a fixed order: category and caption headers, the title through AddHeader, the data rows, the
 * statistics block and the signature footer. Each copy is also registered in the shared Worksheets
 * dictionary under its sheet name. Nothing happens when the package has no file or the template is
 * absent, and the template is deleted once all copies exist.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using JALVIVIK.Infrastructure;

using JALVIVIK.Controllers.Models;
using JALVIVIK.Controllers.Tables;
using static JALVIVIK.Infrastructure.Util;

namespace JALVIVIK.Controllers.Excel
{
    public partial class DraftAsistenciasXlGenerator : ExcelReportsGenerator
    {
        private readonly List<ExcelReportData> reportsData;

        public DraftAsistenciasXlGenerator(List<ExcelReportData> reportsData, string templatePath = null)
            : base(templatePath)
        {
            this.reportsData = reportsData;
        }

        protected override void CreateContent()
        {
            if (Package.File == null || !Worksheets.ContainsKey("TEMPLATE1"))
            {
                return;
            }
            ExcelReportData reportData;
            ExcelWorksheet templateWorksheet;
            ExcelWorksheet worksheet;
            foreach (var rData in reportsData)
            {
                reportData = rData;
                templateWorksheet = Worksheets["TEMPLATE1"];
                // The copy keeps the template's layout and named ranges, which the helpers below
                // look up by name on the new sheet; sheet names must be unique, so each NameSheet
                // has to differ.
                worksheet = Package.Workbook.Worksheets.Add(reportData.NameSheet, templateWorksheet);
                Worksheets.Add(worksheet.Name, worksheet);
                ComposeBasicHeaders(worksheet, reportData);
                // llenado del titulo
                AddHeader(worksheet, reportData);
                setBodyContent(worksheet, reportData);
                createEstadisticoBody(worksheet, reportData);
                createFooter(worksheet, reportData);
            }
            // eliminando la plantilla
            Package.Workbook.Worksheets.Delete("TEMPLATE1");
        }

        /// <summary>
        /// Inserts column count − 5 columns at column 4 (10 columns add 5), then writes category to
        /// row 11 and caption to row 12 from column 3 onward, skipping columns with no Category so
        /// they take no header slot.
        /// </summary>
        private void ComposeBasicHeaders(ExcelWorksheet worksheet, ExcelReportData reportData)
        {
            XlColumn column = null;
            int index = 3;
            int offset = reportData.Table.Columns.Count - 2;
            worksheet.InsertColumn(4, offset - 3, 4);
            // understanding headers.
            foreach (var col in reportData.Table.Columns)
            {
                column = col;
                if (string.IsNullOrEmpty(column.Category))
                {
                    continue;
                }
                worksheet.Column(index).Width = GetTrueColumnWidth(1);
                worksheet.Cells[11, index].Value = column.Category;
                worksheet.Cells[12, index].Value = column.Caption;
                index++;
            }
            // Sizes follow each category's first appearance, so the merges line up with the
            // written headers only when same-category columns are adjacent: categories A, A, B
            // give sizes 2 and 1, merging row 11 over columns 3–4 and then column 5.
            int[] indexes = reportData.Table.Columns.Where(col => !string.IsNullOrEmpty(col.Category)).GroupBy(col => col.Category).Select(g => g.Count()).ToArray();
            index = 2; 
            foreach (int size in indexes)
            {
                worksheet.Cells[11, index + 1, 11, size + index].Merge = true;
                worksheet.Cells[11, index + 1, 11, size + index].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                index = size + index;
            }
        }

        /// <summary>
        /// Writes each table row to sheet row Index + 13, column Index + 1. The template is taken
        /// to hold three body rows; beyond that, Count − 3 rows go in at row 15 styled like row 14,
        /// so 8 rows add 5.
        /// </summary>
        private void setBodyContent(ExcelWorksheet worksheet, ExcelReportData reportData)
        {
            XlRow row = null;
            ExcelNamedRange dataRange = worksheet.Names["DATATABLE"];
            if (reportData.Table.Rows.Count > 3)
                worksheet.InsertRow(15, reportData.Table.Rows.Count - 3, 14);
            foreach (var r in reportData.Table.Rows)
            {
                row = r;
                // Shading is written at Index+13, the same row the values go to.
                if (row.Index % 2 != 0)
                {
                    worksheet.Cells[row.Index + 13, 1, row.Index + 13, dataRange.End.Column].Style.Fill.PatternType = ExcelFillStyle.Solid;
                    worksheet.Cells[row.Index + 13, 1, row.Index + 13, dataRange.End.Column].Style.Fill.BackgroundColor.SetColor(0, 217, 217, 217);
                }
                foreach (XlColumn c in reportData.Table.Columns)
                {
                    worksheet.Cells[row.Index + 13, c.Index + 1].Value = row[c.Index].Value;
                }
                worksheet.Row(row.Index + 13).Height = 12;
            }
        }

        /// <summary>
        /// Copies each statistics list onto one sheet row from the DATATABLESTATISTIC start,
        /// returning to its first column for every new row; a null list leaves the template's block
        /// unchanged.
        /// </summary>
        private void createEstadisticoBody(ExcelWorksheet worksheet, ExcelReportData reportData)
        {
            if (reportData.TableStatistical == null)
            {
                return;
            }
            ExcelNamedRange dataStatisticRange = worksheet.Names["DATATABLESTATISTIC"];
            int c = dataStatisticRange.Start.Column;
            int r = dataStatisticRange.Start.Row;
            foreach (var row in reportData.TableStatistical)
            {
                foreach (var column in row)
                {
                    worksheet.Cells[r, c++].Value = column;
                }
                c = dataStatisticRange.Start.Column;
                r++;
            }
        }

        /// <summary>
        /// The place goes in as a quoted literal joined to the TEXT-formatted date from cell A1 of
        /// the Principal sheet; the teacher name fills the profesor_name cell.
        /// </summary>
        private void createFooter(ExcelWorksheet worksheet, ExcelReportData reportData)
        {
            ExcelNamedRange sign_name = worksheet.Names["ciudad"];
            worksheet.Cells[sign_name.Start.Row, sign_name.Start.Column].Formula = "\"" + reportData.Lugar + ", \"&TEXT(Principal!A1,\"dd \" & CHAR(64) & \" mmmm \" & CHAR(64) & \" yyyy\")";
            ExcelNamedRange teacher_name = worksheet.Names["profesor_name"];
            worksheet.Cells[teacher_name.Start.Row, teacher_name.Start.Column].Value = reportData.Profesor;
        }
    }
}
