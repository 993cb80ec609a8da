/*
 * Builds grade-record spreadsheets for the course-subject pairs selected in the view, for the
 * period the view reports. The constructor links the view to this presenter and fills it with
 * every course-subject from the repository. SelectedPeriodo and SelectedPeriodoActual only store a
 * period id on the view, and ExportFilesExcel later reads the view's SelectPeriodo. Export writes
 * either one shared workbook or one file per course, then opens the output folder. For each course
 * a table name from AppBook drives two reads: criteria grouped by their "partial" column property,
 * and grade rows sorted by surname. Courses whose level abbreviation is "INC" take a separate path
 * keyed on the course alone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using JALVIVIK.Infrastructure;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Presentation.Views.ViewContracts;

namespace JALVIVIK.Presentation.Presenters
{
    /// <summary>
    /// Presenter for the grade-record export view; the view calls back into it after SetController.
    /// </summary>
    public class ExportCalificacionExcelPresenter
    {
        /// <summary>
        /// View that supplies the period, the selection and the single-file flag, and receives
        /// errors.
        /// </summary>
        private readonly IExportCalificacionExcelView _View;
        /// <summary>
        /// Used only in the constructor to load the course-subject list.
        /// </summary>
        private readonly ICursoMateriaRepository _CursoRepository;
        /// <summary>
        /// Source of the logo image embedded in each workbook.
        /// </summary>
        private readonly IStorageRepository _StorageRepository;

        /// <summary>
        /// SetController runs before the list is assigned, so the view already knows its presenter
        /// if that assignment triggers any callback.
        /// </summary>
        public ExportCalificacionExcelPresenter(IExportCalificacionExcelView view)
        {
            _View = view;
            _View.SetController(this);
            _CursoRepository = RepositoryFactory.GetCursoMateriaRepository();
            _StorageRepository = RepositoryFactory.GetStorageRepository();
            _View.CursoMaterias = _CursoRepository.GetAll();
        }

        public void Edit()
        {
            _View.OpenView();
        }

        public void SelectedPeriodo(int periodo)
        {
            _View.Periodo = periodo;
        }

        /// <summary>
        /// Takes the first period with activo == 1; if none is active the view's period is left
        /// unchanged.
        /// </summary>
        public void SelectedPeriodoActual()
        {
            Periodo p = AppData.Periodos.FirstOrDefault(i => i.activo == 1);
            if (p != null)
            {
                _View.Periodo = p.id;
            }
        }

        public void ExportFilesExcel()
        {
            try
            {
                string nametable;
                // Root folder under the user's Personal folder, named with the current year.
                string fullname = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                    @"Documentos de Maestros " + DateTime.Now.Year);

                // The subfolder name holds the teacher's name and the period id, so each period
                // exports to its own folder.
                string subfolder =
                    string.Format("Registro de Calificaciones - {0} ({1})",
                        AppData.Parametros.profesor.nombre,
                        _View.SelectPeriodo.id);
                // The output folder is set before any workbook is built or saved in either branch.
                UtilsFileInfo.OutputDir = new DirectoryInfo(Path.Combine(fullname, subfolder));

                // Single-file mode adds every selected course to one workbook and saves it once at
                // the end.
                if (_View.SingleFile)
                {
                    var xl = new NoteBookCalificacionExcel(string.Format(
                        @"Registro de Calificaciones - {0}",
                        _View.SelectPeriodo.id));

                    foreach (CursoMateria cm in _View.Selected)
                    {
                        xl.AddCourse(cm);
                        // Equals is an exact, case-sensitive match; a null abbreviation throws and
                        // is reported by the catch below.
                        if (cm.curso.nivel.abreviatura.Equals("INC"))
                        {
                            // The table name here comes from the course, not the course-subject.
                            nametable = AppBook.GetNameTableCalificacion(cm.curso, _View.SelectPeriodo.id);
                            // Initial-level criteria keep the extra columns, unlike GetCriterios.
                            xl.AddCriteriaInicial(GetCriteriosInicialXPartials(nametable));
                            xl.AddDataCriteriaInicial(GetDataCalificaciones(nametable));
                            xl.AddDataSchoolCalificacionInicial(AppData.Parametros.profesor, AppData.Parametros.unidad,
                                _View.SelectPeriodo, cm.curso);
                            xl.AddLogoCalificacionInicial(_StorageRepository.DownloadImage(AppData.BucketName + @"logos/user_1/26/conexion.png"));
                        }
                        else
                        {
                            nametable = AppBook.GetNameTableCalificacion(cm, _View.SelectPeriodo.id);
                            xl.AddCriteria(GetCriterios(nametable));
                            // The extra marker is added after the criteria and before the data
                            // rows.
                            if (ExistsExtraCriteria(nametable))
                            {
                                xl.AddExtra();
                            }
                            xl.AddDataCriterio(GetDataCalificaciones(nametable));
                            xl.AddDataSchoolCalificacion(AppData.Parametros.profesor, AppData.Parametros.unidad,
                                _View.SelectPeriodo, cm);
                            xl.AddLogoCalificacion(_StorageRepository.DownloadImage(AppData.BucketName + @"logos/user_1/26/conexion.png"));
                        }
                    }

                    xl.Save();
                }
                else
                {
                    // Per-file mode creates, fills, saves and disposes one writer per selected
                    // course.
                    foreach (CursoMateria cm in _View.Selected)
                    {
                        if (cm.curso.nivel.abreviatura.Equals("INC"))
                        {
                            // Initial-level files are named level_grade_parallel, with no subject.
                            string name = string.Format(@"{0}_{1}_{2}",
                                cm.curso.nivel.abreviatura,
                                cm.curso.grado,
                                cm.curso.paralelo
                                );

                            nametable = AppBook.GetNameTableCalificacion(cm.curso,
                                _View.SelectPeriodo.id);

                            using (var xl = new CalificacionInicialExcel(name))
                            {
                                xl.FillCriteria(GetCriteriosInicialXPartials(nametable));
                                xl.FillDataNotes(GetDataCalificaciones(nametable));
                                xl.FillDataSchool(AppData.Parametros.profesor,
                                    AppData.Parametros.unidad,
                                    _View.SelectPeriodo, cm);
                                xl.Logo2(_StorageRepository.DownloadImage(AppData.BucketName + @"logos/user_1/26/conexion.png"));
                                xl.Save();
                            }
                        }
                        else
                        {
                            // The colon in the subject abbreviation becomes a space because ':' is
                            // not allowed in Windows file names.
                            string name = string.Format(@"{0}_{1}_{2}_{3}",
                            cm.curso.nivel.abreviatura,
                            cm.curso.grado,
                            cm.curso.paralelo,
                            cm.materia.abreviatura.Replace(':', ' ')
                            );

                            nametable = AppBook.GetNameTableCalificacion(cm,
                                _View.SelectPeriodo.id);

                            using (var xl = new CalificacionExcel(name))
                            {
                                xl.FillCriteria(GetCriterios(nametable));
                                if (ExistsExtraCriteria(nametable)) xl.AddPointExtra();
                                xl.FillDataNotes(GetDataCalificaciones(nametable));
                                xl.FillDataSchool(AppData.Parametros.profesor,
                                    AppData.Parametros.unidad,
                                    _View.SelectPeriodo, cm);
                                xl.Logo2(_StorageRepository.DownloadImage(AppData.BucketName + @"logos/user_1/26/conexion.png"));
                                xl.Save();
                            }
                        }
                    }
                }

                // Reached only when every export succeeded; any exception skips opening the
                // folder.
                Process.Start(@"explorer", Path.Combine(fullname, subfolder));
            }
            catch (Exception ex)
            {
                // Only the message reaches the user; the stack trace is dropped.
                _View.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// Sets the sort on the fetched table's default view and returns a sorted copy named
        /// "Select". The sort setting stays on that view after the call.
        /// </summary>
        private DataTable GetDataCalificaciones(string nametable)
        {
            DataTable table = AppBook.Get(nametable);
            table.DefaultView.Sort =
                @"[apellido_paterno]" +
                @",apellido_materno" +
                @",nombres";
            return table.DefaultView.ToTable(@"Select");
        }

        /// <summary>
        /// Checks for a column named "extra1" in AppBook.DbBook. If no table has that name, the
        /// DataTableCollection indexer returns null and this throws.
        /// </summary>
        private bool ExistsExtraCriteria(string nametable)
        {
            return AppBook.DbBook.Tables[nametable].Columns.Contains(@"extra1");
        }

        /// <summary>
        /// Groups the table's columns by the string value of their "partial" extended property, in
        /// column order. Columns without that property, and those whose names start with "extra",
        /// are left out. Example: a1 and a2 with partial "1", plus b1 with partial "2", give
        /// {"1":[a1,a2], "2":[b1]}.
        /// </summary>
        private Dictionary<string, List<Criterio>> GetCriterios(string nametable)
        {
            Dictionary<string, List<Criterio>> dc = new Dictionary<string, List<Criterio>>();
            foreach (DataColumn column in AppBook.Get(nametable).Columns)
            {
                if (column.ExtendedProperties.ContainsKey(@"partial") && !column.ColumnName.StartsWith(@"extra"))
                {
                    if (!dc.ContainsKey(column.ExtendedProperties[@"partial"].ToString()))
                    {
                        dc.Add(column.ExtendedProperties[@"partial"].ToString(), new List<Criterio>());
                    }

                    dc[column.ExtendedProperties[@"partial"].ToString()].Add(new Criterio()
                    {
                        Descripcion = column.Caption,
                        Name = column.ColumnName
                    });
                }
            }
            return dc;
        }

        /// <summary>
        /// Same grouping as GetCriterios, but extra columns are kept.
        /// </summary>
        private Dictionary<string, List<Criterio>> GetCriteriosInicialXPartials(string nametable)
        {
            Dictionary<string, List<Criterio>> dc = new Dictionary<string, List<Criterio>>();
            foreach (DataColumn column in AppBook.Get(nametable).Columns)
            {
                if (column.ExtendedProperties.ContainsKey(@"partial"))
                {
                    if (!dc.ContainsKey(column.ExtendedProperties[@"partial"].ToString()))
                    {
                        dc.Add(column.ExtendedProperties[@"partial"].ToString(), new List<Criterio>());
                    }

                    dc[column.ExtendedProperties[@"partial"].ToString()].Add(new Criterio()
                    {
                        Descripcion = column.Caption,
                        Name = column.ColumnName
                    });
                }
            }
            return dc;
        }
    }
}
