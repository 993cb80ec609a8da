/*
 * Exports monthly attendance for the courses picked in the view to Excel, either as one workbook
 * holding every course or as one .xlsx per course. The constructor links itself to the view and
 * loads the course list. SelectedMes or SelectedMesActual set the month, and ExportFilesExcel then
 * reads the selected courses and month back from the view. For each course, the attendance table
 * is looked up by course and month and turned into day headers by GetAttendanceFecha.
 * GetDatactendance turns the same table into sorted rows plus totals, which are written with
 * school data and a logo.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Presentation.Views.ViewContracts;
using JALVIVIK.Infrastructure;
using System.Data;
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Presenters
{
    public class ExportAsistenciaExcelPIPresenter
    {
        #region Fields - Services - BindingSource - Variables

        private readonly IExportAsistenciaExcelPIView _view;
        private readonly ICursoRepository _repoCu;
        private readonly IStorageRepository _repoSt;
        private readonly string[] _months =
        {
            string.Empty, "ENERO",
            "FEBRERO", "MARZO",
            "ABRIL", "MAYO",
            "JUNIO", "JULIO",
            "AGOSTO", "SEPTIEMBRE",
            "OCTUBRE", "NOVIEMBRE", "DICIEMBRE"
        };

        #endregion

        #region Public Methods

        public ExportAsistenciaExcelPIPresenter(IExportAsistenciaExcelPIView view)
        {
            _view = view;
            // Hands the presenter to the view first; the course list is loaded once here, and no
            // later method refreshes it.
            _view.SetController(this);
            _repoCu = RepositoryFactory.GetCursoRepository();
            _repoSt = RepositoryFactory.GetStorageRepository();
            _view.Cursos = _repoCu.GetAll();
        }

        public void Edit()
        {
            _view.OpenView();
        }

        public void SelectedMes(int mes)
        {
            _view.Mes = mes;
        }

        public void SelectedMesActual()
        {
            // Uses the system clock's month, always in the range 1 to 12.
            _view.Mes = DateTime.Now.Month;
        }

        public void ExportFilesExcel()
        {
            try
            {
                // The output folder is the Personal folder, then "Trabajo-" plus the current year,
                // then the teacher name and the month name joined by a dash; the same two parts
                // are combined again at the end to open it.
                var myDocs = Path.Combine(Environment.GetFolderPath(
                    Environment.SpecialFolder.Personal), "Trabajo-" + DateTime.Now.Year);
                var outputPath = string.Format("{0}-{1}", AppData.Parametros.profesor.nombre,
                    AppData.NameMeses[_view.SelectMes.Id]);
                // Shared static output directory, assigned before any workbook is created or saved
                // in either branch.
                UtilsFileInfo.OutputDir = new DirectoryInfo(Path.Combine(myDocs, outputPath));

                if (_view.SingleFile)
                {
                    // Single-workbook mode: every selected course becomes a section of one book,
                    // written to disk only by Save after the loop.
                    var excelBook = new NoteBookAsistenciaExcel("ASISTENCIA-" + AppData.NameMeses[_view.SelectMes.Id]);
                    foreach (var curso in _view.Selected)
                    {
                        // Each course is wrapped in a CursoMateria with id 0 so it can be passed
                        // to the workbook methods that take a course-subject pair.
                        var cursoMatriculas = new CursoMateria()
                        {
                            id = 0,
                            curso = curso
                        };
                        var totales = new CuadroAsistencia();
                        excelBook.AddCourse(cursoMatriculas);

                        // Both helpers below fetch the table by this name, once each.
                        var path = AppBook.GetNameTableAsistencia(curso, _view.SelectMes.Id);
                        excelBook.AddAttendance(GetAttendanceFecha(path));

                        // GetDatactendance fills totales through ref, so it must run before
                        // AddTableAttendance reads them.
                        excelBook.AddDataAttendance(GetDatactendance(path, ref totales));
                        excelBook.AddTableAttendance(totales);

                        excelBook.AddDataSchoolAttendance(AppData.Parametros.profesor, AppData.Parametros.unidad, _view.SelectMes.Id, cursoMatriculas);

                        // The logo image is downloaded again for every course.
                        excelBook.AddLogoAsistencia(_repoSt.DownloadImage("idLogoMinisterio"));
                    }

                    excelBook.Save();
                }
                else
                {
                    // Per-file mode: each course is saved and disposed on its own, so an exception
                    // on one course keeps the files already written and skips the rest.
                    foreach (var curso in _view.Selected)
                    {
                        // File name is level abbreviation, then grade and section, e.g. level "P",
                        // grade 3, section "A" gives "P_3A.xlsx".
                        var fileName = string.Format("{0}_{1}{2}.xlsx", curso.nivel.abreviatura, curso.grado,
                            curso.paralelo);
                        var path = AppBook.GetNameTableAsistencia(curso,
                            _view.SelectMes.Id);
                        var totales = new CuadroAsistencia();
                        using (var excel = new AsistenciaExcel(fileName))
                        {
                            excel.FillAttendance(GetAttendanceFecha(path));
                            excel.FillData(GetDatactendance(path, ref totales));

                            excel.FillCuadroAttendance(totales);
                            // Unlike the single-book branch, this overload takes the whole
                            // selected month object and the course itself.
                            excel.FillDataSchool(AppData.Parametros.profesor, AppData.Parametros.unidad,
                                _view.SelectMes, curso);
                            excel.Logo2(_repoSt.DownloadImage("idLogoMinisterio"));
                            excel.Save();
                        }
                    }
                }

                // Reached only when nothing threw, so Explorer opens the folder only after a
                // complete export.
                Process.Start("explorer", Path.Combine(myDocs, outputPath));
            }
            catch (Exception e)
            {
                // Any failure, from reading tables to saving, reaches the view only as its
                // message; the export stops at that point.
                _view.MessageError(e.Message);
            }
        }

        #endregion

        #region .aux

        /// <summary>
        /// Fills the totals and returns the rows sorted by Codigo. Every row must hold a
        /// non-null int in each counted column, or Field&lt;int&gt; throws. An empty table makes
        /// Average throw, which ends the whole export.
        /// </summary>
        DataTable GetDatactendance(string path, ref CuadroAsistencia totales)
        {
            // Each aggregate below enumerates the table again; a column name missing from the
            // table makes Field throw ArgumentException.
            var dt = AppBook.Get(path);

            totales.SumAsistencia = dt.AsEnumerable().Sum(r => r.Field<int>("Asistencia"));
            totales.SumLicencia = dt.AsEnumerable().Sum(r => r.Field<int>("Falta"));
            totales.SumFalta = dt.AsEnumerable().Sum(r => r.Field<int>("Permiso"));
            totales.SumAtraso = dt.AsEnumerable().Sum(r => r.Field<int>("Atraso"));
            totales.SumDiasTrabajado = dt.AsEnumerable().Sum(r => r.Field<int>("DiasTrabajados"));
            // Averages are doubles over all rows, e.g. Asistencia values 20, 18 and 22 give 20.
            totales.PromAsistencia = dt.AsEnumerable().Average(r => r.Field<int>("Asistencia"));
            totales.PromLicencia = dt.AsEnumerable().Average(r => r.Field<int>("Falta"));
            totales.PromFalta = dt.AsEnumerable().Average(r => r.Field<int>("Permiso"));
            totales.PromAtraso = dt.AsEnumerable().Average(r => r.Field<int>("Atraso"));
            totales.PromDiasTrabajado = dt.AsEnumerable().Average(r => r.Field<int>("DiasTrabajados"));

            dt.DefaultView.Sort = "Codigo ASC";
            // ToTable copies the rows in the view's sort order into a new table named "dt"; the
            // source table's own row order is not changed.
            return dt.DefaultView.ToTable("dt");
        }

        /// <summary>
        /// Only columns tagged with a "GroupFirst" (month) extended property count as day columns; the caption
        /// becomes the day label.
        /// </summary>
        List<FechaAsistencia> GetAttendanceFecha(string path)
        {
            var columnasFechas = new List<FechaAsistencia>();
            var tb = AppBook.Get(path);
            foreach (DataColumn column in tb.Columns)
            {
                // A tagged column without a "Fecha" property makes the indexer return null, and
                // ToString then throws, stopping the export.
                if (column.ExtendedProperties.ContainsKey("GroupFirst"))
                {
                    // The parse result is discarded; the call only throws if the column's "Fecha"
                    // property is not in yyyy-MM-dd form, which stops the export.
                    DateTime.ParseExact(column.ExtendedProperties["Fecha"].ToString(), AppData.DefaultFilterFormatYearMonthDay, null);
                    // Entries keep the table's column order.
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
