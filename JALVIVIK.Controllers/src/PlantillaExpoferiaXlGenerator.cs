/*
 * Fills an Excel science-fair template: for each report whose level text contains "PRIMARIA" it
 * copies the "EXPOFERIA" sheet into a new sheet named after the report. Each copy is registered in
 * Worksheets and receives institution header cells and a logo, the data rows with per-row "M"/"H"
 * formulas, and a place-and-date formula. The template sheet is deleted once all copies exist. If
 * the package has no file or the template sheet is not registered, nothing is created and the
 * template is not deleted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;
using OfficeOpenXml.ConditionalFormatting;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Controllers.Tables;

namespace JALVIVIK.Controllers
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
            if (Package.File != null && Worksheets.ContainsKey("EXPOFERIA"))
            {
                var template = Worksheets["EXPOFERIA"];

                foreach (var item in reportsData)
                {
                    // Only primary courses get a sheet, as in the other copy; Contains is
                    // case-sensitive and a null Nivel throws.
                    if (!item.Nivel.Contains("PRIMARIA"))
                        continue;

                    // The template is copied first so every new sheet inherits its layout, styles
                    // and defined names; a repeated NameSheet makes the dictionary Add below
                    // throw.
                    var worksheet = Package.Workbook.Worksheets.Add(item.NameSheet, template);
                    Worksheets.Add(worksheet.Name, worksheet);

                    FillInstitutionHeader(worksheet, item);
                    FillReports(worksheet, item);
                    FillNotesFile(worksheet, item);
                }

                // Elimina la plantilla en el archivo final
                Package.Workbook.Worksheets.Delete("EXPOFERIA");
            }
        }

        private void FillInstitutionHeader(ExcelWorksheet worksheet, ExcelReportData item)
        {
            worksheet.Cells["A2"].Value = item.UnidadEducativa ?? string.Empty;
            worksheet.Cells["D3"].Value = "CÓDIGO SIE " + item.CodigoSie;
            worksheet.Cells["G4"].Value = "DIRECCIÓN DISTRITAL: " + item.DireccionDistrital;
            // The year comes from the server clock at generation time.
            worksheet.Cells["F1"].Value = string.Format("GESTIÓN {0}", DateTime.Now.Year);
            worksheet.Cells["C7"].Value = item.TituloReporte;
            worksheet.Cells["C10"].Value = item.Grado;

            worksheet.Cells["O11"].Value = item.Nivel;

            // Image.FromStream reads the logo from the stream's current position.
            var image = Image.FromStream(item.Logo2);
            var pictureMD = worksheet.Drawings.AddPicture("Logotipo", image);

            // SetPosition uses zero-based indexes, so the 70 × 70 pixel logo is anchored at the
            // top-left of row 1, column N.
            pictureMD.SetSize(70, 70);
            pictureMD.SetPosition(0, 0, 13, 0);
            image.Dispose();
        }

        private void FillReports(ExcelWorksheet worksheet, ExcelReportData item)
        {
            // The template holds three data rows (12 to 14); row 12's style is copied into the
            // inserted rows, e.g. 10 data rows insert 7 rows starting at row 13. Fewer than three
            // insert none (a negative count corrupts EPPlus's cell store).
            worksheet.InsertRow(13, Math.Max(item.Table.Rows.Count - 3, 0), 12);
            int r = 0;

            // Data row Index i (counted from 0) is written to sheet row i + 12, so the first row
            // lands on row 12; the first row and every second one after it are shaded.
            foreach (var fila in item.Table.Rows)
            {
                // Fondo en cada 2 filas
                if (fila.Index % 2 == 0)
                {
                    worksheet.Cells[fila.Index + 12, 1, fila.Index + 12, 16].Style.Fill.PatternType = ExcelFillStyle.Solid;
                    worksheet.Cells[fila.Index + 12, 1, fila.Index + 12, 16].Style.Fill.BackgroundColor.SetColor(0, 217, 217, 217);
                }

                foreach (XlColumn columna in item.Table.Columns)
                {
                    worksheet.Cells[fila.Index + 12, columna.Index + 1].Value = fila[columna.Index].Value;
                }

                r = fila.Index + 12;

                // Columns C to P are written after the table copy, so any table values in those
                // columns are replaced by zeros and formulas.
                worksheet.Cells[r, 3].Value = 0;
                worksheet.Cells[r, 4].Value = 0;
                // Example for row 12: =IF(C12>D12/2,"M","H") gives "M" when C12 = 3 and D12 = 4,
                // because 3 > 2.
                worksheet.Cells[r, 5].Formula = String.Format("IF(C{0}>D{1}/2,\"M\",\"H\")", r, r);
                worksheet.Cells[r, 6].Value = 0;
                worksheet.Cells[r, 7].Value = 0;
                worksheet.Cells[r, 8].Formula = String.Format("IF(F{0}>G{1}/2,\"M\",\"H\")", r, r);
                worksheet.Cells[r, 9].Value = 0;
                worksheet.Cells[r, 10].Value = 0;
                worksheet.Cells[r, 11].Formula = String.Format("IF(I{0}>J{1}/2,\"M\",\"H\")", r, r);
                worksheet.Cells[r, 12].Value = 0;
                worksheet.Cells[r, 13].Value = 0;
                worksheet.Cells[r, 14].Formula = String.Format("IF(L{0}>M{1}/2,\"M\",\"H\")", r, r);
                worksheet.Cells[r, 15].Value = 0;
                // Column P yields "M" when O exceeds half of the summed counts in C to M, an empty
                // string when O is zero, and "H" otherwise.
                worksheet.Cells[r, 16].Formula = String.Format("IF(O{0}>((C{1}+D{2}+F{3}+G{4}+I{0}+J{0}+L{0}+M{0})/2),\"M\",(IF((5*O{0})=0,\"\",\"H\")))", r, r, r, r, r);

                worksheet.Row(fila.Index + 12).Height = 14;
            }

            // The range spans all written rows, e.g. 10 rows give P12:P21; a course with no
            // students gets P12:P12 (P12:P11 would throw).
            var range = new ExcelAddress(String.Format("P12:P{0}", Math.Max(item.Table.Rows.Count, 1) + 11));
            var cond = worksheet.ConditionalFormatting.AddEqual(range);
            // Cells in P equal to "H" are shown in white font, so only "M" results stand out.
            cond.Formula = "\"H\"";
            cond.Style.Font.Color.Color = Color.White;
        }

        private void FillNotesFile(ExcelWorksheet worksheet, ExcelReportData item)
        {
            // The defined name comes from the copied template and marks the cell that receives the
            // formula.
            var name = worksheet.Names["Lugar_y_Fecha"];
            // The formula joins item.Lugar as a quoted literal with values read from the Metadatos
            // and meses sheets, producing text of the form place, value, "de" month "de" value.
            worksheet.Cells[name.Start.Row, name.Start.Column].Formula = "\"" + item.Lugar + "\" & \", \" & " + "Metadatos!C297" + " & \", de \" & meses!J24 & \" de \" &" + "Metadatos!C297";
        }
    }
}
