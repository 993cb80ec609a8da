/*
 * Builds an Excel attendance workbook with EPPlus: the constructor opens a package for the target
 * file based on a template file and keeps the template's model sheet, and AddCourse copies that
 * model into a new sheet. AddCourse stores the new sheet in _sheet, and every other Add method
 * writes only to _sheet, so AddCourse must run before them for each course or subject. The
 * per-sheet methods fill date columns, student rows, the totals table, the header and the logo.
 * Save then removes the model sheet and writes the file, after which OpenFile can launch it.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using JALVIVIK.Infrastructure;
using JALVIVIK.Models.DataModels;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace JALVIVIK.Models{
    public class NoteBookAsistenciaExcel {

        /// <summary>
        /// Template workbook inside the application data folder; the package is created from its
        /// contents rather than starting empty.
        /// </summary>
        private readonly FileInfo _template;
        private readonly FileInfo _fileName;
        private readonly ExcelPackage _ep;
        /// <summary>
        /// Model sheet copied by every AddCourse call; it stays in the package until Save deletes
        /// it.
        /// </summary>
        private readonly ExcelWorksheet _templateSheet;
        /// <summary>
        /// Sheet most recently added by AddCourse and the target of all writing methods; it is null
        /// until the first AddCourse call.
        /// </summary>
        private ExcelWorksheet _sheet;

        public NoteBookAsistenciaExcel(string fileName){
            _template = new FileInfo(Paths.AppDataPath + n.fk(469361710));
            _fileName = UtilsFileInfo.GetFileInfo(fileName, true);
            _ep = new ExcelPackage(_fileName, _template);
            _templateSheet = _ep.Workbook.Worksheets[n.fk(469364192)];
        }

        /// <summary>
        /// Crea una nueva hoja para la materia/curso.
        /// </summary>
        /// <param name="cm">Contiene la información del curso/materia.</param>
        public void AddCourse(CursoMateria cm){
            // For the two level abbreviations tested below, a non-technical course gets a name
            // without the subject; in every other case the subject abbreviation is put in front,
            // so several subjects of one course get distinct sheet names.
            string name;
            // Según el nivel del curso y si NO es materia de area tecnica...
            if((cm.curso.nivel.abreviatura.Equals(n.fk(469357454)) || cm.curso.nivel.abreviatura.Equals(n.fk(469357478))) && !cm.AreaTecnica){
                name = AppData.Grados2[cm.curso.grado] + cm.curso.paralelo + n.fk(469367784) + AppData.Nivel[cm.curso.nivel.abreviatura];
            }else{
                name = cm.materia.abreviatura + n.fk(469367784) + AppData.Grados2[cm.curso.grado] + cm.curso.paralelo + n.fk(469367784) + AppData.Nivel[cm.curso.nivel.abreviatura];
            }
            // Sheet names must be unique in the workbook, so an AddCourse call that produces a
            // name already present makes Add fail.
            _sheet = _ep.Workbook.Worksheets.Add(name, _templateSheet);
        }

        /// <summary>
        /// Agrega las columnas para el registro de asistencias.
        /// </summary>
        /// <param name="fechas">Fechas de asistencias.</param>
        public void AddAttendance(System.Collections.Generic.List<FechaAsistencia> fechas){
            // With an empty list nothing changes, and the template's three date columns stay
            // blank.
            if(fechas.Count > 0){
                int number = 3;
                // The template provides three date columns starting at column 3, so only the extra
                // ones are inserted, styled like column 4. For example, 5 dates insert 2 columns
                // at 4, and the dates fill columns 3 to 7.
                if(fechas.Count > 3) _sheet.InsertColumn(4, fechas.Count - 3, 4);
                foreach(FechaAsistencia fecha in fechas){
                    _sheet.Column(number).Width = Util.GetTrueColumnWidth(1);
                    _sheet.Cells[11, number].Value = fecha.Mes;
                    _sheet.Cells[12, number].Value = fecha.Dia;
                    number++;
                }
                // Counts the dates per month in the order in which each month first appears. For
                // example, months [3,3,4] give [2,1], so C11:D11 is merged and then E11 alone.
                int[] groups = fechas.GroupBy(x => x.Mes).Select(x => x.Count()).ToArray();
                number = 2;
                foreach(int group in groups){
                    // number is the column just before the current month's block, so the block
                    // spans number+1 to number+group, and the next block starts right after it.
                    _sheet.Cells[11, number + 1, 11, group + number].Merge = true;
                    _sheet.Cells[11, number + 1, 11, group + number].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    number = group + number;
                }
            }
        }

        /// <summary>
        /// Crea las filas de los estudiantes del curso con las asistencias segun la cantidad de días.
        /// </summary>
        /// <param name="data">DataTable: columna 1: codigo, columna 2: fullName, columana 3: paralelo, desde la columna 4 hasta 4 + n("n" es la cantidad de días elegidos) son las columnas de asistencias (T, A, F), HasCuadroAsistencia, PromedioAsistencia.</param>
        public void AddDataAttendance(DataTable data){
            // The end column of this named range sets how far each shaded row stripe reaches, so
            // it has to cover the date columns inserted by AddAttendance.
            ExcelNamedRange nColumnsCurso = _sheet.Names[n.fk(469364070)];
            // The template has three student rows starting at row 13, so only the extra rows are
            // inserted at 15, styled like row 14. An empty table inserts nothing and writes
            // nothing.
            if(data.Rows.Count > 3) _sheet.InsertRow(15, data.Rows.Count - 3, 14);
            int number = 1;
            for(int i = 0; i < data.Rows.Count; i++){
                // Every other student row, starting with the first, gets a light grey solid fill
                // across the whole width.
                if(i % 2 == 0){
                    _sheet.Cells[i + 13, 1, i + 13, nColumnsCurso.End.Column].Style.Fill.PatternType = ExcelFillStyle.Solid;
                    _sheet.Cells[i + 13, 1, i + 13, nColumnsCurso.End.Column].Style.Fill.BackgroundColor.SetColor(0, 217, 217, 217);
                }
                // The last four DataTable columns are not written. For example, a table with 10
                // columns writes table columns 0 to 5 into sheet columns 1 to 6.
                for(int j = 0; j < data.Columns.Count - 4; j++){
                    if(j == 0){
                        // The first column shows a running list number from 1 instead of the
                        // table's own first value.
                        _sheet.Cells[i + 13, j + 1].Value = number++;
                    }else{
                        _sheet.Cells[i + 13, j + 1].Value = data.Rows[i][j];
                    }
                }
                _sheet.Row(i + 13).Height = 14;
            }
        }

        /// <summary>
        /// En base al objeto cuadroAsistencia se crea el cuadro de asistencia.
        /// </summary>
        /// <param name="cuadroAsistencia">Contiene la información de las asostencias del curso/materia.</param>
        public void AddTableAttendance(CuadroAsistencia cuadroAsistencia){
            // The named range's top-left cell anchors a block of three rows by five columns:
            // totals, then averages, then percentages, in the same column order.
            ExcelNamedRange fechaRange = _sheet.Names[n.fk(469362139)];
            int column = fechaRange.Start.Column;
            int row = fechaRange.Start.Row;
            _sheet.Cells[row, column++].Value = cuadroAsistencia.SumAsistencia;
            _sheet.Cells[row, column++].Value = cuadroAsistencia.SumFalta;
            _sheet.Cells[row, column++].Value = cuadroAsistencia.SumLicencia;
            _sheet.Cells[row, column++].Value = cuadroAsistencia.SumAtraso;
            _sheet.Cells[row, column++].Value = cuadroAsistencia.SumDiasTrabajado;
            // Each row starts again at the anchor column, so the three rows line up under the same
            // headings.
            column = fechaRange.Start.Column;
            row++;
            _sheet.Cells[row, column++].Value = cuadroAsistencia.PromAsistencia;
            _sheet.Cells[row, column++].Value = cuadroAsistencia.PromFalta;
            _sheet.Cells[row, column++].Value = cuadroAsistencia.PromLicencia;
            _sheet.Cells[row, column++].Value = cuadroAsistencia.PromAtraso;
            _sheet.Cells[row, column++].Value = cuadroAsistencia.PromDiasTrabajado;
            column = fechaRange.Start.Column;
            row++;
            _sheet.Cells[row, column++].Value = cuadroAsistencia.PercentageAsistencia;
            _sheet.Cells[row, column++].Value = cuadroAsistencia.PercentageFalta;
            _sheet.Cells[row, column++].Value = cuadroAsistencia.PercentageLicencia;
            _sheet.Cells[row, column++].Value = cuadroAsistencia.PercentageAtraso;
            _sheet.Cells[row, column++].Value = cuadroAsistencia.PercentageDiasTrabajado;
        }

        /// <summary>
        /// Agrega los datos de la cabecera (datos de la institución en donde se lleva la planilla de asistencia).
        /// </summary>
        /// <param name="profesor">Información del profesor que imparte esa materia en ese curso.</param>
        /// <param name="unidad">Información de la unidad educativa.</param>
        /// <param name="periodo">Periodo (mes/trimestre o bimestre) de la gestión.</param>
        /// <param name="cm">Información del curso/materia.</param>
        public void AddDataSchoolAttendance(Profesor profesor, UnidadEducativa unidad, int periodo, CursoMateria cm){
            
            ExcelNamedRange RangeInfoCurso = _sheet.Names[n.fk(469364070)];
            // Integer half of the last used column, where the subject and teacher labels go. For
            // example, an end column of 21 gives 10.
            int nColumnsMiddle = RangeInfoCurso.End.Column / 2;
            _sheet.Cells[2, 1].Value = n.fk(469362150) + unidad.nombre + n.fk(469362150);
            _sheet.Cells[3, 1].Value = n.fk(469362158) + unidad.sie;
            _sheet.Cells[4, 1].Value = n.fk(469362051) + unidad.distrito;
            _sheet.Cells[5, 1].Value = n.fk(469362079) + DateTime.Now.Year;
            // A sheet for a subject shows the period name, while a course-only sheet shows a month
            // name. Both are looked up with the same periodo index, so its range depends on which
            // table is used.
            if(cm.materia != null){
                _sheet.Cells[7, 1].Value = n.fk(469362095) + AppData.PeriodosLiteral[periodo];
            }else{
                _sheet.Cells[7, 1].Value = n.fk(469362095) + AppData.NameMeses[periodo];
            }

            // Merge de celdas y alineacion center
            _sheet.Cells[1, 1, 1, RangeInfoCurso.End.Column].Merge = true;
            _sheet.Cells[2, 1, 2, RangeInfoCurso.End.Column].Merge = true;
            _sheet.Cells[3, 1, 3, RangeInfoCurso.End.Column].Merge = true;
            _sheet.Cells[4, 1, 4, RangeInfoCurso.End.Column].Merge = true;
            _sheet.Cells[5, 1, 5, RangeInfoCurso.End.Column].Merge = true;
            _sheet.Cells[7, 1, 7, RangeInfoCurso.End.Column].Merge = true;
            _sheet.Cells[1, 1, 1, RangeInfoCurso.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            _sheet.Cells[2, 1, 2, RangeInfoCurso.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            _sheet.Cells[3, 1, 3, RangeInfoCurso.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            _sheet.Cells[4, 1, 4, RangeInfoCurso.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            _sheet.Cells[5, 1, 5, RangeInfoCurso.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            _sheet.Cells[7, 1, 7, RangeInfoCurso.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;

            // Información del curso
            _sheet.Cells[8, 3].Value = cm.curso.nivel.descripcion;
            _sheet.Cells[9, 3].Value = cm.curso.grado + n.fk(469361997) + cm.curso.paralelo;
            
            // Información de la materia y profesor
            if(cm.materia != null){
                _sheet.Cells[8, nColumnsMiddle].Value = n.fk(469362005);
                _sheet.Cells[9, nColumnsMiddle].Value = n.fk(469362017);
                _sheet.Cells[8, nColumnsMiddle].Style.Font.Bold = true;
                _sheet.Cells[9, nColumnsMiddle].Style.Font.Bold = true;
                _sheet.Cells[8, nColumnsMiddle].Style.Font.Color.SetColor(0, 68, 114, 196);
                _sheet.Cells[9, nColumnsMiddle].Style.Font.Color.SetColor(0, 68, 114, 196);
                // Each label takes seven merged, right-aligned cells, and its value sits in the
                // eighth cell, nColumnsMiddle + 7.
                _sheet.Cells[8, nColumnsMiddle, 8, nColumnsMiddle + 6].Merge = true;
                _sheet.Cells[9, nColumnsMiddle, 9, nColumnsMiddle + 6].Merge = true;
                _sheet.Cells[8, nColumnsMiddle, 8, nColumnsMiddle + 6].Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;
                _sheet.Cells[9, nColumnsMiddle, 9, nColumnsMiddle + 6].Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;
                _sheet.Cells[8, nColumnsMiddle + 7].Value = cm.materia.area;
                _sheet.Cells[9, nColumnsMiddle + 7].Value = profesor.nombre;
            }else{
                // Informacion del profesor en caso de curso
                _sheet.Cells[9, nColumnsMiddle].Value = n.fk(469362017);
                _sheet.Cells[9, nColumnsMiddle].Style.Font.Bold = true;
                _sheet.Cells[9, nColumnsMiddle].Style.Font.Color.SetColor(0, 68, 114, 196);
                _sheet.Cells[9, nColumnsMiddle, 9, nColumnsMiddle + 6].Merge = true;
                _sheet.Cells[9, nColumnsMiddle, 9, nColumnsMiddle + 6].Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;
                _sheet.Cells[9, nColumnsMiddle + 7].Value = profesor.nombre;
            }

            // Escribimos el nombre del profesor y  institución a firmar.
            ExcelNamedRange rangeNameProfesor = _sheet.Names[n.fk(469362034)];
            _sheet.Cells[rangeNameProfesor.Start.Row, rangeNameProfesor.Start.Column].Value = profesor.nombre;

            ExcelNamedRange rangeNameDirector = _sheet.Names[n.fk(469362046)];
            // A formula is written here instead of a value, built around the school's place name.
            _sheet.Cells[rangeNameDirector.Start.Row, rangeNameDirector.Start.Column].Formula = n.fk(469361930) + unidad.Lugar + n.fk(469361950);
        }

        /// <summary>
        /// Puts the logo at the top left of the last sheet added.
        /// </summary>
        public void AddLogoAsistencia(MemoryStream ms){
            var image = System.Drawing.Image.FromStream(ms);
            // The drawing name "logo" repeats on each sheet, because every worksheet has its own
            // drawings collection. A second call on the same sheet would reuse that name.
            var picture = _sheet.Drawings.AddPicture("logo", image);
            image.Dispose();
            // Scales the logo to 60 by 60 and anchors it at the top-left cell with no offset.
            picture.SetSize(60, 60);
            picture.SetPosition(0, 0, 0, 0);
        }

        // Abre el archivo donde se registraron las asistencias/lista/paralelo.
        public void OpenFile(){
            // Starts a process on the saved file's path, so the file must be saved first.
            Process.Start(_fileName.FullName);
        }

        // Guuarda los cambios realizados.
        public void Save(){
            // The model sheet is removed only at save time, because every AddCourse call needs it
            // as the source to copy.
            _ep.Workbook.Worksheets.Delete(n.fk(469364192));
            // Makes the first remaining sheet active when the workbook is opened. This needs at
            // least one AddCourse call, since First() throws on an empty collection.
            _ep.Workbook.Worksheets.First().Select();
            _ep.Save();
        }
    }
}
