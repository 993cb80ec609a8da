/*
 * Exports grade tables of one period to PDF, then opens the output folder. It writes either one
 * combined report over the selected course-subjects or one PDF per checked grid row. The output
 * folder sits under Paths.DocumentsPath, is named from the teacher and the period, and is set on
 * the shared UtilsFileInfo.OutputDir before any file name is built. Each table is read by name
 * from AppBook, sorted by nameColumn and converted to report data. Courses whose level
 * abbreviation is "I" use the Inicial conversion and no area. AppData.Parametros.UseNewReportPdf
 * chooses, for every file, between the QuestPDF document classes and the older report classes.
 */
using System;
using System.Collections.Generic;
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
using QuestPDF.Infrastructure;

namespace JALVIVIK.Presentation.Presenters
{
    public class ExportCalificacionPdfPresenter
    {
        private readonly IExportCalificacionPdfView _view;
        private readonly ICursoMateriaRepository _repoCursoMateria;
        private readonly IStorageRepository _storageRepo;

        /// <summary>
        /// Registers with the view, then loads all course-subjects into it once; nothing else in
        /// this presenter refreshes that list.
        /// </summary>
        public ExportCalificacionPdfPresenter(IExportCalificacionPdfView view)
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
        /// Selects the current period; leaves the view's period unchanged when none is current.
        /// </summary>
        public void SelectedPeriodoActual()
        {
            var p = AppData.Periodos.FirstOrDefault(a => a.estado);
            if (p != null)
            {
                _view.Periodo = p.id;
            }
        }

        public void ExportExcel()
        {
            try
            {
                // The folder name is the teacher's name, "-Periodo-" and the period id, placed
                // directly under Paths.DocumentsPath; teacher N in period 3 gets N-Periodo-3.
                var targetDir = string.Format("{0}-Periodo-{1}", AppData.Parametros.profesor.nombre,
                    _view.SelectPeriodo.id);
                UtilsFileInfo.OutputDir = new DirectoryInfo(Path.Combine(Paths.DocumentsPath, targetDir));
                if (_view.SingleFile)
                {
                    // With nothing selected, no PDF is written, yet Explorer is still started on
                    // the output folder below.
                    if (_view.SelectedCursoMaterias.Count > 0)
                    {
                        // One header model is shared by all tables in the combined file; the title
                        // appends the literal AppData.PeriodosLiteral holds for the selected
                        // period id.
                        var pdfModel = new PdfsModel
                        {
                            Page = AppData.PageSettingsNote,
                            Logo1 = _storageRepo.DownloadImage("idLogoAnterior"),
                            Logo2 = _storageRepo.DownloadImage("idLogoMinisterio"),
                            Distrito = AppData.Parametros.unidad.distrito,
                            UnidadEducativa = AppData.Parametros.unidad.nombre,
                            Titulo = "CUADROS DE CALIFICACIONES " + AppData.PeriodosLiteral[_view.SelectPeriodo.id],
                            Profesor = AppData.Parametros.profesor.nombre,
                            Idc = AppData.Parametros.profesor.ci,
                            LugarFecha = AppData.Parametros.unidad.Lugar
                        };
                        // Fills pdfModel.Cuadros in place, one entry per selection, in selection
                        // order.
                        FillCuadroModels(pdfModel.Cuadros, _view.SelectPeriodo.id, _view.SelectedCursoMaterias);
                        var fileName = UtilsFileInfo.GetFileInfo(string.Format("Cuadros_de_Calificaciones_Periodo_{0}.pdf",
                            _view.SelectPeriodo.id), true).FullName;
                        // With the flag set, the QuestPDF document writes the file through
                        // GeneratePdf. Otherwise the older report writes it when Compose is
                        // called, using the path given to its constructor.
                        if (AppData.Parametros.UseNewReportPdf)
                        {
                            IDocument document = new RegistroCalificacionesDocument(pdfModel);
                            document.GeneratePdf(fileName);
                        }
                        else
                        {
                            RegistroCalificacionesPdf report = new RegistroCalificacionesPdf(pdfModel, fileName);
                            report.Compose();
                        }
                    }
                }
                else
                {
                    // Per-file mode walks the grid rows rather than the selection list. A row is
                    // exported when its check cell (Column1) holds true, and its CursoMateria comes
                    // from the row Tag.
                    foreach (GridRow row in _view.Rows)
                    {
                        if ((bool)row.Cells["Column1"].Value)
                        {
                            var cm = row.Tag as CursoMateria;
                            string state;
                            if (cm.curso.nivel.abreviatura.Equals("I"))
                            {
                                state = GenerarCalificacion(cm.curso);
                            }
                            else
                            {
                                state = GenerarCalificacion(cm);
                            }
                            // The generators return either the written path or an exception
                            // message, and File.Exists tells the two apart. Success shows "OK" and
                            // keeps the path in the cell Tag; failure shows the message with a
                            // null Tag, and the loop goes on to the next row.
                            if (File.Exists(state))
                            {
                                row.Cells["Column5"].Value = "OK";
                                row.Cells["Column5"].Tag = state;
                            }
                            else
                            {
                                row.Cells["Column5"].Value = state;
                                ((GridElement)row.Cells["Column5"]).Tag = null;
                            }
                        }
                        else
                        {
                            // Unchecked rows get their status and Tag cleared, so results from an
                            // earlier run do not stay visible.
                            row.Cells["Column5"].Value = string.Empty;
                            ((GridElement)row.Cells["Column5"]).Tag = null;
                        }
                    }
                }
                Process.Start("explorer", UtilsFileInfo.OutputDir.FullName);
            }
            catch (Exception e)
            {
                _view.MessageError(e.Message);
            }
        }

