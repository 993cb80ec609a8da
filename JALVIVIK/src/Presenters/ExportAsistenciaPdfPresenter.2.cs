/*
 * Exports attendance registers for a period as PDF files into a per-teacher folder under the
 * user's Documents directory, then opens that folder in Explorer. The view's AddFiles event runs
 * ExportExcel. It either merges every selected course into one PDF through AddCuadros, or walks
 * the grid and writes one PDF per checked course through AddRow, reporting each result in that
 * row's status cell. Both paths read each course's attendance table from AppBook, copy it sorted
 * by IdEstudiante, and compute per-column sums and averages. The UseNewReportPdf setting chooses
 * between a QuestPDF document and the older composer for each file.
 */
using JALVIVIK.Controllers;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Infrastructure;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Presentation.Views.ViewContracts;
using QuestPDF.Fluent;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace JALVIVIK.Presentation.Presenters
{
    //  CLASS: EXPORT ASISTENCIA PDF PRESENTER ..............................
    //  .....................................................................

    public class ExportAsistenciaPdfPresenter
    {
        //  ATRIBUTOS
        //  .................................................................

        private readonly IExportAsistenciaPdfView _view;
        /// <summary>
        /// Source of the course-subject list shown in the view; it is read once, in the
        /// constructor.
        /// </summary>
        private readonly ICursoMateriaRepository _CRepository;

        /// <summary>
        /// Supplies the two logo images embedded in every generated PDF, downloaded again for each
        /// file.
        /// </summary>
        private readonly IStorageRepository _SRepository;

        //  CONSTRUCTORES
        //  .................................................................

        public ExportAsistenciaPdfPresenter(IExportAsistenciaPdfView view)
        {
            _view = view;
            // Once subscribed, every raise of AddFiles runs a full export with whatever period and
            // selection the view holds at that moment.
            _view.AddFiles += ExportExcel;

            _CRepository = RepositoryFactory.GetCursoMateriaRepository();
            _SRepository = RepositoryFactory.GetStorageRepository();
            // Courses are handed to the view ordered by the subject's area, so the list appears
            // grouped by area.
            _view.CursoMaterias = _CRepository.GetAll().OrderBy(x => x.materia.area).ToList();
        }

        //  OPEN VIEW
        //  ..................................................................

        public void Edit()
        {
            _view.OpenView();
        }

        //  OPERACIONES
        //  ..................................................................

        public void SelectedPeriodo(int periodo)
        {
            _view.Periodo = periodo;
        }

        public void SelectedPeriodoActual()
        {
            // Takes the first period flagged actual; if none is flagged, the view's period is left
            // unchanged.
            Periodo periodo = AppData.Periodos.FirstOrDefault(x => x.actual);

            if (periodo != null)
            {
                _view.Periodo = periodo.id;
            }
        }

        public void ExportExcel()
        {
            try
            {
                string file;
                // The base folder is the user's Documents directory plus a fixed name suffixed
                // with the current year, so each year's exports go into a separate tree.
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PELRAVIO PROYECCION " + DateTime.Now.Year); ;
                // The subfolder name uses the view's SelectPeriodo rather than the Periodo value
                // set by SelectedPeriodo, so the teacher name and that period id keep different
                // periods' exports apart.
                string dir = string.Format("Registro de Asistencias - {0} - {1}", AppData.Parametros.profesor.nombre, _view.SelectPeriodo.id);
                // This is the same folder that Explorer opens at the end, and it is assigned
                // before any file name is resolved below or in AddRow.
                UtilsFileInfo.OutputDir = new DirectoryInfo(Path.Combine(path, dir));

                if (_view.SingleFile)
                {


                    // With nothing selected no PDF is written, but the folder is still opened
                    // afterwards.
                    if (_view.SelectedCursoMaterias.Count > 0)
                    {
                        PdfsModel pdf = new PdfsModel()
                        {
                            Page = AppData.PageSettingsAttendance,
                            Logo1 = _SRepository.DownloadImage("drogas.png"),
                            Logo2 = _SRepository.DownloadImage("transparencia.png"),
                            Distrito = AppData.Parametros.unidad.distrito,
                            UnidadEducativa = AppData.Parametros.unidad.nombre,
                            Titulo = "Registro de Asistencias " + AppData.PeriodosLiteral[_view.SelectPeriodo.id],
                            Profesor = AppData.Parametros.profesor.nombre,
                            Idc = AppData.Parametros.profesor.ci,
                            LugarFecha = AppData.Parametros.unidad.Lugar,
                        };

                        //  llenar datos
                        //  .................................................
                        AddCuadros(pdf.Cuadros, _view.SelectPeriodo.id, _view.SelectedCursoMaterias);

                        // The single combined file is named after the period id: for example,
                        // period 2 gives "Registro de Asistencias 2 Cursos.pdf", and each selected
                        // course becomes one cuadro inside it.
                        file = UtilsFileInfo.GetFileInfo(string.Format("Registro de Asistencias {0} Cursos.pdf", _view.SelectPeriodo.id), true).FullName;
                        // GeneratePdf is the QuestPDF extension for documents; the other branch
                        // feeds the same PdfsModel to the older RegistroAsistenciasPdf composer.
                        if (AppData.Parametros.UseNewReportPdf)
                        {
                            RegistroAsistenciasDocument document = new RegistroAsistenciasDocument(pdf);
                            document.GeneratePdf(file);
                        }
                        else
                        {
                            new RegistroAsistenciasPdf(pdf, file).Compose();
                        }
                    }
                }
                else
                {

                    //  generar
                    //  .................................................
                    foreach (DevComponents.DotNetBar.SuperGrid.GridRow row in _view.Rows)
                    {
                        // The cExport cell value is cast straight to bool, so every row must hold
                        // a boolean there.
                        if ((bool)row.Cells["cExport"].Value)
                        {
                            // Each grid row carries its CursoMateria in Tag, which is what AddRow
                            // exports.
                            var curso = row.Tag as CursoMateria;

                            file = AddRow(curso);

                            // AddRow returns either the written path or an exception message. Text
                            // that is not an existing file is shown as the status with Tag
                            // cleared, so a failed row displays its error text instead of LISTO.
                            if (!File.Exists(file))
                            {
                                row.Cells["cStatusFile"].Tag = null;
                                row.Cells["cStatusFile"].Value = file;
                            }
                            else
                            {
                                // On success the status cell shows LISTO and keeps the full file
                                // path in Tag.
                                row.Cells["cStatusFile"].Value = "LISTO";
                                row.Cells["cStatusFile"].Tag = file;
                            }
                        }
                        else
                        {
                            // Unchecked rows are cleared so status from an earlier export does not
                            // linger.
                            row.Cells["cStatusFile"].Tag = null;
                            row.Cells["cStatusFile"].Value = string.Empty;
                        }

                    }



                }

                //  abrir carpeta
                //  .................................................
                System.Diagnostics.Process.Start("explorer.exe", Path.Combine(path, dir));
            }
            catch (Exception ex)
            {
                // Any exception in the single-file branch, including one from AddCuadros, lands
                // here: no combined PDF is produced and the folder is not opened.
                _view.MessageError(ex.Message);
            }

        }

        //  METODOS: UTILITARIOS
        //  .................................................................

        private void AddCuadros(IList<CuadroModel> Cuadros, int Periodo, IList<CursoMateria> CursoMaterias)
        {
            // Appends one CuadroModel per course to the caller's collection, in the order of the
            // list passed in.
            foreach (CursoMateria row in CursoMaterias)
            {
                string nombreTablaAsistenciasCurso = AppBook.GetNameTableAsistencia(row, Periodo);
                // Setting Sort on DefaultView changes the view of the table stored in AppBook
                // itself; ToTable then copies its rows in IdEstudiante order.
                AppBook.Get(nombreTablaAsistenciasCurso).DefaultView.Sort = "IdEstudiante";
                // The sums and averages below run over this copy. An empty table makes Average
                // throw InvalidOperationException, which ends the whole single-file export. For
                // example, Asistencia values 10, 8 and 9 give SumAsistencia 27 and PromAsistencia
                // 9.
                DataTable tableAsistenciasCurso = AppBook.Get(nombreTablaAsistenciasCurso).DefaultView.ToTable("Asistencias");

                //  llenar datos
                //  .................................................
                var Cuadro = new CuadroModel()
                {
                    Nivel = row.curso.nivel.descripcion,
                    Area = row.materia.area,
                    Grado = row.curso.grado + "° " + row.curso.paralelo,
                    TableDatos = tableAsistenciasCurso.GetTableAsistencia(),
                    Cuadro = new CuadroAsistencia()
                    {
                        SumAsistencia = tableAsistenciasCurso.AsEnumerable().Sum(x => x.Field<int>("Asistencia")),
                        SumLicencia = tableAsistenciasCurso.AsEnumerable().Sum(x => x.Field<int>("Licencia")),
                        SumFalta = tableAsistenciasCurso.AsEnumerable().Sum(x => x.Field<int>("Falta")),
                        SumAtraso = tableAsistenciasCurso.AsEnumerable().Sum(x => x.Field<int>("Atraso")),
                        SumDiasTrabajado = tableAsistenciasCurso.AsEnumerable().Sum(x => x.Field<int>("Trabajados")),
                        PromAsistencia = tableAsistenciasCurso.AsEnumerable().Average(x => x.Field<int>("Asistencia")),
                        PromLicencia = tableAsistenciasCurso.AsEnumerable().Average(x => x.Field<int>("Licencia")),
                        PromFalta = tableAsistenciasCurso.AsEnumerable().Average(x => x.Field<int>("Falta")),
                        PromAtraso = tableAsistenciasCurso.AsEnumerable().Average(x => x.Field<int>("Atraso")),
                        PromDiasTrabajado = tableAsistenciasCurso.AsEnumerable().Average(x => x.Field<int>("Trabajados"))
                    }
                };

                Cuadros.Add(Cuadro);
            }
        }

        /// <summary>
        /// Writes one course's attendance PDF and returns its full path; on any exception it
        /// returns the message instead, and ExportExcel tells the two apart with File.Exists.
        /// </summary>
        private string AddRow(CursoMateria CursoMateria)
        {
            try
            {
                // The name is built from the level abbreviation, grade, parallel and subject
                // abbreviation, with ':' replaced by a space because Windows file names cannot
                // contain it. For example, S, 3, A and MAT:1 give "S-3-A-MAT 1-Asistencia.pdf".
                string file = UtilsFileInfo.GetFileInfo(
                   $"{CursoMateria.curso.nivel.abreviatura}-{CursoMateria.curso.grado}-{CursoMateria.curso.paralelo}-{CursoMateria.materia.abreviatura.Replace(':', ' ')}-Asistencia.pdf",
                   true
                   ).FullName;

                // Uses the view's SelectPeriodo, the same period that names the output folder.
                string nombreTablaAsistenciasCurso = AppBook.GetNameTableAsistencia(CursoMateria, _view.SelectPeriodo.id);
                DataTable tableAsistenciasCurso = AppBook.Get(nombreTablaAsistenciasCurso);
                // As in AddCuadros, this sorts the shared AppBook table's default view. The sorted
                // copy feeds both the report rows and the totals, and an empty copy makes Average
                // throw, so the message is returned.
                tableAsistenciasCurso.DefaultView.Sort = "IdEstudiante";
                DataTable tableAsistenciasCursoSort = tableAsistenciasCurso.DefaultView.ToTable("Asistencias");

                //  llenar datos
                //  .................................................
                var data = new PdfReportData()
                {
                    Page = AppData.PageSettingsAttendance,
                    Logo1 = _SRepository.DownloadImage("drogas.png"),
                    Logo2 = _SRepository.DownloadImage("transparencia.png"),
                    Distrito = AppData.Parametros.unidad.distrito,
                    UnidadEducativa = AppData.Parametros.unidad.nombre,
                    Titulo = "Registro de Asistencias " + AppData.PeriodosLiteral[_view.SelectPeriodo.id],
                    Nivel = CursoMateria.curso.nivel.descripcion,
                    Area = CursoMateria.materia.area,
                    Grado = CursoMateria.curso.grado + "° " + CursoMateria.curso.paralelo,
                    Profesor = AppData.Parametros.profesor.nombre,
                    Idc = AppData.Parametros.profesor.ci,
                    LugarFecha = AppData.Parametros.unidad.Lugar,
                    TableDatos = tableAsistenciasCursoSort.GetTableAsistencia(),
                    CuadroAsistencia = new CuadroAsistencia()
                    {
                        SumAsistencia = tableAsistenciasCursoSort.AsEnumerable().Sum(x => x.Field<int>("Asistencia")),
                        SumLicencia = tableAsistenciasCursoSort.AsEnumerable().Sum(x => x.Field<int>("Licencia")),
                        SumFalta = tableAsistenciasCursoSort.AsEnumerable().Sum(x => x.Field<int>("Falta")),
                        SumAtraso = tableAsistenciasCursoSort.AsEnumerable().Sum(x => x.Field<int>("Atraso")),
                        SumDiasTrabajado = tableAsistenciasCursoSort.AsEnumerable().Sum(x => x.Field<int>("Trabajados")),
                        PromAsistencia = tableAsistenciasCursoSort.AsEnumerable().Average(x => x.Field<int>("Asistencia")),
                        PromLicencia = tableAsistenciasCursoSort.AsEnumerable().Average(x => x.Field<int>("Licencia")),
                        PromFalta = tableAsistenciasCursoSort.AsEnumerable().Average(x => x.Field<int>("Falta")),
                        PromAtraso = tableAsistenciasCursoSort.AsEnumerable().Average(x => x.Field<int>("Atraso")),
                        PromDiasTrabajado = tableAsistenciasCursoSort.AsEnumerable().Average(x => x.Field<int>("Trabajados"))
                    }
                };

                //  exportar
                //  .................................................
                if (AppData.Parametros.UseNewReportPdf)
                {
                    // This is the per-course counterpart of the report classes, fed a
                    // PdfReportData instead of the combined PdfsModel.
                    RegistroAsistenciaDocument document = new RegistroAsistenciaDocument(data);
                    document.GeneratePdf(file);
                }
                else
                {
                    new RegistroAsistenciaPdf(data, file).Compose();
                }

                return file;
            }
            catch (Exception ex)
            {
                // Returning the message keeps one failing course from stopping the loop over the
                // remaining grid rows.
                return ex.Message;
            }
        }
    }
}
