using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using OfficeOpenXml;
using OfficeOpenXml.Table;
using JALVIVIK.Models.Models;
using JALVIVIK.Infrastructure;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Controllers.Tables;

namespace JALVIVIK.Controllers
{
    public partial class CentralizadoresXlGenerator : ExcelReportsGenerator
    {
        private readonly List<ExcelReportData> _reportsData;

        public CentralizadoresXlGenerator(List<ExcelReportData> reportsData,
            string templatePath = null) : base(templatePath)
        {
            _reportsData = reportsData;
        }




        protected override void CreateContent()
        {
            // The template branch runs only when the package was opened from a file and a sheet
            // keyed "template" was loaded; otherwise every sheet is built from scratch.
            if (Package.File != null && Worksheets.ContainsKey("template"))
            {

                foreach(var reportData in _reportsData)
                {
                    // Opcion de modificar workbook con template existente
                    //----------------------------------------------------

                    // seleccionamos la hoja template, 
                    // si es de tipo F entonces copiamos la hoja template F y hacemos crtl + C y ctrl + V para crear una nueva hoja con el nombre del reporte
                    // si es una nueva hoja, tabla normal o template A, entonces copiamos la hoja template A y hacemos crtl + C y ctrl + V para crear una nueva hoja con el nombre del reporte

                    if (reportData.Nivel.Contains("F"))
                    {
                        // Levels containing "F" copy the "TableGridF" sheet instead, so both
                        // template sheets must exist in the workbook.
                        var templateExcel2Worksheet = Worksheets["TableGridF"];
                        // Each sheet is copied from the template under the report's own name, so
                        // NameSheet values must be unique across _reportsData.
                        var workSheet = Package.Workbook.Worksheets.Add(
                            reportData.NameSheet, templateExcel2Worksheet);
                        // Registering the copy lets later lookups by name find it alongside the
                        // template sheets.
                        Worksheets.Add(workSheet.Name, workSheet);
                        FillTheWorksheet(workSheet, reportData);
                        FillTheTable2(workSheet, reportData);
                        Template_SignatureDocs(workSheet, reportData);
                        // F sheets skip the header and legend steps below, because their layout is
                        // fixed in the template.
                        continue;
                    }

                    var templateExcelWorksheet = Worksheets["template"];

                    var excelWorksheet = Package.Workbook.Worksheets.Add(
                        reportData.NameSheet, templateExcelWorksheet);
                    Worksheets.Add(excelWorksheet.Name, excelWorksheet);
                    

                    // comenzamos a fill cada hoja y la tabla de la hoja

                    CreateInitialFormatTable(excelWorksheet, reportData);
                    Template_legend(excelWorksheet, reportData);
                    FillTheTable(excelWorksheet, reportData);
                    Template_SignatureDocs(excelWorksheet, reportData);

                }

                // The template sheets are removed only after every copy is made, since each copy
                // reads from them.
                Package.Workbook.Worksheets.Delete("template");
                Package.Workbook.Worksheets.Delete("TableGridF");

            }
            else
            {
                // Opcion de crear workbook normal sin template 
                //-----------------------------------------------------------------

                foreach(var reportData in _reportsData)
                {
                    // se crea una nueva hoja, con la key en el diccionario, nombre de la hoja, y la data 
                    CreateNewWorksheet(reportData);
                }
            }
        }




        #region OPCIONES DE CREATESHEET

        // CUANDO TIENE TEMPLATE 
        //---------------------------

        private void CreateInitialFormatTable(ExcelWorksheet worksheet, ExcelReportData reportData)
        {
            // The "DatosFijos" named range marks where the fixed columns begin; extra columns are
            // inserted just before it.
            var namedRange = worksheet.Names["DatosFijos"];
            // Three table columns are treated as fixed, and columns beyond three more are
            // inserted. For example, 9 columns give 6 headers, so 3 columns are inserted.
            var headersCount = reportData.Table.Columns.Count - 3;
            if (headersCount >= 3)
            {
                // New columns copy the style of the column before DatosFijos, which keeps the
                // template formatting.
                worksheet.InsertColumn(namedRange.Start.Column - 1,
                    headersCount - 3, namedRange.Start.Column - 1);
            }

            // Headers de la tabla
            //---------------------------

            var headerIndex = 1;
            foreach (var column in reportData.Table.Columns)
            {
                // Headers go on row 10. headerIndex adds up the extra sheet columns of each
                // spanned column and shifts later columns right by it.
                worksheet.Cells[10, column.Index + headerIndex].Value = column.Caption;

                // Gestion and CursoCod keep their template width, and all other columns are
                // narrowed.
                if (!column.Name.Equals("Gestion") && !column.Name.Equals("CursoCod"))
                    worksheet.Column(column.Index + headerIndex).Width = Util.GetTrueColumnWidth(4.29);

                if (column.ColSpan > 1)
                    headerIndex += column.ColSpan - 1;
            }
        }

        // FIN CUANDO TIENE TEMPLATE
        //-------------------------------------




        private void CreateNewWorksheet(ExcelReportData reportData)
        {
            // This sheet is created with an empty name, so the base class has to supply a usable
            // name.
            var worksheet = CreateWorksheet(string.Empty);

            // Titulo del reporte 
            //----------------------------------------

            worksheet.Cells["F11"].Value = "TABLA POSITIVA COMPLETA";
            worksheet.Cells["F11"].Style.Font.Size = 16;
            worksheet.Cells["F11"].Style.Font.Bold = true;
            worksheet.Cells["F11:G13"].Merge = true;


            // Datos de la unidad educativa 
            //----------------------------------------

            worksheet.Cells["L7"].Value = "UNIDAD EDUCATIVA:";
            worksheet.Cells["F16"].Value = "COMUNIDAD";


            // Headers de la tabla
            //---------------------------

            var cellIndex = 7;

            worksheet.Cells[cellIndex, 1].Value = "Gestion";
            worksheet.Cells[cellIndex, 2].Value = "Distrito";
        }

