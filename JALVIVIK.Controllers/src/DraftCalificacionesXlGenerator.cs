/*
 * Builds one workbook sheet per report by copying a template sheet. A report whose Nivel contains
 * "Especial" copies "TEMPLATE_ESP_V2", and every other report copies "TEMPLATE". Each copy then
 * gets widened columns, a header, body rows and a footer. This only happens when the package was
 * opened from a template file that contains "TEMPLATE". Copies are registered in the shared
 * Worksheets map as they are made, and both template sheets are deleted after the last report, so
 * every iteration can still copy from them.
 */
using JALVIVIK.Models;
using OfficeOpenXml;
using System.Collections.Generic;
using System.IO;
using System;
using OfficeOpenXml.Style;
using JALVIVIK.Controllers.Tables;

using JALVIVIK.Controllers.Models;
using JALVIVIK.Infrastructure;

namespace JALVIVIK.Controllers
{
    /// <summary>
    /// Генератор Excel отчетов для черновиков оценок
    /// Наследует базовый класс для работы с Excel и добавляет специфичную логику
    /// для создания отчетов по оценкам учеников
    /// </summary>
    public partial class DraftCalificacionesXlGenerator : ExcelReportsGenerator
    {
        /// <summary>
        /// One entry per output sheet, processed in list order, so sheet order in the workbook
        /// follows this list.
        /// </summary>
        private readonly List<ExcelReportData> reportsData;

        public DraftCalificacionesXlGenerator(List<ExcelReportData> reportsData, string templatePath = null) : base(templatePath)
        {
            this.reportsData = reportsData;
        }

        protected override void CreateContent()
        {
            ExcelWorksheet template = null;

            if (Package.File != null && Worksheets.ContainsKey("TEMPLATE"))
            {
                foreach (var excelReport in reportsData)
                {
                    // String.Contains is case-sensitive, so "especial" in lower case takes the
                    // regular layout, and a null Nivel throws here.
                    if (excelReport.Nivel.Contains("Especial"))
                    {
                        ExcelWorksheet ws = Worksheets["TEMPLATE_ESP_V2"];
                        // The copy must carry the template's sheet-scoped names (col_*_tag,
                        // r2_body_tag, r3_footer_tag, c1_footer_tag), because every following step
                        // looks them up on the new sheet.
                        ExcelWorksheet esp = Package.Workbook.Worksheets.Add(excelReport.NameSheet, ws);
                        // The dictionary key is the sheet name, so NameSheet must be unique across
                        // reports; a repeated name cannot be registered.
                        Worksheets.Add(esp.Name, esp);
                        // Columns are inserted before the header and body are written, because
                        // insertion shifts cells to the right and the later steps rely on the
                        // final layout.
                        CreateColumnsEspecial(esp, excelReport);
                        CreateHeaderEspecial(esp, excelReport);
                        CreateBodyEspecial(esp, excelReport);
                        CreateFooter(esp, excelReport);
                        continue;
                    }

                    template = Worksheets["TEMPLATE"];
                    ExcelWorksheet sheet = Package.Workbook.Worksheets.Add(excelReport.NameSheet, template);
                    Worksheets.Add(sheet.Name, sheet);
                    CreateColumns(sheet, excelReport);
                    CreateHeader(sheet, excelReport);
                    CreateBody(sheet, excelReport);
                    CreateFooter(sheet, excelReport);
                }

                // Deletion waits until after the loop because each report copies from these
                // sheets.
                Package.Workbook.Worksheets.Delete("TEMPLATE");
                Package.Workbook.Worksheets.Delete("TEMPLATE_ESP_V2");
            }
        }


