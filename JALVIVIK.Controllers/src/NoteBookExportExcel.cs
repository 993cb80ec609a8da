/*
 * Exports grade and attendance notebooks to Excel for each school level. The constructor fixes
 * three values that every export shares: the logo stream, the current period and the attendance
 * month. Each Generate method walks the courses of its level. For each course it feeds the grading
 * table's criteria, rows, school header and logo to that level's workbook writer, does the same
 * with the attendance table, and saves once at the end. The private helpers read column metadata
 * from AppBook tables, where the Categoria extended property either groups grading criteria or
 * holds an attendance date.
 */
using JALVIVIK.Models;
using JALVIVIK.Models.Interfaces;
using System;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using System.Data;
using JALVIVIK.Models.DataModels;

namespace JALVIVIK.Controllers
{
    public class NoteBookExportExcel
    {
        /// <summary>
        /// Repositories are obtained once per instance; initial-level courses come from
        /// cursoRepository, while primary and secondary ones come from cursoMateriaRepo.
        /// </summary>
        private readonly ICursoMateriaRepository cursoMateriaRepo = RepositoryFactory.GetCursoMateriaRepository();
        private readonly ICursoRepository cursoRepository = RepositoryFactory.GetCursoRepository();        
        private readonly IStorageRepository storageRepo = RepositoryFactory.GetStorageRepository();

        private readonly Periodo _periodo;
        private readonly int _mes;
        /// <summary>
        /// Downloaded once in the constructor and passed to every AddLogo call, so the same stream
        /// serves every course and both sheets.
        /// </summary>
        private readonly MemoryStream _logo;
        public NoteBookExportExcel()
        {
            _logo = storageRepo.DownloadImage("logo_");
            // Picks the period whose inicio_ to fin_ range, inclusive, contains now. Outside every
            // range it falls back to the first period, and First throws if AppData.Periodos is
            // empty.
            _periodo = AppData.Periodos.FirstOrDefault(x => x.inicio_ <= DateTime.Now && DateTime.Now <= x.fin_);
            if (_periodo == null)
            {
                _periodo = AppData.Periodos.First();
            }
            // In January the month becomes 2, so January exports read February's attendance table;
            // every other month uses itself, for example May gives 5.
            if (DateTime.Now.Month.Equals(1))
            {
                _mes = 2;
            }
            else
            {
                _mes = DateTime.Now.Month;
            }
        }

        public string GenerateInitial()
        {
            NoteBookInicialExcel file = new NoteBookInicialExcel();

            // Each initial-level course gets a grading sheet from its period table and an
            // attendance sheet from its current-month table.
            foreach (var curso in cursoRepository.GetAll("Init"))
            {
                file.AddCourse(curso);

                var tableName = AppBook.GetNameTableCalificacion(curso, _periodo.id);
                // The initial level uses GetCriterioInitial, which keeps the PromAnualF columns
                // that the other levels drop.
                file.AddCriteria(GetCriterioInitial(tableName));
                file.AddDataCriterio(GetInfoCriterio(tableName));
                file.AddDataSchoolCalificacion(AppData.Parametros.profesor, AppData.Parametros.unidad, _periodo, curso);
                file.AddLogoCalificacion(_logo);


                tableName = AppBook.GetNameTableAsistencia(curso, _mes);
                file.AddAttendance(GetFechasAsistencia(tableName));
                file.AddDataAttendance(GetInfoCriterio(tableName));
                file.AddDataSchoolAttendance(AppData.Parametros.profesor, AppData.Parametros.unidad, _periodo, curso);
                file.AddLogoAsistencia(_logo);
            }

            // Save runs once, after all courses are added; the method always returns an empty
            // string.
            file.Save();
            return string.Empty;
        }

        public string GeneratePrimary()
        {
            NoteBookPrimariaExcel file = new NoteBookPrimariaExcel();

            foreach (var cursoMateria in cursoMateriaRepo.GetAllLevel("Primary"))
            {
                file.AddCourse(cursoMateria);

                string tableName = AppBook.GetNameTableCalificacion(cursoMateria, _periodo.id);
                file.AddCriteria(GetCriterioAll(tableName));
                // The extra block is added only when the grading table has an InicialInteg column.
                if (CalculoIntegral_Iniciar_Viable(tableName))
                {
                    file.AddExtra();
                }
                file.AddDataCriterio(GetInfoCriterio(tableName));
                file.AddDataSchoolCalificacion(AppData.Parametros.profesor, AppData.Parametros.unidad, _periodo, cursoMateria);
                file.AddLogoCalificacion(_logo);

                // Attendance is written only when the writer reports that it exists.
                // Technical-area subjects key their attendance table by period id, and all others
                // by the month fixed in the constructor.
                if (file.ExistAttendance())
                {
                    if (cursoMateria.AreaTecnica)
                    {
                        tableName = AppBook.GetNameTableAsistencia(cursoMateria, _periodo.id);
                    }
                    else
                    {
                        tableName = AppBook.GetNameTableAsistencia(cursoMateria, _mes);
                    }
                    file.AddAttendance(GetFechasAsistencia(tableName));
                    file.AddDataAttendance(GetInfoCriterio(tableName));
                    file.AddDataSchoolAttendance(AppData.Parametros.profesor, AppData.Parametros.unidad, _periodo, cursoMateria);
                    file.AddLogoAsistencia(_logo);
                }
            }

            file.Save();
            return string.Empty;
        }

