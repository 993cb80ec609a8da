/*
 * Exports the grade book to Excel with one method per school level. Each method walks that level's
 * courses or subjects and looks up a grade table and an attendance table for each in AppBook. It
 * turns their column metadata into criteria and attendance-date lists and feeds these, a
 * name-sorted copy of the rows, school data and a logo to a level-specific workbook builder. Each
 * method saves once after the loop. The constructor fixes the state that all three share: the logo
 * stream, the active period and the month that selects monthly attendance tables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Data;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Models;
using JALVIVIK.Models.Constants;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Models.Models;
using JALVIVIK.Models.Models.SpecialTable;

namespace JALVIVIK.Controllers
{
    public class NoteBookExportExcel
    {
        private readonly ICursoMateriaRepository _xCursoMateria = RepositoryFactory.GetCursoMateriaRepository();
        private readonly ICursoRepository _xCurso = RepositoryFactory.GetCursoRepository();
        private readonly IStorageRepository _iStorage = RepositoryFactory.GetStorageRepository();
        private readonly Periodo _periodo;
        private readonly int _mes;
        private readonly MemoryStream _bmp;

        public NoteBookExportExcel()
        {
            // The logo is downloaded once, and the same stream goes to every sheet of every export
            // made by this instance.
            _bmp = _iStorage.DownloadImage("Colegio.png");
            // The period marked vigente is preferred, with a fallback to the first period; First
            // throws if AppData.Periodos is empty.
            _periodo = AppData.Periodos.FirstOrDefault(x => x.vigente) ?? AppData.Periodos.First();
            // January maps to 2, so monthly attendance tables are looked up for February; any
            // other month is used as is, e.g. May gives 5.
            if (DateTime.Now.Month.Equals(1))
                _mes = 2;
            else
                _mes = DateTime.Now.Month;
        }

        /// <summary>
        /// For each initial-level course, adds a grade sheet and then an attendance sheet, each fed
        /// in the order criteria, rows, school data, logo. The method saves once after the loop and
        /// returns an empty string.
        /// </summary>
        public string GenerateInitial()
        {
            var xExcel = new NoteBookInicialExcel();
            foreach (var curso in _xCurso.GetAll(TypeCourse.Inicial))
            {
                xExcel.AddCourse(curso);
                var nameTable = AppBook.GetNameTableCalificacion(curso, _periodo.id);
                xExcel.AddCriteria(GetDictionaryCalificacion(nameTable));
                xExcel.AddDataCriterio(GetDataTableCalificacion(nameTable));
                xExcel.AddDataSchoolCalificacion(AppData.Parametros.profesor, AppData.Parametros.unidad, _periodo, curso);
                xExcel.AddLogoCalificacion(_bmp);

                // Initial courses key their attendance table by the constructor's month rather
                // than by the period.
                nameTable = AppBook.GetNameTableAsistencia(curso, _mes);
                xExcel.AddAttendance(GetDictionaryFechaAsistencia(nameTable));
                xExcel.AddDataAttendance(GetDataTableCalificacion(nameTable));
                xExcel.AddDataSchoolAttendance(AppData.Parametros.profesor, AppData.Parametros.unidad, _periodo, curso);
                xExcel.AddLogoAsistencia(_bmp);
            }
            xExcel.Save();
            return string.Empty;
        }

        /// <summary>
        /// Follows the same flow as GenerateInitial for level 1 subjects, except that CRITERIO_4_
        /// columns stay out of the criteria and the attendance sheet is written only when
        /// ExistAttendance reports one.
        /// </summary>
        public string GeneratePrimary()
        {
            var xExcel = new NoteBookPrimariaExcel();
            foreach (var materia in _xCursoMateria.GetAllLevel("1"))
            {
                xExcel.AddCourse(materia);
                var nameTable = AppBook.GetNameTableCalificacion(materia, _periodo.id);
                xExcel.AddCriteria(GetDictionaryCalificacionEx(nameTable));
                // The extra block is added only when the table has the CRITERIO_4_OSC column.
                if (ExistColumnExtra(nameTable))
                    xExcel.AddExtra();
                xExcel.AddDataCriterio(GetDataTableCalificacion(nameTable));
                xExcel.AddDataSchoolCalificacion(AppData.Parametros.profesor, AppData.Parametros.unidad, _periodo, materia);
                xExcel.AddLogoCalificacion(_bmp);

                if (xExcel.ExistAttendance())
                {
                    // Technical-area subjects keep attendance per period and all other subjects
                    // keep it per month, so their table names come from different keys.
                    if (materia.AreaTecnica)
                    {
                        nameTable = AppBook.GetNameTableAsistencia(materia, _periodo.id);
                    }
                    else
                    {
                        nameTable = AppBook.GetNameTableAsistencia(materia, _mes);
                    }
                    xExcel.AddAttendance(GetDictionaryFechaAsistencia(nameTable));
                    xExcel.AddDataAttendance(GetDataTableCalificacion(nameTable));
                    xExcel.AddDataSchoolAttendance(AppData.Parametros.profesor, AppData.Parametros.unidad, _periodo, materia);
                    xExcel.AddLogoAsistencia(_bmp);
                }

            }
            xExcel.Save();
            return string.Empty;
        }

        /// <summary>
        /// Level 2 subjects follow the primary flow, but attendance is always written and always
        /// looked up by period id.
        /// </summary>
        public string GenerateSecondary()
        {
            var xExcel = new NoteBookSecundariaExcel();
            foreach (var materia in _xCursoMateria.GetAllLevel("2"))
            {
                xExcel.AddCourse(materia);
                var nameTable = AppBook.GetNameTableCalificacion(materia, _periodo.id);
                xExcel.AddCriteria(GetDictionaryCalificacionEx(nameTable));
                if (ExistColumnExtra(nameTable))
                    xExcel.AddExtra();
                xExcel.AddDataCriterio(GetDataTableCalificacion(nameTable));
                xExcel.AddDataSchoolCalificacion(AppData.Parametros.profesor, AppData.Parametros.unidad, _periodo, materia);
                xExcel.AddLogoCalificacion(_bmp);

                nameTable = AppBook.GetNameTableAsistencia(materia, _periodo.id);
                xExcel.AddAttendance(GetDictionaryFechaAsistencia(nameTable));
                xExcel.AddDataAttendance(GetDataTableCalificacion(nameTable));
                xExcel.AddDataSchoolAttendance(AppData.Parametros.profesor, AppData.Parametros.unidad, _periodo, materia);
                xExcel.AddLogoAsistencia(_bmp);
            }
            xExcel.Save();
            return string.Empty;
        }

        /// <summary>
        /// Reads the table from AppBook.DbBook and checks for a column named exactly
        /// CRITERIO_4_OSC.
        /// </summary>
        private bool ExistColumnExtra(string name)
        {
            if (AppBook.DbBook.Tables[name].Columns.Contains("CRITERIO_4_OSC"))
                return true;
            return false;
        }

        /// <summary>
        /// Groups the columns that carry a titulo extended property by that title, skipping columns
        /// whose name starts with CRITERIO_4_. Each kept column becomes a Criterio with its caption
        /// and name. Example: N1 and N2 titled SER plus an untitled N3 give one key, SER, holding
        /// N1 then N2.
        /// </summary>
        private Dictionary<string, List<Criterio>> GetDictionaryCalificacionEx(string name)
        {
            var xColumnEx = new System.Collections.Generic.Dictionary<string, List<Criterio>>();
            foreach (var column in AppBook.Get(name).Columns)
            {
                if (!((DataColumn)column).ExtendedProperties.ContainsKey("titulo"))
                    continue;
                if (((DataColumn)column).ColumnName.StartsWith("CRITERIO_4_"))
                    continue;
                if (!xColumnEx.ContainsKey(((DataColumn)column).ExtendedProperties["titulo"].ToString()))
                    xColumnEx.Add(((DataColumn)column).ExtendedProperties["titulo"].ToString(), new List<Criterio>());
                xColumnEx[((DataColumn)column).ExtendedProperties["titulo"].ToString()].Add(new Criterio()
                {
                    Descripcion = ((DataColumn)column).Caption,
                    Name = ((DataColumn)column).ColumnName
                });
            }
            return xColumnEx;
        }

        /// <summary>
        /// Uses the same grouping as GetDictionaryCalificacionEx but keeps CRITERIO_4_ columns;
        /// initial courses use this version.
        /// </summary>
        private Dictionary<string, List<Criterio>> GetDictionaryCalificacion(string name)
        {
            var columnsEx = new System.Collections.Generic.Dictionary<string, List<Criterio>>();
            foreach (var column in AppBook.Get(name).Columns)
            {
                if (!((DataColumn)column).ExtendedProperties.ContainsKey("titulo"))
                    continue;
                if (!columnsEx.ContainsKey(((DataColumn)column).ExtendedProperties["titulo"].ToString()))
                    columnsEx.Add(((DataColumn)column).ExtendedProperties["titulo"].ToString(), new List<Criterio>());
                columnsEx[((DataColumn)column).ExtendedProperties["titulo"].ToString()].Add(new Criterio()
                {
                    Descripcion = ((DataColumn)column).Caption,
                    Name = ((DataColumn)column).ColumnName
                });
            }
            return columnsEx;
        }

        private List<FechaAsistencia> GetDictionaryFechaAsistencia(string name)
        {
            var xColumnsEx = new List<FechaAsistencia>();
            foreach (var column in AppBook.Get(name).Columns)
            {
                if (!((DataColumn)column).ExtendedProperties.ContainsKey("titulo"))
                    continue;
                // A titled column's fecha must hold a yyyy-MM-dd date, or ParseExact throws and
                // the export stops.
                DateTime.ParseExact(((DataColumn)column).ExtendedProperties["fecha"].ToString(),
                    "yyyy-MM-dd", null);
                // Each titled column becomes one attendance date, with its titulo as the month and
                // its caption as the day, in column order.
                xColumnsEx.Add(new FechaAsistencia()
                {
                    Mes = ((DataColumn) column).ExtendedProperties["titulo"].ToString(),
                    Dia = ((DataColumn)column).Caption
                });
            }
            return xColumnsEx;
        }

        private DataTable GetDataTableCalificacion(string name)
        {
            var xTable = AppBook.Get(name);
            // This sort stays on the source table's DefaultView after the call; the method is used
            // for both grade and attendance tables.
            xTable.DefaultView.Sort = "ap_paterno ASC";
            // ToTable returns a new table named Datasheet with rows ordered by ap_paterno
            // ascending, so builders get a sorted copy.
            return xTable.DefaultView.ToTable("Datasheet");
        }

    }
}