        /// <summary>
        /// Inserts two columns into each of four tagged ranges, at the range's second-to-last
        /// column, copying that column's style. For example, if col_header_tag ends at column 10,
        /// two new columns start at 9 and the old column 9 moves to 11.
        /// </summary>
        private void CreateColumnsEspecial(ExcelWorksheet sheet, ExcelReportData excelReport)
        {
            ExcelNamedRange tagHeader = sheet.Names["col_header_tag"];
            sheet.InsertColumn(tagHeader.End.Column - 1, 2, tagHeader.End.Column - 1);

            ExcelNamedRange tagNume = sheet.Names["col_nume_tag"];
            sheet.InsertColumn(tagNume.End.Column - 1, 2, tagNume.End.Column - 1);

            ExcelNamedRange tagBody = sheet.Names["col_body_tag"];
            sheet.InsertColumn(tagBody.End.Column - 1, 2, tagBody.End.Column - 1);

            ExcelNamedRange tagFooter = sheet.Names["col_footer_tag"];
            sheet.InsertColumn(tagFooter.End.Column - 1, 2, tagFooter.End.Column - 1);

            // Gives every column from the header tag's start to the footer tag's end the width
            // Util.GetTrueColumnWidth returns for 2.71, so the inserted columns match the rest.
            for (int i = tagHeader.Start.Column; i <= tagFooter.End.Column; i++)
            {
                sheet.Column(i).Width = Util.GetTrueColumnWidth(2.71);
            }
        }

        /// <summary>
        /// Regular layout: two columns for the header and four each for the nume and body ranges;
        /// there is no footer tag, so widths stop at the body tag's end.
        /// </summary>
        private void CreateColumns(ExcelWorksheet sheet, ExcelReportData excelReport)
        {
            ExcelNamedRange tagHeader = sheet.Names["col_header_tag"];
            sheet.InsertColumn(tagHeader.End.Column - 1, 2, tagHeader.End.Column - 1);

            ExcelNamedRange tagNume = sheet.Names["col_nume_tag"];
            sheet.InsertColumn(tagNume.End.Column - 1, 4, tagNume.End.Column - 1);

            ExcelNamedRange tagBody = sheet.Names["col_body_tag"];
            sheet.InsertColumn(tagBody.End.Column - 1, 4, tagBody.End.Column - 1);

            for (int i = tagHeader.Start.Column; i <= tagBody.End.Column; i++)
            {
                sheet.Column(i).Width = Util.GetTrueColumnWidth(2.71);
            }
        }



        /// <summary>
        /// Regular layout: the school, report and course lines go in the first rows of column A
        /// and the column captions on row 11, just above the body.
        /// </summary>
        private void CreateHeader(ExcelWorksheet sheet, ExcelReportData excelReport)
        {
            CreateHeader(sheet, excelReport, 11);
        }

        /// <summary>
        /// Special layout: the same lines, with the captions one row lower, above its body.
        /// </summary>
        private void CreateHeaderEspecial(ExcelWorksheet sheet, ExcelReportData excelReport)
        {
            CreateHeader(sheet, excelReport, 12);
        }

        private void CreateHeader(ExcelWorksheet sheet, ExcelReportData excelReport, int captionRow)
        {
            sheet.Cells["A1"].Value = excelReport.UnidadEducativa;
            sheet.Cells["A2"].Value = "SIE: " + excelReport.CodigoSie;
            sheet.Cells["A3"].Value = "DISTRITO EDUCATIVO: " + excelReport.DireccionDistrital;
            sheet.Cells["A4"].Value = excelReport.TituloReporte;
            sheet.Cells["A5"].Value = excelReport.Nivel;
            sheet.Cells["A6"].Value = excelReport.Grado;
            sheet.Cells["A7"].Value = excelReport.Area;
            foreach (XlColumn column in excelReport.Table.Columns)
            {
                sheet.Cells[captionRow, column.Index + 1].Value = column.Caption;
            }
        }

