/*
 * Builds grade report-card workbooks for each selected course and then opens their folder in
 * Explorer. The view raises AddFiles, which runs ExportExcel. When ExportWithAverage is set, it
 * turns the course's grading table for the selected period into BoletinDimension rows. Otherwise
 * it turns the course's report table, sorted by name and joined to its student table, into Boletin
 * rows. Each list is written by its own workbook class, which receives header data, the students
 * and the second logo, plus, for plain report cards, one conditional rule per enabled minimum
 * grade, and is then saved.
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
    public class ExportBoletinExcelPresenter
    {
        #region Attributes
        private readonly IExportBoletinExcelView _view;
        private readonly ICursoMateriaRepository _cursoMateriaRepository;
        private readonly IStorageRepository _storageRepository;
        #endregion

        /// <summary>
        /// The course list is handed to the view in repository order, unsorted.
        /// </summary>
        public ExportBoletinExcelPresenter(IExportBoletinExcelView view)
        {
            _view = view;
            _view.AddFiles += ExportExcel;
            _cursoMateriaRepository = RepositoryFactory.GetCursoMateriaRepository();
            _storageRepository = RepositoryFactory.GetStorageRepository();

            _view.CursoMaterias = _cursoMateriaRepository.GetAll();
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
            var periodoActual = AppData.Periodos.FirstOrDefault(p => p.fechaInicio <= DateTime.Today && p.fechaFinal >= DateTime.Today);
            if (periodoActual != null)
            {
                _view.Periodo = periodoActual.id;
            }
        }

        /// <summary>
        /// Any exception stops the remaining courses: its message is shown and Explorer is not
        /// opened, though workbooks already saved stay on disk.
        /// </summary>
        private void ExportExcel()
        {
            try
            {
                string home = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Boletines" + DateTime.Now.Year);
                // This first OutputDir is replaced a few lines down by a subfolder inside it.
                UtilsFileInfo.OutputDir = new DirectoryInfo(home);

                // The subfolder is named by the period containing today, falling back to 1, not by
                // the period selected in the view, which only decides which tables are read.
                var currentPeriodo = 1;

                var periodoActual = AppData.Periodos.FirstOrDefault(p => p.fechaInicio <= DateTime.Today && p.fechaFinal >= DateTime.Today);
                if (periodoActual != null)
                {
                    currentPeriodo = periodoActual.id;
                }

                // For current period 2 the subfolder reads _{teacher}_2_{year}_BOLETIN.
                string dname =
                    string.Format("_{0}_{1}_{2}_BOLETIN",
                        AppData.Parametros.profesor.nombre, currentPeriodo, DateTime.Now.Year);
                UtilsFileInfo.OutputDir = new DirectoryInfo(Path.Combine(home, dname));

                if (_view.ExportWithAverage)
                {
                    foreach (var curso in _view.SelectedCursoMaterias)
                    {
                        // ':' in the subject abbreviation becomes a space because Windows file
                        // names cannot contain it.
                        var name = string.Format("Bol_Prom_Dimensiones {0}_{1}_{2}.xlsx", curso.curso.grado, curso.curso.paralelo, curso.materia.abreviatura.Replace(':', ' '));
                        var cursosConPromedio = Convertir(curso);
                        if (cursosConPromedio != null)
                        {
                            // using disposes each workbook after Save, so one course's workbook is
                            // released before the next course starts.
                            using (var document = new BoletinDimensionExcel(name))
                            {
                                document.LlenarDatos(AppData.Parametros.profesor, AppData.Parametros.unidad, curso, AppData.PeriodosLiteral[_view.SelectPeriodo.id]);
                                document.LlenarEstudiantes(cursosConPromedio, AppData.Parametros.unidad.Lugar);
                                document.Logo2(_storageRepository.DownloadImage("Logo2.png"));
                                document.Save();
                            }
                        }
                    }
                }
                else
                {
                    foreach (var curso in _view.SelectedCursoMaterias)
                    {
                        var name = string.Format("Boletin de Notas {0}_{1}_{2}.xlsx", curso.curso.grado, curso.curso.paralelo, curso.materia.abreviatura.Replace(':', ' '));
                        var cursos = Convertir2(curso);
                        if (cursos != null)
                        {
                            using (var document = new BoletinExcel(name))
                            {
                                document.LlenarDatos(AppData.Parametros.profesor, AppData.Parametros.unidad, curso);
                                document.LlenarEstudiantes(cursos, AppData.Parametros.unidad.Lugar);
                                document.Logo2(_storageRepository.DownloadImage("Logo2.png"));

                                // Entries 1 to 3 of NotasMinimas are checked separately; each
                                // enabled one adds a conditional rule over cursos.Count rows with
                                // its score and its index.
                                if (AppData.Parametros.NotasMinimas[1].Enabled)
                                {
                                    document.CondicionalNotaMinima(cursos.Count, AppData.Parametros.NotasMinimas[1].Score, 1);
                                }
                                if (AppData.Parametros.NotasMinimas[2].Enabled)
                                {
                                    document.CondicionalNotaMinima(cursos.Count, AppData.Parametros.NotasMinimas[2].Score, 2);
                                }
                                if (AppData.Parametros.NotasMinimas[3].Enabled)
                                {
                                    document.CondicionalNotaMinima(cursos.Count, AppData.Parametros.NotasMinimas[3].Score, 3);
                                }

                                document.Save();
                            }
                        }
                    }
                }

                Process.Start("explorer", Path.Combine(home, dname));
            }
            catch (Exception ex)
            {
                _view.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// Rows keep the grading table's own order, unsorted, and each is converted by the explicit
        /// BoletinDimension cast; the returned list is never null, even for an empty table.
        /// </summary>
        private List<BoletinDimension> Convertir(CursoMateria curso)
        {
            var cursosConPromedio = new List<BoletinDimension>();
            var nameTableCalificacion = AppBook.GetNameTableCalificacion(curso, _view.SelectPeriodo.id);
            var tableCalificacion = AppBook.Get(nameTableCalificacion);

            foreach (DataRow row in tableCalificacion.Rows)
            {
                cursosConPromedio.Add((BoletinDimension)row);
            }

            return cursosConPromedio;
        }

        /// <summary>
        /// Sorts the shared report table's DefaultView by surnames and given names, a sort that
        /// stays on the table afterwards, and then converts each row of the sorted copy. A subject
        /// without a report table (an initial course's) gives null, so it gets no workbook.
        /// </summary>
        private List<Boletin> Convertir2(CursoMateria curso)
        {
            var cursosBoletin = new List<Boletin>();
            var nameTableBoletin = AppBook.GetNameTableBoletin(curso);
            if (!AppBook.Contains(nameTableBoletin))
            {
                return null;
            }
            var tableEstudiante = AppBook.Get(AppBook.GetNameTableEstudiante(curso.curso));

            var tableBoletin = AppBook.Get(nameTableBoletin);
            tableBoletin.DefaultView.Sort = "Apellidos ASC, Nombres ASC";

            foreach (DataRow row in tableBoletin.DefaultView.ToTable().Rows)
            {
                Boletin boletin = (Boletin)row;

                // A row whose cast yields null is still added below, so the list count always
                // equals the row count that CondicionalNotaMinima receives.
                if (boletin != null)
                {
                    // Rows.Find looks the student up by the table's primary key; if no student
                    // matches, estudiante is null and ToString throws, which ends the export for
                    // all remaining courses.
                    var estudiante = (Estudiante)tableEstudiante.Rows.Find(row.Field<string>("idEstudiante"));
                    boletin.Estudiante = estudiante;
                    boletin.NombreCompleto = estudiante.ToString();
                }

                cursosBoletin.Add(boletin);

            }
            return cursosBoletin;
        }
    }
}
