/*
 * Builds a school grade book as an Excel workbook with EPPlus. The constructor opens a package
 * that pairs a template workbook with a new file in the temp folder, and it keeps the two template
 * sheets. AddCourse copies those templates into per-course attendance and grades sheets and stores
 * them in wsAttendance and wsCalification. Every other Add method writes into whichever sheets the
 * latest AddCourse left there, using fixed rows plus named ranges defined in the template. Call
 * AddCourse first and the attendance methods only while ExistAttendance is true; Save then deletes
 * the templates and writes the file, and OpenFile comes after Save.
 */
using JALVIVIK.Infrastructure;
using JALVIVIK.Models.DataModels;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace JALVIVIK.Models
{
    public class NoteBookPrimariaExcel
    {
        /// <summary>
        /// Workbook read as the template; it is never written.
        /// </summary>
        private readonly FileInfo excelModelFile;
        /// <summary>
        /// Output path in the temp folder; this is the file that Save writes and OpenFile launches.
        /// </summary>
        private readonly FileInfo excelFile;
        private readonly ExcelPackage package;

        /// <summary>
        /// Source sheet copied for every new attendance sheet; Save deletes it from the output.
        /// </summary>
        private readonly ExcelWorksheet sheetTemplateAttendance;
        /// <summary>
        /// Source sheet copied for every new grades sheet; Save deletes it from the output.
        /// </summary>
        private readonly ExcelWorksheet sheetTemplateCalification;

        /// <summary>
        /// Attendance sheet of the latest course, or null when that course shares an existing
        /// sheet; null as well before the first AddCourse.
        /// </summary>
        private ExcelWorksheet wsAttendance;
        /// <summary>
        /// Grades sheet of the latest course, set on every AddCourse.
        /// </summary>
        private ExcelWorksheet wsCalification;

        public NoteBookPrimariaExcel()
        {
            excelModelFile = new FileInfo(Paths.AppDataPath + "NoteBook7.xlsx");
            var dirTemp = Path.GetTempPath();
            var date = DateTime.Now;
            // The time uses hyphens because colons are not valid in Windows file names; two
            // instances created within the same second would get the same path.
            excelFile = new FileInfo(Path.Combine(dirTemp, $"CuadernoNotas_{date.ToString("yyyy-MM-dd HH-mm-ss")}.xlsx"));
            package = new ExcelPackage(excelFile, excelModelFile);

            sheetTemplateAttendance = package.Workbook.Worksheets["TP_ASISTENCIA"];
            sheetTemplateCalification = package.Workbook.Worksheets["TP_CALIFICACIONES"];
        }

        /// <summary>
        /// False before any AddCourse, and after AddCourse for a non-technical course whose shared
        /// attendance sheet already exists; callers check this before any attendance method, since
        /// those dereference wsAttendance.
        /// </summary>
        public bool ExistAttendance()
        {
            return wsAttendance != null;
        }

        public void AddCourse(CursoMateria cm)
        {
            // Each call moves wsAttendance and wsCalification to the new course's sheets. The Add*
            // methods that follow always write to the most recent course.
            var name = string.Empty;

            // Technical-area courses get their own attendance sheet, prefixed with the subject
            // abbreviation, even when the grade and parallel match another course.
            if(cm.AreaTecnica)
            {
                // With abbreviation X, Grados2 entry G and parallel P, the name is X_GP_ASIST.
                name = cm.materia.abreviatura + "_" + AppData.Grados2[cm.curso.grado] + cm.curso.paralelo + "_ASIST";
                wsAttendance = package.Workbook.Worksheets.Add(name, sheetTemplateAttendance);
            }
            else
            {
                // Other courses with the same grade and parallel share one attendance sheet. When
                // that sheet already exists, wsAttendance becomes null and ExistAttendance returns
                // false, so the attendance methods must be skipped for this course.
                name = AppData.Grados2[cm.curso.grado] + cm.curso.paralelo + "_ASIST";
                // The match is an exact, case-sensitive comparison of the name built just above.
                if (package.Workbook.Worksheets.Any(a => a.Name == name))
                    wsAttendance = null;
                else
                    wsAttendance = package.Workbook.Worksheets.Add(name, sheetTemplateAttendance);
            }

            // A grades sheet is created for every course, named X_GP_UNID from the same parts.
            name = cm.materia.abreviatura + "_" + AppData.Grados2[cm.curso.grado] + cm.curso.paralelo + "_UNID";
            wsCalification = package.Workbook.Worksheets.Add(name, sheetTemplateCalification);
        }

        /// <summary>
        /// Each key names a range on the grades sheet, and its criteria fill the columns directly
        /// to the left of that range. The template leaves two placeholder columns there, so the
        /// code adds or removes columns until exactly Count columns remain.
        /// </summary>
        public void AddCriteria(Dictionary<string, List<Criterio>> criterios)
        {
            ExcelNamedRange name;
            int startCol;

            foreach (var criterio in criterios)
            {
                name = wsCalification.Names[criterio.Key];

                if(criterio.Value.Count >= 2)
                {
                    // Inserts Count−2 columns before the last placeholder column, copying its
                    // style. Example: range at column 10 with 5 criteria inserts 3 columns at
                    // column 9.
                    wsCalification.InsertColumn(name.Start.Column - 1, criterio.Value.Count - 2, name.Start.Column - 1);
                }
                else if(criterio.Value.Count == 1)
                {
                    // A single criterion drops one of the two placeholders. With zero criteria
                    // neither branch runs, and both placeholders stay empty.
                    wsCalification.DeleteColumn(name.Start.Column - 1);
                }

                // Reads the start column again after the insert or delete, relying on the range
                // having moved with it. Example: the range moved from 10 to 13, so 13−5 = 8 and
                // the criteria fill columns 8 to 12.
                startCol = name.Start.Column - criterio.Value.Count;

                foreach (var cr in criterio.Value)
                {
                    wsCalification.Column(startCol).Width = Util.GetTrueColumnWidth(2.71);
                    // Row 11 holds the header text of each criterion column.
                    wsCalification.Cells[11, startCol].Value = cr.Descripcion;
                    startCol++;
                }
            }
        }

        public void AddExtra()
        {
            // Adds one description column just before the _descriptor range.
            var name = wsCalification.Names["_descriptor"];

            // The new column takes the style of the column on its left.
            wsCalification.InsertColumn(name.Start.Column, 1, name.Start.Column - 1);

            // Once the range has shifted right by one, this is the inserted column. Example: range
            // at 20 moves to 21, so the label goes into column 20.
            var startCol = name.Start.Column - 1;

            wsCalification.Column(startCol).Width = Util.GetTrueColumnWidth(2.71);
            wsCalification.Cells[11, startCol].Value = "DESCRIPCIÓN";
        }

        /// <summary>
        /// Lists one line per table row, starting at sheet row 12 of the grades sheet; only column
        /// index 1 of each row is read.
        /// </summary>
        public void AddDataCriterio(DataTable data)
        {
            var name = wsCalification.Names["_descriptor"];

            // The template has three student rows (12–14). Example: 10 rows inserts 7 rows at 14
            // styled like row 13, so the data spans rows 12–21.
            if (data.Rows.Count > 3)
                wsCalification.InsertRow(14, data.Rows.Count - 3, 13);

            int n = 1;

            for (int row = 0; row < data.Rows.Count; row++)
            {
                // Even indexes (sheet rows 12, 14, …) get a solid grey fill out to the end column
                // of _descriptor, which gives alternating bands.
                if (row % 2 == 0)
                {
                    wsCalification.Cells[row + 12, 1, row + 12, name.End.Column].Style.Fill.PatternType = ExcelFillStyle.Solid;
                    wsCalification.Cells[row + 12, 1, row + 12, name.End.Column].Style.Fill.BackgroundColor.SetColor(0, 217, 217, 217);
                }

                // Column 1 holds a running number starting at 1.
                wsCalification.Cells[row + 12, 1].Value = n++;
                wsCalification.Cells[row + 12, 2].Value = data.Rows[row][1];

                wsCalification.Row(row + 12).Height = 14;
            }
        }

        /// <summary>
        /// Fills the header of the grades sheet, sized to the width the sheet has when this runs,
        /// so it comes after AddCriteria and AddExtra.
        /// </summary>
        public void AddDataSchoolCalificacion(Profesor profesor, UnidadEducativa unidad, Periodo periodo, CursoMateria cm)
        {
            var name = wsCalification.Names["_descriptor"];

            // Integer division. Example: end column 25 gives 12, so the labels span 12–15 and the
            // values sit in column 16.
            int centerCell = name.End.Column / 2;

            wsCalification.Cells[2, 1].Value = $"\"{unidad.nombre}\"";
            wsCalification.Cells[3, 1].Value = $"CODIGO SIE: {unidad.sie}";
            wsCalification.Cells[4, 1].Value = $"DISTRITO: {unidad.distrito}";
            // The year comes from the system clock, not from periodo.
            wsCalification.Cells[5, 1].Value = $"GESTIÓN: {DateTime.Now.Year}";
            // PeriodosLiteral is indexed by periodo.id, so the id must be a valid key.
            wsCalification.Cells[7, 1].Value = $"UNIDAD EDUCATIVA {AppData.PeriodosLiteral[periodo.id]}";

            // Rows 1–5 and 7 are merged across the full used width and centred; row 1 gets no
            // value here.
            wsCalification.Cells[1, 1, 1, name.End.Column].Merge = true;
            wsCalification.Cells[2, 1, 2, name.End.Column].Merge = true;
            wsCalification.Cells[3, 1, 3, name.End.Column].Merge = true;
            wsCalification.Cells[4, 1, 4, name.End.Column].Merge = true;
            wsCalification.Cells[5, 1, 5, name.End.Column].Merge = true;
            wsCalification.Cells[7, 1, 7, name.End.Column].Merge = true;

            wsCalification.Cells[1, 1, 1, name.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            wsCalification.Cells[2, 1, 2, name.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            wsCalification.Cells[3, 1, 3, name.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            wsCalification.Cells[4, 1, 4, name.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            wsCalification.Cells[5, 1, 5, name.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            wsCalification.Cells[7, 1, 7, name.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;

            wsCalification.Cells[8, 3].Value = cm.curso.nivel.descripcion;
            wsCalification.Cells[9, 3].Value = cm.curso.grado + "_" + cm.curso.paralelo;

            wsCalification.Cells[8, centerCell].Value = "MATERIA";
            wsCalification.Cells[9, centerCell].Value = "DOCENTE";

            wsCalification.Cells[8, centerCell].Style.Font.Bold = true;
            wsCalification.Cells[9, centerCell].Style.Font.Bold = true;

            wsCalification.Cells[8, centerCell].Style.Font.Color.SetColor(0, 68, 114, 196);
            wsCalification.Cells[9, centerCell].Style.Font.Color.SetColor(0, 68, 114, 196);

            wsCalification.Cells[8, centerCell, 8, centerCell + 3].Merge = true;
            wsCalification.Cells[9, centerCell, 9, centerCell + 3].Merge = true;

            wsCalification.Cells[8, centerCell, 8, centerCell + 3].Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;
            wsCalification.Cells[9, centerCell, 9, centerCell + 3].Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;

            wsCalification.Cells[8, centerCell + 4].Value = cm.materia.area;
            wsCalification.Cells[9, centerCell + 4].Value = profesor.nombre;

            // Only the top-left cell of _docente1 and _periodo1 is written.
            var rangeProfesor = wsCalification.Names["_docente1"];
            wsCalification.Cells[rangeProfesor.Start.Row, rangeProfesor.Start.Column].Value = profesor.nombre;
            var rangeLugar = wsCalification.Names["_periodo1"];
            wsCalification.Cells[rangeLugar.Start.Row, rangeLugar.Start.Column].Value = $"CIUDAD DE {unidad.Lugar}, ";
        }

        /// <summary>
        /// Each date gets one column starting at column 3, with its month in row 11 and its day in
        /// row 12. An empty list leaves the sheet unchanged.
        /// </summary>
        public void AddAttendance(List<FechaAsistencia> fechas)
        {
            if(fechas.Count > 0)
            {
                int startCol = 3;
                // The template has three date columns (3–5). Example: 7 dates inserts 4 columns at
                // 4, so the dates fill columns 3–9; with fewer than 3 dates the unused columns
                // stay blank.
                if (fechas.Count > 3)
                    wsAttendance.InsertColumn(4, fechas.Count - 3, 4);

                foreach (var fecha in fechas)
                {
                    wsAttendance.Column(startCol).Width = Util.GetTrueColumnWidth(1);
                    wsAttendance.Cells[11, startCol].Value = fecha.Mes;
                    wsAttendance.Cells[12, startCol].Value = fecha.Dia;
                    startCol++;
                }

                // GroupBy keeps the order in which months first appear and counts each month's
                // dates. The merged month headers line up only when each month's dates are
                // adjacent in the list.
                var diasPorMes = fechas.GroupBy(m => m.Mes).Select(m => m.Count()).ToArray();
                startCol = 2;
                foreach (int col in diasPorMes)
                {
                    // Merges each month's run in row 11. Example: counts [3,4] merge 3–5 and then
                    // 6–9.
                    wsAttendance.Cells[11, startCol + 1, 11, col + startCol].Merge = true;
                    wsAttendance.Cells[11, startCol + 1, 11, col + startCol].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    startCol = col + startCol;
                }
            }
        }

        /// <summary>
        /// Same as AddDataCriterio, but on the attendance sheet, starting at row 13 and shaded out
        /// to the end of _totales.
        /// </summary>
        public void AddDataAttendance(DataTable data)
        {
            var name = wsAttendance.Names["_totales"];

            // The template has student rows 13–15, so extra rows are inserted at 15 with the style
            // of row 14.
            if (data.Rows.Count > 3)
                wsAttendance.InsertRow(15, data.Rows.Count - 3, 14);

            int n = 1;

            for (int row = 0; row < data.Rows.Count; row++)
            {
                if (row % 2 == 0)
                {
                    wsAttendance.Cells[row + 13, 1, row + 13, name.End.Column].Style.Fill.PatternType = ExcelFillStyle.Solid;
                    wsAttendance.Cells[row + 13, 1, row + 13, name.End.Column].Style.Fill.BackgroundColor.SetColor(0, 217, 217, 217);
                }

                wsAttendance.Cells[row + 13, 1].Value = n++;
                wsAttendance.Cells[row + 13, 2].Value = data.Rows[row][1];

                wsAttendance.Row(row + 13).Height = 14;
            }
        }

        /// <summary>
        /// Writes a 3×5 block at the top-left of _asistencia: sums, then averages, then
        /// percentages. Each row is in the order Asistencia, Falta, Licencia, Atraso,
        /// DiasTrabajado.
        /// </summary>
        public void AddTableAttendance(CuadroAsistencia cuadroAsistencia)
        {
            var name = wsAttendance.Names["_asistencia"];

            int startCol = name.Start.Column;
            int startRow = name.Start.Row;

            wsAttendance.Cells[startRow, startCol++].Value = cuadroAsistencia.SumAsistencia;
            wsAttendance.Cells[startRow, startCol++].Value = cuadroAsistencia.SumFalta;
            wsAttendance.Cells[startRow, startCol++].Value = cuadroAsistencia.SumLicencia;
            wsAttendance.Cells[startRow, startCol++].Value = cuadroAsistencia.SumAtraso;
            wsAttendance.Cells[startRow, startCol++].Value = cuadroAsistencia.SumDiasTrabajado;

            startCol = name.Start.Column;
            startRow++;

            wsAttendance.Cells[startRow, startCol++].Value = cuadroAsistencia.PromAsistencia;
            wsAttendance.Cells[startRow, startCol++].Value = cuadroAsistencia.PromFalta;
            wsAttendance.Cells[startRow, startCol++].Value = cuadroAsistencia.PromLicencia;
            wsAttendance.Cells[startRow, startCol++].Value = cuadroAsistencia.PromAtraso;
            wsAttendance.Cells[startRow, startCol++].Value = cuadroAsistencia.PromDiasTrabajado;

            startCol = name.Start.Column;
            startRow++;

            wsAttendance.Cells[startRow, startCol++].Value = cuadroAsistencia.PercentageAsistencia;
            wsAttendance.Cells[startRow, startCol++].Value = cuadroAsistencia.PercentageFalta;
            wsAttendance.Cells[startRow, startCol++].Value = cuadroAsistencia.PercentageLicencia;
            wsAttendance.Cells[startRow, startCol++].Value = cuadroAsistencia.PercentageAtraso;
            wsAttendance.Cells[startRow, startCol++].Value = cuadroAsistencia.PercentageDiasTrabajado;
        }

        /// <summary>
        /// Same header as AddDataSchoolCalificacion, sized from _totales, with the labels merged
        /// over seven columns and the values in column centerCell+7.
        /// </summary>
        public void AddDataSchoolAttendance(Profesor profesor, UnidadEducativa unidad, Periodo periodo, CursoMateria cm)
        {
            var name = wsAttendance.Names["_totales"];

            int centerCell = name.End.Column / 2;

            wsAttendance.Cells[2, 1].Value = $"\"{unidad.nombre}\"";
            wsAttendance.Cells[3, 1].Value = $"CODIGO SIE: {unidad.sie}";
            wsAttendance.Cells[4, 1].Value = $"DISTRITO: {unidad.distrito}";
            wsAttendance.Cells[5, 1].Value = $"GESTIÓN: {DateTime.Now.Year}";
            wsAttendance.Cells[7, 1].Value = $"UNIDAD EDUCATIVA {AppData.PeriodosLiteral[periodo.id]}";

            wsAttendance.Cells[1, 1, 1, name.End.Column].Merge = true;
            wsAttendance.Cells[2, 1, 2, name.End.Column].Merge = true;
            wsAttendance.Cells[3, 1, 3, name.End.Column].Merge = true;
            wsAttendance.Cells[4, 1, 4, name.End.Column].Merge = true;
            wsAttendance.Cells[5, 1, 5, name.End.Column].Merge = true;
            wsAttendance.Cells[7, 1, 7, name.End.Column].Merge = true;

            wsAttendance.Cells[1, 1, 1, name.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            wsAttendance.Cells[2, 1, 2, name.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            wsAttendance.Cells[3, 1, 3, name.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            wsAttendance.Cells[4, 1, 4, name.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            wsAttendance.Cells[5, 1, 5, name.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            wsAttendance.Cells[7, 1, 7, name.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;

            wsAttendance.Cells[8, 3].Value = cm.curso.nivel.descripcion;
            wsAttendance.Cells[9, 3].Value = cm.curso.grado + "_" + cm.curso.paralelo;

            // A shared non-technical sheet shows "NÓMINA DE" followed by the teacher in row 8 and
            // leaves row 9 blank.
            if (cm.AreaTecnica)
            {
                wsAttendance.Cells[8, centerCell].Value = "MATERIA";
                wsAttendance.Cells[9, centerCell].Value = "DOCENTE";
            }
            else
            {
                wsAttendance.Cells[8, centerCell].Value = "NÓMINA DE";
                wsAttendance.Cells[9, centerCell].Value = string.Empty;
            }

            wsAttendance.Cells[8, centerCell].Style.Font.Bold = true;
            wsAttendance.Cells[9, centerCell].Style.Font.Bold = true;

            wsAttendance.Cells[8, centerCell].Style.Font.Color.SetColor(0, 68, 114, 196);
            wsAttendance.Cells[9, centerCell].Style.Font.Color.SetColor(0, 68, 114, 196);

            wsAttendance.Cells[8, centerCell, 8, centerCell + 6].Merge = true;
            wsAttendance.Cells[9, centerCell, 9, centerCell + 6].Merge = true;

            wsAttendance.Cells[8, centerCell, 8, centerCell + 6].Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;
            wsAttendance.Cells[9, centerCell, 9, centerCell + 6].Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;

            if (cm.AreaTecnica)
            {
                wsAttendance.Cells[8, centerCell + 7].Value = cm.materia.area;
                wsAttendance.Cells[9, centerCell + 7].Value = profesor.nombre;
            }
            else
            {
                wsAttendance.Cells[8, centerCell + 7].Value = profesor.nombre;
                wsAttendance.Cells[9, centerCell + 7].Value = string.Empty;
            }

            var rangeProfesor = wsAttendance.Names["_docente1"];
            wsAttendance.Cells[rangeProfesor.Start.Row, rangeProfesor.Start.Column].Value = profesor.nombre;
            var rangeLugar = wsAttendance.Names["_periodo1"];
            wsAttendance.Cells[rangeLugar.Start.Row, rangeLugar.Start.Column].Value = $"CIUDAD DE {unidad.Lugar}, ";
        }

        /// <summary>
        /// Puts the logo at the top left of the course's grades sheet.
        /// </summary>
        public void AddLogoCalificacion(MemoryStream ms)
        {
            var image = System.Drawing.Image.FromStream(ms);
            var picture = wsCalification.Drawings.AddPicture("logo", image);
            image.Dispose();
            // SetSize takes pixels, so the logo is 60×60 whatever the source image size.
            picture.SetSize(60, 60);
            picture.SetPosition(0, 0, 0, 0);
        }

        /// <summary>
        /// Puts the logo at the top left of the course's attendance sheet.
        /// </summary>
        public void AddLogoAsistencia(MemoryStream ms)
        {
            var image = System.Drawing.Image.FromStream(ms);
            var picture = wsAttendance.Drawings.AddPicture("logo", image);
            image.Dispose();
            picture.SetSize(60, 60);
            picture.SetPosition(0, 0, 0, 0);
        }

        /// <summary>
        /// The path is handed to Process.Start, which opens it with the program associated with
        /// .xlsx; the file exists only after Save.
        /// </summary>
        public void OpenFile()
        {
            Process.Start(excelFile.FullName);
        }

        /// <summary>
        /// Must be the last step, because AddCourse copies from the template sheets this removes.
        /// Selecting the first remaining sheet makes the workbook open on a course sheet. If no
        /// sheet is left after the deletions, First throws.
        /// </summary>
        public void Save()
        {
            package.Workbook.Worksheets.Delete("TP_ASISTENCIA");
            package.Workbook.Worksheets.Delete("TP_CALIFICACIONES");
            package.Workbook.Worksheets.First().Select();
            package.Save();
        }
    }
}
