/*
 * Exports the selected course-subject grade tables of one period to Excel, then opens the output
 * folder in Explorer. It can put all selections into one notebook or write one workbook per
 * selection. The constructor connects the view to this presenter and loads every course-subject
 * into it. The view later supplies the period, the selection and the single-file flag that
 * ExportFilesExcel reads. For each selection the grade table is looked up by name through AppBook,
 * its criteria columns are grouped by their parent property, and its rows are sorted by nameColumn
 * before writing. Courses whose level abbreviation is "I" take the Inicial path, keyed by the
 * course alone instead of course and subject.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using JALVIVIK.Controllers;
using JALVIVIK.Infrastructure;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Presentation.Views.ViewContracts;

namespace JALVIVIK.Presentation.Presenters
{
    public class ExportCalificacionExcelPresenter
    {
        private readonly IExportCalificacionExcelView _view;
        private readonly ICursoMateriaRepository _repoCursoMateria;
        private readonly IStorageRepository _storageRepo;

        /// <summary>
        /// Registers itself with the view first, then fills the view's course-subject list from the
        /// repository; this is the only place that list is loaded, so it is read once per
        /// presenter.
        /// </summary>
        public ExportCalificacionExcelPresenter(IExportCalificacionExcelView view)
        {
            _view = view;
            _view.SetController(this);
            _repoCursoMateria = RepositoryFactory.GetCursoMateriaRepository();
            _storageRepo = RepositoryFactory.GetStorageRepository();
            _view.CursoMaterias = _repoCursoMateria.GetAll();
        }

        public void Edit()
        {
            _view.OpenView();
        }

        public void SelectedPeriodo(int periodo)
        {
            _view.Periodo = periodo;
        }

        /// <summary>
        /// Picks the current period (today falls within its dates); if none is current, the view
        /// keeps whatever period it already had.
        /// </summary>
        public void SelectedPeriodoActual()
        {
            var p = AppData.Periodos.FirstOrDefault(a => a.estado);
            if (p != null)
            {
                _view.Periodo = p.id;
            }
        }

        public void ExportFilesExcel()
        {
            try
            {
                // The root folder is "Calificaciones-" plus the current year, placed under the
                // user's Personal special folder. The leaf folder is the teacher's name,
                // "-Periodo-" and the period id, so teacher N and period 2 give N-Periodo-2.
                var desktop = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var targetRootDir = Path.Combine(desktop, "Calificaciones-" + DateTime.Now.Year);
                var targetDir = string.Format("{0}-Periodo-{1}", AppData.Parametros.profesor.nombre,
                    _view.SelectPeriodo.id);
                // Files are placed through the shared UtilsFileInfo.OutputDir, so it must be set
                // before any workbook below is created or saved.
                UtilsFileInfo.OutputDir = new DirectoryInfo(Path.Combine(targetRootDir, targetDir));
                if (_view.SingleFile)
                {
                    var notebook =
                        new NoteBookCalificacionExcel(String.Format("Cuadros de Calificaciones Periodo {0}",
                            _view.SelectPeriodo.id));
                    // Each selection's criteria, data, school details and logo are added right
                    // after its AddCourse call, so they follow that course in the notebook; Save
                    // runs once, after the loop.
                    foreach (var value in _view.Selected)
                    {
                        notebook.AddCourse(value);
                        if (value.curso.nivel.abreviatura.Equals("I"))
                        {
                            var nameTable = AppBook.GetNameTableCalificacion(value.curso, _view.SelectPeriodo.id);
                            notebook.AddCriteriaInicial(GetCriteriaInicial(nameTable));
                            notebook.AddDataCriteriaInicial(GetTableCalificacionExcel(nameTable));
                            notebook.AddDataSchoolCalificacionInicial(AppData.Parametros.profesor,
                                AppData.Parametros.unidad, _view.SelectPeriodo, value.curso);
                            notebook.AddLogoCalificacionInicial(_storageRepo.DownloadImage("idLogoMinisterio"));
                        }
                        else
                        {
                            var nameTable = AppBook.GetNameTableCalificacion(value, _view.SelectPeriodo.id);
                            notebook.AddCriteria(GetCriteria(nameTable));
                            // The extra-points step runs only when the table has the extra-points
                            // column, and always before the grade data is added.
                            if (IsColumnPointExtra(nameTable))
                            {
                                notebook.AddExtra();
                            }
                            notebook.AddDataCriterio(GetTableCalificacionExcel(nameTable));
                            notebook.AddDataSchoolCalificacion(AppData.Parametros.profesor, AppData.Parametros.unidad,
                                _view.SelectPeriodo, value);
                            notebook.AddLogoCalificacion(_storageRepo.DownloadImage("idLogoMinisterio"));
                        }
                    }
                    notebook.Save();
                }
                else
                {
                    // Writes one workbook per selection, each disposed by its using block after
                    // Save. An exception in any of them leaves the loop, so later selections are
                    // not written and the folder is not opened.
                    foreach (CursoMateria value in _view.Selected)
                    {
                        if (value.curso.nivel.abreviatura.Equals("I"))
                        {
                            // Inicial workbook names carry only level, grade and parallel, e.g. level
                            // "I", grade 2 and parallel "A" give "I 2A.xlsx".
                            var nameSheet = String.Format("{0} {1}{2}.xlsx", value.curso.nivel.abreviatura,
                                value.curso.grado, value.curso.paralelo);
                            var nameTable = AppBook.GetNameTableCalificacion(value.curso, _view.SelectPeriodo.id);
                            using (var workbook = new CalificacionInicialExcel(nameSheet))
                            {
                                workbook.FillCriteria(GetCriteriaInicial(nameTable));
                                workbook.FillDataNotes(GetTableCalificacionExcel(nameTable));
                                workbook.FillDataSchool(AppData.Parametros.profesor, AppData.Parametros.unidad,
                                    _view.SelectPeriodo, value);
                                workbook.Logo2(_storageRepo.DownloadImage("idLogoMinisterio"));
                                workbook.Save();
                            }
                        }
                        else
                        {
                            // Other workbook names add the subject abbreviation with colons turned
                            // into spaces, so level "P", grade 3, parallel "B" and subject "MAT:1"
                            // give "P 3B MAT 1.xlsx".
                            var nameSheet = String.Format("{0} {1}{2} {3}.xlsx", value.curso.nivel.abreviatura,
                                value.curso.grado, value.curso.paralelo, (value.materia.abreviatura).Replace(':', ' '));
                            var nameTable = AppBook.GetNameTableCalificacion(value, _view.SelectPeriodo.id);
                            using (var workbook = new CalificacionExcel(nameSheet))
                            {
                                workbook.FillCriteria(GetCriteria(nameTable));
                                if (IsColumnPointExtra(nameTable))
                                {
                                    workbook.AddPointExtra();
                                }
                                workbook.FillDataNotes(GetTableCalificacionExcel(nameTable));
                                workbook.FillDataSchool(AppData.Parametros.profesor, AppData.Parametros.unidad,
                                    _view.SelectPeriodo, value);
                                workbook.Logo2(_storageRepo.DownloadImage("idLogoMinisterio"));
                                workbook.Save();
                            }
                        }
                    }
                }

                Process.Start("explorer", Path.Combine(targetRootDir, targetDir));
            }
            catch (Exception e)
            {
                // Any failure, whether from table lookups, image downloads or saving, ends the
                // whole export here and is shown through the view.
                _view.MessageError(e.Message);
            }
        }

        /// <summary>
        /// Setting Sort on the view and copying it with ToTable gives a new table named "excel"
        /// whose rows are in the students' order (Orden) in the course.
        /// </summary>
        private DataTable GetTableCalificacionExcel(string c)
        {
            var dt = AppBook.Get(c);
            dt.DefaultView.Sort = "Orden ASC";
            return dt.DefaultView.ToTable("excel");
        }

        /// <summary>
        /// Reads the table straight from AppBook.DbBook rather than through AppBook.Get and reports
        /// whether it has the extra-points column (PuntosExtras); an unknown table name yields null from Tables, and the
        /// Columns access then throws.
        /// </summary>
        private bool IsColumnPointExtra(string c)
        {
            var dataTable = AppBook.DbBook.Tables[c];
            if (dataTable.Columns.Contains("PuntosExtras"))
                return true;
            return false;
        }

        /// <summary>
        /// Groups the table's columns by their area (the GroupFirst extended property), in column
        /// order, skipping columns without it and the areas' totals (named DIMENSION...). Each
        /// criterion keeps the caption as Descripcion and the column name as Name, so columns A and
        /// B of area "Ser" become one key "Ser" holding two criteria.
        /// </summary>
        private Dictionary<string, List<Criterio>> GetCriteria(string c)
        {
            Dictionary<string, List<Criterio>> dics = new Dictionary<string, List<Criterio>>();
            foreach (DataColumn v in AppBook.Get(c).Columns)
            {
                if (!v.ExtendedProperties.ContainsKey("GroupFirst")) continue;
                if (v.ColumnName.StartsWith("DIMENSION")) continue;
                if (!dics.ContainsKey(v.ExtendedProperties["GroupFirst"].ToString()))
                {
                    dics.Add(v.ExtendedProperties["GroupFirst"].ToString(), new List<Criterio>());
                }
                dics[v.ExtendedProperties["GroupFirst"].ToString()].Add(new Criterio
                {
                    Descripcion = v.Caption,
                    Name = v.ColumnName
                });
            }
            return dics;
        }

        /// <summary>
        /// Same grouping as GetCriteria, except that no column is left out by its name.
        /// </summary>
        private Dictionary<string, List<Criterio>> GetCriteriaInicial(string c)
        {
            Dictionary<string, List<Criterio>> dics = new Dictionary<string, List<Criterio>>();
            foreach (DataColumn v in AppBook.Get(c).Columns)
            {
                if (!v.ExtendedProperties.ContainsKey("GroupFirst")) continue;
                if (!dics.ContainsKey(v.ExtendedProperties["GroupFirst"].ToString()))
                {
                    dics.Add(v.ExtendedProperties["GroupFirst"].ToString(), new List<Criterio>());
                }
                dics[v.ExtendedProperties["GroupFirst"].ToString()].Add(new Criterio
                {
                    Descripcion = v.Caption,
                    Name = v.ColumnName
                });
            }
            return dics;
        }
    }
}