        private static void FillTheWorksheet(ExcelWorksheet excelWorksheet,
            ExcelReportData reportData)
        {
            excelWorksheet.Cells["E7"].Value = reportData.UnidadEducativa;
            excelWorksheet.Cells["L7"].Value = "COD.SIE: " + reportData.CodigoSie;
            excelWorksheet.Cells["E10"].Value = "DISTRITO EDUCATIVO: " + reportData.DireccionDistrital;
            excelWorksheet.Cells["F9"].Value = string.Format("GESTIÓN: {0}", DateTime.Now.Year);
            excelWorksheet.Cells["C11"].Value = reportData.TituloReporte;
            excelWorksheet.Cells["C13"].Value = reportData.Nivel;
            excelWorksheet.Cells["C15"].Value = reportData.Grado;
            excelWorksheet.Cells["L13"].Value = reportData.Profesor;
            excelWorksheet.Cells["L15"].Value = reportData.Idc;

            using (var image = Image.FromStream(reportData.Logo2))
            {
                ExcelPicture picture = excelWorksheet.Drawings.AddPicture("LogoDistrital", image);
                picture.SetSize(70, 70);
                picture.SetPosition(0, 0, 5, 200);
            }
        }


        private static void FillTheTable(ExcelWorksheet excelWorksheet, ExcelReportData reportData)
        {
            var namedRange = excelWorksheet.Names["DatosFijos"];

            // Rows are inserted at row 13 with the style of row 12, only when the table has more
            // than three rows.
            if (reportData.Table.Rows.Count > 3)
                excelWorksheet.InsertRow(13, reportData.Table.Rows.Count - 3, 12);
            var headerIndex = 1;
            foreach (var row in reportData.Table.Rows)
            {
                // Odd rows get a light grey fill out to the last column of DatosFijos, which gives
                // banded rows.
                if (row.Index % 2 != 0)
                {
                    // Row offset 11 places table row 0 on sheet row 11, just below the header row
                    // 10.
                    var specialRange = excelWorksheet.Cells[row.Index + 11, 1, row.Index + 11, 
                        namedRange.End.Column];
                    specialRange.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    specialRange.Style.Fill.BackgroundColor.SetColor(0, 217, 217, 217);
                }

                // The column shift resets for each row, so every row lines up with the headers
                // written by CreateInitialFormatTable.
                headerIndex = 1;
                foreach (var c in reportData.Table.Columns)
                {
                    // Zero values are left blank. Equals(0) matches only boxed Int32 zero, not 0.0
                    // or decimal 0, and a null Value throws here.
                    if (!row[c.Index].Value.Equals(0))
                    {
                        excelWorksheet.Cells[row.Index + 11, c.Index + headerIndex].Value = row[c.Index].Value;
                    }

                    if (c.ColSpan > 1)
                        headerIndex += c.ColSpan - 1;
                }
                excelWorksheet.Row(row.Index + 11).Height = 14; // Ajustar la altura de la fila

            }

        }
        
        //OPCION CON DATOS FIJOS
        private static void FillTheTable2(ExcelWorksheet excelWorksheet, ExcelReportData reportData)
        {
            if (reportData.Table.Rows.Count > 3)
                excelWorksheet.InsertRow(13, reportData.Table.Rows.Count - 3, 12);

            foreach (var row in reportData.Table.Rows)
            {
                if (row.Index % 2 != 0)
                {
                    // In F sheets the banding always spans columns 1 to 6, matching the merge
                    // below.
                    var specialRange = excelWorksheet.Cells[row.Index + 11, 1, row.Index + 11, 6];
                    specialRange.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    specialRange.Style.Fill.BackgroundColor.SetColor(0, 217, 217, 217);
                }

                foreach (var c in reportData.Table.Columns)
                {
                    excelWorksheet.Cells[row.Index + 11, c.Index + 1].Value = row[c.Index].Value;

                }

                excelWorksheet.Row(row.Index + 11).Height = 53; // Ajustar la altura de la fila
                // Columns 4 to 6 are merged into one wrapped, left-aligned cell, and the 53-point
                // row height leaves room for the wrapped text.
                excelWorksheet.Cells[row.Index + 11, 4, row.Index + 11, 6].Merge = true; // Fusiona todas las celdas desde la columna 4 hasta la columna 6

                excelWorksheet.Cells[row.Index + 11, 4, row.Index + 11, 6].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
                excelWorksheet.Cells[row.Index + 11, 4, row.Index + 11, 6].Style.WrapText = true;

            }
        }

        #endregion




        private void Template_SignatureDocs(ExcelWorksheet worksheet, ExcelReportData reportData)
        {
            var namedRange = worksheet.Names["TitleEnd"];
            // The place is written as a formula string literal, so a double quote in Lugar breaks
            // the formula.
            worksheet.Cells[namedRange.Start.Row, namedRange.Start.Column].Formula = "=\"" + reportData.Lugar + "\"";
            var namedRange2 = worksheet.Names["Mensaje1"];
            // The "TitleEnd" and "Mensaje1" named ranges must exist on both template sheets.
            worksheet.Cells[namedRange2.Start.Row, namedRange2.Start.Column].Value = reportData.Profesor;

        }
    }
}