        /// <summary>
        /// Appends one CuadroModel per course-subject to the given list. Inicial courses read the
        /// course-level table, keep Area null and use GetTableCalificacionInicial. The others read
        /// the course-subject table, take the subject's area and use GetTableCalificacion.
        /// </summary>
        private void FillCuadroModels(List<CuadroModel> pdfModelCuadros, int periodo, IList<CursoMateria> cms)
        {
            foreach (var value in cms)
            {
                if (value.curso.nivel.abreviatura.Equals("I"))
                {
                    var nameTable = AppBook.GetNameTableCalificacion(value.curso, periodo);
                    var tableOrdered = AppBook.Get(nameTable);
                    // Setting Sort on the view and then calling ToTable yields a copy named
                    // "excel" with rows in the students' order (Orden).
                    tableOrdered.DefaultView.Sort = "Orden ASC";
                    var tableNota = tableOrdered.DefaultView.ToTable("excel");
                    var cuadroModel = new CuadroModel
                    {
                        Nivel = value.curso.nivel.descripcion,
                        Area = null,
                        Grado = value.curso.ToString(),
                        TableDatos = tableNota.GetTableCalificacionInicial()
                    };
                    pdfModelCuadros.Add(cuadroModel);
                }
                else
                {
                    var nameTable = AppBook.GetNameTableCalificacion(value, periodo);
                    var tableOrdered = AppBook.Get(nameTable);
                    tableOrdered.DefaultView.Sort = "Orden ASC";
                    var tableNota = tableOrdered.DefaultView.ToTable("excel");
                    var cuadroModel = new CuadroModel
                    {
                        Nivel = value.curso.nivel.descripcion,
                        Area = value.materia.area,
                        Grado = value.curso.ToString(),
                        TableDatos = tableNota.GetTableCalificacion()
                    };
                    pdfModelCuadros.Add(cuadroModel);
                }
            }
        }

