/*
 * Builds one grades sheet per report entry from one of two templates, chosen by the entry's Nivel.
 * Entries whose Nivel contains "Primaria" copy the ESTADISTICO sheet and go through
 * ComposeBasicHeaders, AddHeader and setBodyContent; all others copy CUALITATIVO and go through
 * the Estadistico helpers, which insert two columns per range and start data one row higher. Both
 * paths finish with the same footer, and both templates are deleted after the loop.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using JALVIVIK.Infrastructure;
using OfficeOpenXml.Drawing;

using JALVIVIK.Controllers.Models;
using JALVIVIK.Controllers.Tables;
using static JALVIVIK.Infrastructure.Util;

namespace JALVIVIK.Controllers.Excel
{
    public partial class DraftCalificacionesXlGenerator : ExcelReportsGenerator
    {
        private readonly List<ExcelReportData> reportsData;

        public DraftCalificacionesXlGenerator(List<ExcelReportData> reportsData, string templatePath = null)
            : base(templatePath)
        {
            this.reportsData = reportsData;
        }

        protected override void CreateContent()
        {
            // Only CUALITATIVO is checked here; an entry containing "Primaria" still needs
            // ESTADISTICO to be in the dictionary when it is looked up.
            if (Package.File == null || !Worksheets.ContainsKey("CUALITATIVO"))
            {
                return;
            }
            ExcelReportData reportData = null;
            ExcelWorksheet worksheet;
            ExcelWorksheet templateWorksheet2;
            ExcelWorksheet actualWs;
            foreach (var rData in reportsData)
            {
                reportData = rData;
                // The match is a case-sensitive substring test, so any Nivel containing "Primaria"
                // takes the else branch.
                if (!reportData.Nivel.Contains("Primaria"))
                {
                    templateWorksheet2 = Worksheets["CUALITATIVO"];
                    worksheet = Package.Workbook.Worksheets.Add(reportData.NameSheet, templateWorksheet2);
                    Worksheets.Add(worksheet.Name, worksheet);
                    ComposeHeadersEstadistico(worksheet, reportData);
                    AddHeaderEstadistico(worksheet, reportData);
                    setBodyContentEstadistico(worksheet, reportData);
                    createFooter(worksheet, reportData);
                }
                else
                {
                    actualWs = Worksheets["ESTADISTICO"];
                    // llenado del titulo
                    worksheet = Package.Workbook.Worksheets.Add(reportData.NameSheet, actualWs);
                    Worksheets.Add(worksheet.Name, worksheet);
                    ComposeBasicHeaders(worksheet, reportData);
                    AddHeader(worksheet, reportData);
                    setBodyContent(worksheet, reportData);
                    createFooter(worksheet, reportData);
                }
            }
            // eliminando la plantilla
            Package.Workbook.Worksheets.Delete("CUALITATIVO");
            Package.Workbook.Worksheets.Delete("ESTADISTICO");
        }

        /// <summary>
        /// Inserts one column at the second-to-last column position of each of the four named
        /// ranges, then sets a narrow width of 2.71 on every column from the start of the
        /// calificaciones range to the end of the nivelaciones range.
        /// </summary>
        private void ComposeBasicHeaders(ExcelWorksheet worksheet, ExcelReportData reportData)
        {
            var descTable = worksheet.Names["DATATABLECALIFICACIONES"];
            worksheet.InsertColumn(descTable.End.Column - 1, 1, descTable.End.Column - 1);
            var asiTable = worksheet.Names["DATATABLEASISTENCIAS"];
            worksheet.InsertColumn(asiTable.End.Column - 1, 1, asiTable.End.Column - 1);
            var condTable = worksheet.Names["DATATABLECONDUCTA"];
            worksheet.InsertColumn(condTable.End.Column - 1, 1, condTable.End.Column - 1);
            var niveTable = worksheet.Names["DATATABLENIVELACIONES"];
            worksheet.InsertColumn(niveTable.End.Column - 1, 1, niveTable.End.Column - 1);
            for (int i = descTable.Start.Column; i <= niveTable.End.Column; i++)
            {
                worksheet.Column(i).Width = GetTrueColumnWidth(2.71);
            }
        }

        private void setBodyContent(ExcelWorksheet worksheet, ExcelReportData reportData)
        {
            XlRow row = null;
            ExcelNamedRange dataRange = worksheet.Names["DATATABLE"];
            if (reportData.Table.Rows.Count > 3)
                worksheet.InsertRow(15, reportData.Table.Rows.Count - 3, 14);
            foreach (var r in reportData.Table.Rows)
            {
                row = r;
                if (row.Index % 2 != 0)
                {
                    worksheet.Cells[row.Index + 13, 1, row.Index + 13, dataRange.End.Column].Style.Fill.PatternType = ExcelFillStyle.Solid;
                    worksheet.Cells[row.Index + 13, 1, row.Index + 13, dataRange.End.Column].Style.Fill.BackgroundColor.SetColor(0, 217, 217, 217);
                }
                foreach (XlColumn c in reportData.Table.Columns)
                {
                    // Zero is skipped, leaving the template cell blank. Equals(0) compares against
                    // a boxed int, so only an int 0 matches; a double 0.0 or a decimal zero is
                    // still written.
                    if (!row[c.Index].Value.Equals(0))
                        worksheet.Cells[row.Index + 13, c.Index + 1].Value = row[c.Index].Value;
                }
                worksheet.Row(row.Index + 13).Height = 35;
            }
        }

        /// <summary>
        /// Adds two columns at the second-to-last column position of the asistencias and conducta
        /// ranges only; the calificaciones and nivelaciones ranges just bound the span whose
        /// columns get the 2.71 width.
        /// </summary>
        private void ComposeHeadersEstadistico(ExcelWorksheet worksheet, ExcelReportData reportData)
        {
            var descTable = worksheet.Names["DATATABLECALIFICACIONES"];
            var asiTable = worksheet.Names["DATATABLEASISTENCIAS"];
            worksheet.InsertColumn(asiTable.End.Column - 1, 2, asiTable.End.Column - 1);
            var condTable = worksheet.Names["DATATABLECONDUCTA"];
            worksheet.InsertColumn(condTable.End.Column - 1, 2, condTable.End.Column - 1);
            var niveTable = worksheet.Names["DATATABLENIVELACIONES"];
            for (int i = descTable.Start.Column; i <= niveTable.End.Column; i++)
            {
                worksheet.Column(i).Width = GetTrueColumnWidth(2.71);
            }
        }

        /// <summary>
        /// Same banding and value copy as setBodyContent but one row higher: values go to row Index
        /// + 12 and rows beyond three are inserted at row 14 styled like row 13, so index 1 lands
        /// on row 13. Zero values are written here, not skipped.
        /// </summary>
        private void setBodyContentEstadistico(ExcelWorksheet worksheet, ExcelReportData reportData)
        {
            XlRow row = null;
            ExcelNamedRange dataRange = worksheet.Names["DATATABLE"];
            if (reportData.Table.Rows.Count > 3)
                worksheet.InsertRow(14, reportData.Table.Rows.Count - 3, 13);
            foreach (var r in reportData.Table.Rows)
            {
                row = r;
                if (row.Index % 2 != 0)
                {
                    worksheet.Cells[row.Index + 12, 1, row.Index + 12, dataRange.End.Column].Style.Fill.PatternType = ExcelFillStyle.Solid;
                    worksheet.Cells[row.Index + 12, 1, row.Index + 12, dataRange.End.Column].Style.Fill.BackgroundColor.SetColor(0, 217, 217, 217);
                }
                foreach (XlColumn c in reportData.Table.Columns)
                {
                    worksheet.Cells[row.Index + 12, c.Index + 1].Value = row[c.Index].Value;
                }
                worksheet.Row(row.Index + 12).Height = 12;
            }
        }

        /// <summary>
        /// Same footer as the attendance generator: the place-and-date formula in the ciudad cell
        /// and the teacher in profesor_name.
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
