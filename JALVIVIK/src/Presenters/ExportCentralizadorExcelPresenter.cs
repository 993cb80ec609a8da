/*
 * Exports a period's summary registers to Excel per course, rather than per course-subject, then
 * opens the output folder. It writes either one workbook holding every selected course or one
 * workbook per checked grid row. Each course's summary table is found by name through AppBook,
 * sorted by nameColumn, and turned into an ExcelReportData carrying school, district, teacher and
 * logo details. Courses whose level abbreviation is "I" get the qualitative title and the
 * XlTableCentralizerInicial conversion; the others get XlTableCentralizer. The folder path is
 * stored on UtilsFileInfo.OutputDir before any file name is built, and that same path is opened in
 * Explorer at the end.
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

namespace JALVIVIK.Presentation.Presenters
{
    public class ExportCentralizadorExcelPresenter
    {
        private readonly IExportCentralizadorExcelView _view;
        private readonly ICursoRepository _repoCurso;
        private readonly IStorageRepository _storageRepo;

        /// <summary>
        /// Registers with the view first, then loads all courses into it once.
        /// </summary>
        public ExportCentralizadorExcelPresenter(IExportCentralizadorExcelView view)
        {
            _view = view;
            _view.SetController(this);
            _storageRepo = RepositoryFactory.GetStorageRepository();
            _repoCurso = RepositoryFactory.GetCursoRepository();
            _view.Cursos = _repoCurso.GetAll();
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
        /// Keeps the view's period when today falls in no period.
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
                // The root folder is "Calificaciones-" plus the current year, under the Personal
                // special folder. The leaf folder repeats the year after the period, so teacher N
                // in period 2 writes into Calificaciones-Y\N-Periodo-2-Y for current year Y.
                var desktop = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var targetRootDir = Path.Combine(desktop, "Calificaciones-" + DateTime.Now.Year);
                var targetDir = string.Format("{0}-Periodo-{1}-{2}", AppData.Parametros.profesor.nombre,
                    _view.SelectPeriodo.id,DateTime.Now.Year);
                UtilsFileInfo.OutputDir = new DirectoryInfo(Path.Combine(targetRootDir, targetDir));
                if (_view.SingleFile)
                {
                    // An empty selection writes nothing, though Explorer is still started on the
                    // folder.
                    if (_view.SelectedCursos.Count > 0)
                    {
                        // All models go to one generator, so every selected course lands in the
                        // same workbook; each model's NameSheet comes from the course's
                        // GetNameWorksheet.
                        List<ExcelReportData> models = new List<ExcelReportData>();
                        FillModelsExcel(models, _view.SelectedCursos);
                        var fileName = UtilsFileInfo.GetFileInfo(string.Format("Centralizador_del_periodo_{0}.xlsx",
                                _view.SelectPeriodo.id),true)
                            .FullName;
                        new CentralizadoresXlGenerator(models, "Centralizadores").SaveToFile(fileName);
                    }
                }
                else
                {
                    // Each row whose "exportar" cell holds true gets its own workbook, with the
                    // Curso taken from the row Tag.
                    foreach (GridRow row in _view.Rows)
                    {
                        if ((bool)row.Cells["colSeleccion"].Value)
                        {
                            var cm = row.Tag as Curso;
                            string state;
                            if (cm.nivel.abreviatura.Equals("I"))
                            {
                                state = GenerarCentralizadorInicial(cm);
                            }
                            else
                            {
                                state = GenerarCentralizador(cm);
                            }
                            // A path that exists means success and is kept in the cell Tag.
                            // Anything else is the error message returned by the generator; it is
                            // shown in the status cell with a null Tag, and the loop carries on.
                            if (File.Exists(state))
                            {
                                row.Cells["colEstado"].Value = "OK";
                                row.Cells["colEstado"].Tag = state;
                            }
                            else
                            {
                                row.Cells["colEstado"].Value = state;
                                row.Cells["colEstado"].Tag = null;
                            }
                        }
                        else
                        {
                            // Unchecked rows are reset so earlier statuses and paths are not left
                            // behind.
                            row.Cells["colEstado"].Value = string.Empty;
                            row.Cells["colEstado"].Tag = null;
                        }
                    }
                }
                Process.Start("explorer", Path.Combine(targetRootDir, targetDir));
            }
            catch (Exception e)
            {
                // Errors raised outside the per-course generators, such as in single-file mode or
                // while building the folder, end the export here and reach the user through the
                // view.
                _view.MessageError(e.Message);
            }
        }

        /// <summary>
        /// Builds one model per course, in the given order, and appends each to models. Both logos
        /// are downloaded again for every course, and the title and table conversion switch on the
        /// level abbreviation.
        /// </summary>
        private void FillModelsExcel(List<ExcelReportData> models, IList<Curso> cursos)
        {
            foreach (var v in cursos)
            {
                var nameTable = AppBook.GetNameTableCentralizador(v, _view.SelectPeriodo.id);
                var tableOrdered = AppBook.Get(nameTable);
                // Setting Sort on the view and copying with ToTable gives a new table named
                // "excel" ordered by the name column (Apellidos) ascending.
                tableOrdered.DefaultView.Sort = "Apellidos ASC";
                var tableNota = tableOrdered.DefaultView.ToTable("excel");
                var model = new ExcelReportData
                {
                    Logo1 = _storageRepo.DownloadImage("logo_ue_icono_06.jpeg"),
                    Logo2 = _storageRepo.DownloadImage("logo_ue_icono_05.jpeg"),
                    UnidadEducativa = AppData.Parametros.unidad.nombre,
                    CodigoSie = AppData.Parametros.unidad.sie,
                    DireccionDistrital = AppData.Parametros.unidad.distrito,
                    Nivel = v.nivel.descripcion,
                    Grado = v.ToString(),
                    Profesor = AppData.Parametros.profesor.nombre,
                    Idc = AppData.Parametros.profesor.ci,
                    Lugar = AppData.Parametros.unidad.Lugar,
                    NameSheet = v.GetNameWorksheet()
                };
                if (v.nivel.abreviatura.Equals("I"))
                {
                    model.TituloReporte = "CENTRALIZADOR DE NOTAS CUALITATIVO INICIAL " + AppData.PeriodosLiteral[_view.SelectPeriodo.id];
                    model.Table = tableNota.XlTableCentralizerInicial();
                }
                else
                {
                    model.TituloReporte = "CENTRALIZADOR DE NOTAS " + AppData.PeriodosLiteral[_view.SelectPeriodo.id];
                    model.Table = tableNota.XlTableCentralizer();
                }
                models.Add(model);
            }
        }

        /// <summary>
        /// Writes one Inicial summary workbook and returns its path. On any failure it returns the
        /// exception message instead, so the caller can show it on that row.
        /// </summary>
        private string GenerarCentralizadorInicial(Curso cm)
        {
            try
            {
                // The name is built from the AppData.Nivel and AppData.Grados entries plus the
                // parallel, the same pattern the non-Inicial generator uses, so the course alone
                // decides the file.
                var fileName = UtilsFileInfo.GetFileInfo(
                        string.Format("centralizador_nivel_{0}_{1}_{2}.xlsx", AppData.Nivel[cm.nivel.abreviatura],
                            AppData.Grados[cm.grado], cm.paralelo), true)
                    .FullName;
                var tableOrdered = AppBook.Get(AppBook.GetNameTableCentralizador(cm, _view.SelectPeriodo.id));
                tableOrdered.DefaultView.Sort = "Apellidos ASC";
                var tableNota = tableOrdered.DefaultView.ToTable("excel");
                ExcelReportData model = new ExcelReportData
                {
                    Logo1 = _storageRepo.DownloadImage("logo_ue_icono_06.jpeg"),
                    Logo2 = _storageRepo.DownloadImage("logo_ue_icono_05.jpeg"),
                    UnidadEducativa = AppData.Parametros.unidad.nombre,
                    CodigoSie = AppData.Parametros.unidad.sie,
                    DireccionDistrital = AppData.Parametros.unidad.distrito,
                    TituloReporte = "CENTRALIZADOR DE NOTAS CUALITATIVO INICIAL " + AppData.PeriodosLiteral[_view.SelectPeriodo.id],
                    Nivel = cm.nivel.descripcion,
                    Grado = cm.ToString(),
                    Profesor = AppData.Parametros.profesor.nombre,
                    Idc = AppData.Parametros.profesor.ci,
                    Lugar = AppData.Parametros.unidad.Lugar,
                    Table = tableNota.XlTableCentralizerInicial(),
                    NameSheet = cm.GetNameWorksheet()
                };
                new CentralizadorInicialXlGenerator(model, "Centralizadores - Inicial").SaveToFile(fileName);
                return fileName;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// Non-Inicial counterpart: same file-name pattern and return rule, but with the plain
        /// title, XlTableCentralizer and CentralizadorXlGenerator.
        /// </summary>
        private string GenerarCentralizador(Curso cm)
        {
            try
            {
                var fileName = UtilsFileInfo.GetFileInfo(
                        string.Format("centralizador_nivel_{0}_{1}_{2}.xlsx", AppData.Nivel[cm.nivel.abreviatura],
                            AppData.Grados[cm.grado], cm.paralelo),
                        true)
                    .FullName;
                var tableOrdered = AppBook.Get(AppBook.GetNameTableCentralizador(cm, _view.SelectPeriodo.id));
                tableOrdered.DefaultView.Sort = "Apellidos ASC";
                var tableNota = tableOrdered.DefaultView.ToTable("excel");
                ExcelReportData model = new ExcelReportData
                {
                    Logo1 = _storageRepo.DownloadImage("logo_ue_icono_06.jpeg"),
                    Logo2 = _storageRepo.DownloadImage("logo_ue_icono_05.jpeg"),
                    UnidadEducativa = AppData.Parametros.unidad.nombre,
                    CodigoSie = AppData.Parametros.unidad.sie,
                    DireccionDistrital = AppData.Parametros.unidad.distrito,
                    TituloReporte = "CENTRALIZADOR DE NOTAS " + AppData.PeriodosLiteral[_view.SelectPeriodo.id],
                    Nivel = cm.nivel.descripcion,
                    Grado = cm.ToString(),
                    Profesor = AppData.Parametros.profesor.nombre,
                    Idc = AppData.Parametros.profesor.ci,
                    Lugar = AppData.Parametros.unidad.Lugar,
                    Table = tableNota.XlTableCentralizer(),
                    NameSheet = cm.GetNameWorksheet()
                };
                new CentralizadorXlGenerator(model, "Centralizador").SaveToFile(fileName);
                return fileName;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }
    }
}
