/*
 * Writes one Excel report-card workbook per selected course-subject into a per-teacher, per-period
 * folder under the user's Documents directory, then opens that folder and notifies the view. The
 * view's AddFiles event runs ExportExcel. For each course it asks AddBoletin for that subject's
 * report rows joined to student records, fills a BoletinExcel with school, teacher and student
 * data, adds a minimum-grade rule for each enabled slot, and saves. Any exception stops the
 * remaining courses and shows its message.
 */
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Presentation.Views.ViewContracts;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace JALVIVIK.Presentation.Presenters
{
    //  CLASS: EXPORT BOLETIN EXCEL PRESENTER ..............................
    //  .....................................................................
    public class ExportBoletinExcelPresenter
    {
        //  ATRIBUTOS
        //  .................................................................

        private readonly IExportBoletinExcelView _view;
        private readonly ICursoMateriaRepository _CRepository;

        private readonly IStorageRepository _SRepository;

        //  CONSTRUCTOR
        //  .................................................................

        public ExportBoletinExcelPresenter(IExportBoletinExcelView view)
        {
            _view = view;
            _view.AddFiles += ExportExcel;

            _CRepository = RepositoryFactory.GetCursoMateriaRepository();
            _SRepository = RepositoryFactory.GetStorageRepository();
            // Courses reach the view in the order the repository returns them, unsorted.
            _view.CursoMaterias = _CRepository.GetAll();
        }

        //  OPEN VIEW
        //  ..................................................................

        public void Edit()
        {
            _view.OpenView();
        }

        //  METODOS
        //  .................................................................

        private void ExportExcel()
        {
            try
            {

                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PELRAVIO PROYECCION " + System.DateTime.Now.Year); ;

                Infrastructure.UtilsFileInfo.OutputDir = new DirectoryInfo(path);


                // The period comes from AppData rather than the view, and defaults to 1 when no
                // period is flagged actual.
                int periodo = 1;
                Periodo periodoAct = AppData.Periodos.FirstOrDefault(x => x.actual == true);
                if (periodoAct != null)
                {
                    periodo = periodoAct.id;
                }
                // The folder name repeats the current year. For example, period 2 yields
                // "Boletines - <teacher> - 2 - <year>" inside the year-named base folder.
                string dir = string.Format("Boletines - {0} - {1} - {2}", AppData.Parametros.profesor.nombre, periodo, DateTime.Now.Year);

                Infrastructure.UtilsFileInfo.OutputDir = new DirectoryInfo(Path.Combine(path, dir));

                BoletinExcel book;
                foreach (CursoMateria curso in _view.SelectedCursoMaterias)
                {
                    // Grade, parallel and subject abbreviation make up the name, with ':' swapped
                    // for a space since Windows file names cannot contain it.
                    string file = string.Format("{0}-{1}-{2}-Boletin.xlsx", curso.curso.grado, curso.curso.paralelo, curso.materia.abreviatura.Replace(':', ' '));

                    var list = AddBoletin(curso);

                    // AddBoletin returns null only for a subject without a report table (an
                    // initial course's); every other selected course gets a workbook, even one
                    // with no students.
                    if (list != null)
                    {
                        // The using block disposes the workbook after Save, and also when a step
                        // inside throws.
                        using (book = new BoletinExcel(file))
                        {
                            book.LlenarDatos(AppData.Parametros.profesor, AppData.Parametros.unidad, curso);
                            book.LlenarEstudiantes(list, AppData.Parametros.unidad.Lugar);
                            book.Logo2(_SRepository.DownloadImage("transparencia.png"));
                            // Slots 1, 2 and 3 of NotasMinimas are checked separately, so any
                            // combination of the three rules can apply, each sized to the number
                            // of report rows.
                            if (AppData.Parametros.NotasMinimas[1].Enabled)
                            {
                                book.CondicionalNotaMinima(list.Count, AppData.Parametros.NotasMinimas[1].Score, 1);
                            }
                            if (AppData.Parametros.NotasMinimas[2].Enabled)
                            {
                                book.CondicionalNotaMinima(list.Count, AppData.Parametros.NotasMinimas[2].Score, 2);
                            }
                            if (AppData.Parametros.NotasMinimas[3].Enabled)
                            {
                                book.CondicionalNotaMinima(list.Count, AppData.Parametros.NotasMinimas[3].Score, 3);
                            }
                            book.Save();
                        }
                    }
                }


                // This is reached only if every selected course was written without an exception.
                System.Diagnostics.Process.Start("explorer.exe", Path.Combine(path, dir));
                _view.Message();
            }
            catch (Exception ex)
            {
                _view.MessageError(ex.Message);
            }

        }

        //  METODOS: UTILITARIOS
        //  .................................................................

        private List<Boletin> AddBoletin(CursoMateria CursoMateria)
        {
            // Returns the rows in IdEstudiante order; a row whose conversion to Boletin yields
            // null is still added, so list.Count includes it.
            var list = new List<Boletin>();

            string nameTableBoletin = AppBook.GetNameTableBoletin(CursoMateria);
            if (!AppBook.Contains(nameTableBoletin))
            {
                return null;
            }

            // Rows.Find below looks students up by this table's primary key, using the report
            // row's IdEstudiante.
            DataTable Estudiantes = AppBook.Get(AppBook.GetNameTableEstudiante(CursoMateria.curso));
            DataTable Boletines = AppBook.Get(nameTableBoletin);
            Boletines.DefaultView.Sort = "IdEstudiante";
            foreach (DataRow item in Boletines.DefaultView.ToTable().Rows)
            {
                Boletin row = (Boletin)item;
                if (row != null)
                {
                    var fila = (Estudiante)Estudiantes.Rows.Find(item.Field<int>("IdEstudiante"));
                    row.Estudiante = fila;
                    row.NombreCompleto = fila.ToString();
                }
                list.Add(row);
            }
            return list;
        }
    }
}
