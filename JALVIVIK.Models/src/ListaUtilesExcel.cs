using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using JALVIVIK.Infrastructure;
using JALVIVIK.Models.DataModels;
using OfficeOpenXml;

namespace JALVIVIK.Models
{
    // ReSharper disable once InconsistentNaming

    /// <summary>
    ///     Clase que manipula los archivos de excel de última generación con extensión xlsx
    /// </summary>
    internal class ListaUtilesExcel : IDisposable
    {
        /// <summary>
        ///     Nombre del archivo que contiene la plantilla de la lista de útiles.
        /// </summary>
        private readonly FileInfo _templateFileInfo;

        /// <summary>
        ///     Nombre del archivo que es generado de la plantilla de la lista de útiles.
        /// </summary>
        private readonly FileInfo _generatedFileInfo;

        /// <summary>
        ///     Instancia que cumple la funcionalidad de un libro de excel.
        /// </summary>
        private readonly ExcelPackage _excelPackage;

        /// <summary>
        ///     Instancia que cumple la funcionalidad de una hoja de excel.
        /// </summary>
        private readonly ExcelWorksheet _workSheet;

        /// <summary>
        ///     Método que inicializa al instancia de la Clase ListaUtilesExcel.
        /// </summary>
        /// <param name="excelFullFileName">Nombre del arvhivo que contendrá la peticion de materiales</param>
        public ListaUtilesExcel(string excelFullFileName)
        {
            // The template is read from the application data folder; the generated workbook starts
            // as a copy of it, and the template file itself is never written.
            _templateFileInfo = new FileInfo(Paths.AppDataPath + "Ficheros/PlanillaUtiles.xlsx");
            _generatedFileInfo = UtilsFileInfo.GetFileInfo(excelFullFileName, true);
            // With both a target file and a template, EPPlus loads the template's content and
            // saves to the target, so Save writes only the generated file.
            _excelPackage = new ExcelPackage(_generatedFileInfo, _templateFileInfo);
            // Worksheets are 1-based in this EPPlus version, so index 1 is the first sheet of the
            // template.
            _workSheet = _excelPackage.Workbook.Worksheets[1];
        }

        public void FillMateriales(List<Material> materiales)
        {
            var startColumn = 3;
            // The template already holds three item columns, so only Count-3 more are inserted,
            // copying the style of column 4. Example: 8 items insert 5 columns. Fewer than three
            // items removes the unused template columns.
            if (materiales.Count > 3)
                _workSheet.InsertColumn(4, materiales.Count-3,4);
            else if (materiales.Count < 3)
                _workSheet.DeleteColumn(3 + materiales.Count, 3 - materiales.Count);
            
            foreach (var material in materiales)
            {
                // Each item column is narrowed to a fixed width, converted from the desired
                // display width to the value EPPlus stores.
                _workSheet.Column(startColumn).Width = Util.GetTrueColumnWidth(1.57);
                _workSheet.Cells[10, startColumn].Value = material.Nombre;
                // Row 10 holds the item name as a group heading; row 11 holds the quantity and
                // description of each item.
                _workSheet.Cells[11, startColumn].Value = material.Cantidad + " " + material.Descripcion;
                startColumn++;
            }
            // GroupBy keeps first-appearance order but gathers non-adjacent items with the same
            // name into one group. The merge widths only line up with the columns when equal names
            // are already next to each other in the list.
            var mergeCell = materiales.GroupBy(p => p.Nombre).Select(p => p.Count()).ToArray();

            // Starts at 2 so the first merged range begins at column 3, the first item column.
            startColumn = 2;
            foreach (int itemMerge in mergeCell)
            {
                // Merges row 10 across each run of equal names. Example: counts {2,3} merge
                // columns 3 to 4 and then 5 to 7.
                _workSheet.Cells[10, startColumn+1, 10, itemMerge + startColumn].Merge = true;
                _workSheet.Cells[10, startColumn + 1, 10, itemMerge + startColumn].Style.HorizontalAlignment =
                    OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                startColumn = itemMerge + startColumn;
            }
        }

