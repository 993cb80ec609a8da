/*
 * Exports grade summary PDFs for the courses picked in the view, either as one combined PDF for
 * all selected courses or as one PDF per checked grid row. ExportExcel resolves an output folder,
 * then for each course takes its table from AppBook, sorts it, wraps it with school, teacher and
 * period details in a PdfReportData, and renders it. AppData.Parametros.UseNewReportPdf chooses
 * between the QuestPDF document classes and the older Compose-based Pdf classes. The view's
 * selected period drives table names, titles and file names, so SelectedPeriodo or
 * SelectedPeriodoActual should run before an export.
 */
using JALVIVIK.Controllers;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Infrastructure;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Presentation.Views.ViewContracts;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Primitives;
using QuestPDF.Fluent;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace JALVIVIK.Presentation.Presenters
{
    public class ExportCentralizadorPdfPresenter
    {

        private readonly IExportCentralizadorPdfView view;
        private readonly ICursoRepository cursos;
        private readonly IStorageRepository storage;

        /// <summary>
        /// Courses are loaded once, here; courses added to the repository later are not seen by
        /// this presenter.
        /// </summary>
        public ExportCentralizadorPdfPresenter(IExportCentralizadorPdfView view)
        {
            this.view = view;
            this.view.SetController(this);
            this.cursos = RepositoryFactory.GetCursoRepository();
            this.storage = RepositoryFactory.GetStorageRepository();
            this.view.Cursos = cursos.GetAll();
        }

        public void Edit()
        {
            view.OpenView();
        }

        public void SelectedPeriodo(int periodo)
        {
            view.Periodo = periodo;
        }

        /// <summary>
        /// Takes the first period whose estado flag is true; if none is, the view keeps its current
        /// period.
        /// </summary>
        public void SelectedPeriodoActual()
        {
            var periodo = AppData.Periodos.FirstOrDefault(x => x.estado);
            if (periodo != null)
            {
                view.Periodo = periodo.id;
            }
        }

        /// <summary>
        /// Writes PDFs into Personal\ReportesPDF\CENTRALIZADORES{current year}\{teacher name}
        /// {period id} {current year} and then opens that folder in Explorer. Any exception, such
        /// as one from the folder setup or the combined render, is caught and shown through
        /// MessageError, and no later step runs.
        /// </summary>
        public void ExportExcel()
        {
            try
            {
                string fileName;
                var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"ReportesPDF\CENTRALIZADORES" + DateTime.Now.Year);
                var outputDir = string.Format(@"{0} {1} {2}", AppData.Parametros.profesor.nombre, view.SelectPeriodo.id, DateTime.Now.Year);
                // This is set before any GetFileInfo call, both the one in this method and those
                // in the Save methods that run afterwards.
                UtilsFileInfo.OutputDir = new DirectoryInfo(Path.Combine(path, outputDir));
                if (view.SingleFile)
                {
                    // With no course selected nothing is rendered, yet the folder is still opened
                    // in Explorer.
                    if (view.SelectedCursos.Count > 0)
                    {
                        var lstData = new List<PdfReportData>();
                        // lstData is filled in place with one entry per selected course, in
                        // selection order, and all entries go into one PDF named after the period
                        // id.
                        SaveSingleFile(lstData, view.SelectedCursos);
                        string pdfPath = UtilsFileInfo.GetFileInfo(string.Format(@"{0} - NOTAS CENTRALIZADOR.pdf", view.SelectPeriodo.id), true).FullName;
                        if (AppData.Parametros.UseNewReportPdf)
                        {
                            var documentCentralizador = new CentralizadoresDocument(AppData.PageSettingsCentralizador, lstData);
                            documentCentralizador.GeneratePdf(pdfPath);
                        }
                        else
                        {
                            var pdf = new CentralizadoresPdf(AppData.PageSettingsCentralizador, lstData, pdfPath);
                            pdf.Compose();
                        }
                    }
                }
                else
                {
                    foreach (GridRow row in view.Rows)
                    {
                        // The cast assumes the select cell always holds a bool. A null value
                        // would throw and abort the export of all remaining rows.
                        if ((bool)row.Cells["select"].Value)
                        {
                            var curso = row.Tag as Curso;
                            // Only a level abbreviation of exactly "I" (case-sensitive) picks the
                            // inicial layout; every other level uses the standard one.
                            if (curso.nivel.abreviatura.Equals("I"))
                            {
                                fileName = SaveCentralizadorExcelInicial(curso);
                            }
                            else
                            {
                                fileName = SaveCentralizadorExcel(curso);
                            }

                            // The Save methods return the PDF path on success and the exception
                            // message on failure, so File.Exists tells which came back; on failure
                            // the message itself is shown in the estado cell and the Tag holds no
                            // path.
                            if (File.Exists(fileName))
                            {
                                row.Cells["estado"].Value = "Exportado";
                                row.Cells["estado"].Tag = fileName;
                            }
                            else
                            {
                                row.Cells["estado"].Value = fileName;
                                row.Cells["estado"].Tag = null;
                            }
                        }
                        else
                        {
                            // Unchecked rows have their status and stored path cleared, so results
                            // from an earlier export don't linger.
                            row.Cells["estado"].Value = string.Empty;
                            row.Cells["estado"].Tag = null;
                        }
                    }
                }
                // Explorer opens even when some rows failed or none were checked.
                Process.Start("explorer", Path.Combine(path, outputDir));
            }
            catch (Exception ex)
            {
                view.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// Builds one PdfReportData per course and appends it to lstData; it writes no file itself.
        /// Each course costs two DownloadImage calls for the logos.
        /// </summary>
        private void SaveSingleFile(List<PdfReportData> lstData, IList<Curso> courses)
        {
            foreach (var curso in courses)
            {
                var nameTable = AppBook.GetNameTableCentralizador(curso, view.SelectPeriodo.id);
                // Students are ordered by descending "Total" (the average). Setting the sort on
                // DefaultView also leaves it set on the shared table in AppBook.
                AppBook.Get(nameTable).DefaultView.Sort = "Total desc";
                // ToTable copies the rows in the view's sorted order into a new table, so the
                // report gets the ranking while the rows in AppBook keep their order.
                var tabla = AppBook.Get(nameTable).DefaultView.ToTable("table1");

                var reportData = new PdfReportData()
                {
                    Page = AppData.PageSettingsCentralizador,
                    Logo1 = storage.DownloadImage("Logo1"),
                    Logo2 = storage.DownloadImage("Logo2"),
                    Distrito = AppData.Parametros.unidad.distrito,
                    UnidadEducativa = AppData.Parametros.unidad.nombre,
                    CodigoSie = AppData.Parametros.unidad.sie,
                    Nivel = curso.nivel.descripcion,
                    Campo = null,
                    Area = null,
                    Grado = curso.ToString(),
                    Profesor = AppData.Parametros.profesor.nombre,
                    Idc = AppData.Parametros.profesor.ci,
                    LugarFecha = AppData.Parametros.unidad.Lugar,
                    TableDatos = tabla.GetSharpTableCentralizador(view.SelectPeriodo.id),
                };

                // The title is the same for both levels; only the table layout differs, and the
                // "I" branch replaces the table built in the initializer.
                if (curso.nivel.abreviatura.Equals("I"))
                {
                    reportData.Titulo = "NOTAS CENTRALIZADOR - " + AppData.PeriodosLiteral[view.SelectPeriodo.id];
                    reportData.TableDatos = tabla.GetSharpTableCentralizerInicial();
                }
                else
                {
                    reportData.Titulo = "NOTAS CENTRALIZADOR - " + AppData.PeriodosLiteral[view.SelectPeriodo.id];
                    reportData.TableDatos = tabla.GetSharpTableCentralizador(view.SelectPeriodo.id);
                }
                lstData.Add(reportData);
            }
        }

        /// <summary>
        /// Renders one inicial-level course to its own PDF named "{level} A {grade} {parallel}
        /// NOTAS.pdf" from the AppData.Nivel and AppData.Grados lookups. Any exception, whether
        /// from those lookups, the table or the renderer, is returned as its message text instead
        /// of a path.
        /// </summary>
        private string SaveCentralizadorExcelInicial(Curso curso)
        {
            try
            {
                string pdfPath = UtilsFileInfo.GetFileInfo(string.Format(@"{0} A {1} {2} NOTAS.pdf", AppData.Nivel[curso.nivel.abreviatura], AppData.Grados[curso.grado], curso.paralelo), true).FullName;
                var nameTable = AppBook.GetNameTableCentralizador(curso, view.SelectPeriodo.id);
                var table = AppBook.Get(nameTable);
                table.DefaultView.Sort = "Total desc";
                var tabla = table.DefaultView.ToTable("table1");

                var data = new PdfReportData()
                {
                    Page = AppData.PageSettingsCentralizador,
                    Logo1 = storage.DownloadImage("Logo1"),
                    Logo2 = storage.DownloadImage("Logo2"),
                    Distrito = AppData.Parametros.unidad.distrito,
                    UnidadEducativa = AppData.Parametros.unidad.nombre,
                    CodigoSie = AppData.Parametros.unidad.sie,
                    Titulo = "NOTAS CENTRALIZADOR - " + AppData.PeriodosLiteral[view.SelectPeriodo.id],
                    Nivel = curso.nivel.descripcion,
                    Campo = null,
                    Area = null,
                    Grado = curso.ToString(),
                    Profesor = AppData.Parametros.profesor.nombre,
                    Idc = AppData.Parametros.profesor.ci,
                    LugarFecha = AppData.Parametros.unidad.Lugar,
                    TableDatos = tabla.GetSharpTableCentralizerInicial(),
                };

                // Both renderers receive the same data and path; the flag only chooses the
                // QuestPDF document or the older Compose-based class.
                if (AppData.Parametros.UseNewReportPdf)
                {
                    var documentCentralizador = new CentralizadorInicialDocument(data);
                    documentCentralizador.GeneratePdf(pdfPath);
                }
                else
                {
                    var pdf = new CentralizadorInicialPdf(data, pdfPath);
                    pdf.Compose();
                }

                return pdfPath;
            }
            catch (Exception ex)
            {
                // Returning the message instead of throwing lets ExportExcel go on with the
                // remaining rows and show the error in this row's status.
                return ex.Message;
            }
        }

        /// <summary>
        /// Same flow as SaveCentralizadorExcelInicial, but the table is built by
        /// GetSharpTableCentralizador for the selected period and rendered with the standard
        /// centralizador classes.
        /// </summary>
        private string SaveCentralizadorExcel(Curso curso)
        {
            try
            {
                string pdfPath = UtilsFileInfo.GetFileInfo(string.Format(@"{0} A {1} {2} NOTAS.pdf", AppData.Nivel[curso.nivel.abreviatura], AppData.Grados[curso.grado], curso.paralelo), true).FullName;
                var nameTable = AppBook.GetNameTableCentralizador(curso, view.SelectPeriodo.id);
                var table = AppBook.Get(nameTable);
                table.DefaultView.Sort = "Total desc";
                var tabla = table.DefaultView.ToTable("table1");

                var data = new PdfReportData()
                {
                    Page = AppData.PageSettingsCentralizador,
                    Logo1 = storage.DownloadImage("Logo1"),
                    Logo2 = storage.DownloadImage("Logo2"),
                    Distrito = AppData.Parametros.unidad.distrito,
                    UnidadEducativa = AppData.Parametros.unidad.nombre,
                    CodigoSie = AppData.Parametros.unidad.sie,
                    Titulo = "NOTAS CENTRALIZADOR - " + AppData.PeriodosLiteral[view.SelectPeriodo.id],
                    Nivel = curso.nivel.descripcion,
                    Campo = null,
                    Area = null,
                    Grado = curso.ToString(),
                    Profesor = AppData.Parametros.profesor.nombre,
                    Idc = AppData.Parametros.profesor.ci,
                    LugarFecha = AppData.Parametros.unidad.Lugar,
                    TableDatos = tabla.GetSharpTableCentralizador(view.SelectPeriodo.id),
                };

                if (AppData.Parametros.UseNewReportPdf)
                {
                    var documentCentralizador = new CentralizadorDocument(data);
                    documentCentralizador.GeneratePdf(pdfPath);
                }
                else
                {
                    var pdf = new CentralizadorPdf(data, pdfPath);
                    pdf.Compose();
                }

                return pdfPath;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