        public string GenerateSecondary()
        {
            NoteBookSecundariaExcel file = new NoteBookSecundariaExcel();

            foreach (var cursoMateria in cursoMateriaRepo.GetAllLevel("Secondary"))
            {
                file.AddCourse(cursoMateria);

                string tableName = AppBook.GetNameTableCalificacion(cursoMateria, _periodo.id);
                file.AddCriteria(GetCriterioAll(tableName));
                if (CalculoIntegral_Iniciar_Viable(tableName))
                {
                    file.AddExtra();
                }
                file.AddDataCriterio(GetInfoCriterio(tableName));
                file.AddDataSchoolCalificacion(AppData.Parametros.profesor, AppData.Parametros.unidad, _periodo, cursoMateria);
                file.AddLogoCalificacion(_logo);

                // Secondary attendance is always keyed by period id, whereas in primary only
                // technical-area subjects are.
                tableName = AppBook.GetNameTableAsistencia(cursoMateria, _periodo.id);
                file.AddAttendance(GetFechasAsistencia(tableName));
                file.AddDataAttendance(GetInfoCriterio(tableName));
                file.AddDataSchoolAttendance(AppData.Parametros.profesor, AppData.Parametros.unidad, _periodo, cursoMateria);
                file.AddLogoAsistencia(_logo);
            }

            file.Save();
            return string.Empty;
        }

        private bool CalculoIntegral_Iniciar_Viable(string tableName)
        {
            // Reads AppBook.DbBook.Tables directly rather than through AppBook.Get; the result
            // depends only on whether the InicialInteg column is present.
            if (!AppBook.DbBook.Tables[tableName].Columns.Contains("InicialInteg"))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Groups columns by the string in their Categoria extended property. Columns without that
        /// property, or whose names start with PromAnualF, are skipped. Each Criterio takes the
        /// column caption as Descripcion and the column name as Name. Example: N1 and N2 in
        /// category Ser plus N3 in Saber give Ser → [N1, N2] and Saber → [N3], each list in column
        /// order.
        /// </summary>
        private Dictionary<string, List<Criterio>> GetCriterioAll(string tableName)
        {
            var criterios = new Dictionary<string, List<Criterio>>();
            foreach (DataColumn column in AppBook.Get(tableName).Columns)
            {
                if (!column.ExtendedProperties.ContainsKey("Categoria"))
                    continue;

                if (column.ColumnName.StartsWith("PromAnualF"))
                    continue;

                if (!criterios.ContainsKey(column.ExtendedProperties["Categoria"].ToString()))
                {
                    criterios.Add(column.ExtendedProperties["Categoria"].ToString(), new List<Criterio>());
                }

                criterios[column.ExtendedProperties["Categoria"].ToString()].Add(new Criterio()
                {
                    Descripcion = column.Caption,
                    Name = column.ColumnName
                });
            }
            return criterios;
        }
        /// <summary>
        /// Same grouping as GetCriterioAll, but every categorized column is kept, PromAnualF ones
        /// included.
        /// </summary>
        private Dictionary<string, List<Criterio>> GetCriterioInitial(string tableName)
        {
            var criterios = new Dictionary<string, List<Criterio>>();


            foreach (DataColumn column in AppBook.Get(tableName).Columns)
            {
                if (!column.ExtendedProperties.ContainsKey("Categoria"))
                    continue;

                if (!criterios.ContainsKey(column.ExtendedProperties["Categoria"].ToString()))
                {
                    criterios.Add(column.ExtendedProperties["Categoria"].ToString(), new List<Criterio>());
                }

                criterios[column.ExtendedProperties["Categoria"].ToString()].Add(new Criterio()
                {
                    Descripcion = column.Caption,
                    Name = column.ColumnName
                });
            }
            return criterios;
        }
        /// <summary>
        /// Adds one entry per column that has a Categoria property, which must hold a date; Mes
        /// keeps the whole date string and Dia holds the column caption.
        /// </summary>
        private List<FechaAsistencia> GetFechasAsistencia(string tableName)
        {
            var fechas = new List<FechaAsistencia>();
            foreach (DataColumn column in AppBook.Get(tableName).Columns)
            {
                if (!column.ExtendedProperties.ContainsKey("Categoria"))
                    continue;

                // The parsed value is discarded. The call only makes the export throw a
                // FormatException when a Categoria value is not in d/M/yyyy form under the current
                // culture, before that column's entry is added.
                DateTime.ParseExact(column.ExtendedProperties["Categoria"].ToString(), "d/M/yyyy", null);
                fechas.Add(new FechaAsistencia()
                {
                    Mes = column.ExtendedProperties["Categoria"].ToString(),
                    Dia = column.Caption
                });
            }
            return fechas;
        }

        /// <summary>
        /// Returns a copy named DataCrit whose rows are sorted ascending by the Orden column, so
        /// the table must have that column.
        /// </summary>
        private DataTable GetInfoCriterio(string tableName)
        {
            var table = AppBook.Get(tableName);
            // Setting Sort changes the source table's default view, which stays sorted by Orden
            // for anything that later uses that view.
            table.DefaultView.Sort = "Orden";
            return table.DefaultView.ToTable("DataCrit");
        }
    }
}