        /// <summary>
        /// Special layout: data starts one row lower than in the regular layout, and cells holding
        /// zero are left blank.
        /// </summary>
        private void CreateBodyEspecial(ExcelWorksheet sheet, ExcelReportData excelReport)
        {
            ExcelNamedRange tagBody = sheet.Names["r2_body_tag"];
            // The template already holds three data rows, so Rows.Count - 3 more are inserted at
            // row 15, styled like row 14. For example, 30 table rows insert 27; three or
            // fewer insert none.
            if (excelReport.Table.Rows.Count > 3)
                sheet.InsertRow(15, excelReport.Table.Rows.Count - 3, 14);

            foreach (XlRow row in excelReport.Table.Rows)
            {
                // Rows with an odd Index get a solid grey fill (RGB 217, 217, 217) from column 1
                // to the body tag's last column, giving alternating bands.
                if (row.Index % 2 != 0)
                {
                    sheet.Cells[row.Index + 13, 1, row.Index + 13, tagBody.End.Column].Style.Fill.PatternType = ExcelFillStyle.Solid;
                    sheet.Cells[row.Index + 13, 1, row.Index + 13, tagBody.End.Column].Style.Fill.BackgroundColor.SetColor(0, 217, 217, 217);
                }

                foreach (var column in excelReport.Table.Columns)
                {
                    // Equals(0) compares against a boxed Int32, so only an integer zero is
                    // skipped; a 0.0 double or "0" string is still written.
                    if (!row[column.Index].Value.Equals(0))
                    {
                        // A row with Index n lands on sheet row n + 13, and column Index c on
                        // sheet column c + 1.
                        sheet.Cells[row.Index + 13, column.Index + 1].Value = row[column.Index].Value;
                    }
                }

                sheet.Row(row.Index + 13).Height = 13;
            }
        }

        /// <summary>
        /// Regular layout: same steps as the special body, one row higher, writing every value
        /// including zeros.
        /// </summary>
        private void CreateBody(ExcelWorksheet sheet, ExcelReportData excelReport)
        {
            ExcelNamedRange tagBody = sheet.Names["r2_body_tag"];
            // Three template rows already exist, so Rows.Count - 3 rows are added at row 14,
            // styled like row 13.
            if (excelReport.Table.Rows.Count > 3)
                sheet.InsertRow(14, excelReport.Table.Rows.Count - 3, 13);

            foreach (XlRow row in excelReport.Table.Rows)
            {
                if (row.Index % 2 != 0)
                {
                    sheet.Cells[row.Index + 12, 1, row.Index + 12, tagBody.End.Column].Style.Fill.PatternType = ExcelFillStyle.Solid;
                    sheet.Cells[row.Index + 12, 1, row.Index + 12, tagBody.End.Column].Style.Fill.BackgroundColor.SetColor(0, 217, 217, 217);
                }

                foreach (var column in excelReport.Table.Columns)
                {
                    // Row Index n goes to sheet row n + 12, column Index c to sheet column c + 1.
                    sheet.Cells[row.Index + 12, column.Index + 1].Value = row[column.Index].Value;
                }

                sheet.Row(row.Index + 12).Height = 13;
            }
        }



        /// <summary>
        /// Shared by both layouts, so both templates must define r3_footer_tag and c1_footer_tag.
        /// </summary>
        private void CreateFooter(ExcelWorksheet sheet, ExcelReportData excelReport)
        {
            ExcelNamedRange tagFooter = sheet.Names["r3_footer_tag"];

            // Builds a live formula that formats whatever Paths.TAG_NAME_SHEET refers to with
            // TEXT(…, "#") and appends the district text. Lugar is spliced into the formula's
            // string literal as it stands.
            sheet.Cells[tagFooter.Start.Row, tagFooter.Start.Column].Formula =
                $"TEXT({Paths.TAG_NAME_SHEET}, \"#\")&\".  DISTRITO EDUCATIVO: {excelReport.Lugar}\"";

            ExcelNamedRange tagProfesor = sheet.Names["c1_footer_tag"];
            sheet.Cells[tagProfesor.Start.Row, tagProfesor.Start.Column].Value = excelReport.Profesor;
        }
    }
}
