/*
 * Exports one period's grade tables to PDF and then opens the output folder in Explorer.
 * ExportExcel first points the shared UtilsFileInfo.OutputDir at a folder named from the teacher
 * and the period, so every later UtilsFileInfo.GetFileInfo call places its file in that folder. In
 * single-file mode, one PdfsModel header is filled and GetCuadros appends one table per selected
 * course-subject. In per-file mode, each checked grid row is sent to GetReporteCursoInicial or
 * GetReporteCursoMateria, and the row shows the outcome. Each table is read by name from AppBook,
 * sorted through its DefaultView and copied with ToTable before conversion.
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
    /// <summary>
    /// Presenter for the grade PDF export. A shared report can cover all selected courses, or each
    /// checked grid row can get its own PDF.
    /// </summary>
    public class ExportCalificacionPdfPresenter
    {
        /// <summary>
        /// Injected view; the presenter reads the selected period, mode, selection and grid rows
        /// from it and writes results back to it.
        /// </summary>
        private readonly IExportCalificacionPdfView _View;
        private readonly ICursoMateriaRepository _CursoRepository;
        /// <summary>
        /// Source of the two logo images, which are downloaded again for every PDF built.
        /// </summary>
        private readonly IStorageRepository _StorageRepository;

        /// <summary>
        /// Registers this presenter with the view before anything else, then fills the view's
        /// course-subject list once; nothing else here reloads it.
        /// </summary>
        public ExportCalificacionPdfPresenter(IExportCalificacionPdfView view)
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

        /// <summary>
        /// Only stores the chosen period on the view; the export reads it back later through
        /// SelectPeriodo.
        /// </summary>
        public void SelectedPeriodo(int periodo)
        {
            _View.Periodo = periodo;
        }

        public void SelectedPeriodoActual()
        {
            // Takes the first period whose activo field equals 1; when there is none, the view
            // keeps whatever period it already had.
            Periodo p = AppData.Periodos.FirstOrDefault(i => i.activo == 1);
            if (p != null)
            {
                _View.Periodo = p.id;
            }
        }

        /// <summary>
        /// Any exception thrown outside the per-course generators ends the whole run here, is shown
        /// through MessageError, and Explorer is not started.
        /// </summary>
        public void ExportExcel()
        {
            try
            {
                // The folder name is built from the teacher's name and the period id, so teacher N
                // in period 2 gets "Registro de Calificaciones - N (2)".
                string subfolder =
                    string.Format("Registro de Calificaciones - {0} ({1})",
                        AppData.Parametros.profesor.nombre,
                        _View.SelectPeriodo.id);

                // Unlike the spreadsheet presenter, this folder is rooted at Paths.DocumentsPath.
                UtilsFileInfo.OutputDir = new DirectoryInfo(Path.Combine(Paths.DocumentsPath, subfolder));

                if (_View.SingleFile)
                {
                    // With no course selected in single-file mode, no PDF is written, but the
                    // folder still opens.
                    if (_View.SelectedCursoMaterias.Count > 0)
                    {
                        // One header model serves every table in the combined file; the title
                        // appends the PeriodosLiteral entry for the selected period id to the
                        // fixed text.
                        PdfsModel c = new PdfsModel()
                        {
                            Page = AppData.PageSettingsNote,
                            Logo1 = _StorageRepository.DownloadImage(AppData.BucketName + @"logos/logoinicio.png"),
                            Logo2 = _StorageRepository.DownloadImage(AppData.BucketName + @"logos/user_1/26/conexion.png"),
                            Distrito = AppData.Parametros.unidad.distrito,
                            UnidadEducativa = AppData.Parametros.unidad.nombre,
                            Titulo = @"REGISTRO DE CALIFICACIONES" + AppData.PeriodosLiteral[
                                   _View.SelectPeriodo.id],
                            Profesor = AppData.Parametros.profesor.nombre,
                            Idc = AppData.Parametros.profesor.ci,
                            LugarFecha = AppData.Parametros.unidad.Lugar
                        };
                        // This adds one section (cuadro) per selected course to c.Cuadros, in
                        // selection order, before the document is built.
                        GetCuadros(c.Cuadros, _View.SelectPeriodo.id, _View.SelectedCursoMaterias);

                        // The file name depends only on the period, so period 3 gives
                        // RegistroCalificaciones_P3.pdf inside OutputDir, and a later export of
                        // the same period targets the same path.
                        string fullname = UtilsFileInfo.GetFileInfo(
                                string.Format("RegistroCalificaciones_P{0}.pdf", _View.SelectPeriodo.id
                                ), true).FullName;
                        // This flag chooses between the QuestPDF document and the older composer.
                        // Both receive the same model and path.
                        if (AppData.Parametros.UseNewReportPdf)
                        {
                            new RegistroCalificacionesDocument(c).GeneratePdf(fullname);
                        }
                        else
                        {
                            new RegistroCalificacionesPdf(c, fullname).Compose();
                        }
                    }
                }
                else
                {
                    // Per-file mode walks every grid row rather than the selection list used in
                    // single-file mode, and it takes each row's CursoMateria from the row Tag.
                    foreach (GridRow row in _View.Rows)
                    {
                        // The cast assumes the "check" cell always holds a bool. A null value
                        // throws and ends the whole loop.
                        if ((bool)row.Cells["check"].Value)
                        {
                            CursoMateria cm = row.Tag as CursoMateria;
                            string path;
                            // Only the exact abbreviation "INC" takes the course-level generator;
                            // every other level is exported per subject.
                            if (cm.curso.nivel.abreviatura.Equals("INC"))
                            {
                                // The per-course methods catch their own errors and return the
                                // message in place of a path. The File.Exists test below tells the
                                // two apart.
                                path = GetReporteCursoInicial(cm.curso);
                            }
                            else
                            {
                                path = GetReporteCursoMateria(cm);
                            }

                            // An exception message is not an existing file path, so a false result
                            // here marks a failed row while the loop continues with the next one.
                            if (File.Exists(path))
                            {
                                // The "Abrir" cell carries the file path in its Tag. A failed row
                                // shows the error text and has a null Tag.
                                row.Cells["openfile"].Value = @"Abrir";
                                row.Cells["openfile"].Tag = path;
                            }
                            else
                            {
                                row.Cells["openfile"].Value = path;
                                row.Cells["openfile"].Tag = null;
                            }
                        }
                        else
                        {
                            // Unchecked rows are cleared so results from an earlier run are not
                            // left showing.
                            row.Cells["openfile"].Value = string.Empty;
                            row.Cells["openfile"].Tag = null;
                        }
                    }
                }
                // Reached in both modes after the loop or the single build finishes, even when no
                // file was written.
                Process.Start(@"explorer", UtilsFileInfo.OutputDir.FullName);
            }
            catch (Exception ex)
            {
                _View.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// Appends to the given list. "INC" courses use the per-course table and have no area; the
        /// others use the per-subject table with the subject's area.
        /// </summary>
        private void GetCuadros(List<CuadroModel> cuadros, int periodo,
            IList<CursoMateria> cursomaterias)
        {
            // Cuadros are appended in the order of the given list, so the combined PDF follows the
            // selection order.
            foreach (CursoMateria cm in cursomaterias)
            {
                if (cm.curso.nivel.abreviatura.Equals("INC"))
                {
                    // For "INC" courses the table name is derived from the course alone, so every
                    // subject of that course shares the same table.
                    string name = AppBook.GetNameTableCalificacion(cm.curso, periodo);
                    // Sorting the shared table's DefaultView also changes the order for every
                    // other user of that view.
                    AppBook.Get(name).DefaultView.Sort =
                        @"[apellido_paterno]" +
                        @",apellido_materno" +
                        @",nombres";
                    // ToTable copies the rows in the view's sorted order into a new table named
                    // "Select", and the conversion works on that copy.
                    DataTable table = AppBook.Get(name).DefaultView.ToTable(@"Select");

                    CuadroModel cuadro = new CuadroModel()
                    {
                        Nivel = cm.curso.nivel.descripcion,
                        Area = null,
                        Grado = cm.curso.ToString(),
                        TableDatos = table.GetTableCalificacionInicial()
                    };

                    cuadros.Add(cuadro);
                }
                else
                {
                    string name = AppBook.GetNameTableCalificacion(cm, periodo);
                    // Unlike the "INC" branch, each sort column here is followed by a collate
                    // clause, and the table name comes from the course-subject and the period.
                    AppBook.Get(name).DefaultView.Sort =
                        @"[apellido_paterno]" +
                        @" collate SQL_Latin1_General_CP1253_CI_AI" +
                        @",apellido_materno" +
                        @" collate SQL_Latin1_General_CP1254_CI_AI" +
                        @",nombres" +
                        @" collate SQL_Latin1_General_CP1253_CI_AI";
                    DataTable table = AppBook.Get(name).DefaultView.ToTable(@"Select");

                    CuadroModel cuadro = new CuadroModel()
                    {
                        Nivel = cm.curso.nivel.descripcion,
                        Area = cm.materia.area,
                        Grado = cm.curso.ToString(),
                        TableDatos = table.GetTableCalificacion()
                    };

                    cuadros.Add(cuadro);
                }
            }
        }

        /// <summary>
        /// Writes one PDF for a whole course. With AppData.Nivel giving X, AppData.Grados giving Y
        /// and parallel "A", the file is Registro_Inicial_X_Y_A.pdf.
        /// </summary>
        private string GetReporteCursoInicial(Curso c)
        {
            // The return value is either the written path or an exception message, never both.
            // Callers check File.Exists to decide which one it is.
            string filepdf = String.Empty;
            try
            {
                // AppData.Nivel and AppData.Grados are dictionaries. An unknown level or grade
                // throws here, and the message is returned as the result.
                filepdf = UtilsFileInfo.GetFileInfo(
                    string.Format(
                        @"Registro_Inicial_{0}_{1}_{2}.pdf",
                        AppData.Nivel[c.nivel.abreviatura],
                        AppData.Grados[c.grado],
                        c.paralelo
                        ), true).FullName;

                // The table is looked up by course and selected period; the sort set on its
                // DefaultView stays on that shared table after this method returns.
                DataTable dt = AppBook.Get(AppBook.GetNameTableCalificacion(c, _View.SelectPeriodo.id));
                dt.DefaultView.Sort =
                    @"[apellido_paterno]" +
                    @" collate SQL_Latin1_General_CP1253_CI_AI" +
                    @",apellido_materno" +
                    @" collate SQL_Latin1_General_CP1254_CI_AI" +
                    @",nombres" +
                    @" collate SQL_Latin1_General_CP1253_CI_AI";
                // The sorted copy, not the stored table, is what GetTableCalificacionInicial
                // converts below.
                DataTable datatable = dt.DefaultView.ToTable(@"Select");

                // Area stays null and Grado uses the course's ToString, the same values GetCuadros
                // gives "INC" courses.
                PdfReportData data = new PdfReportData()
                {
                    Page = AppData.PageSettingsNote,
                    Logo1 = _StorageRepository.DownloadImage(AppData.BucketName + @"logos/logoinicio.png"),
                    Logo2 = _StorageRepository.DownloadImage(AppData.BucketName + @"logos/user_1/26/conexion.png"),
                    Distrito = AppData.Parametros.unidad.distrito,
                    UnidadEducativa = AppData.Parametros.unidad.nombre,
                    Titulo = @"REGISTRO DE CALIFICACIONES" + AppData.PeriodosLiteral[
                        _View.SelectPeriodo.id],
                    Nivel = c.nivel.descripcion,
                    Area = null,
                    Grado = c.ToString(),
                    Profesor = AppData.Parametros.profesor.nombre,
                    Idc = AppData.Parametros.profesor.ci,
                    LugarFecha = AppData.Parametros.unidad.Lugar,
                    TableDatos = datatable.GetTableCalificacionInicial()
                };

                // Both branches write to filepdf; a failure in either one is turned into the
                // returned message by the catch below.
                if (AppData.Parametros.UseNewReportPdf)
                {
                    new RegistroCalificacionDocument(data).GeneratePdf(filepdf);
                }
                else
                {
                    new RegistroCalificacionPdf(data, filepdf).Compose();
                }

                // Returning the path lets the caller's File.Exists check mark the row as done and
                // keep the path in the cell Tag.
                return filepdf;
            }
            catch (Exception ex)
            {
                // A failure in any step, including an unknown level or grade key, is reported as
                // text, so one bad row does not stop the other rows.
                return ex.Message;
            }
        }

        /// <summary>
        /// Writes one PDF for a single course-subject and follows the same return rule: the full
        /// path on success, the exception message on failure.
        /// </summary>
        private string GetReporteCursoMateria(CursoMateria c)
        {
            string filepdf = String.Empty;
            try
            {
                // Colons in the subject abbreviation become spaces, so subject "MAT:1" in a course
                // that maps to X, Y and "A" gives Registro_X_Y_A_MAT 1.pdf.
                filepdf = UtilsFileInfo.GetFileInfo(
                    string.Format(
                        @"Registro_{0}_{1}_{2}_{3}.pdf",
                        AppData.Nivel[c.curso.nivel.abreviatura],
                        AppData.Grados[c.curso.grado],
                        c.curso.paralelo,
                        c.materia.abreviatura.Replace(':', ' ')
                        ), true).FullName;

                // Here the table name comes from the course-subject, so each subject of a course
                // reads its own grade table.
                DataTable dt = AppBook.Get(AppBook.GetNameTableCalificacion(c, _View.SelectPeriodo.id));
                dt.DefaultView.Sort =
                    @"[apellido_paterno]" +
                    @" collate SQL_Latin1_General_CP1253_CI_AI" +
                    @",apellido_materno" +
                    @" collate SQL_Latin1_General_CP1254_CI_AI" +
                    @",nombres" +
                    @" collate SQL_Latin1_General_CP1253_CI_AI";
                DataTable datatable = dt.DefaultView.ToTable(@"Select");

                // Grado is built by hand from grade and parallel, so grade 4 with parallel "A"
                // gives "4 - Paralelo A" rather than the course ToString, and Area takes the
                // subject's area.
                PdfReportData data = new PdfReportData()
                {
                    Page = AppData.PageSettingsNote,
                    Logo1 = _StorageRepository.DownloadImage(AppData.BucketName + @"logos/logoinicio.png"),
                    Logo2 = _StorageRepository.DownloadImage(AppData.BucketName + @"logos/user_1/26/conexion.png"),
                    Distrito = AppData.Parametros.unidad.distrito,
                    UnidadEducativa = AppData.Parametros.unidad.nombre,
                    Titulo = @"REGISTRO DE CALIFICACIONES" + AppData.PeriodosLiteral[
                        _View.SelectPeriodo.id],
                    Nivel = c.curso.nivel.descripcion,
                    Area = c.materia.area,
                    Grado = c.curso.grado + @" - Paralelo " + c.curso.paralelo,
                    Profesor = AppData.Parametros.profesor.nombre,
                    Idc = AppData.Parametros.profesor.ci,
                    LugarFecha = AppData.Parametros.unidad.Lugar,
                    TableDatos = datatable.GetTableCalificacion()
                };
                // The flag is read for every file, so it applies the same way in per-file and
                // combined exports.
                if (AppData.Parametros.UseNewReportPdf)
                {
                    new RegistroCalificacionDocument(data).GeneratePdf(filepdf);
                }
                else
                {
                    new RegistroCalificacionPdf(data, filepdf).Compose();
                }
                return filepdf;
            }
            catch (Exception ex)
            {
                // Returning the message lets the caller show it in the row's cell with a null Tag.
                return ex.Message;
            }
        }
    }
}
