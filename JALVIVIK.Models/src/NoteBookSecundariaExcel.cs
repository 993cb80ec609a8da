/*
 * Builds a secondary-school grade book as an XLSX file from a template workbook with two template
 * sheets, one for attendance and one for grades. The constructor opens the template as a new
 * package bound to a timestamped file in the temp folder. Each AddCourse call copies both template
 * sheets and makes the copies "current". Every other filling method writes only into those current
 * sheets, so for each course AddCourse must run first. Cells are found through named ranges in the
 * template plus fixed rows: row 11 holds headers, and student rows start at 12 for grades and 13
 * for attendance. Save drops the template sheets and writes the file, and only after that does
 * OpenFile have a file to open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using JALVIVIK.Infrastructure;
using JALVIVIK.Models.DataModels;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace JALVIVIK.Models
{
    /**
     * Clase para generar el Cuaderno en formato Excel (XLSX)
     */
    public class NoteBookSecundariaExcel
    {
        /// <summary>
        /// Template workbook under the application data folder; it is read only when the package is
        /// created.
        /// </summary>
        private readonly FileInfo templatePath;
        /// <summary>
        /// Output file in the temp folder; nothing is written there until Save.
        /// </summary>
        private readonly FileInfo destinationPath;
        private readonly ExcelPackage xlFile;
        /// <summary>
        /// Attendance sheet of the most recent AddCourse call; each new course replaces it.
        /// </summary>
        private ExcelWorksheet xlWorkSheetAsistencia;
        /// <summary>
        /// Attendance template sheet that each course copies; Save deletes it from the output.
        /// </summary>
        private readonly ExcelWorksheet xlWorkSheetAsistenciaTemplate;
        /// <summary>
        /// Grades sheet of the most recent AddCourse call; each new course replaces it.
        /// </summary>
        private ExcelWorksheet xlWorkSheetCalificacion;
        private readonly ExcelWorksheet xlWorkSheetCalificacionTemplate;

        public NoteBookSecundariaExcel()
        {
            templatePath = new FileInfo(Paths.AppDataPath + @"\Templates\plantilla_secundaria.xlsx");
            string destPath = Path.GetTempPath();
            DateTime current = DateTime.Now;
            // The file name takes a seconds-resolution timestamp, so two instances created within
            // the same second get the same path.
            destinationPath = new FileInfo(
                Path.Combine(destPath, 
                string.Format(NameHelper.NOTEBOOK_SECUNDARIA_NAME_CURRENT, current.ToString("ddMMyyyy_HHmmss"))));
            // EPPlus builds the package from the template's content but targets destinationPath,
            // so Save never changes the template file.
            xlFile = new ExcelPackage(destinationPath, templatePath);
            xlWorkSheetAsistenciaTemplate = xlFile.Workbook.Worksheets[NameHelper.ATTENDANCE_TEMPLATE];
            xlWorkSheetCalificacionTemplate = xlFile.Workbook.Worksheets[NameHelper.SCHOOL_CALIFICATION_TEMPLATE];
        }

        /**
         * Crea las hojas para el libro de calificaciones de acuerdo a las asignastadas 
         * para el profesor
         */
        public void AddCourse(CursoMateria cm)
        {
            // Both sheet names share the prefix "subject-abbreviation-grade-parallel(" and differ
            // only in the suffix. EPPlus rejects a sheet name already in the workbook, so the same
            // subject, grade and parallel cannot be added twice.
            string courseName = cm.materia.abreviatura + "-" + AppData.Grados2[cm.curso.grado] + cm.curso.paralelo + "(" + NameHelper.ATTENDANCE;
            // The copy carries the template's sheet-level names, which every later lookup on this
            // sheet's Names collection depends on.
            xlWorkSheetAsistencia = xlFile.Workbook.Worksheets.Add(courseName, xlWorkSheetAsistenciaTemplate);

            courseName = cm.materia.abreviatura + "-" + AppData.Grados2[cm.curso.grado] + cm.curso.paralelo + "(" + NameHelper.SCHOOL_CALIFICATION;
            xlWorkSheetCalificacion = xlFile.Workbook.Worksheets.Add(courseName, xlWorkSheetCalificacionTemplate);
        }

        /**
         * Agrega las columnas de los criterios a la hoja de calificaciones. 
         */
        public void AddCriteria(Dictionary<string, List<Criterio>> criterios)
        {
            // For each group key, the named cell marks the column just right of that group's
            // criteria block. The arithmetic assumes the template has two criterion columns just
            // left of it.
            ExcelNamedRange range;
            int index;
            foreach (KeyValuePair<string, List<Criterio>> item in criterios)
            {
                range = xlWorkSheetCalificacion.Names[item.Key];
                if (item.Value.Count >= 2)
                {
                    // Adds the columns beyond the template's two, copying the style of the last
                    // slot. Example: the name at column 7 with slots 5 and 6 and four criteria
                    // inserts two columns at 6, so the name moves to 9.
                    xlWorkSheetCalificacion.InsertColumn(range.Start.Column - 1, item.Value.Count - 2, range.Start.Column - 1);
                }
                else if (item.Value.Count == 1)
                {
                    // With a single criterion, one of the two slots is removed and the name shifts
                    // left by one. With zero criteria nothing changes and the loop below writes
                    // nothing, leaving both slots empty.
                    xlWorkSheetCalificacion.DeleteColumn(range.Start.Column - 1);
                }
                // Reads the named range again after the shift, so the first criterion lands on the
                // first slot. With the name at 9 and four criteria, index is 5 and the headers
                // fill columns 5 to 8. With one criterion, the name moves to 6, index is 5, and
                // column 5 is filled.
                index = range.Start.Column - item.Value.Count;
                foreach (Criterio criterio in item.Value)
                {
                    xlWorkSheetCalificacion.Column(index).Width = Util.GetTrueColumnWidth(2.71);
                    // Row 11 is the header row where each criterion description goes.
                    xlWorkSheetCalificacion.Cells[11, index].Value = criterio.Descripcion;
                    index++;
                }
            }
        }

        public void AddExtra()
        {
            // The period-average column is found by name, so criterion columns inserted earlier do
            // not break this lookup.
            ExcelNamedRange range = xlWorkSheetCalificacion.Names[NameHelper.CALIFICATION_AVERAGE];
            // Inserts one column at the average's own position, styled like the column before it,
            // which pushes the average one column right. Example: average at 15 gives a new column
            // at 15 and moves the average to 16.
            xlWorkSheetCalificacion.InsertColumn(range.Start.Column, 1, range.Start.Column - 1);
            // After the shift, start minus one is the newly inserted column (15 in the example).
            int index = range.Start.Column - 1;
            xlWorkSheetCalificacion.Column(index).Width = Util.GetTrueColumnWidth(2.71);
            xlWorkSheetCalificacion.Cells[11, index].Value = NameHelper.PERIOD_AVERAGE;
        }

        /**
         * Agrega la lista de los alumnos para la hoja de calificaciones. 
         */
        public void AddDataCriterio(DataTable data)
        {
            // The row shading below spans to the end of the average range as it stands now, so
            // call this after AddCriteria and AddExtra to shade the inserted columns too.
            ExcelNamedRange range = xlWorkSheetCalificacion.Names[NameHelper.CALIFICATION_AVERAGE];
            // The template has three student rows, 12 to 14. New rows are inserted at 14, styled
            // like row 13, so the block ends up data.Rows.Count rows long when there are more
            // than three students.
            if (data.Rows.Count > 3)
                xlWorkSheetCalificacion.InsertRow(14, data.Rows.Count - 3, 13);
            int count = 1;
            for (int i = 0; i < data.Rows.Count; i++)
            {
                // Shades the 1st, 3rd, 5th and following students' rows with a light grey fill.
                if (i % 2 == 0)
                {
                    xlWorkSheetCalificacion.Cells[i + 12, 1, i + 12, range.End.Column].Style.Fill.PatternType = ExcelFillStyle.Solid;
                    xlWorkSheetCalificacion.Cells[i + 12, 1, i + 12, range.End.Column].Style.Fill.BackgroundColor.SetColor(0, 0xd9, 0xd9, 0xd9);
                }
                // Column 1 gets a running number from 1; column 2 gets the table's second column
                // (index 1), so the DataTable must have at least two columns.
                xlWorkSheetCalificacion.Cells[i + 12, 1].Value = count++;
                xlWorkSheetCalificacion.Cells[i + 12, 2].Value = data.Rows[i][1];
                xlWorkSheetCalificacion.Row(i + 12).Height = 14;
            }
        }

        public void AddDataSchoolCalificacion(Profesor profesor, UnidadEducativa unidad, Periodo periodo, CursoMateria cm)
        {
            ExcelNamedRange range = xlWorkSheetCalificacion.Names[NameHelper.CALIFICATION_AVERAGE];
            // Integer half of the last used column anchors the subject and teacher labels.
            // Example: end column 17 gives 8, so labels sit in 8 to 11 and values go in 12.
            int middleRange = range.End.Column / 2;
            xlWorkSheetCalificacion.Cells[2, 1].Value = NameHelper.NOTEBOOK_SCHOOL_NAME + unidad.nombre +
                                           NameHelper.NOTEBOOK_SCHOOL_NAME;
            xlWorkSheetCalificacion.Cells[3, 1].Value = NameHelper.SIE + unidad.sie;
            xlWorkSheetCalificacion.Cells[4, 1].Value = NameHelper.DISTRICT + unidad.distrito;
            // The year printed is the machine's current year, not one taken from the period.
            xlWorkSheetCalificacion.Cells[5, 1].Value = NameHelper.YEAR + DateTime.Now.Year;

            // The period text comes from AppData.PeriodosLiteral indexed by the period id, so the
            // id must be a valid key there.
            xlWorkSheetCalificacion.Cells[7, 1].Value = NameHelper.TERM + AppData.PeriodosLiteral[periodo.id];

            // Rows 1 to 5 and 7 are merged across the full current width. Adding columns after
            // this call would leave these merges narrower than the sheet.
            xlWorkSheetCalificacion.Cells[1, 1, 1, range.End.Column].Merge = true;
            xlWorkSheetCalificacion.Cells[2, 1, 2, range.End.Column].Merge = true;
            xlWorkSheetCalificacion.Cells[3, 1, 3, range.End.Column].Merge = true;
            xlWorkSheetCalificacion.Cells[4, 1, 4, range.End.Column].Merge = true;
            xlWorkSheetCalificacion.Cells[5, 1, 5, range.End.Column].Merge = true;
            xlWorkSheetCalificacion.Cells[7, 1, 7, range.End.Column].Merge = true;

            xlWorkSheetCalificacion.Cells[1, 1, 1, range.End.Column].Style.HorizontalAlignment =
                ExcelHorizontalAlignment.Center;
            xlWorkSheetCalificacion.Cells[2, 1, 2, range.End.Column].Style.HorizontalAlignment =
                ExcelHorizontalAlignment.Center;
            xlWorkSheetCalificacion.Cells[3, 1, 3, range.End.Column].Style.HorizontalAlignment =
                ExcelHorizontalAlignment.Center;
            xlWorkSheetCalificacion.Cells[4, 1, 4, range.End.Column].Style.HorizontalAlignment =
                ExcelHorizontalAlignment.Center;
            xlWorkSheetCalificacion.Cells[5, 1, 5, range.End.Column].Style.HorizontalAlignment =
                ExcelHorizontalAlignment.Center;
            xlWorkSheetCalificacion.Cells[7, 1, 7, range.End.Column].Style.HorizontalAlignment =
                ExcelHorizontalAlignment.Center;

            xlWorkSheetCalificacion.Cells[8, 3].Value = cm.curso.nivel.descripcion;
            xlWorkSheetCalificacion.Cells[9, 3].Value = cm.curso.grado + "-" + cm.curso.paralelo;
            
            xlWorkSheetCalificacion.Cells[8, middleRange].Value = NameHelper.SUBJECT;
            xlWorkSheetCalificacion.Cells[9, middleRange].Value = NameHelper.TEACHER;
            xlWorkSheetCalificacion.Cells[8, middleRange].Style.Font.Bold = true;
            xlWorkSheetCalificacion.Cells[9, middleRange].Style.Font.Bold = true;
            xlWorkSheetCalificacion.Cells[8, middleRange].Style.Font.Color.SetColor(0, 68, 114, 196);
            xlWorkSheetCalificacion.Cells[9, middleRange].Style.Font.Color.SetColor(0, 68, 114, 196);
            // Each label is merged across four columns and right-aligned so it sits flush against
            // its value in the fifth column.
            xlWorkSheetCalificacion.Cells[8, middleRange, 8, middleRange + 3].Merge = true;
            xlWorkSheetCalificacion.Cells[9, middleRange, 9, middleRange + 3].Merge = true;
            xlWorkSheetCalificacion.Cells[8, middleRange, 8, middleRange + 3].Style.HorizontalAlignment =
                ExcelHorizontalAlignment.Right;
            xlWorkSheetCalificacion.Cells[9, middleRange, 9, middleRange + 3].Style.HorizontalAlignment =
                ExcelHorizontalAlignment.Right;
            xlWorkSheetCalificacion.Cells[8, middleRange + 4].Value = cm.materia.area;
            xlWorkSheetCalificacion.Cells[9, middleRange + 4].Value = profesor.nombre;

            // The teacher's name also goes into the signature cell marked by a named range,
            // wherever column and row inserts have moved it.
            ExcelNamedRange teacherName = xlWorkSheetCalificacion.Names[NameHelper.CALIFICATION_TEACHER_NAME];
            xlWorkSheetCalificacion.Cells[teacherName.Start.Row, teacherName.Start.Column].Value = profesor.nombre;

            ExcelNamedRange location = xlWorkSheetCalificacion.Names[NameHelper.CALIFICATION_LOCATION];
            xlWorkSheetCalificacion.Cells[location.Start.Row, location.Start.Column].Value = NameHelper.LOCATION_START +
                                                                                unidad.Lugar + NameHelper.LOCATION_END;
        }

        public void AddAttendance(List<FechaAsistencia> fechas)
        {
            // An empty list leaves the template's date columns untouched and writes no headers.
            if (fechas.Count > 0)
            {
                int index = 3;
                // The template has three date columns starting at column 3. Extra ones are
                // inserted at 4, styled like column 4, when there are more than three dates.
                if (fechas.Count > 3)
                    xlWorkSheetAsistencia.InsertColumn(4, fechas.Count - 3, 4);
                // Row 11 gets each date's month and row 12 its day, one column per date from
                // column 3.
                foreach (FechaAsistencia current in fechas)
                {
                    xlWorkSheetAsistencia.Column(index).Width = Util.GetTrueColumnWidth(1);
                    xlWorkSheetAsistencia.Cells[11, index].Value = current.Mes;
                    xlWorkSheetAsistencia.Cells[12, index].Value = current.Dia;
                    index++;
                }
                // GroupBy keeps months in order of first appearance and counts each one. Example:
                // months A, A, B, B, B give sums 2 and 3.
                int[] sums = fechas.GroupBy(x => x.Mes).Select(x => x.Count()).ToArray(); ;
                index = 2;
                // Merges each month's header cells over its span. In the example, index goes 2 to
                // 4 to 7, merging columns 3–4 and then 5–7. The spans match the written months
                // only when each month's dates are adjacent in the list.
                foreach (int currentSum in sums)
                {
                    xlWorkSheetAsistencia.Cells[11, index + 1, 11, currentSum + index].Merge = true;
                    xlWorkSheetAsistencia.Cells[11, index + 1, 11, currentSum + index].Style.HorizontalAlignment =
                        ExcelHorizontalAlignment.Center;
                    index = currentSum + index;
                }
            }
        }

        public void AddDataAttendance(DataTable data)
        {
            // The shading width comes from this named range, so call this after AddAttendance so
            // the inserted date columns are included.
            ExcelNamedRange range = xlWorkSheetAsistencia.Names[NameHelper.ASSISTANCE_NUMBER_RANGE];
            // The template holds three attendance rows, 13 to 15. Extra rows are inserted at 15,
            // styled like row 14. Example: five students give rows 13 to 17.
            if (data.Rows.Count > 3)
                xlWorkSheetAsistencia.InsertRow(15, data.Rows.Count - 3, 14);
            int count = 1;
            for (int i = 0; i < data.Rows.Count; i++)
            {
                if (i % 2 == 0)
                {
                    xlWorkSheetAsistencia.Cells[i + 13, 1, i + 13, range.End.Column].Style.Fill.PatternType = ExcelFillStyle.Solid;
                    xlWorkSheetAsistencia.Cells[i + 13, 1, i + 13, range.End.Column].Style.Fill.BackgroundColor.SetColor(0, 0xd9, 0xd9, 0xd9);
                }
                xlWorkSheetAsistencia.Cells[i + 13, 1].Value = count++;
                // Same layout as the grades sheet: a running number in column 1 and the table's
                // second column in column 2.
                xlWorkSheetAsistencia.Cells[i + 13, 2].Value = data.Rows[i][1];
                xlWorkSheetAsistencia.Row(i + 13).Height = 14;
            }
        }

        /**
         * Agrega la tabla de resumen de asistencia. 
         */
        public void AddTableAttendance(CuadroAsistencia cuadroAsistencia)
        {
            // Fills a three-row block from the named cell: totals, then averages, then
            // percentages. Each row uses the same five-column order of attendance, absence, leave,
            // lateness and days worked.
            ExcelNamedRange range = xlWorkSheetAsistencia.Names[NameHelper.ASSISTANCE_SUMMARY];
            int column = range.Start.Column;
            int row = range.Start.Row;
            xlWorkSheetAsistencia.Cells[row, column++].Value = cuadroAsistencia.SumAsistencia;
            xlWorkSheetAsistencia.Cells[row, column++].Value = cuadroAsistencia.SumFalta;
            xlWorkSheetAsistencia.Cells[row, column++].Value = cuadroAsistencia.SumLicencia;
            xlWorkSheetAsistencia.Cells[row, column++].Value = cuadroAsistencia.SumAtraso;
            xlWorkSheetAsistencia.Cells[row, column++].Value = cuadroAsistencia.SumDiasTrabajado;

            // Each row restarts at the block's first column because the column counter was
            // advanced five times.
            column = range.Start.Column;
            row++;
            xlWorkSheetAsistencia.Cells[row, column++].Value = cuadroAsistencia.PromAsistencia;
            xlWorkSheetAsistencia.Cells[row, column++].Value = cuadroAsistencia.PromFalta;
            xlWorkSheetAsistencia.Cells[row, column++].Value = cuadroAsistencia.PromLicencia;
            xlWorkSheetAsistencia.Cells[row, column++].Value = cuadroAsistencia.PromAtraso;
            xlWorkSheetAsistencia.Cells[row, column++].Value = cuadroAsistencia.PromDiasTrabajado;

            column = range.Start.Column;
            row++;
            xlWorkSheetAsistencia.Cells[row, column++].Value = cuadroAsistencia.PercentageAsistencia;
            xlWorkSheetAsistencia.Cells[row, column++].Value = cuadroAsistencia.PercentageFalta;
            xlWorkSheetAsistencia.Cells[row, column++].Value = cuadroAsistencia.PercentageLicencia;
            xlWorkSheetAsistencia.Cells[row, column++].Value = cuadroAsistencia.PercentageAtraso;
            xlWorkSheetAsistencia.Cells[row, column++].Value = cuadroAsistencia.PercentageDiasTrabajado;
        }

        public void AddDataSchoolAttendance(Profesor profesor, UnidadEducativa unidad, Periodo periodo, CursoMateria cm)
        {
            ExcelNamedRange range = xlWorkSheetAsistencia.Names[NameHelper.ASSISTANCE_NUMBER_RANGE];
            // Same anchoring as the grades header: integer half of the last column of the
            // attendance number range.
            int middleRange = range.End.Column / 2;
            xlWorkSheetAsistencia.Cells[2, 1].Value = NameHelper.NOTEBOOK_SCHOOL_NAME + unidad.nombre +
                                           NameHelper.NOTEBOOK_SCHOOL_NAME;
            xlWorkSheetAsistencia.Cells[3, 1].Value = NameHelper.SIE + unidad.sie;
            xlWorkSheetAsistencia.Cells[4, 1].Value = NameHelper.DISTRICT + unidad.distrito;
            xlWorkSheetAsistencia.Cells[5, 1].Value = NameHelper.YEAR + DateTime.Now.Year;

            // Uses the attendance-specific period label instead of the grades one.
            xlWorkSheetAsistencia.Cells[7, 1].Value =
                 NameHelper.ASSISTANCE_TERM + AppData.PeriodosLiteral[periodo.id];

            xlWorkSheetAsistencia.Cells[1, 1, 1, range.End.Column].Merge = true;
            xlWorkSheetAsistencia.Cells[2, 1, 2, range.End.Column].Merge = true;
            xlWorkSheetAsistencia.Cells[3, 1, 3, range.End.Column].Merge = true;
            xlWorkSheetAsistencia.Cells[4, 1, 4, range.End.Column].Merge = true;
            xlWorkSheetAsistencia.Cells[5, 1, 5, range.End.Column].Merge = true;
            xlWorkSheetAsistencia.Cells[7, 1, 7, range.End.Column].Merge = true;

            xlWorkSheetAsistencia.Cells[1, 1, 1, range.End.Column].Style.HorizontalAlignment =
                ExcelHorizontalAlignment.Center;
            xlWorkSheetAsistencia.Cells[2, 1, 2, range.End.Column].Style.HorizontalAlignment =
                ExcelHorizontalAlignment.Center;
            xlWorkSheetAsistencia.Cells[3, 1, 3, range.End.Column].Style.HorizontalAlignment =
                ExcelHorizontalAlignment.Center;
            xlWorkSheetAsistencia.Cells[4, 1, 4, range.End.Column].Style.HorizontalAlignment =
                ExcelHorizontalAlignment.Center;
            xlWorkSheetAsistencia.Cells[5, 1, 5, range.End.Column].Style.HorizontalAlignment =
                ExcelHorizontalAlignment.Center;
            xlWorkSheetAsistencia.Cells[7, 1, 7, range.End.Column].Style.HorizontalAlignment =
                ExcelHorizontalAlignment.Center;

            xlWorkSheetAsistencia.Cells[8, 3].Value = cm.curso.nivel.descripcion;
            xlWorkSheetAsistencia.Cells[9, 3].Value = cm.curso.grado + "-" + cm.curso.paralelo;

            xlWorkSheetAsistencia.Cells[8, middleRange].Value = NameHelper.SUBJECT;
            xlWorkSheetAsistencia.Cells[9, middleRange].Value = NameHelper.TEACHER;
            xlWorkSheetAsistencia.Cells[8, middleRange].Style.Font.Bold = true;
            xlWorkSheetAsistencia.Cells[9, middleRange].Style.Font.Bold = true;
            xlWorkSheetAsistencia.Cells[8, middleRange].Style.Font.Color.SetColor(0, 68, 114, 196);
            xlWorkSheetAsistencia.Cells[9, middleRange].Style.Font.Color.SetColor(0, 68, 114, 196);
            // Labels are merged across seven columns here, not four, so the values land at
            // middleRange + 7.
            xlWorkSheetAsistencia.Cells[8, middleRange, 8, middleRange + 6].Merge = true;
            xlWorkSheetAsistencia.Cells[9, middleRange, 9, middleRange + 6].Merge = true;
            xlWorkSheetAsistencia.Cells[8, middleRange, 8, middleRange + 6].Style.HorizontalAlignment =
                ExcelHorizontalAlignment.Right;
            xlWorkSheetAsistencia.Cells[9, middleRange, 9, middleRange + 6].Style.HorizontalAlignment =
                ExcelHorizontalAlignment.Right;
            xlWorkSheetAsistencia.Cells[8, middleRange + 7].Value = cm.materia.area;
            xlWorkSheetAsistencia.Cells[9, middleRange + 7].Value = profesor.nombre;

            // Looks up the same name keys as the grades sheet, so the attendance template must
            // define its own names with those keys.
            ExcelNamedRange teacherName = xlWorkSheetAsistencia.Names[NameHelper.CALIFICATION_TEACHER_NAME];
            xlWorkSheetAsistencia.Cells[teacherName.Start.Row, teacherName.Start.Column].Value = profesor.nombre;

            ExcelNamedRange location = xlWorkSheetAsistencia.Names[NameHelper.CALIFICATION_LOCATION];
            xlWorkSheetAsistencia.Cells[location.Start.Row, location.Start.Column].Value = NameHelper.LOCATION_START +
                                                                                unidad.Lugar + NameHelper.LOCATION_END;
        }

        /// <summary>
        /// Puts the logo at the top left of the course's grades sheet.
        /// </summary>
        public void AddLogoCalificacion(MemoryStream ms)
        {
            // The stream must hold image data that System.Drawing can read.
            var image = System.Drawing.Image.FromStream(ms);
            // The drawing is named "logo"; each sheet has its own drawings collection, so the
            // grades and attendance sheets can both use that name.
            var picture = xlWorkSheetCalificacion.Drawings.AddPicture("logo", image);
            image.Dispose();
            // 60 by 60 pixels, anchored at row 0, column 0 with no offsets, that is the sheet's
            // top-left corner.
            picture.SetSize(60, 60);
            picture.SetPosition(0, 0, 0, 0);
        }

        /// <summary>
        /// Puts the logo at the top left of the course's attendance sheet.
        /// </summary>
        public void AddLogoAsistencia(MemoryStream ms)
        {
            var image = System.Drawing.Image.FromStream(ms);
            var picture = xlWorkSheetAsistencia.Drawings.AddPicture("logo", image);
            image.Dispose();
            picture.SetSize(60, 60);
            picture.SetPosition(0, 0, 0, 0);
        }

        public void OpenFile()
        {
            // Asks the shell to open the output path with its associated program; before Save the
            // file does not exist yet.
            Process.Start(destinationPath.FullName);
        }

        public void Save()
        {
            // Only the per-course copies remain in the saved book once the two template sheets are
            // removed.
            xlFile.Workbook.Worksheets.Delete(NameHelper.ATTENDANCE_TEMPLATE);
            xlFile.Workbook.Worksheets.Delete(NameHelper.SCHOOL_CALIFICATION_TEMPLATE);
            // Makes the first course sheet the active one when the file is opened. If AddCourse
            // was never called, no sheets remain and First throws.
            xlFile.Workbook.Worksheets.First().Select();
            xlFile.Save();
        }
    }
}
