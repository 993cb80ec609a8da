/*
 * Builds an Excel grade notebook with EPPlus: a workbook is opened on an output file, seeded from
 * a template workbook, and one worksheet per course is copied from a template sheet and then
 * filled in. The caller must call AddCourse first, because every other method writes into the
 * sheet it last created. Two layouts exist: the default one fills headers from row 11 and students
 * from row 12, while the Inicial one uses a separate template sheet, headers in row 12 and
 * students from row 13. Save removes the template sheet, selects the first remaining sheet and
 * writes the file, after which OpenFile can launch it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using JALVIVIK;
using JALVIVIK.Infrastructure;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace JALVIVIK.Models
{
    /// <summary>
    /// Keeps one workbook in memory across calls; each method edits the sheet most recently created
    /// by AddCourse, so filling a course means calling its Add methods before the next AddCourse.
    /// </summary>
    public class NoteBookCalificacionExcel
    {
        /// <summary>
        /// Output file; it is also the path OpenFile hands to the operating system.
        /// </summary>
        readonly FileInfo file;
        /// <summary>
        /// Workbook written to file, created with the template file as its starting content.
        /// </summary>
        readonly ExcelPackage package;
        /// <summary>
        /// Template sheet inside package itself; AddCourse copies it and Save deletes it by the
        /// same name.
        /// </summary>
        readonly ExcelWorksheet templateSheet;
        /// <summary>
        /// Template sheet taken from a second, separately loaded workbook; it is only read as a
        /// copy source and never saved.
        /// </summary>
        readonly ExcelWorksheet inicialTemplateSheet;
        /// <summary>
        /// Sheet currently being filled; it stays null until AddCourse runs, so any other Add
        /// method called first fails on it.
        /// </summary>
        ExcelWorksheet sheet;

        /// <summary>
        /// Set the instance of the excel class
        /// </summary>
        public NoteBookCalificacionExcel(string fileName)
        {
            // The template file name comes from Encripter.DecryptString and is resolved under the
            // Data folder of Paths.AppDataPath.
            var templateFile = new FileInfo(Paths.AppDataPath + string.Format("\\Data\\{0}", Encripter.DecryptString("VwdF1D4jOhXaTTzkcKkjiYtnFpUPu9x2wKw1FCYAn9GR5uvsHQE3gw==")));
            // GetFileInfo prepares the output location; the package is then bound to that file but
            // starts from the template file's content.
            file = UtilsFileInfo.GetFileInfo(fileName, true);
            package = new ExcelPackage(file, templateFile);
            // Looked up by the same decrypted name that Save later deletes, so the template does
            // not appear in the saved notebook.
            templateSheet = package.Workbook.Worksheets[string.Format("{0}", Encripter.DecryptString("qktSKXltS8F0co9J1bAsBg=="))];
            var inicialTemplateFile = new FileInfo(Paths.AppDataPath + string.Format("\\Data\\{0}", Encripter.DecryptString("VwdF1D4jOhXaTTzkcKkjiXd0HaQjiGaHVOqW+Bl05fKLoOh6iPTSig==")));
            // A separate ExcelPackage is opened here only so its sheet can be copied by
            // Worksheets.Add in AddCourse.
            inicialTemplateSheet = new ExcelPackage(inicialTemplateFile).Workbook.Worksheets[string.Format("{0}", Encripter.DecryptString("qktSKXltS8F0co9J1bAsBg=="))];
        }

        /// <summary>
        /// Add the current course
        /// </summary>
        public void AddCourse(CursoMateria cm)
        {
            string sheetName;
            // The level abbreviation is compared with a decrypted value to choose between the
            // Inicial template and the default template.
            if (cm.curso.nivel.abreviatura.Equals(Encripter.DecryptString("s/+Sxb3nfZSc60NGqCHng3v6KFoXBcWauyUWRinv14U=")))
            {
                // Name built from the grade lookup in AppData.Grados2, the paralelo, a decrypted
                // separator and the level name from AppData.Nivel.
                sheetName = AppData.Grados2[cm.curso.grado] + cm.curso.paralelo + string.Format("{0}", Encripter.DecryptString("Y9WXdikWEtnkJicxylRFNw==")) + AppData.Nivel[cm.curso.nivel.abreviatura];
                // Adding a copy of the template also makes it the current sheet for all following
                // calls.
                sheet = package.Workbook.Worksheets.Add(sheetName, inicialTemplateSheet);
            }
            else
            {
                // Same scheme as above but prefixed with the subject abbreviation and another
                // separator, so each subject of a course gets its own sheet.
                sheetName = cm.materia.abreviatura + string.Format("{0}", Encripter.DecryptString("Y9WXdikWEtnkJicxylRFNw==")) + AppData.Grados2[cm.curso.grado] + cm.curso.paralelo + string.Format("{0}", Encripter.DecryptString("Y9WXdikWEtnkJicxylRFNw==")) + AppData.Nivel[cm.curso.nivel.abreviatura];
                sheet = package.Workbook.Worksheets.Add(sheetName, templateSheet);
            }

        }

        /// <summary>
        /// Add the criterio to the Notebook
        /// </summary>
        public void AddCriteria(Dictionary<string, List<Criterio>> criterios)
        {
            // Each key must be the name of a range on the current sheet; the criteria in its list
            // become header columns just left of that range.
            foreach (var keyValuePair in criterios)
            {
                var key = keyValuePair.Key;
                var value = keyValuePair.Value;
                var range = sheet.Names[key];
                // The arithmetic assumes two criterion columns are laid out left of the range: for
                // 4 criteria, 2 columns are inserted at Start.Column-1 with that column's style;
                // for 1 criterion, one column is deleted.
                if (value.Count >= 2)
                    sheet.InsertColumn(range.Start.Column - 1, value.Count - 2, range.Start.Column - 1);
                else if (value.Count == 1) sheet.DeleteColumn(range.Start.Column - 1);

                // Headers go into the value.Count columns ending just left of the range's start
                // column, one per criterion in list order; an empty list writes nothing.
                var column = range.Start.Column - value.Count;
                foreach (var criterio in value)
                {
                    // Every criterion column gets the same narrow width, converted through
                    // Util.GetTrueColumnWidth.
                    sheet.Column(column).Width = Util.GetTrueColumnWidth(2.71);
                    sheet.Cells[11, column].Value = criterio.Descripcion;
                    column++;
                }
            }

        }

        /// <summary>
        /// Add the extra column to the notebook
        /// </summary>
        public void AddExtra()
        {
            // Uses the sheet-level named range that AddDataCriterio and AddDataSchoolCalificacion
            // also read for the right edge of the table.
            var range = sheet.Names[string.Format("{0}", Encripter.DecryptString("9krpCSZbASBoeF4vmIOtqw=="))];
            // One column is inserted at the range start, copying the style of the column to its
            // left.
            sheet.InsertColumn(range.Start.Column, 1, range.Start.Column - 1);
            var column = range.Start.Column - 1;
            sheet.Column(column).Width = Util.GetTrueColumnWidth(2.71);
            // The header is written in row 11, the same header row AddCriteria uses.
            sheet.Cells[11, column].Value = string.Format("{0}", Encripter.DecryptString("jnQYIW8H+n3xpBQfvIBp0w=="));
        }

        /// <summary>
        /// Adds data for a criterio
        /// </summary>
        public void AddDataCriterio(DataTable data)
        {
            var range = sheet.Names[string.Format("{0}", Encripter.DecryptString("9krpCSZbASBoeF4vmIOtqw=="))];
            // Rows 12 to 14 hold three student rows; for more, extra rows go in at 14 styled like
            // row 13, e.g. 10 students insert 7 rows.
            if (data.Rows.Count > 3)
                sheet.InsertRow(14, data.Rows.Count - 3, 13);
            var number = 1;
            for (var index = 0; index < data.Rows.Count; index++)
            {
                // Rows with an even index, starting with the first student, get a solid light gray
                // fill from column 1 to the range's last column.
                if (index % 2 == 0)
                {
                    sheet.Cells[index + 12, 1, index + 12, range.End.Column].Style.Fill.PatternType = ExcelFillStyle.Solid;
                    sheet.Cells[index + 12, 1, index + 12, range.End.Column].Style.Fill.BackgroundColor.SetColor(0, 217, 217, 217);
                }

                // Column 1 holds a running number instead of data column 0; data columns 1 to
                // Count-4 go to sheet columns 2 to Count-3, so the last three data columns are
                // never written, e.g. 8 data columns fill sheet columns 1 to 5.
                for (var index2 = 0; index2 < data.Columns.Count - 3; index2++)
                    if (index2 == 0)
                        sheet.Cells[index + 12, index2 + 1].Value = number++;
                    else
                        sheet.Cells[index + 12, index2 + 1].Value = data.Rows[index][index2];
                // Each student row is fixed at 14 points, including rows inserted above.
                sheet.Row(index + 12).Height = 14.0;
            }
        }

        /// <summary>
        /// Add the data of the school to the notebook
        /// </summary>
        public void AddDataSchoolCalificacion(Profesor profesor, UnidadEducativa unidad, Periodo periodo, CursoMateria cm)
        {
            var range = sheet.Names[string.Format("{0}", Encripter.DecryptString("9krpCSZbASBoeF4vmIOtqw=="))];
            // Integer division places the labels near the middle of the table, e.g. a range ending
            // at column 21 gives labelColumn 10.
            var labelColumn = range.End.Column / 2;
            sheet.Cells[2, 1].Value = string.Format("{0}", Encripter.DecryptString("jWhF27XbNeZW3i6Ltw18RbJxl+byTWHqguO0/hLiC7Q=")) + unidad.nombre + string.Format("{0}", Encripter.DecryptString("jWhF27XbNeZW3i6Ltw18RbJxl+byTWHqguO0/hLiC7Q="));
            sheet.Cells[3, 1].Value = string.Format("{0}", Encripter.DecryptString("jWhF27XbNeZW3i6Ltw18RbKHlJweOWg8dFbPDVD9lDM=")) + unidad.sie;
            sheet.Cells[4, 1].Value = string.Format("{0}", Encripter.DecryptString("jWhF27XbNeZW3i6Ltw18RbIbhqJFtbQqHoSHGQu0+Gw=")) + unidad.distrito;
            sheet.Cells[5, 1].Value = string.Format("{0}", Encripter.DecryptString("jWhF27XbNeZW3i6Ltw18RbJNp32NEAeeN8OM5hf3K2w=")) + DateTime.Now.Year;
            sheet.Cells[7, 1].Value = string.Format("{0}", Encripter.DecryptString("jWhF27XbNeZW3i6Ltw18Rdg8enVHsXg7TfWK1nta9Dw=")) + AppData.PeriodosLiteral[periodo.id];

            //Merge the cells
            sheet.Cells[1, 1, 1, range.End.Column].Merge = true;
            sheet.Cells[2, 1, 2, range.End.Column].Merge = true;
            sheet.Cells[3, 1, 3, range.End.Column].Merge = true;
            sheet.Cells[4, 1, 4, range.End.Column].Merge = true;
            sheet.Cells[5, 1, 5, range.End.Column].Merge = true;
            sheet.Cells[7, 1, 7, range.End.Column].Merge = true;

            //Set the alignements
            sheet.Cells[1, 1, 1, range.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            sheet.Cells[2, 1, 2, range.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            sheet.Cells[3, 1, 3, range.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            sheet.Cells[4, 1, 4, range.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            sheet.Cells[5, 1, 5, range.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            sheet.Cells[7, 1, 7, range.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;

            //Add nivel
            sheet.Cells[8, 3].Value = cm.curso.nivel.descripcion;

            //Add curso
            sheet.Cells[9, 3].Value = cm.curso.grado + string.Format("{0}", Encripter.DecryptString("oecNVRkig3ss8SEXgDdj3g==")) + cm.curso.paralelo;

            // The labels are merged across labelColumn..labelColumn+3 and right-aligned, so they sit
            // next to their values in labelColumn+4.
            sheet.Cells[8, labelColumn].Value = string.Format("{0}", Encripter.DecryptString("eYk8COvNvn+3i4xifqVXSg=="));
            sheet.Cells[9, labelColumn].Value = string.Format("{0}", Encripter.DecryptString("eYk8COvNvn+3i4xifqVpEQ=="));

            //Set Font
            sheet.Cells[8, labelColumn].Style.Font.Bold = true;
            sheet.Cells[9, labelColumn].Style.Font.Bold = true;
            sheet.Cells[8, labelColumn].Style.Font.Color.SetColor(0, 68, 114, 196);
            sheet.Cells[9, labelColumn].Style.Font.Color.SetColor(0, 68, 114, 196);

            // The labels are merged over four columns and right-aligned so they end beside their
            // values in labelColumn+4.
            sheet.Cells[8, labelColumn, 8, labelColumn + 3].Merge = true;
            sheet.Cells[9, labelColumn, 9, labelColumn + 3].Merge = true;
            sheet.Cells[8, labelColumn, 8, labelColumn + 3].Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;
            sheet.Cells[9, labelColumn, 9, labelColumn + 3].Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;

            //Add area
            sheet.Cells[8, labelColumn + 4].Value = cm.materia.area;
            // The row 9 value cell receives the professor name; the same name is also written
            // below into the cell of the professor named range.
            sheet.Cells[9, labelColumn + 4].Value = profesor.nombre;

            //Add professor
            var rangeProfesor = sheet.Names[string.Format("{0}", Encripter.DecryptString("tVsvb/j+3asnUkEJtb8i7w=="))];
            // Only the top-left cell of the named range is written, so the range may span merged
            // cells in the template.
            sheet.Cells[rangeProfesor.Start.Row, rangeProfesor.Start.Column].Value = profesor.nombre;

            //Add date and place
            var rangeLugarFecha = sheet.Names[string.Format("{0}", Encripter.DecryptString("5DaKFaMHLcvcCfWAAGGl+Q=="))];
            // Set as a Formula so Excel evaluates it on opening; the text is two decrypted pieces
            // wrapped around unidad.Lugar.
            sheet.Cells[rangeLugarFecha.Start.Row, rangeLugarFecha.Start.Column].Formula = string.Format("{0}", Encripter.DecryptString("VA0+FYbJ57d/TMVsBq6EPg==")) + unidad.Lugar + string.Format("{0}", Encripter.DecryptString("lds9OqkjIJ/l6KaB71OtGA=="));
        }

        /// <summary>
        /// Add the criterio to the Notebook
        /// </summary>
        public void AddCriteriaInicial(Dictionary<string, List<Criterio>> criterios)
        {
            foreach (var keyValuePair in criterios)
            {
                var key = keyValuePair.Key;
                var value = keyValuePair.Value;
                var range = sheet.Names[key];
                // Same idea as AddCriteria with three criterion columns in the template: 5
                // criteria insert 2 columns, 2 delete one, 1 deletes two.
                if (value.Count >= 3)
                    sheet.InsertColumn(range.Start.Column - 1, value.Count - 3, range.Start.Column - 1);
                else if (value.Count == 2) sheet.DeleteColumn(range.Start.Column - 1);
                else if (value.Count == 1)
                {
                    sheet.DeleteColumn(range.Start.Column - 1);
                    sheet.DeleteColumn(range.Start.Column - 1);
                }

                // Unlike AddCriteria, the block ends on the range's start column itself: for 3
                // criteria and a start column of 10, headers go in columns 8, 9 and 10 of row 12.
                var column = range.Start.Column - value.Count + 1;
                foreach (var criterio in value)
                {
                    sheet.Column(column).Width = Util.GetTrueColumnWidth(2.71);
                    sheet.Cells[12, column].Value = criterio.Descripcion;
                    column++;
                }
            }

        }

        /// <summary>
        /// Adds data for a criterio
        /// </summary>
        public void AddDataCriteriaInicial(DataTable data)
        {
            // The Inicial template uses its own named range for the table's right edge, read here
            // and in AddDataSchoolCalificacionInicial.
            var range = sheet.Names[string.Format("{0}", Encripter.DecryptString("cnrhhp1/TB8SsXHoEUxEJg=="))];
            // Template rows 13 to 15 hold three students; extra rows are inserted at 15 and styled
            // like row 14.
            if (data.Rows.Count > 3)
                sheet.InsertRow(15, data.Rows.Count - 3, 14);
            var number = 1;
            for (var index = 0; index < data.Rows.Count; index++)
            {
                if (index % 2 == 0)
                {
                    sheet.Cells[index + 13, 1, index + 13, range.End.Column].Style.Fill.PatternType = ExcelFillStyle.Solid;
                    sheet.Cells[index + 13, 1, index + 13, range.End.Column].Style.Fill.BackgroundColor.SetColor(0, 217, 217, 217);
                }

                // Four trailing data columns are skipped here instead of three; column 1 again
                // gets the running number.
                for (var index2 = 0; index2 < data.Columns.Count - 4; index2++)
                    if (index2 == 0)
                        sheet.Cells[index + 13, index2 + 1].Value = number++;
                    else
                        sheet.Cells[index + 13, index2 + 1].Value = data.Rows[index][index2];
                // Rows are taller, 35 points, than in the default layout.
                sheet.Row(index + 13).Height = 35.0;
            }
        }

        /// <summary>
        /// Add the data of the school to the notebook
        /// </summary>
        public void AddDataSchoolCalificacionInicial(Profesor profesor, UnidadEducativa unidad, Periodo periodo, Curso curso)
        {
            var range = sheet.Names[string.Format("{0}", Encripter.DecryptString("cnrhhp1/TB8SsXHoEUxEJg=="))];
            // The label is anchored five columns from the right edge, e.g. a range ending at
            // column 20 merges the label over 15 to 18 and puts the name in 19.
            var labelColumn = range.End.Column - 5;
            sheet.Cells[2, 1].Value = string.Format("{0}", Encripter.DecryptString("jWhF27XbNeZW3i6Ltw18RbJxl+byTWHqguO0/hLiC7Q=")) + unidad.nombre + string.Format("{0}", Encripter.DecryptString("jWhF27XbNeZW3i6Ltw18RbJxl+byTWHqguO0/hLiC7Q="));
            sheet.Cells[3, 1].Value = string.Format("{0}", Encripter.DecryptString("jWhF27XbNeZW3i6Ltw18RbKHlJweOWg8dFbPDVD9lDM=")) + unidad.sie;
            sheet.Cells[4, 1].Value = string.Format("{0}", Encripter.DecryptString("jWhF27XbNeZW3i6Ltw18RbIbhqJFtbQqHoSHGQu0+Gw=")) + unidad.distrito;
            sheet.Cells[5, 1].Value = string.Format("{0}", Encripter.DecryptString("jWhF27XbNeZW3i6Ltw18RbJNp32NEAeeN8OM5hf3K2w=")) + DateTime.Now.Year;
            sheet.Cells[7, 1].Value = string.Format("{0}", Encripter.DecryptString("jWhF27XbNeZW3i6Ltw18Rdg8enVHsXg7TfWK1nta9Dw=")) + AppData.PeriodosLiteral[periodo.id];

            //Merge the cells
            sheet.Cells[1, 1, 1, range.End.Column].Merge = true;
            sheet.Cells[2, 1, 2, range.End.Column].Merge = true;
            sheet.Cells[3, 1, 3, range.End.Column].Merge = true;
            sheet.Cells[4, 1, 4, range.End.Column].Merge = true;
            sheet.Cells[5, 1, 5, range.End.Column].Merge = true;
            sheet.Cells[7, 1, 7, range.End.Column].Merge = true;

            //Set the alignements
            sheet.Cells[1, 1, 1, range.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            sheet.Cells[2, 1, 2, range.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            sheet.Cells[3, 1, 3, range.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            sheet.Cells[4, 1, 4, range.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            sheet.Cells[5, 1, 5, range.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            sheet.Cells[7, 1, 7, range.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;

            //Add nivel
            sheet.Cells[8, 3].Value = curso.nivel.descripcion;

            //Add curso
            sheet.Cells[9, 3].Value = curso.grado + string.Format("{0}", Encripter.DecryptString("oecNVRkig3ss8SEXgDdj3g==")) + curso.paralelo;

            // Only row 9 gets a label in this layout; no area row is written.
            sheet.Cells[9, labelColumn].Value = string.Format("{0}", Encripter.DecryptString("eYk8COvNvn+3i4xifqVpEQ=="));

            //Set Font
            sheet.Cells[9, labelColumn].Style.Font.Bold = true;
            sheet.Cells[9, labelColumn].Style.Font.Color.SetColor(0, 68, 114, 196);

            // Merged and right-aligned over four columns so the label ends beside the name in
            // labelColumn+4.
            sheet.Cells[9, labelColumn, 9, labelColumn + 3].Merge = true;
            sheet.Cells[9, labelColumn, 9, labelColumn + 3].Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;

            //Add professor
            sheet.Cells[9, labelColumn + 4].Value = profesor.nombre;

            //Add professor
            var rangeProfesor = sheet.Names[string.Format("{0}", Encripter.DecryptString("tVsvb/j+3asnUkEJtb8i7w=="))];
            // Writes the name again into the professor named range, as in the default layout.
            sheet.Cells[rangeProfesor.Start.Row, rangeProfesor.Start.Column].Value = profesor.nombre;

            //Add date and place
            var rangeLugarFecha = sheet.Names[string.Format("{0}", Encripter.DecryptString("5DaKFaMHLcvcCfWAAGGl+Q=="))];
            // Built the same way as in AddDataSchoolCalificacion: a formula made of two decrypted
            // pieces around unidad.Lugar.
            sheet.Cells[rangeLugarFecha.Start.Row, rangeLugarFecha.Start.Column].Formula = string.Format("{0}", Encripter.DecryptString("VA0+FYbJ57d/TMVsBq6EPg==")) + unidad.Lugar + string.Format("{0}", Encripter.DecryptString("lds9OqkjIJ/l6KaB71OtGA=="));
        }

        /// <summary>
        /// Puts the logo at the top left of the last sheet added.
        /// </summary>
        public void AddLogoCalificacion(MemoryStream ms)
        {
            // The stream must hold image data that System.Drawing can read; its position is not
            // reset here.
            var image = System.Drawing.Image.FromStream(ms);
            var picture = sheet.Drawings.AddPicture("logo", image);
            // Disposed right after AddPicture, which has already taken the image, so the picture
            // stays in the sheet.
            image.Dispose();
            // Scaled to 60 by 60 and anchored at the first cell with no offset, over the merged
            // title rows.
            picture.SetSize(60, 60);
            picture.SetPosition(0, 0, 0, 0);
        }

        /// <summary>
        /// Puts the logo at the top left of the last sheet added.
        /// </summary>
        public void AddLogoCalificacionInicial(MemoryStream ms)
        {
            // Same steps as AddLogoCalificacion, on whichever sheet is current.
            var image = System.Drawing.Image.FromStream(ms);
            var picture = sheet.Drawings.AddPicture("logo", image);
            image.Dispose();
            picture.SetSize(60, 60);
            picture.SetPosition(0, 0, 0, 0);
        }

        /// <summary>
        /// Opens the file
        /// </summary>
        public void OpenFile()
        {
            // Starts the file with the program associated with its extension; it only shows saved
            // content, so call it after Save.
            Process.Start(file.FullName);
        }

        /// <summary>
        /// Saves the file
        /// </summary>
        public void Save()
        {
            //Delete the copied sheet
            package.Workbook.Worksheets.Delete(string.Format("{0}", Encripter.DecryptString("qktSKXltS8F0co9J1bAsBg==")));
            //Select the first sheet
            package.Workbook.Worksheets.First().Select();
            package.Save();
        }
    }
}
