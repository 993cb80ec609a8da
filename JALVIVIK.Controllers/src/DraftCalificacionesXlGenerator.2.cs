/*
 * Builds one grades worksheet per report from one of two template sheets, chosen by level. Reports
 * whose Nivel contains "PREESCOLAR" copy "PLANTILLACALIFICACIONESPREE", and all others copy
 * "PLANTILLACALIFICACIONES". Each path adjusts the template's columns, fills the headers, writes
 * the rows with its own row offset, fill range and row height, and then sets the place and teacher
 * cells. Generation starts only when the package has a file and the basic template is present.
 * Both templates are deleted after every report has its copy.
 */
using System.Collections.Generic;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Controllers.Tables;
using JALVIVIK.Infrastructure;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace JALVIVIK.Controllers
{
    public partial class DraftCalificacionesXlGenerator : ExcelReportsGenerator
    {
        /// <summary>
        /// One entry per sheet to produce. The sheets are appended in the order of this list.
        /// </summary>
        private readonly List<ExcelReportData> ReportsData;

        public DraftCalificacionesXlGenerator(List<ExcelReportData> reportsData, string templatePath = null) : base(templatePath)
        {
            ReportsData = reportsData;
        }

        protected override void CreateContent()
        {
            if (Package.File != null && Worksheets.ContainsKey("PLANTILLACALIFICACIONES"))
            {
                foreach (ExcelReportData report in ReportsData)
                {
                    // The match is a case-sensitive substring test on the level name.
                    if (report.Nivel.Contains("PREESCOLAR"))
                    {
                        ExcelWorksheet templateSheet = Worksheets["PLANTILLACALIFICACIONESPREE"];
                        ExcelWorksheet currentSheet = Package.Workbook.Worksheets.Add(report.NameSheet, templateSheet);

                        Worksheets.Add(currentSheet.Name, currentSheet);

                        PreescolarAdjustColumns(currentSheet, report);
                        PreescolarFillHeaders(currentSheet, report);
                        PreescolarInsertLines(currentSheet, report);
                        InsertData(currentSheet, report);
                    }
                    else
                    {
                        ExcelWorksheet templateSheet = Worksheets["PLANTILLACALIFICACIONES"];
                        ExcelWorksheet currentSheet = Package.Workbook.Worksheets.Add(report.NameSheet, templateSheet);

                        Worksheets.Add(currentSheet.Name, currentSheet);

                        BasicLevelInsertColumns(currentSheet, report);
                        BasicLevelFillHeaders(currentSheet, report);
                        BasicLevelInsertLines(currentSheet, report);
                        InsertData(currentSheet, report);
                    }
                }

                // Both templates are deleted only after the loop, because every copy is made from
                // one of them.
                Package.Workbook.Worksheets.Delete("PLANTILLACALIFICACIONES");
                Package.Workbook.Worksheets.Delete("PLANTILLACALIFICACIONESPREE");
            }
        }

        /// <summary>
        /// Inserts one column before the last column of each of four named blocks, taking the style
        /// from that last column, which widens each block by one. Each range is looked up right
        /// after the previous insertion, so it already reflects the columns added to its left. All
        /// columns from the start of the achievements block to the end of the standards block are
        /// then set to width 2.71 through Util.
        /// </summary>
        private void BasicLevelInsertColumns(ExcelWorksheet ws, ExcelReportData report)
        {
            var logrosRange = ws.Names["__LOGROS__BASICO"];
            ws.InsertColumn(logrosRange.End.Column - 1, 1, logrosRange.End.Column - 1);

            var calificacionesRange = ws.Names["__CALIFICACIONES__BASICO"];
            ws.InsertColumn(calificacionesRange.End.Column - 1, 1, calificacionesRange.End.Column - 1);

            var nombresRange = ws.Names["__NOMBRES__BASICO"];
            ws.InsertColumn(nombresRange.End.Column - 1, 1, nombresRange.End.Column - 1);

            var estandartRange = ws.Names["__ESTANDAR__BASICO"];
            ws.InsertColumn(estandartRange.End.Column - 1, 1, estandartRange.End.Column - 1);

            for (int i = logrosRange.Start.Column; i <= estandartRange.End.Column; i++)
            {
                ws.Column(i).Width = Util.GetTrueColumnWidth(2.71);
            }
        }

        /// <summary>
        /// Uses the same layout as the attendance rows: row Index + 13, extra rows inserted at 15
        /// with the style of row 14, and odd rows shaded up to the end of
        /// "DaysTablesStatisticRows". Here, though, each row is 35 high.
        /// </summary>
        private void BasicLevelInsertLines(ExcelWorksheet ws, ExcelReportData report)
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
                    // Equals(0) compares against a boxed int, so only an int zero is skipped and
                    // the template cell keeps its content. A zero stored as a double or as text is
                    // still written.
                    if (!row[column.Index].Value.Equals(0))
                        ws.Cells[row.Index + 13, column.Index + 1].Value = row[column.Index].Value;
                }

                ws.Row(row.Index + 13).Height = 35;
            }
        }

        /// <summary>
        /// Inserts two columns before the last column of the achievements block and two before the
        /// last column of the assessments block, taking the style from each block's last column. It
        /// then sets every column from the start of the dimensions block to the end of the final
        /// block to width 2.71.
        /// </summary>
        private void PreescolarAdjustColumns(ExcelWorksheet ws, ExcelReportData report)
        {
            var dimensionsRange = ws.Names["__DIMENSIONES__PREESCOLAR"];
            var logrosRange = ws.Names["__LOGROS__PREESCOLAR"];
            ws.InsertColumn(logrosRange.End.Column - 1, 2, logrosRange.End.Column - 1);

            var valoracionesRange = ws.Names["__VALORACIONES__PREESCOLAR"];
            ws.InsertColumn(valoracionesRange.End.Column - 1, 2, valoracionesRange.End.Column - 1);

            var finalRange = ws.Names["__FINAL__PREESCOLAR"];

            for (int i = dimensionsRange.Start.Column; i <= finalRange.End.Column; i++)
            {
                ws.Column(i).Width = Util.GetTrueColumnWidth(2.71);
            }
        }

        /// <summary>
        /// The preschool template starts its data one row higher than the basic one: row Index goes
        /// to sheet row Index + 12. More than three rows inserts the extra rows at 14 with the
        /// style of row 13. Shading runs up to the end of "CalTablesStatisticRows". Zeros are
        /// written here, and rows are 12 high.
        /// </summary>
        private void PreescolarInsertLines(ExcelWorksheet ws, ExcelReportData report)
        {
            var range = ws.Names["CalTablesStatisticRows"];

            if (report.Table.Rows.Count > 3)
                ws.InsertRow(14, report.Table.Rows.Count - 3, 13);

            foreach (XlRow row in report.Table.Rows)
            {
                if (row.Index % 2 != 0)
                {
                    ws.Cells[row.Index + 12, 1, row.Index + 12, range.End.Column].Style.Fill.PatternType = ExcelFillStyle.Solid;
                    ws.Cells[row.Index + 12, 1, row.Index + 12, range.End.Column].Style.Fill.BackgroundColor.SetColor(0, 217, 217, 217);
                }

                foreach (XlColumn column in report.Table.Columns)
                {
                    ws.Cells[row.Index + 12, column.Index + 1].Value = row[column.Index].Value;
                }
                ws.Row(row.Index + 12).Height = 12;
            }
        }

        private void InsertData(ExcelWorksheet ws, ExcelReportData report)
        {
            var nameplace = ws.Names["nameplace"];
            // The place is written as a string-literal formula with any quotes doubled. A null
            // place becomes the empty literal ="".
            ws.Cells[nameplace.Start.Row, nameplace.Start.Column].Formula = "=\"" + (report.Lugar ?? string.Empty).Replace("\"", "\"\"") + "\"";

            var teacher = ws.Names["Docente"];
            // The teacher is written as a plain value, not as a formula.
            ws.Cells[teacher.Start.Row, teacher.Start.Column].Value = report.Profesor;
        }
    }
}