        public void FillData(DataTable dataTable)
        {
            ExcelNamedRange excelNamedRange = _workSheet.Names["__START_DATA"];
            // The template has three data rows starting at row 12; extra rows are inserted at row
            // 14, styled like row 13. Example: 30 students insert 27 rows. Fewer students delete
            // the spare rows, keeping row 12, which holds the "__START_DATA" range.
            if (dataTable.Rows.Count > 3)
                _workSheet.InsertRow(14, dataTable.Rows.Count-3,13);
            else if (dataTable.Rows.Count < 3)
                _workSheet.DeleteRow(12 + Math.Max(dataTable.Rows.Count, 1), 3 - Math.Max(dataTable.Rows.Count, 1));

            var numberEstudent = 1;
            for (var i = 0; i < dataTable.Rows.Count; i++)
            {
                // Every other student row, counting from the first, gets a solid light grey fill
                // across the full table width.
                if (i%2==0)
                {
                    _workSheet.Cells[i + 12, 1, i + 12, excelNamedRange.End.Column].Style.Fill.PatternType =
                        OfficeOpenXml.Style.ExcelFillStyle.Solid;
                    // Arguments are alpha, red, green, blue; alpha 0 is passed here as it is.
                    _workSheet.Cells[i + 12, 1, i + 12, excelNamedRange.End.Column].Style.Fill.BackgroundColor.SetColor(0,217, 217, 217);
                    
                }
                // The last three DataTable columns are never written to the sheet.
                for (var j = 0; j < dataTable.Columns.Count-3; j++)
                {
                    if (j == 0)
                    {
                        // The first column shows a running number instead of the row's own value.
                        _workSheet.Cells[i + 12, j + 1].Value = numberEstudent++;
                    }
                    else if (dataTable.Rows[i][j] is bool)
                    {
                        // A true flag is shown as a check mark; false leaves the cell empty.
                        if ((bool) dataTable.Rows[i][j])
                        {
                            _workSheet.Cells[i + 12, j + 1].Value = "✔️";
                        }
                    }
                    else
                    {
                        _workSheet.Cells[i + 12, j + 1].Value = dataTable.Rows[i][j];
                    }
                    // Runs once per cell but only sets the same row height each time.
                    _workSheet.Row(i + 12).Height = 14;
                }


            }
        }

