/*
 * Builds centralizer summary workbooks for the courses the view marks as selected, for the period
 * it reports. The constructor links the view and loads every course. In single-file mode
 * ExportExcel gathers one ExcelReportData per selected course and writes them through
 * CentralizadoresXlGenerator. Otherwise it walks the grid rows and writes one file per checked
 * course, with a separate generator, title and table builder for courses whose level abbreviation
 * is "INC". Both per-course helpers catch their own exceptions and return the message in place of
 * a path. ExportExcel tells the two apart with File.Exists and writes the result into the row's
 * "openfile" cell. In every case it then opens the output folder.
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

namespace JALVIVIK.Presentation.Presenters
{
    /// <summary>
    /// Presenter for the centralizer export view; the view calls back into it after SetController.
    /// </summary>
    public class ExportCentralizadorExcelPresenter
    {
        /// <summary>
        /// View that supplies the period, the single-file flag, the selected courses and the grid
        /// rows, and shows each row's result.
        /// </summary>
        private readonly IExportCentralizadorExcelView _View;
        private readonly ICursoRepository _CursoRepository;
        /// <summary>
        /// Source of both logos, downloaded again for every course exported.
        /// </summary>
        private readonly IStorageRepository _StorageRepository;

        /// <summary>
        /// SetController runs before the course list is assigned, so the view knows its presenter
        /// from the start.
        /// </summary>
        public ExportCentralizadorExcelPresenter(IExportCentralizadorExcelView view)
        {
            _View = view;
            _View.SetController(this);
            _StorageRepository = RepositoryFactory.GetStorageRepository();
            _CursoRepository = RepositoryFactory.GetCursoRepository();
            _View.Cursos = _CursoRepository.GetAll();
        }

        public void Edit()
        {
            _View.OpenView();
        }

        public void SelectedPeriodo(int periodo)
        {
            _View.Periodo = periodo;
        }

        /// <summary>
        /// Takes the first period with activo == 1; with no active period the view keeps its
        /// current value.
        /// </summary>
        public void SelectedPeriodoActual()
        {
            Periodo p = AppData.Periodos.FirstOrDefault(i => i.activo == 1);
            if (p != null)
            {
                _View.Periodo = p.id;
            }
        }

        public void ExportExcel()
        {
            string fullname = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                @"Documentos de Maestros " + DateTime.Now.Year);

            // Unlike the grade export, this subfolder name also carries the current year.
            string subfolder =
                string.Format("Centralizadores - {0} ({1}) ({2})",
                    AppData.Parametros.profesor.nombre,
                    _View.SelectPeriodo.id, DateTime.Now.Year);

            // The output folder is set before any file path is built in either branch.
            UtilsFileInfo.OutputDir = new DirectoryInfo(Path.Combine(fullname, subfolder));

            List<ExcelReportData> reports;
            if (_View.SingleFile)
            {
                // With nothing selected no file is written, but the folder is still opened below.
                if (_View.SelectedCursos.Count > 0)
                {
                    reports = new List<ExcelReportData>();
                    GetCentralizadoresXCursos(reports, _View.SelectedCursos);
                    string path = UtilsFileInfo.GetFileInfo(
                        string.Format("Centralizadores_{0}.xlsx", _View.SelectPeriodo.id),
                        true).FullName;
                    // All courses go into one file named only by the period id, so a later export
                    // for the same period targets the same path.
                    new CentralizadoresXlGenerator(reports, @"Centralizadores").SaveToFile(path);
                }
            }
            else
            {
                // Per-file mode is driven by the grid rows rather than by SelectedCursos.
                foreach (GridRow row in _View.Rows)
                {
                    // The check cell must hold a boxed bool; a null value makes the cast throw.
                    if ((bool)row.Cells["check"].Value)
                    {
                        // The row's Tag must carry the Curso; for any other object c is null and
                        // the next line throws.
                        Curso c = row.Tag as Curso;
                        string path;
                        if (c.nivel.abreviatura.Equals("INC"))
                        {
                            path = GetCentralizadorInicialXCurso(c);
                        }
                        else
                        {
                            path = GetCentralizadorXCurso(c);
                        }

                        // A successful helper returns an existing file path, which becomes an
                        // "Abrir" link with the path in Tag. Otherwise the returned error text is
                        // shown in the cell and Tag is cleared.
                        if (File.Exists(path))
                        {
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
                        // Unchecked rows are cleared so no result from an earlier export remains.
                        row.Cells["openfile"].Value = string.Empty;
                        row.Cells["openfile"].Tag = null;
                    }
                }
            }
            Process.Start(@"explorer", Path.Combine(fullname, subfolder));
        }

        /// <summary>
        /// Appends one report entry per course to the caller's list, in the order given. No
        /// exceptions are caught here, so one failing course stops the whole single-file export.
        /// </summary>
        private void GetCentralizadoresXCursos(List<ExcelReportData> list,
            IList<Curso> cursos)
        {
            foreach (Curso c in cursos)
            {
                string nametable = AppBook.GetNameTableCentralizador(c, _View.SelectPeriodo.id);
                // The sort string is assigned to the stored table's default view and then copied
                // out with ToTable, so the order also stays on that view.
                AppBook.Get(nametable).DefaultView.Sort =
                    @"[apellido_paterno]" +
                    @" collate SQL_Latin1_General_CP1253_CI_AI" +
                    @",apellido_materno" +
                    @" collate SQL_Latin1_General_CP1254_CI_AI" +
                    @",nombres" +
                    @" collate SQL_Latin1_General_CP1253_CI_AI";
                DataTable dt = AppBook.Get(nametable).DefaultView.ToTable(@"Select");
                ExcelReportData data;
                data = new ExcelReportData()
                {
                    Logo1 = _StorageRepository.DownloadImage(AppData.BucketName + @"logos/logoinicio.png"),
                    Logo2 = _StorageRepository.DownloadImage(AppData.BucketName + @"logos/user_1/26/conexion.png"),
                    UnidadEducativa = AppData.Parametros.unidad.nombre,
                    CodigoSie = AppData.Parametros.unidad.sie,
                    DireccionDistrital = AppData.Parametros.unidad.distrito,
                    Nivel = c.nivel.descripcion,
                    Grado = c.ToString(),
                    Profesor = AppData.Parametros.profesor.nombre,
                    Idc = AppData.Parametros.profesor.ci,
                    Lugar = AppData.Parametros.unidad.Lugar,
                    NameSheet = c.GetNameWorksheet()
                };
                // "INC" courses get the "Materias" title and the initial-level table layout; all
                // others get the standard one.
                if (c.nivel.abreviatura.Equals("INC"))
                {
                    data.TituloReporte = @"Centralizador de Calificacion Materias " + AppData.PeriodosLiteral[
                            _View.SelectPeriodo.id];
                    data.Table = dt.XlTableCentralizerInicial();
                }
                else
                {
                    data.TituloReporte = @"Centralizadores - " + AppData.PeriodosLiteral[
                                         _View.SelectPeriodo.id];
                    data.Table = dt.XlTableCentralizer();
                }
                list.Add(data);
            }
        }

        /// <summary>
        /// Writes the initial-level centralizer for one course and returns its full path. The file
        /// name uses the AppData.Nivel entry for the level abbreviation, the AppData.Grados entry
        /// for the grade, and the parallel. Any failure, including a missing lookup entry, returns
        /// the exception message instead.
        /// </summary>
        private string GetCentralizadorInicialXCurso(Curso c)
        {
            try
            {
                string filexls = UtilsFileInfo.GetFileInfo(
                    string.Format(
                        @"Centralizador_Inicial_{0}_{1}_{2}.xlsx",
                        AppData.Nivel[c.nivel.abreviatura],
                        AppData.Grados[c.grado],
                        c.paralelo), true).FullName;

                string nametable = AppBook.GetNameTableCentralizador(c, _View.SelectPeriodo.id);
                AppBook.Get(nametable).DefaultView.Sort =
                    @"[apellido_paterno]" +
                    @" collate SQL_Latin1_General_CP1253_CI_AI" +
                    @",apellido_materno" +
                    @" collate SQL_Latin1_General_CP1254_CI_AI" +
                    @",nombres" +
                    @" collate SQL_Latin1_General_CP1253_CI_AI";
                DataTable dt = AppBook.Get(nametable).DefaultView.ToTable(@"Select");
                new CentralizadorInicialXlGenerator(new ExcelReportData()
                {
                    Logo1 = _StorageRepository.DownloadImage(AppData.BucketName + @"logos/logoinicio.png"),
                    Logo2 = _StorageRepository.DownloadImage(AppData.BucketName + @"logos/user_1/26/conexion.png"),
                    UnidadEducativa = AppData.Parametros.unidad.nombre,
                    CodigoSie = AppData.Parametros.unidad.sie,
                    DireccionDistrital = AppData.Parametros.unidad.distrito,
                    TituloReporte = @"Centralizador de Calificacion Materias " + AppData.PeriodosLiteral[
                        _View.SelectPeriodo.id],
                    Nivel = c.nivel.descripcion,
                    Grado = c.ToString(),
                    Profesor = AppData.Parametros.profesor.nombre,
                    Idc = AppData.Parametros.profesor.ci,
                    Lugar = AppData.Parametros.unidad.Lugar,
                    Table = dt.XlTableCentralizerInicial(),
                    NameSheet = c.GetNameWorksheet()
                }, @"Centralizadores - Inicial").SaveToFile(filexls);
                return filexls;
            }
            catch (Exception ex)
            {
                // The caller's File.Exists check on this text normally fails, so the message ends
                // up in the grid cell.
                return ex.Message;
            }
        }

        /// <summary>
        /// Same steps as GetCentralizadorInicialXCurso, but with the standard file prefix, title,
        /// table builder and CentralizadorXlGenerator. It returns the path or the exception message
        /// in the same way.
        /// </summary>
        private string GetCentralizadorXCurso(Curso c)
        {
            try
            {
                string filexls = UtilsFileInfo.GetFileInfo(
                    string.Format(
                        @"Centralizador_{0}_{1}_{2}.xlsx",
                        AppData.Nivel[c.nivel.abreviatura],
                        AppData.Grados[c.grado],
                        c.paralelo), true).FullName;

                string nametable = AppBook.GetNameTableCentralizador(c, _View.SelectPeriodo.id);
                AppBook.Get(nametable).DefaultView.Sort =
                    @"[apellido_paterno]" +
                    @" collate SQL_Latin1_General_CP1253_CI_AI" +
                    @",apellido_materno" +
                    @" collate SQL_Latin1_General_CP1254_CI_AI" +
                    @",nombres" +
                    @" collate SQL_Latin1_General_CP1253_CI_AI";
                DataTable dt = AppBook.Get(nametable).DefaultView.ToTable(@"Select");
                new CentralizadorXlGenerator(new ExcelReportData()
                {
                    Logo1 = _StorageRepository.DownloadImage(AppData.BucketName + @"logos/logoinicio.png"),
                    Logo2 = _StorageRepository.DownloadImage(AppData.BucketName + @"logos/user_1/26/conexion.png"),
                    UnidadEducativa = AppData.Parametros.unidad.nombre,
                    CodigoSie = AppData.Parametros.unidad.sie,
                    DireccionDistrital = AppData.Parametros.unidad.distrito,
                    TituloReporte = @"Centralizadores - " + AppData.PeriodosLiteral[
                        _View.SelectPeriodo.id],
                    Nivel = c.nivel.descripcion,
                    Grado = c.ToString(),
                    Profesor = AppData.Parametros.profesor.nombre,
                    Idc = AppData.Parametros.profesor.ci,
                    Lugar = AppData.Parametros.unidad.Lugar,
                    Table = dt.XlTableCentralizer(),
                    NameSheet = c.GetNameWorksheet()
                }, @"Centralizador").SaveToFile(filexls);
                return filexls;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
