/*
 * Builds monthly attendance PDFs for chosen classes and writes them to a folder for the teacher
 * and month under the user's Personal folder. The constructor ties the view to this presenter and
 * loads every course into it. The view then supplies the month, the selected courses or grid rows,
 * and the single-file choice that ExportExcel reads. In single-file mode AgregarCuadros adds one
 * summary block per course to a combined report; otherwise GenerarRegistroIndividual writes one
 * PDF per checked row and its outcome is shown in that row. A parameter flag picks either the
 * QuestPDF document classes or the older Compose-based writers on both paths.
 */
#region Directivas

using System;
using System.Data;
using System.IO;
using System.Linq;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Primitives;
using JALVIVIK.Presentation.Views.ViewContracts;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Infrastructure;
using JALVIVIK.Controllers;
using JALVIVIK.Controllers.Models;

#endregion

namespace JALVIVIK.Presentation.Presenters
{
    public class ExportAsistenciaPdfPIPresenter
    {
        /// <summary>
        /// The view is both where the month, courses and rows are read from and where results and
        /// error messages are sent.
        /// </summary>
        readonly IExportAsistenciaPdfPIView _view;
        readonly ICursoRepository _cursoRepository;
        readonly IStorageRepository _storageRepository;

        /// <summary>
        /// Registers this presenter with the view, then fills the view's course list with every
        /// course the repository returns; both repositories come from the factory, not from the
        /// caller.
        /// </summary>
        public ExportAsistenciaPdfPIPresenter(IExportAsistenciaPdfPIView view)
        {
            _view = view;
            _view.SetController(this);
            _cursoRepository = RepositoryFactory.GetCursoRepository();
            _storageRepository = RepositoryFactory.GetStorageRepository();
            _view.Cursos = _cursoRepository.GetAll();
        }

        public void Edit()
        {
            _view.OpenView();
        }

        /// <summary>
        /// Passes the month number to the view unchanged; no range check is made here.
        /// </summary>
        public void SelectedMes(int mes)
        {
            _view.Mes = mes;
        }

        /// <summary>
        /// DateTime.Now.Month runs from 1 to 12, so a run in March sends 3 to the view.
        /// </summary>
        public void SelectedMesActual()
        {
            _view.Mes = DateTime.Now.Month;
        }

