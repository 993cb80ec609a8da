/*
 * Builds one exhibition sheet per report entry whose Nivel contains "Secundario", copying
 * TEMPLATE1 and filling header cells and a logo, body rows and the place-and-date footer. Entries
 * at any other level are skipped and get no sheet. Each body row gets zeroed count cells and
 * formulas dividing them by the row-30 totals, and a conditional format turns the font white in
 * part of the block. The template is removed after the loop.
 */
using System.Collections.Generic;
using OfficeOpenXml;
using JALVIVIK.Infrastructure;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Controllers.Tables;
using System.Drawing;
using OfficeOpenXml.Style;


namespace JALVIVIK.Controllers.Excel
{
    public class PlantillaExpoferiaXlGenerator : ExcelReportsGenerator
    {
        private readonly List<ExcelReportData> reportsData;

        public PlantillaExpoferiaXlGenerator(List<ExcelReportData> reportsData, string templatePath = null)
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
            ExcelReportData reportData = null;
            ExcelWorksheet worksheet;
            ExcelWorksheet templateWorksheet;
            foreach (var rData in reportsData)
            {
                reportData = rData;
                if (!reportData.Nivel.Contains("Secundario"))
                {
                    continue;
                }
                templateWorksheet = Worksheets["TEMPLATE1"];
                worksheet = Package.Workbook.Worksheets.Add(reportData.NameSheet, templateWorksheet);
                Worksheets.Add(worksheet.Name, worksheet);
                // llenado del titulo
                setHeaderContent(worksheet, reportData);
                setBodyContent(worksheet, reportData);
                setFooterContent(worksheet, reportData);
            }
            // eliminando la plantilla
            Package.Workbook.Worksheets.Delete("TEMPLATE1");
        }

        private void setHeaderContent(ExcelWorksheet worksheet, ExcelReportData reportData)
        {
            worksheet.Cells["C21"].Value = reportData.UnidadEducativa ?? string.Empty;
            worksheet.Cells["C22"].Value = "Código S.I.E.: " + reportData.CodigoSie;
            worksheet.Cells["C23"].Value = "Dirección Distrital: " + reportData.DireccionDistrital;
            // The year comes from the local clock at generation time.
            worksheet.Cells["L22"].Value = string.Format("{0} ACTUAL", System.DateTime.Now.Year);
            worksheet.Cells["C24"].Value = reportData.TituloReporte;
            worksheet.Cells["L24"].Value = reportData.Grado;
            worksheet.Cells["M21"].Value = reportData.Nivel;
            // Logo2 is read through System.Drawing; the picture is sized 70 by 70 pixels and
            // placed at zero-based row 0, column 13, the top-left of column N.
            var logo = Image.FromStream(reportData.Logo2);
            var picture = worksheet.Drawings.AddPicture("logo", logo);
            picture.SetSize(70,70);
            picture.SetPosition(0, 0, 13, 0);
            logo.Dispose();
        }

        private void setBodyContent(ExcelWorksheet worksheet, ExcelReportData reportData)
        {
            XlRow row = null;
            if (reportData.Table.Rows.Count > 3)
            {
                // Three body rows are taken to exist in the template; extra rows go in at row 13
                // styled like row 12, and data starts at row Index + 11.
                worksheet.InsertRow(13, reportData.Table.Rows.Count - 3, 12);
            }
            int index = 0;
            foreach (var r in reportData.Table.Rows)
            {
                row = r;
                if (row.Index % 2 != 0)
                {
                    worksheet.Cells[row.Index + 11, 1, row.Index + 11, 16].Style.Fill.PatternType = ExcelFillStyle.Solid;
                    worksheet.Cells[row.Index + 11, 1, row.Index + 11, 16].Style.Fill.BackgroundColor.SetColor(0, 217, 217, 217);
                }
                foreach (XlColumn c in reportData.Table.Columns)
                {
                    // Columns 3 to 16 of each row are overwritten just after by zeros and
                    // formulas, so only table values landing in columns 1, 2 or beyond 16 remain.
                    worksheet.Cells[row.Index + 11, c.Index + 1].Value = row[c.Index].Value;
                }
                var r2 = row.Index + 11;
                index = r2;
                worksheet.Cells[index, 3].Value = 0;
                worksheet.Cells[index, 4].Value = 0;
                // Each percentage cell divides its count by the total in row 30, with the row
                // pinned so the denominator stays fixed: row 12 gets =C12/C$30 in column E, and
                // column P sums C, F, I, L and O over O$30.
                worksheet.Cells[index, 5].Formula = string.Format("=C{0}/C$30", index, index);
                worksheet.Cells[index, 6].Value = 0;
                worksheet.Cells[index, 7].Value = 0;
                worksheet.Cells[index, 8].Formula = string.Format("=F{0}/F$30", index, index);
                worksheet.Cells[index, 9].Value = 0;
                worksheet.Cells[index, 10].Value = 0;
                worksheet.Cells[index, 11].Formula = string.Format("=I{0}/I$30", index, index);
                worksheet.Cells[index, 12].Value = 0;
                worksheet.Cells[index, 13].Value = 0;
                worksheet.Cells[index, 14].Formula = string.Format("=L{0}/L$30", index, index);
                worksheet.Cells[index, 15].Value = 0;
                worksheet.Cells[index, 16].Formula = string.Format("=(C{0}+F{1}+I{2}+L{3}+O{4})/O$30", index, index, index, index, index);
                worksheet.Row(row.Index + 11).Height = 14;
            }
            // The range runs from E31 down to row count + 11, so 25 rows give E31:G36. Relative
            // references in the rule are read from the range's top-left cell, so E31 tests C34 and
            // O34 and each row below tests the row three further down; matching cells get a white
            // font.
            var dataStatisticRange = new ExcelAddress(string.Format("E31:G{0}", reportData.Table.Rows.Count + 11));
            var conditionalRule = worksheet.ConditionalFormatting.AddExpression(dataStatisticRange);
            conditionalRule.Formula = "AND($C34>0,$O34=0)";
            conditionalRule.Style.Font.Color.Color = Color.White;
        }

        private void setFooterContent(ExcelWorksheet worksheet, ExcelReportData reportData)
        {
            ExcelNamedRange sign_name = worksheet.Names["ciudad"];
            worksheet.Cells[sign_name.Start.Row, sign_name.Start.Column].Formula = "\"" + reportData.Lugar + ", \"&TEXT(Principal!A1,\"dd \" & CHAR(64) & \" mmmm \" & CHAR(64) & \" yyyy\")";
        }
    }
}