        /// <summary>
        /// Writes one PDF for an Inicial course and returns its full path. If any step fails it
        /// returns the exception message instead, which the caller separates from a path with
        /// File.Exists.
        /// </summary>
        private string GenerarCalificacion(Curso cm)
        {
            try
            {
                // The file name is built from the AppData.Nivel and AppData.Grados entries for the
                // course's level and grade, plus its parallel; any exception raised while building
                // it is caught below.
                var fileName = UtilsFileInfo.GetFileInfo(
                    string.Format("calificacion_nivel_{0}_{1}_{2}.pdf", AppData.Nivel[cm.nivel.abreviatura],
                        AppData.Grados[cm.grado], cm.paralelo), true).FullName;
                var tableOrdered = AppBook.Get(AppBook.GetNameTableCalificacion(cm, _view.SelectPeriodo.id));
                tableOrdered.DefaultView.Sort = "Orden ASC";
                var tableNota = tableOrdered.DefaultView.ToTable("excel");
                // Both logos are downloaded again for each file; Area stays null and Grado uses
                // the course's ToString.
                PdfReportData model = new PdfReportData
                {
                    Page = AppData.PageSettingsNote,
                    Logo1 = _storageRepo.DownloadImage("idLogoAnterior"),
                    Logo2 = _storageRepo.DownloadImage("idLogoMinisterio"),
                    Distrito = AppData.Parametros.unidad.distrito,
                    UnidadEducativa = AppData.Parametros.unidad.nombre,
                    Titulo = "CUADRO DE CALIFICACIONES " + AppData.PeriodosLiteral[_view.SelectPeriodo.id],
                    Nivel = cm.nivel.descripcion,
                    Area = null,
                    Grado = cm.ToString(),
                    Profesor = AppData.Parametros.profesor.nombre,
                    Idc = AppData.Parametros.profesor.ci,
                    LugarFecha = AppData.Parametros.unidad.Lugar,
                    TableDatos = tableNota.GetTableCalificacionInicial()
                };
                if (AppData.Parametros.UseNewReportPdf)
                {
                    IDocument document = new RegistroCalificacionDocument(model);
                    document.GeneratePdf(fileName);
                }
                else
                {
                    RegistroCalificacionPdf report = new RegistroCalificacionPdf(model, fileName);
                    report.Compose();
                }
                return fileName;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// Subject version of the generator, with the same return rule: the full path on success,
        /// the exception message on failure.
        /// </summary>
        private string GenerarCalificacion(CursoMateria cm)
        {
            try
            {
                // Adds the subject abbreviation to the file name with colons turned into spaces,
                // so subject "MAT:1" makes the name end in "_MAT 1.pdf".
                var fileName = UtilsFileInfo.GetFileInfo(
                    string.Format("calificacion_nivel_{0}_{1}_{2}_{3}.pdf", AppData.Nivel[cm.curso.nivel.abreviatura],
                        AppData.Grados[cm.curso.grado], cm.curso.paralelo, cm.materia.abreviatura.Replace(':', ' ')),
                    true).FullName;
                var tableOrdered = AppBook.Get(AppBook.GetNameTableCalificacion(cm, _view.SelectPeriodo.id));
                tableOrdered.DefaultView.Sort = "Orden ASC";
                var tableNota = tableOrdered.DefaultView.ToTable("excel");
                // Grado is built here from grade, " / PARALELO " and parallel, so grade 4 and
                // parallel "A" give "4 / PARALELO A", unlike the course ToString used for Inicial
                // courses.
                PdfReportData model = new PdfReportData
                {
                    Page = AppData.PageSettingsNote,
                    Logo1 = _storageRepo.DownloadImage("idLogoAnterior"),
                    Logo2 = _storageRepo.DownloadImage("idLogoMinisterio"),
                    Distrito = AppData.Parametros.unidad.distrito,
                    UnidadEducativa = AppData.Parametros.unidad.nombre,
                    Titulo = "CUADRO DE CALIFICACIONES " + AppData.PeriodosLiteral[_view.SelectPeriodo.id],
                    Nivel = cm.curso.nivel.descripcion,
                    Area = cm.materia.area,
                    Grado = cm.curso.grado + @" / PARALELO " + cm.curso.paralelo,
                    Profesor = AppData.Parametros.profesor.nombre,
                    Idc = AppData.Parametros.profesor.ci,
                    LugarFecha = AppData.Parametros.unidad.Lugar,
                    TableDatos = tableNota.GetTableCalificacion()
                };
                // Both branches write to fileName; the catch below turns any generator failure
                // into the returned message.
                if (AppData.Parametros.UseNewReportPdf)
                {
                    IDocument document = new RegistroCalificacionDocument(model);
                    document.GeneratePdf(fileName);
                }
                else
                {
                    RegistroCalificacionPdf report = new RegistroCalificacionPdf(model, fileName);
                    report.Compose();
                }
                return fileName;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }
    }
}