        /// <summary>
        /// Despite its name, this writes PDF files. UtilsFileInfo.OutputDir is set before either
        /// branch calls GetFileInfo. Any exception thrown outside GenerarRegistroIndividual is
        /// shown as a message, and the folder is then not opened.
        /// </summary>
        public void ExportExcel()
        {
            try
            {
                PdfsModel model;
                string filePath;
                // With year Y, teacher name N and month name M, the folder is Personal\REPORTES
                // Y\Gestión N - M. The same two parts are joined again at the end to open the
                // folder.
                string reportesDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "REPORTES " + DateTime.Now.Year);
                string gestionDir = $"Gestión {AppData.Parametros.profesor.nombre} - {AppData.NameMeses[_view.SelectedMes.Id]}";
                UtilsFileInfo.OutputDir = new DirectoryInfo(Path.Combine(reportesDir, gestionDir));
                if (_view.SingleFile)
                {
                    // With no course selected nothing is written, but control still reaches the
                    // line that opens the folder in Explorer.
                    if (_view.SelectedCursos.Count > 0)
                    {
                        model = new PdfsModel
                        {
                            Page = AppData.PageSettingsAttendance,
                            Logo1 = _storageRepository.DownloadImage("idLogoAnterior"),
                            Logo2 = _storageRepository.DownloadImage("idLogoMinisterio"),
                            Distrito = AppData.Parametros.unidad.distrito,
                            UnidadEducativa = AppData.Parametros.unidad.nombre,
                            Titulo = "CUADRO DE ASISTENCIA " + AppData.NameMeses[_view.SelectedMes.Id],
                            Profesor = AppData.Parametros.profesor.nombre,
                            Idc = AppData.Parametros.profesor.ci,
                            LugarFecha = AppData.Parametros.unidad.Lugar
                        };
                        // Adds one CuadroModel per selected course, in the order of the selection;
                        // an error on any course ends the whole export through the outer catch.
                        AgregarCuadros(model.Cuadros, _view.SelectedMes.Id, _view.SelectedCursos);
                        filePath = UtilsFileInfo.GetFileInfo(String.Format("REGISTRO ASISTENCIA - {0}.pdf", AppData.NameMeses[_view.SelectedMes.Id]), true).FullName;
                        
                        // Use new report system if enabled
                        if (AppData.Parametros.UseNewReportPdf)
                        {
                            var document = new RegistroAsistenciasDocument(model);
                            QuestPDF.Fluent.GenerateExtensions.GeneratePdf(document, filePath);
                        }
                        else
                        {
                            var registroAsistenciasPdf = new RegistroAsistenciasPdf(model, filePath);
                            registroAsistenciasPdf.Compose();
                        }
                    }
                }
                else
                {
                    // Each grid row is handled on its own, and its Tag is read as the Curso that
                    // the row stands for.
                    foreach (GridRow item in _view.Rows)
                    {
                        // The direct cast to bool throws if the Sel cell value is null,
                        // and the outer catch then ends the whole export with no folder opened.
                        if ((bool)item.Cells["Sel"].Value)
                        {
                            Curso curso = item.Tag as Curso;
                            filePath = GenerarRegistroIndividual(curso);
                            // GenerarRegistroIndividual returns either the written path or an
                            // error message, and this check tells the two apart. A path found on
                            // disk shows Generar and keeps the path in the Tag; otherwise the
                            // returned text is shown and the Tag is cleared.
                            if (File.Exists(filePath))
                            {
                                item.Cells["Pdf"].Value = "Generar";
                                item.Cells["Pdf"].Tag = filePath;
                            }
                            else
                            {
                                item.Cells["Pdf"].Value = filePath;
                                item.Cells["Pdf"].Tag = null;
                            }
                        }
                        else
                        {
                            // Unchecked rows lose any result left from an earlier export.
                            item.Cells["Pdf"].Value = string.Empty;
                            item.Cells["Pdf"].Tag = null;
                        }
                    }
                }
                // The path is quoted so that folder names containing spaces reach explorer.exe as
                // one argument.
                System.Diagnostics.Process.Start("explorer.exe", "\"" + Path.Combine(reportesDir, gestionDir) + "\"");
            }
            catch (Exception ex)
            {
                _view.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// Appends one block to cuadros for each course in month mes. Sums and averages are taken
        /// over a sorted copy of that course's attendance table. Enumerable.Average throws on a
        /// table with no rows and Field&lt;int&gt; throws on a null cell; neither error is caught
        /// here.
        /// </summary>
        void AgregarCuadros(System.Collections.Generic.List<CuadroModel> cuadros, int mes, System.Collections.Generic.IList<Curso> cursos)
        {
            foreach (var curso in cursos)
            {
                string tbl_name = AppBook.GetNameTableAsistencia(curso, mes);
                // The Sort set on the shared table's DefaultView stays on that table after this
                // method. ToTable then copies the rows in IdEstudiante order into a new table
                // named Local, and every later read uses that copy.
                AppBook.Get(tbl_name).DefaultView.Sort = "IdEstudiante ASC";
                System.Data.DataTable sd = AppBook.Get(tbl_name).DefaultView.ToTable("Local");                
                // Each Prom value is the matching column total divided by the row count, as a
                // double. For example, three rows with Asistencia 20, 18 and 22 give SumAsistencia
                // 60 and PromAsistencia 20.0.
                var cuadro = new CuadroModel
                {
                    Nivel = curso.nivel.descripcion,
                    Area = null,
                    Grado = $"{curso.grado} \"{curso.paralelo}",
                    TableDatos = sd.GetTableAsistencia(),
                    Cuadro = new CuadroAsistencia
                    {
                        SumAsistencia = sd.AsEnumerable().Sum(z => z.Field<int>("Asistencia")),
                        SumLicencia = sd.AsEnumerable().Sum(z => z.Field<int>("Falta")),
                        SumFalta = sd.AsEnumerable().Sum(z => z.Field<int>("Permiso")),
                        SumAtraso = sd.AsEnumerable().Sum(z => z.Field<int>("Atraso")),
                        SumDiasTrabajado = sd.AsEnumerable().Sum(z => z.Field<int>("DiasTrabajados")),

                        PromAsistencia = sd.AsEnumerable().Average(z => z.Field<int>("Asistencia")),
                        PromLicencia = sd.AsEnumerable().Average(z => z.Field<int>("Falta")),
                        PromFalta = sd.AsEnumerable().Average(z => z.Field<int>("Permiso")),
                        PromAtraso = sd.AsEnumerable().Average(z => z.Field<int>("Atraso")),
                        PromDiasTrabajado = sd.AsEnumerable().Average(z => z.Field<int>("DiasTrabajados"))
                    }
                };
                cuadros.Add(cuadro);
            }           
        }

        /// <summary>
        /// Writes the PDF for one course and the view's selected month. It returns the full file
        /// path on success and the exception message on failure.
        /// </summary>
        string GenerarRegistroIndividual(Curso curso)
        {
            try
            {
                // The name joins the level abbreviation and the grade with no space between them,
                // then adds a space and the parallel. With grado 3 and paralelo A it ends in 3
                // A.pdf.
                string filePath = UtilsFileInfo.GetFileInfo(String.Format("Registro Individual Asistencia - {0}{1} {2}.pdf", curso.nivel.abreviatura, curso.grado, curso.paralelo), true).FullName;
                System.Data.DataTable dt = AppBook.Get(AppBook.GetNameTableAsistencia(curso, _view.SelectedMes.Id));
                // Same sorted copy as in AgregarCuadros: rows follow IdEstudiante order, and the
                // sort stays set on the source table's view.
                dt.DefaultView.Sort = "IdEstudiante ASC";
                System.Data.DataTable sdt = dt.DefaultView.ToTable("Local");
                PdfReportData reportData = new PdfReportData
                {
                    Page = AppData.PageSettingsAttendance,
                    Logo1 = _storageRepository.DownloadImage("idLogoAnterior"),
                    Logo2 = _storageRepository.DownloadImage("idLogoMinisterio"),
                    Distrito = AppData.Parametros.unidad.distrito,
                    UnidadEducativa = AppData.Parametros.unidad.nombre,
                    Titulo = "CUADRO DE ASISTENCIA " + AppData.NameMeses[_view.SelectedMes.Id],
                    Nivel = curso.nivel.descripcion,
                    Area = null,
                    Grado = $"{curso.grado} \"{curso.paralelo}",
                    Profesor = AppData.Parametros.profesor.nombre,
                    Idc = AppData.Parametros.profesor.ci,
                    LugarFecha = AppData.Parametros.unidad.Lugar,
                    TableDatos = sdt.GetTableAsistencia(),
                    CuadroAsistencia = new CuadroAsistencia
                    {
                        SumAsistencia = sdt.AsEnumerable().Sum(z => z.Field<int>("Asistencia")),
                        SumLicencia = sdt.AsEnumerable().Sum(z => z.Field<int>("Falta")),
                        SumFalta = sdt.AsEnumerable().Sum(z => z.Field<int>("Permiso")),
                        SumAtraso = sdt.AsEnumerable().Sum(z => z.Field<int>("Atraso")),
                        SumDiasTrabajado = sdt.AsEnumerable().Sum(z => z.Field<int>("DiasTrabajados")),

                        PromAsistencia = sdt.AsEnumerable().Average(z => z.Field<int>("Asistencia")),
                        PromLicencia = sdt.AsEnumerable().Average(z => z.Field<int>("Falta")),
                        PromFalta = sdt.AsEnumerable().Average(z => z.Field<int>("Permiso")),
                        PromAtraso = sdt.AsEnumerable().Average(z => z.Field<int>("Atraso")),
                        PromDiasTrabajado = sdt.AsEnumerable().Average(z => z.Field<int>("DiasTrabajados"))
                    }
                };

                // Use new report system if enabled
                if (AppData.Parametros.UseNewReportPdf)
                {
                    // Both writers receive the same filePath, so either choice creates the file
                    // that ExportExcel looks for with File.Exists.
                    var document = new RegistroAsistenciaDocument(reportData);
                    QuestPDF.Fluent.GenerateExtensions.GeneratePdf(document, filePath);
                }
                else
                {
                    var registroAsistenciaPdf = new RegistroAsistenciaPdf(reportData, filePath);
                    registroAsistenciaPdf.Compose();
                }

                // Reached only if writing finished without an exception; ExportExcel still checks
                // the disk before treating the value as a file.
                return filePath;
            }
            catch (Exception ex)
            {
                // Errors are returned as text rather than thrown, so one failing class does not
                // stop the loop over the other selected rows; the caller shows this text in the
                // Pdf cell.
                return ex.Message;
            }
        }
    }
}
