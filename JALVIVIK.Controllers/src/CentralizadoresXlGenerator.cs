/*
 * Fills a spreadsheet workbook with one sheet per report entry, in list order. When the workbook
 * has a template sheet named "Plantilla", each entry gets a copy of a template sheet: "Plantilla2"
 * if its level contains "SECUNDARIA", otherwise "Plantilla". The builders then write the header,
 * captions, shaded student rows, place/date and teacher into fixed rows and named ranges of that
 * copy. Both template sheets are deleted once all copies exist. Without a file or that template,
 * each entry gets a plain sheet with fixed captions.
 */
using JALVIVIK.Controllers.Models;
using JALVIVIK.Controllers.Tables;
using JALVIVIK.Infrastructure;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace JALVIVIK.Controllers
{
    public partial class CentralizadoresXlGenerator : ExcelReportsGenerator
    {
        /// <summary>
        /// One entry per output sheet, processed in list order; each entry's NameSheet becomes the
        /// sheet name.
        /// </summary>
        private readonly List<ExcelReportData> __reportsData;

        /// <summary>
        /// The template path is optional and is handed to the base generator unchanged.
        /// </summary>
        public CentralizadoresXlGenerator(List<ExcelReportData> reportsData, string templatePath = null) : base(templatePath) {
            this.__reportsData = reportsData;
        }

        protected override void CreateContent() {
            // The template branch runs only when the package is backed by a file and the
            // "Plantilla" sheet has been registered.
            if (this.Package.File != null && this.Worksheets.ContainsKey("Plantilla")) {
                foreach (ExcelReportData rd in this.__reportsData) {
                    // The match is case-sensitive, so a level written in lower case takes the
                    // "Plantilla" branch.
                    if (rd.Nivel.Contains("SECUNDARIA")) {
                        ExcelWorksheet plantilla = this.Worksheets["Plantilla2"];
                        // Copies the template sheet under the entry's name, then registers the
                        // copy in the Worksheets map so later lookups by name find it.
                        ExcelWorksheet worksheet = this.Package.Workbook.Worksheets.Add(rd.NameSheet, plantilla);
                        this.Worksheets.Add(worksheet.Name, worksheet);
                        this.__BuildWorksheetSecundariaHeader(worksheet, rd);
                        this.__BuildWorksheetSecundariaFooter2(worksheet, rd);
                        this.__BuildWorksheetInicialFooter2(worksheet, rd);
                    }
                    else {
                        ExcelWorksheet plantilla = this.Worksheets["Plantilla"];
                        ExcelWorksheet worksheet = this.Package.Workbook.Worksheets.Add(rd.NameSheet, plantilla);
                        this.Worksheets.Add(worksheet.Name, worksheet);
                        this.__BuildWorksheetSecundariaData(worksheet, rd);
                        this.__BuildWorksheetSecundariaHeader(worksheet, rd);
                        this.__BuildWorksheetInicialData(worksheet, rd);
                        this.__BuildWorksheetInicialFooter2(worksheet, rd);
                    }
                }
                // Deleted only after the loop, because every iteration copies from these sheets.
                this.Package.Workbook.Worksheets.Delete("Plantilla");
                this.Package.Workbook.Worksheets.Delete("Plantilla2");
            }
            else {
                foreach (ExcelReportData rd in this.__reportsData) {
                    this.__BuildWorksheet(rd);
                }
            }

            return;
        }

        private void __BuildWorksheet(ExcelReportData rd) {
            // Builds a sheet with no template: a title merged across A1:D1, the current year in A5
            // and header captions on row 7.
            var worksheet = this.CreateWorksheet(string.Empty);
            worksheet.Cells["A1"].Value = "CRONOGRAMA DE TELECLASES";
            worksheet.Cells["A1"].Style.Font.Size = 16;
            worksheet.Cells["A1"].Style.Font.Bold = true;
            worksheet.Cells["A1:D1"].Merge = true;
            worksheet.Cells["A2"].Value = "Unidad Educativa";
            worksheet.Cells["A5"].Value = $"Año {DateTime.Now.Year}";
            var row = 7;
            worksheet.Cells[row, 1].Value = "N°";
            worksheet.Cells[row, 2].Value = "CREDITOS";
        }

        /// <summary>
        /// Writes school, report and teacher fields into A1 to A9, with the current year in the A4
        /// caption, and places Logo2 as a 70×70 picture. EPPlus positions are zero-based, so
        /// SetPosition(0, 0, 5, 200) anchors it at row 1, column F, 200 pixels to the right.
        /// </summary>
        private void __BuildWorksheetSecundariaHeader(ExcelWorksheet worksheet, ExcelReportData reportData) {
            worksheet.Cells["A1"].Value = reportData.UnidadEducativa;
            worksheet.Cells["A2"].Value = "SIE: "+reportData.CodigoSie;
            worksheet.Cells["A3"].Value = "Dirección Distrital: "+reportData.DireccionDistrital;
            worksheet.Cells["A4"].Value = $"RESUMEN DE RENDIMIENTO ACADÉMICO DE ESTUDIANTES A LOS PROFESORES Y/O TÉCNICOS DE LAS ÁREAS {DateTime.Now.Year}";
            worksheet.Cells["A5"].Value = reportData.TituloReporte;
            worksheet.Cells["A6"].Value = reportData.Nivel;
            worksheet.Cells["A7"].Value = reportData.Grado;
            worksheet.Cells["A8"].Value = reportData.Profesor;
            worksheet.Cells["A9"].Value = reportData.Idc;

            using (var picture = Image.FromStream(reportData.Logo2))
            {
                var exlPicture = worksheet.Drawings.AddPicture("Logo2", picture);
                exlPicture.SetSize(70, 70);
                exlPicture.SetPosition(0, 0, 5, 200);
            }
        }

        private void __BuildWorksheetSecundariaData(ExcelWorksheet worksheet, ExcelReportData reportData) {
            var firstName = worksheet.Names["FirstName"];
            // Assumes the template has room for three data columns after the first three. For
            // example, 10 table columns give 7 here, and 4 columns are inserted before the
            // "FirstName" column, copying that column's style.
            var numberColumns = reportData.Table.Columns.Count - 3;
            if (numberColumns >= 3)
                worksheet.InsertColumn(firstName.Start.Column - 1, numberColumns - 3, firstName.Start.Column - 1);
            // Acts as a running offset: each caption goes to column Index plus one plus the extra
            // sheet columns of the spanned columns before it. After a column with ColSpan 3, a
            // column with Index 4 lands in sheet column 7.
            var maxColSpan = 1;
            foreach (XlColumn col in reportData.Table.Columns) {
                worksheet.Cells[10, col.Index + maxColSpan].Value = col.Caption;
                // Number columns keep their template width; every other column gets the width
                // derived from 4.29.
                if (!(col.Name.Equals("N°") || col.Name.Equals("Nro")))
                    worksheet.Column(col.Index + maxColSpan).Width = Util.GetTrueColumnWidth(4.29);
                // The offset is raised after the current column is written, so a column's own span
                // shifts only the columns after it.
                if (col.ColSpan > 1)
                    maxColSpan += col.ColSpan - 1;
            }
        }

        private void __BuildWorksheetInicialData(ExcelWorksheet worksheet, ExcelReportData reportData) {
            var firstName = worksheet.Names["FirstName"];
            // The template holds three data rows. Extra rows are inserted at row 13 with row 12's
            // style, so 20 data rows insert 17.
            worksheet.InsertRow(13, Math.Max(reportData.Table.Rows.Count - 3, 0), 12);
            int columnOffset = 1;
            foreach (XlRow xlRow in reportData.Table.Rows) {
                // Rows with an odd Index are filled grey (217, 217, 217) from column A up to the
                // last column of "FirstName". Row Index n lands on sheet row n + 11.
                if (xlRow.Index % 2 != 0) {
                    worksheet.Cells[xlRow.Index + 11, 1, xlRow.Index + 11, firstName.End.Column].Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                    worksheet.Cells[xlRow.Index + 11, 1, xlRow.Index + 11, firstName.End.Column].Style.Fill.BackgroundColor.SetColor(0, 217, 217, 217);
                }
                // The column offset restarts for every data row and grows with ColSpan exactly as
                // the caption offset does.
                columnOffset = 1;
                foreach (XlColumn col in reportData.Table.Columns) {
                    // Only a boxed int zero is skipped and left blank; zero values of other types
                    // are still written.
                    if (!xlRow[col.Index].Value.Equals(0))
                        worksheet.Cells[xlRow.Index + 11, col.Index + columnOffset].Value = xlRow[col.Index].Value;
                    if (col.ColSpan > 1)
                        columnOffset += col.ColSpan - 1;
                }
                worksheet.Row(xlRow.Index + 11).Height = 14;
            }
        }

        private void __BuildWorksheetSecundariaFooter2(ExcelWorksheet worksheet, ExcelReportData reportData) {
            // Uses the same row insertion as the initial level. Shading covers only columns A to
            // F, and every value, including zero, goes to column Index + 1 with no span offset.
            worksheet.InsertRow(13, Math.Max(reportData.Table.Rows.Count - 3, 0), 12);
            foreach (XlRow xlRow in reportData.Table.Rows) {
                if (xlRow.Index % 2 != 0) {
                    worksheet.Cells[xlRow.Index + 11, 1, xlRow.Index + 11, 6].Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                    worksheet.Cells[xlRow.Index + 11, 1, xlRow.Index + 11, 6].Style.Fill.BackgroundColor.SetColor(0, 217, 217, 217);
                }
                foreach (XlColumn col in reportData.Table.Columns) {
                    worksheet.Cells[xlRow.Index + 11, col.Index + 1].Value = xlRow[col.Index].Value;
                }
                worksheet.Row(xlRow.Index + 11).Height = 53;
                // Columns D to F are merged per row, left aligned and wrapped, which is why the
                // row height is 53 instead of 14.
                worksheet.Cells[xlRow.Index + 11, 4, xlRow.Index + 11, 6].Merge = true;
                worksheet.Cells[xlRow.Index + 11, 4, xlRow.Index + 11, 6].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Left;
                worksheet.Cells[xlRow.Index + 11, 4, xlRow.Index + 11, 6].Style.WrapText = true;
            }
        }

        private void __BuildWorksheetInicialFooter2(ExcelWorksheet worksheet, ExcelReportData reportData) {
            var firstName = worksheet.Names["FirstName"];
            // The cell at the start of "FirstName" gets a formula that joins the quoted place with
            // today's date as DD/MM/YYYY. Because NOW() is used, the date is recalculated whenever
            // the workbook is opened.
            worksheet.Cells[firstName.Start.Row, firstName.Start.Column].Formula = $"\"{reportData.Lugar}\" & TEXT(NOW(), \"DD/MM/YYYY\")";
            // The teacher's name goes into the first cell of the "Profesor" named range, which the
            // template must define.
            var profesor = worksheet.Names["Profesor"];
            worksheet.Cells[profesor.Start.Row, profesor.Start.Column].Value = reportData.Profesor;
        }
    }
}