        public void FillDataSchool(Profesor profesor, UnidadEducativa unidadEducativa, Curso curso)
        {
            ExcelNamedRange excelNamedRange = _workSheet.Names["__START_DATA"];
            // Integer division, so an odd column count rounds down. Example: 25 columns give
            // column 12.
            int middleTable = excelNamedRange.End.Column / 2;
            // The school name is written in double quotes.
            _workSheet.Cells[2, 1].Value = "\"" + unidadEducativa.nombre + "\"";
            _workSheet.Cells[3, 1].Value = "SIE " + unidadEducativa.sie;
            _workSheet.Cells[4, 1].Value = "Distrito " + unidadEducativa.distrito;
            // The year comes from the local clock at the moment the file is generated.
            _workSheet.Cells[5, 1].Value = "Gestión " + DateTime.Now.Year;


            // Header rows 1 to 5 and 7 are merged across the full table width so their text
            // centres over all columns.
            _workSheet.Cells[1, 1, 1, excelNamedRange.End.Column].Merge = true;
            _workSheet.Cells[2, 1, 2, excelNamedRange.End.Column].Merge = true;
            _workSheet.Cells[3, 1, 3, excelNamedRange.End.Column].Merge = true;
            _workSheet.Cells[4, 1, 4, excelNamedRange.End.Column].Merge = true;
            _workSheet.Cells[5, 1, 5, excelNamedRange.End.Column].Merge = true;
            _workSheet.Cells[7, 1, 7, excelNamedRange.End.Column].Merge = true;

            _workSheet.Cells[1, 1, 1, excelNamedRange.End.Column].Style.HorizontalAlignment =
                OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
            _workSheet.Cells[2, 1, 2, excelNamedRange.End.Column].Style.HorizontalAlignment =
                OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
            _workSheet.Cells[3, 1, 3, excelNamedRange.End.Column].Style.HorizontalAlignment =
                OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
            _workSheet.Cells[4, 1, 4, excelNamedRange.End.Column].Style.HorizontalAlignment =
                OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
            _workSheet.Cells[5, 1, 5, excelNamedRange.End.Column].Style.HorizontalAlignment =
                OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
            _workSheet.Cells[7, 1, 7, excelNamedRange.End.Column].Style.HorizontalAlignment =
                OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;

            _workSheet.Cells[8, 3].Value = curso.nivel.descripcion;
            _workSheet.Cells[9, 3].Value = curso.grado + "\"" + curso.paralelo + "\"";

            _workSheet.Cells[8, middleTable].Value = "Profesor: ";
            _workSheet.Cells[9, middleTable].Value = "Ci: ";

            _workSheet.Cells[8, middleTable].Style.Font.Bold = true;
            _workSheet.Cells[9, middleTable].Style.Font.Bold = true;

            _workSheet.Cells[8, middleTable].Style.Font.Color.SetColor(0, 68, 114, 196);
            _workSheet.Cells[9, middleTable].Style.Font.Color.SetColor(0, 68, 114, 196);


            // The labels span seven columns, so the teacher's name and ID land right after them at
            // middleTable + 7.
            _workSheet.Cells[8, middleTable, 8, middleTable + 6].Merge = true;
            _workSheet.Cells[9, middleTable, 9, middleTable + 6].Merge = true;

            _workSheet.Cells[8, middleTable, 8, middleTable + 6].Style.HorizontalAlignment =
                OfficeOpenXml.Style.ExcelHorizontalAlignment.Right;
            _workSheet.Cells[9, middleTable, 9, middleTable + 6].Style.HorizontalAlignment =
                OfficeOpenXml.Style.ExcelHorizontalAlignment.Right;

            _workSheet.Cells[8, middleTable + 7].Value = profesor.nombre;
            _workSheet.Cells[9, middleTable + 7].Value = profesor.ci;

            // The teacher's name is written at the first cell of this named range.
            ExcelNamedRange startColumn = _workSheet.Names["__COLUMN_CARGO_ID"];
            _workSheet.Cells[startColumn.Start.Row, startColumn.Start.Column].Value = profesor.nombre;

            ExcelNamedRange nameUEId = _workSheet.Names["__NAME_UE_ID"];
            // Stored as a formula, so the date is evaluated by the spreadsheet program each time
            // the sheet is calculated, not at generation time.
            _workSheet.Cells[nameUEId.Start.Row, nameUEId.Start.Column].Formula = "\"" + unidadEducativa.Lugar +
                                                                                  " a \" & TEXT(TODAY(), \"d-m-yyyy\") & \" " +
                                                                                  "\"";

        }

        /// <summary>
        /// Puts the logo at the top left of the sheet.
        /// </summary>
        public void Logo2(MemoryStream ms)
        {
            var image = System.Drawing.Image.FromStream(ms);
            var picture = _workSheet.Drawings.AddPicture("logo", image);
            image.Dispose();
            picture.SetSize(60, 60);
            picture.SetPosition(0, 0, 0, 0);
        }

        public void OpenFile()
        {
            // Opens the saved file with its associated program; call only after Save has written
            // it.
            System.Diagnostics.Process.Start(_generatedFileInfo.FullName);
        }

        /// <summary>
        /// Removes the template's marker names so they do not remain in the delivered file; the
        /// columns themselves are kept.
        /// </summary>
        private void DeleteNoNeedColumns()
        {
            _workSheet.Names.Remove("__END_DATA_ID");
            _workSheet.Names.Remove("__START_DATA");
            _workSheet.Names.Remove("__NAME_UE_ID");
            _workSheet.Names.Remove("__COLUMN_CARGO_ID");
        }
        /// <summary>
        ///  Método que guarda los datos en el archivo.
        /// </summary>
        public void Save()
        {
            // The names must be removed before saving; once Save has run they would stay in the
            // file.
            DeleteNoNeedColumns();
            _excelPackage.Save();
        }

      
        /// <summary>
        ///     Libera los recursos  de la instancia de la Clase "ListaUtilesExcel".
        /// </summary>
        public void Dispose()
        {
            _excelPackage.Dispose();
        }
    }
}
