/*
 * Exports attendance per course-subject pair and grading period to Excel, keyed by period id
 * rather than by month. The constructor links to the view and loads all course-subject pairs.
 * SelectedPeriodo or SelectedPeriodoActual set the period, and ExportFilesExcel reads the
 * selection back from the view. For each selected pair, the attendance table is found by pair and
 * period and split into day headers and sorted rows with totals. The result goes to one shared
 * workbook or to one file per pair, and the output folder is opened in Explorer after a successful
 * run.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Presentation.Views.ViewContracts;
using JALVIVIK.Infrastructure;
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Presenters
{
    public class ExportAsistenciaExcelPresenter
    {
        #region Fields - Services - BindingSource - Variables

        private readonly IExportAsistenciaExcelView _view;
        private readonly ICursoMateriaRepository _repoCm;
        private readonly IStorageRepository _repoSt;

        #endregion

        #region Public Methods

        public ExportAsistenciaExcelPresenter(IExportAsistenciaExcelView view)
        {
            _view = view;
            _view.SetController(this);
            _repoCm = RepositoryFactory.GetCursoMateriaRepository();
            _repoSt = RepositoryFactory.GetStorageRepository();
            // The course-subject list is loaded once, when the presenter is built.
            _view.CursoMaterias = _repoCm.GetAll();
        }

        public void Edit()
        {
            _view.OpenView();
        }

        public void SelectedPeriodo(int periodo)
        {
            _view.Periodo = periodo;
        }

        public void SelectedPeriodoActual()
        {
            var fecha = DateTime.Now;
            // Picks the first period whose range contains now, with both bounds inclusive; if
            // periods overlap, list order decides.
            var periodo = AppData.Periodos.FirstOrDefault(x => x.fechaInicio <= fecha && fecha <= x.fechaFinal);
            // With no matching period, the view's current period is left as it was.
            if (periodo != null)
            {
                _view.Periodo = periodo.id;
            }
        }

        public void ExportFilesExcel()
        {
            try
            {
                var myDocs = Path.Combine(Environment.GetFolderPath(
                    Environment.SpecialFolder.Personal), "Trabajo-" + DateTime.Now.Year);
                // The folder name uses the period id, not a name, e.g. teacher name N and period 2
                // give "N-2".
                var outputPath = string.Format("{0}-{1}", AppData.Parametros.profesor.nombre,
                    _view.SelectPeriodo.id);
                UtilsFileInfo.OutputDir = new DirectoryInfo(Path.Combine(myDocs, outputPath));

                if (_view.SingleFile)
                {
                    // The book name likewise ends in the period id; each pair's sections are added
                    // in selection order, and the book is written once by Save.
                    var excelBook = new NoteBookAsistenciaExcel("ASISTENCIA-" + _view.SelectPeriodo.id);
                    foreach (var cursoMateria in _view.Selected)
                    {
                        var totales = new CuadroAsistencia();
                        excelBook.AddCourse(cursoMateria);

                        // The table is fetched twice, once by each helper.
                        var path = AppBook.GetNameTableAsistencia(cursoMateria, _view.SelectPeriodo.id);
                        excelBook.AddAttendance(GetAttendanceFecha(path));

                        // Totals are filled through ref here and must be set before
                        // AddTableAttendance.
                        excelBook.AddDataAttendance(GetDatactendance(path, ref totales));
                        excelBook.AddTableAttendance(totales);

                        excelBook.AddDataSchoolAttendance(AppData.Parametros.profesor, AppData.Parametros.unidad, _view.SelectPeriodo.id, cursoMateria);

                        excelBook.AddLogoAsistencia(_repoSt.DownloadImage("idLogoMinisterio"));
                    }

                    excelBook.Save();
                }
                else
                {
                    foreach (var cursoMateria in _view.Selected)
                    {
                        // Level, grade, section and subject abbreviation run together after a
                        // single underscore; ':' in the subject becomes a space because Windows
                        // forbids it in file names, e.g. P, 3, A and "MAT:1" give "P_3AMAT
                        // 1.xlsx".
                        var fileName =
                            $"{cursoMateria.curso.nivel.abreviatura}_{cursoMateria.curso.grado}{cursoMateria.curso.paralelo}{cursoMateria.materia.abreviatura.Replace(':',' ')}.xlsx";
                        var path = AppBook.GetNameTableAsistencia(cursoMateria,
                            _view.SelectPeriodo.id);
                        var totales = new CuadroAsistencia();
                        // Each file is saved and disposed in turn, so an exception keeps earlier
                        // files and skips later pairs.
                        using (var excel = new AsistenciaExcel(fileName))
                        {
                            excel.FillAttendance(GetAttendanceFecha(path));
                            excel.FillData(GetDatactendance(path, ref totales));

                            excel.FillCuadroAttendance(totales);
                            excel.FillDataSchool(AppData.Parametros.profesor, AppData.Parametros.unidad,
                                _view.SelectPeriodo, cursoMateria);
                            excel.Logo2(_repoSt.DownloadImage("idLogoMinisterio"));
                            excel.Save();
                        }
                    }
                }

                // Runs only after every file, or the single book, has been saved.
                Process.Start("explorer", Path.Combine(myDocs, outputPath));
            }
            catch (Exception e)
            {
                // Errors surface only as a message, and files already written stay on disk.
                _view.MessageError(e.Message);
            }
        }

        #endregion

        #region .aux

        /// <summary>
        /// Same totals as the monthly export, but rows are ordered by Codigo. Null cells
        /// make Field&lt;int&gt; throw, and an empty table makes Average throw.
        /// </summary>
        DataTable GetDatactendance(string path, ref CuadroAsistencia totales)
        {
            var dt = AppBook.Get(path);

            // A column name missing from the table makes Field throw ArgumentException.
            totales.SumAsistencia = dt.AsEnumerable().Sum(r => r.Field<int>("Asistencia"));
            totales.SumLicencia = dt.AsEnumerable().Sum(r => r.Field<int>("Falta"));
            totales.SumFalta = dt.AsEnumerable().Sum(r => r.Field<int>("Permiso"));
            totales.SumAtraso = dt.AsEnumerable().Sum(r => r.Field<int>("Atraso"));
            totales.SumDiasTrabajado = dt.AsEnumerable().Sum(r => r.Field<int>("DiasTrabajados"));
            // Averages are doubles over every row, e.g. DiasTrabajados values 20, 20 and 19 give
            // about 19.67.
            totales.PromAsistencia = dt.AsEnumerable().Average(r => r.Field<int>("Asistencia"));
            totales.PromLicencia = dt.AsEnumerable().Average(r => r.Field<int>("Falta"));
            totales.PromFalta = dt.AsEnumerable().Average(r => r.Field<int>("Permiso"));
            totales.PromAtraso = dt.AsEnumerable().Average(r => r.Field<int>("Atraso"));
            totales.PromDiasTrabajado = dt.AsEnumerable().Average(r => r.Field<int>("DiasTrabajados"));

            dt.DefaultView.Sort = "Codigo ASC";
            // Returns a sorted copy named "dt"; the source table keeps its own row order.
            return dt.DefaultView.ToTable("dt");
        }

        /// <summary>
        /// Builds one header entry per column tagged "GroupFirst", in column order, with that tag
        /// as the month label and the caption as the day; untagged columns are skipped.
        /// </summary>
        List<FechaAsistencia> GetAttendanceFecha(string path)
        {
            var columnasFechas = new List<FechaAsistencia>();
            var tb = AppBook.Get(path);
            foreach (DataColumn column in tb.Columns)
            {
                if (column.ExtendedProperties.ContainsKey("GroupFirst"))
                {
                    // Only checks that "Fecha" parses in the default year-month-day format; a bad
                    // value throws FormatException and a missing one throws on ToString, ending
                    // the export.
                    DateTime.ParseExact(column.ExtendedProperties["Fecha"].ToString(), AppData.DefaultFilterFormatYearMonthDay, null);
                    columnasFechas.Add(new FechaAsistencia()
                    {
                        Mes = column.ExtendedProperties["GroupFirst"].ToString(),
                        Dia = column.Caption,
                    });
                }
            }
            return columnasFechas;
        }

        #endregion
    }
}
