/*
 * Fills a loaded Excel template with EPPlus for the initial centralizer. Each override writes into
 * fixed cells or template-defined names, and only acts when Package.File is set. The header puts
 * school, code, district, period, title, level, grade, teacher and Idc into set cells and places
 * Logo2. The body grows the template's data rows to fit the table, writes values and shades odd
 * rows. The footer fills the named "Lugar" cell with a date formula and the "FirmaProfesor" cell
 * with the teacher's name.
 */
using System;
using System.Drawing;
using System.IO;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Controllers.Tables;
using JALVIVIK.Infrastructure;

namespace JALVIVIK.Controllers
{
    /// <summary>
    /// Cell addresses here must match the template's layout; moving a block in the template means
    /// changing them.
    /// </summary>
    public class CentralizadorInicialXlGenerator : ExcelReportGenerator
    {
        private readonly ExcelReportData _reportData;

        /// <summary>
        /// templatePath is passed to the base class and defaults to null.
        /// </summary>
        public CentralizadorInicialXlGenerator(ExcelReportData reportData, string templatePath = null)
            : base(templatePath)
        {
            _reportData = reportData;
        }

        /// <summary>
        /// Nothing to configure; the template carries the setup.
        /// </summary>
        protected override void ConfigureComponents()
        {
        }

        /// <summary>
        /// Columns are left as the template defines them.
        /// </summary>
        protected override void CreateColumns()
        {
        }

        protected override void CreateHeader()
        {
            // Without a file behind the package there is no template layout to fill, so nothing is
            // written.
            if (Package.File != null)
            {
                Worksheet.Cells["E8"].Value = _reportData.UnidadEducativa;
                // Label text comes from the Strings resources and precedes the value.
                Worksheet.Cells["E9"].Value = string.Format("{0} {1}", Strings.SieCode, _reportData.CodigoSie); 
                Worksheet.Cells["D12"].Value = string.Format("{0} {1}", Strings.DistrictAddress, _reportData.DireccionDistrital); 
                // The period is the current year at generation time, not a value from the report
                // data.
                Worksheet.Cells["G10"].Value = string.Format("{0} {1}", Strings.Period, DateTime.Now.Year);
                Worksheet.Cells["A4"].Value = _reportData.TituloReporte;
                Worksheet.Cells["B5"].Value = _reportData.Nivel;
                Worksheet.Cells["D5"].Value = _reportData.Grado;
                Worksheet.Cells["A2"].Value = _reportData.Profesor;
                Worksheet.Cells["E2"].Value = _reportData.Idc;
                using (var logo2 = Image.FromStream(_reportData.Logo2))
                {
                    ExcelPicture imgBol = Worksheet.Drawings.AddPicture("Logo Bologin2", logo2);
                    imgBol.SetSize(70, 70);
                    // Row 0 and column 5 are zero-based, so the 70 x 70 pixel logo sits in the top
                    // row of column F, pushed 200 pixels right.
                    imgBol.SetPosition(0, 0, 5, 200);
                }
            }
        }

        protected override void CreateBody()
        {
            if (Package.File != null)
            {
                // The template already holds three data rows from row 12, so only Count - 3 rows
                // are copied from row 12's style when there are more than three.
                if (_reportData.Table.Rows.Count > 3)
                    Worksheet.InsertRow(13, _reportData.Table.Rows.Count - 3, 12);
                // A row's sheet row is its Index plus 11, so Index 1 lands on row 12, the
                // template's first data row.
                foreach (XlRow row in _reportData.Table.Rows)
                {
                    // Odd indexes get a solid light gray fill (RGB 217, 217, 217) across columns A
                    // to F.
                    if (row.Index%2 != 0)
                    {
                        Worksheet.Cells[row.Index + 11, 1, row.Index + 11, 6].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        Worksheet.Cells[row.Index + 11, 1, row.Index + 11, 6].Style.Fill.BackgroundColor.SetColor(0, 217, 217, 217);
                    }
                    foreach (XlColumn col in _reportData.Table.Columns)
                    {
                        // A column's Index plus 1 gives the sheet column, so Index 0 writes to
                        // column A.
                        Worksheet.Cells[row.Index + 11, col.Index + 1].Value = row[col.Index].Value;
                    }
                    Worksheet.Row(row.Index + 11).Height = 53;
                    // Columns D to F become one merged, left-aligned, wrapping cell, which the
                    // 53-point row height gives room for.
                    Worksheet.Cells[row.Index + 11, 4, row.Index + 11, 6].Merge = true;
                    Worksheet.Cells[row.Index + 11, 4, row.Index + 11, 6].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
                    Worksheet.Cells[row.Index + 11, 4, row.Index + 11, 6].Style.WrapText = true;
                }
            }
        }

        protected override void CreateFooter()
        {
            if (Package.File != null)
            {
                var lugar = Worksheet.Names["Lugar"];
                // The text is built by an Excel formula, so TODAY() shows the date the workbook is
                // recalculated, not the generation date.
                Worksheet.Cells[lugar.Start.Row, lugar.Start.Column].Formula = string.Format("\"{0} \"&TEXT(TODAY(),\"dd/mm/yyyy\")&\"{1}\"", _reportData.Lugar, Strings.CheckDate1);
                var firma = Worksheet.Names["FirmaProfesor"];
                // The teacher's name is placed at the start of the template's "FirmaProfesor"
                // range.
                Worksheet.Cells[firma.Start.Row, firma.Start.Column].Value = _reportData.Profesor;
            }
        }
    }
}
