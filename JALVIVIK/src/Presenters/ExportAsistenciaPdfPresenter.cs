/*
 * Builds attendance-register PDFs for the period chosen in the view, writes them to a folder under
 * Documents, and then opens that folder in Explorer. The view raises AddFiles, which runs
 * ExportExcel. In single-file mode it gathers every selected course into one PdfsModel through the
 * list overload of Convertir and renders one file. Otherwise it walks the grid rows and renders
 * one PDF per checked row through the single-course overload. Both paths read each course's
 * attendance table from AppBook, sorted by surnames and given names, and use
 * AppData.Parametros.UseNewReportPdf to choose between the document class and the older composer
 * class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using JALVIVIK.Controllers;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Infrastructure;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Presentation.Views.ViewContracts;
using DevComponents.DotNetBar.SuperGrid;
using QuestPDF.Fluent;

namespace JALVIVIK.Presentation.Presenters
{
    public class ExportAsistenciaPdfPresenter
    {
        #region Attributes
        private readonly IExportAsistenciaPdfView _view;
        private readonly ICursoMateriaRepository _cursoMateriaRepository;
        private readonly IStorageRepository _storageRepository;
        #endregion

        /// <summary>
        /// Hooks ExportExcel to the view's AddFiles event and fills the course list, ordered by
        /// each course's ToString text.
        /// </summary>
        public ExportAsistenciaPdfPresenter(IExportAsistenciaPdfView view)
        {
            _view = view;
            _view.AddFiles += ExportExcel;
            _cursoMateriaRepository = RepositoryFactory.GetCursoMateriaRepository();
            _storageRepository = RepositoryFactory.GetStorageRepository();
            _view.CursoMaterias = _cursoMateriaRepository.GetAll().OrderBy(c => c.ToString()).ToList();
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
        /// Picks the first period whose start and end dates include today; when no period matches,
        /// the view keeps the period it already had.
        /// </summary>
        public void SelectedPeriodoActual()
        {
            var periodoActual = AppData.Periodos.FirstOrDefault(p => p.fechaInicio <= DateTime.Today && p.fechaFinal >= DateTime.Today);
            if (periodoActual != null)
            {
                _view.Periodo = periodoActual.id;
            }
        }

        /// <summary>
        /// Both modes write PDF files. In single-file mode, any exception, including one from a
        /// renderer, lands in the catch below: its message is shown and Explorer is not opened.
        /// </summary>
        public void ExportExcel()
        {
            try
            {
                // The path is Documents\Registro de Asistencias followed by the current year, with
                // a subfolder per teacher and period; for period 2 the subfolder reads
                // _{teacher}_2_REGISTRO DE ASISTENCIA.
                string home = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Registro de Asistencias" + DateTime.Now.Year);
                string dname = string.Format("_{0}_{1}_REGISTRO DE ASISTENCIA", AppData.Parametros.profesor.nombre, _view.SelectPeriodo.id);

                // Set before either branch asks UtilsFileInfo for a file, so both modes use this
                // subfolder.
                UtilsFileInfo.OutputDir = new DirectoryInfo(Path.Combine(home, dname));
                if (_view.SingleFile)
                {
                    // With no course selected nothing is rendered, yet Explorer is still started
                    // on the folder.
                    if (_view.SelectedCursoMaterias.Count > 0)
                    {
                        var pdfsModel = new PdfsModel
                        {
                            Page = AppData.PageSettingsAttendance,
                            Logo1 = _storageRepository.DownloadImage("idLogoAnterior"),
                            Logo2 = _storageRepository.DownloadImage("idLogoMinisterio"),
                            Distrito = AppData.Parametros.unidad.distrito,
                            UnidadEducativa = AppData.Parametros.unidad.nombre,
                            Titulo = "REGISTRO DE ASISTENCIAS " + AppData.PeriodosLiteral[_view.SelectPeriodo.id],
                            Profesor = AppData.Parametros.profesor.nombre,
                            Idc = AppData.Parametros.profesor.ci,
                            LugarFecha = AppData.Parametros.unidad.Lugar
                        };
                        // Appends one CuadroModel per selected course, in the order the view
                        // returns them.
                        Convertir(pdfsModel.Cuadros, _view.SelectPeriodo.id, _view.SelectedCursoMaterias);

                        // One file holds all courses and is named by period only, for example
                        // Reg_Asistencias2.pdf for period 2.
                        var temp = UtilsFileInfo.GetFileInfo(string.Format("Reg_Asistencias{0}.pdf", _view.SelectPeriodo.id), true).FullName;
                        if (AppData.Parametros.UseNewReportPdf)
                            new RegistroAsistenciasDocument(pdfsModel).GeneratePdf(temp);
                        else
                            new RegistroAsistenciasPdf(pdfsModel, temp).Compose();
                    }
                }
                else
                {
                    // Each row's colPdf cell reports the outcome: Value shows Ok with the PDF path in
                    // Tag, shows the error text with a null Tag when rendering failed, or is
                    // cleared for unchecked rows.
                    foreach (var row in _view.Rows.Cast<GridRow>())
                    {
                        if ((bool)row.Cells["colCheck"].Value)
                        {
                            var curso = row.Tag as CursoMateria;
                            var temp = Convertir(curso);
                            // The single-course Convertir returns either the written path or an
                            // exception message, and checking for the file on disk tells the two
                            // apart.
                            if (File.Exists(temp))
                            {
                                row.Cells["colPdf"].Value = "Ok";
                                row.Cells["colPdf"].Tag = temp;
                            }
                            else
                            {
                                row.Cells["colPdf"].Value = temp;
                                row.Cells["colPdf"].Tag = null;
                            }
                        }
                        else
                        {
                            row.Cells["colPdf"].Value = string.Empty;
                            row.Cells["colPdf"].Tag = null;
                        }
                    }
                }

                // Runs in both modes, after every row has been processed.
                Process.Start("explorer", Path.Combine(home, dname));
            }
            catch (Exception ex)
            {
                _view.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// Sums and averages each attendance column over all students of a course. Average throws
        /// InvalidOperationException for a course with no rows, which aborts the whole single-file
        /// export through ExportExcel's catch.
        /// </summary>
        private void Convertir(List<CuadroModel> cuadros, int periodo, IList<CursoMateria> cursoMaterias)
        {
            foreach (var curso in cursoMaterias)
            {
                var nameTable = AppBook.GetNameTableAsistencia(curso, periodo);
                // The sort is set on the shared table's DefaultView and stays there after this
                // call; ToTable then copies the rows in that order into a new table named
                // Asistencia.
                AppBook.Get(nameTable).DefaultView.Sort = "Apellidos ASC";
                var dataDatosEstudiantesAsistencia = AppBook.Get(nameTable).DefaultView.ToTable("Asistencia");

                // Grado joins grade and parallel with a quote mark, so grade 3 and parallel A give
                // 3 " A.
                var cuadroModel = new CuadroModel
                {
                    Nivel = curso.curso.nivel.descripcion,
                    Area = curso.materia.area,
                    Grado = curso.curso.grado + " \" " + curso.curso.paralelo,
                    TableDatos = dataDatosEstudiantesAsistencia.GetTableAsistencia(),
                    Cuadro = new CuadroAsistencia
                    {
                        SumAsistencia = dataDatosEstudiantesAsistencia.AsEnumerable().Sum(r => r.Field<int>("Asistencia")),
                        SumLicencia = dataDatosEstudiantesAsistencia.AsEnumerable().Sum(r => r.Field<int>("Falta")),
                        SumFalta = dataDatosEstudiantesAsistencia.AsEnumerable().Sum(r => r.Field<int>("Permiso")),
                        SumAtraso = dataDatosEstudiantesAsistencia.AsEnumerable().Sum(r => r.Field<int>("Atraso")),
                        SumDiasTrabajado = dataDatosEstudiantesAsistencia.AsEnumerable().Sum(r => r.Field<int>("DiasTrabajados")),

                        PromAsistencia = dataDatosEstudiantesAsistencia.AsEnumerable().Average(r => r.Field<int>("Asistencia")),
                        PromLicencia = dataDatosEstudiantesAsistencia.AsEnumerable().Average(r => r.Field<int>("Falta")),
                        PromFalta = dataDatosEstudiantesAsistencia.AsEnumerable().Average(r => r.Field<int>("Permiso")),
                        PromAtraso = dataDatosEstudiantesAsistencia.AsEnumerable().Average(r => r.Field<int>("Atraso")),
                        PromDiasTrabajado = dataDatosEstudiantesAsistencia.AsEnumerable().Average(r => r.Field<int>("DiasTrabajados"))
                    }
                };
                cuadros.Add(cuadroModel);
            }
        }

        /// <summary>
        /// Renders one course's PDF and returns its full path. On any failure it returns the
        /// exception message instead, so a course with no students, or a null attendance value that
        /// Field&lt;int&gt; cannot read, marks only its own row and the loop goes on.
        /// </summary>
        private string Convertir(CursoMateria curso)
        {
            try
            {
                // The name is built from level abbreviation, grade, parallel and subject
                // abbreviation; ':' is replaced with a space because Windows file names cannot
                // contain it.
                var temp = UtilsFileInfo.GetFileInfo(string.Format("Reg_Asistencias_{0}_{1}_{2}_{3}.pdf", curso.curso.nivel.abreviatura, curso.curso.grado, curso.curso.paralelo,
                    curso.materia.abreviatura.Replace(':', ' ')), true).FullName;
                var nameTable = AppBook.GetNameTableAsistencia(curso, _view.SelectPeriodo.id);
                var table = AppBook.Get(nameTable);

                // As in the list overload, this sort stays set on the shared table after the
                // export.
                table.DefaultView.Sort = "Apellidos ASC";
                var dataDatosEstudiantesAsistencia = table.DefaultView.ToTable("Asistencia");

                var pdfData = new PdfReportData
                {
                    Page = AppData.PageSettingsAttendance,
                    Logo1 = _storageRepository.DownloadImage("idLogoAnterior"),
                    Logo2 = _storageRepository.DownloadImage("idLogoMinisterio"),
                    Distrito = AppData.Parametros.unidad.distrito,
                    UnidadEducativa = AppData.Parametros.unidad.nombre,
                    Titulo = "REGISTRO DE ASISTENCIAS " + AppData.PeriodosLiteral[_view.SelectPeriodo.id],
                    Nivel = curso.curso.nivel.descripcion,
                    Area = curso.materia.area,
                    Grado = curso.curso.grado + " \" " + curso.curso.paralelo,
                    Profesor = AppData.Parametros.profesor.nombre,
                    Idc = AppData.Parametros.profesor.ci,
                    LugarFecha = AppData.Parametros.unidad.Lugar,
                    TableDatos = dataDatosEstudiantesAsistencia.GetTableAsistencia(),
                    CuadroAsistencia = new CuadroAsistencia
                    {
                        SumAsistencia = dataDatosEstudiantesAsistencia.AsEnumerable().Sum(r => r.Field<int>("Asistencia")),
                        SumLicencia = dataDatosEstudiantesAsistencia.AsEnumerable().Sum(r => r.Field<int>("Falta")),
                        SumFalta = dataDatosEstudiantesAsistencia.AsEnumerable().Sum(r => r.Field<int>("Permiso")),
                        SumAtraso = dataDatosEstudiantesAsistencia.AsEnumerable().Sum(r => r.Field<int>("Atraso")),
                        SumDiasTrabajado = dataDatosEstudiantesAsistencia.AsEnumerable().Sum(r => r.Field<int>("DiasTrabajados")),

                        PromAsistencia = dataDatosEstudiantesAsistencia.AsEnumerable().Average(r => r.Field<int>("Asistencia")),
                        PromLicencia = dataDatosEstudiantesAsistencia.AsEnumerable().Average(r => r.Field<int>("Falta")),
                        PromFalta = dataDatosEstudiantesAsistencia.AsEnumerable().Average(r => r.Field<int>("Permiso")),
                        PromAtraso = dataDatosEstudiantesAsistencia.AsEnumerable().Average(r => r.Field<int>("Atraso")),
                        PromDiasTrabajado = dataDatosEstudiantesAsistencia.AsEnumerable().Average(r => r.Field<int>("DiasTrabajados"))
                    }
                };

                // The same flag as in single-file mode picks the renderer, so both modes always
                // use the same generation.
                if (AppData.Parametros.UseNewReportPdf)
                    new RegistroAsistenciaDocument(pdfData).GeneratePdf(temp);
                else
                    new RegistroAsistenciaPdf(pdfData, temp).Compose();

                return temp;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

        }
    }
}
