/*
 * Handles menu and ribbon events on the main form. Some handlers open export, import, assignment
 * or preview dialogs, or forward the command to the presenter stored in the Tag of the active
 * Registro, Asistencia or Estudiante page. Two handlers take every item returned by btf.GetAll()
 * and build a draft attendance workbook or a draft grades workbook from it. Each workbook gets one
 * sheet per distinct source table, is saved under the temp folder and is then opened through
 * Explorer. Dispose releases btr before the base form is disposed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JALVIVIK.Controllers;
using JALVIVIK.Controllers.Excel;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Core.Interfaces;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Properties;
using JALVIVIK.Presentation.Views.ViewContracts;
using Powersoft.Controls.Navigator;
using Powersoft.Controls.Navigator.Forms;
using Powersoft.Controls.Ribbon.Controls;
using Powersoft.Controls.Toolkit;



namespace JALVIVIK.Presentation.Views
{
	public partial class MainView : PowersoftForm, IMainView, IBaseView
	{
        /// <summary>
        /// Opens the grades export dialog with its period preset. The preset comes from the open
        /// Registro page if there is one, otherwise it is the current period.
        /// </summary>
        private void ccp(object sender, global::System.EventArgs e)
		{
			var presenter = new ExportCalificacionExcelPresenter(new ExportCalificacionExcelView());

			if (ActivePageRegistro != null)
			{
				if (ActivePageRegistro.Tag is NoteBookPresenter)
				{
					// Registro pages hold either a NoteBookPresenter or a
					// NoteBookInicialPresenter. Any Tag that is not the first is cast to
					// the second, and the period selected on the open page is passed to the export
					// dialog.
					int selectedIndex1 = ((NoteBookPresenter) ActivePageRegistro.Tag).GetSelectedPeriodo();
					presenter.SelectedPeriodo(selectedIndex1);
				}
				else
				{
					int selectedIndex2 = ((NoteBookInicialPresenter) ActivePageRegistro.Tag).GetSelectedPeriodo();
					presenter.SelectedPeriodo(selectedIndex2);
				}
			}
			else
			{
				// With no Registro page open there is no page period to copy, so the presenter
				// picks the current period itself.
				presenter.SelectedPeriodoActual();
			}
			presenter.Edit();
		}

        private void ccq(object sender, global::System.EventArgs e)
        {
            // Assigning students only makes sense for a course node, so any other selection (or
            // none) leaves the handler without opening anything.
            if (!(SelectedNode is Curso))
                return;

            // The view is given the selected course before Edit runs, so the dialog works on that
            // course.
            var presenter = new AssignStudentsPresenter(new AssignStudentsView()
            {
                Curso = SelectedNode as Curso
            });
            presenter.Edit();
        }

        private void ccr(object sender, global::System.EventArgs e)
        {
            // Edit at the end runs in every branch, so the attendance export dialog always opens,
            // preset or not.
            var presenter = new ExportAsistenciaExcelPresenter(new ExportAsistenciaExcelView());

            // When an Asistencia page is open but its Tag is not an
            // AssistanceBookPresenter, no period is set at all, not even the current one.
            if (ActivePageAsistencia != null)
            {
                if (ActivePageAsistencia.Tag is AssistanceBookPresenter)
                {
                    int selectedIndex = ((AssistanceBookPresenter) ActivePageAsistencia.Tag).GetSelectedPeriodo();
                    presenter.SelectedPeriodo(selectedIndex);
                }
            }
            else
            {
                presenter.SelectedPeriodoActual();
            }
            presenter.Edit();
        }

        /// <summary>
        /// Works like the attendance export, but the period index read from the attendance book is
        /// handed to the presenter as a month through SelectedMes.
        /// </summary>
        private void ccs(object sender, global::System.EventArgs e)
        {
            var presenter = new ExportAsistenciaExcelPIPresenter(new ExportAsistenciaExcelPIView());

            if (ActivePageAsistencia != null)
            {
                if (ActivePageAsistencia.Tag is AssistanceBookPresenter)
                {
                    int selectedIndex = ((AssistanceBookPresenter) ActivePageAsistencia.Tag).GetSelectedPeriodo();
                    // The value passed is whatever GetSelectedPeriodo returns on the open
                    // attendance book.
                    presenter.SelectedMes(selectedIndex);
                }
            }
            else
            {
                // Without an open Asistencia page, the presenter chooses the current month.
                presenter.SelectedMesActual();
            }

            presenter.Edit();
        }

        private void cct(object sender, global::System.EventArgs e)
        {
            // Importing runs only when an Estudiante page is open and its Tag is a
            // StudentPresenter; otherwise the click does nothing.
            if (ActivePageEstudiante != null && ActivePageEstudiante.Tag is StudentPresenter)
            {
                ((StudentPresenter) ActivePageEstudiante.Tag).ImportData();
            }
        }

        private void ccu(object sender, global::System.EventArgs e)
        {
            if (ActivePageRegistro != null && ActivePageRegistro.Tag is NoteBookInicialPresenter)
            {
                var url = ((NoteBookInicialPresenter) ActivePageRegistro.Tag).PrintPdfListaUtiles();
                // The presenter returns the path of the generated PDF; an empty or null result
                // means there is nothing to show, so no preview window is opened.
                if (!string.IsNullOrEmpty(url))
                {
                    var presenter = new PreviewPresenter(new PreviewView());
                    presenter.OpenPdf(url);
                }
            }
        }

        private void ccv(object sender, global::System.EventArgs e)
        {
            // PerformClick raises bwa's Click event, so this handler and the three below all run
            // whatever is attached to bwa.
            bwa.PerformClick();
        }

        private void ccw(object sender, global::System.EventArgs e)
        {
            bwa.PerformClick();
        }

        private void ccx(object sender, global::System.EventArgs e)
        {
            bwa.PerformClick();
        }

        private void ccy(object sender, global::System.EventArgs e)
        {
            bwa.PerformClick();
        }

        private void ccz(object sender, global::System.EventArgs e)
        {
            // The supplies-list export applies only to a NoteBookInicialPresenter page; a
            // NoteBookPresenter page or no page makes the click a no-op.
            if (ActivePageRegistro != null && ActivePageRegistro.Tag is NoteBookInicialPresenter)
            {
                ((NoteBookInicialPresenter) ActivePageRegistro.Tag).ExportExcelListaUtiles();
            }
        }

        /// <summary>
        /// Forwards the criteria-count edit to whichever notebook presenter the open Registro page
        /// holds; with no Registro page open nothing happens.
        /// </summary>
        private void cda(object sender, global::System.EventArgs e)
        {
            if (ActivePageRegistro != null)
            {
                // Any Tag that is not a NoteBookPresenter is treated as a
                // NoteBookInicialPresenter.
                if (ActivePageRegistro.Tag is NoteBookPresenter)
                {
                    ((NoteBookPresenter) ActivePageRegistro.Tag).EditCriteriosCantidad();
                }
                else
                {
                    ((NoteBookInicialPresenter) ActivePageRegistro.Tag).EditCriteriosCantidad();
                }
            }
        }

        /// <summary>
        /// Builds the draft attendance workbook. Each item from btf.GetAll() resolves to an
        /// attendance table name. The first item that yields a given name adds one sheet, and later
        /// items with the same name are skipped.
        /// </summary>
        private void cdb(object sender, global::System.EventArgs e)
        {
            int periodo;
            ExcelReportData reportData;
            string tableName;
            var cursoMaterias = new List<string>();
            DateTime firstDay;
            DateTime lastDay;

            var storageRepository = RepositoryFactory.GetStorageRepository();
            var dataList = new List<ExcelReportData>();

            // Every item returned here is visited in order, and its course, level and subject
            // drive the branch taken below.
            var cursoMateriaList = btf.GetAll();
            periodo = 0;
            tableName = string.Empty;
            string titulo = string.Empty;
            string cursoname = string.Empty;
            string areaname = string.Empty;

            foreach (var programacion in cursoMateriaList)
            {
                // Level "1" courses, and level "2" items that are not AreaTecnica, are drafted by
                // month. Their table name depends only on the course and the month, so several
                // subjects of one course collapse into a single sheet with no area.
                if (programacion.curso.nivel.abreviatura.Equals("1"))
                {
                    periodo = DateTime.Now.Month;
                    if (periodo != 1)
                    {
                        periodo -= 1;
                    }
                    else
                    {
                        periodo = 2;
                    }
                    // The range spans the whole chosen month of the current year. In March, for
                    // example, periodo is 2, so the range runs from February 1 to the last day of
                    // February, 28 or 29 days later.
                    firstDay = new DateTime(DateTime.Now.Year, periodo, 1);
                    int daysInMonth = DateTime.DaysInMonth(firstDay.Year, firstDay.Month);
                    lastDay = new DateTime(DateTime.Now.Year, periodo, daysInMonth);
                    tableName = AppBook.GetNameTableAsistencia(programacion.curso, periodo);
                    titulo = AppData.Periodos_Inicial + AppData.NameMeses[periodo];
                    cursoname = programacion.curso.GetNameSheet();
                    areaname = null;
                    // This duplicate check runs after the title, sheet name and dates have been
                    // set. A skipped item therefore leaves those values behind, but no sheet is
                    // added for it.
                    if (cursoMaterias.Contains(tableName))
                        continue;
                    cursoMaterias.Add(tableName);
                }
                else if (programacion.curso.nivel.abreviatura.Equals("2") && !programacion.AreaTecnica)
                {
                    periodo = DateTime.Now.Month;
                    if (periodo != 1)
                    {
                        periodo -= 1;
                    }
                    else
                    {
                        periodo = 2;
                    }
                    firstDay = new DateTime(DateTime.Now.Year, periodo, 1);
                    int daysInMonth = DateTime.DaysInMonth(firstDay.Year, firstDay.Month);
                    lastDay = new DateTime(DateTime.Now.Year, periodo, daysInMonth);
                    tableName = AppBook.GetNameTableAsistencia(programacion.curso, periodo);
                    titulo = AppData.Periodos_Inicial + AppData.NameMeses[periodo];
                    cursoname = programacion.curso.GetNameSheet();
                    areaname = null;
                    if (cursoMaterias.Contains(tableName))
                        continue;
                    cursoMaterias.Add(tableName);
                }
                else
                {
                    // All other items use the school period that is marked current and contains
                    // today's date. Their table name is built from the item itself, so each
                    // subject gets its own sheet and carries its area.
                    var periodoActual = AppData.Periodos.FirstOrDefault(p =>
                    {
                        DateTime date = DateTime.Now;
                        return p.EnRango(date) && p.esActual;
                    });

                    // When no period matches, periodo falls back to 1 for the table name and
                    // title, while the date range is taken from the first entry of
                    // AppData.Periodos.
                    if (periodoActual == null)
                    {
                        periodo = 1;
                        periodoActual = AppData.Periodos.First();
                    }
                    else
                    {
                        periodo = periodoActual.id;
                    }

                    firstDay = periodoActual.fechaInicio;
                    lastDay = periodoActual.fechaFinal;
                    tableName = AppBook.GetNameTableAsistencia(programacion, periodo);
                    titulo = AppData.Periodos_Prefix + AppData.PeriodosLiteral[periodo];
                    cursoname = programacion.GetNameSheet();
                    areaname = programacion.materia.area;
                    
                    if (cursoMaterias.Contains(tableName))
                        continue;
                    cursoMaterias.Add(tableName);
                }

                // tableName is reused here for the course's student table. The attendance name
                // above served only for de-duplication.
                tableName = AppBook.GetNameTableEstudiante(programacion.curso);
                // The student rows are sorted by their "orden" column. ToTable then copies them in
                // that order into a new table named "estudiante", which becomes the sheet's row
                // source.
                var table = AppBook.Get(tableName);
                table.DefaultView.Sort = "orden";
                var view = table.DefaultView.ToTable("estudiante");

                reportData = new ExcelReportData();
                reportData.NameSheet = cursoname;
                reportData.Logo1 = storageRepository.DownloadImage("logo1.png");
                reportData.Logo2 = storageRepository.DownloadImage("logo2.png");
                reportData.UnidadEducativa = AppData.Parametros.unidad.nombre;
                reportData.CodigoSie = AppData.Parametros.unidad.sie;
                reportData.DireccionDistrital = AppData.Parametros.unidad.distrito;
                reportData.TituloReporte = titulo;
                reportData.Nivel = programacion.curso.nivel.descripcion;
                reportData.Grado = programacion.curso.ToString();
                reportData.Area = areaname;
                reportData.Profesor = AppData.Parametros.profesor.nombre;
                reportData.Idc = AppData.Parametros.profesor.ci;
                reportData.Lugar = AppData.Parametros.unidad.Lugar;
                // The attendance grid is built from the sorted students and the firstDay to
                // lastDay range chosen in the branch above.
                reportData.Table = DataTableExtensions.XlTableDraftAttendance(view, firstDay, lastDay);
                dataList.Add(reportData);
            }

            var tempPath = Path.GetTempPath();
            const string fileName = "JALVIVIK-BORRADOR-DE-ASISTENCIA_";
            // The name is the fixed prefix, today's date as yyyy_MM_dd and the Excel extension, so
            // every run on the same day targets the same temp path.
            var url = Path.Combine(tempPath,
                fileName + DateTime.Now.ToString("yyyy_MM_dd") + AppConstans.ExcelExtension);

            // All collected sheets go into a single workbook; with no items, dataList is empty and
            // the generator receives an empty list.
            var generator = new DraftAsistenciasXlGenerator(dataList, "Registro de asistencia");
            generator.SaveToFile(url);

            // The path is wrapped in quotes so a temp folder containing spaces reaches Explorer as
            // one argument.
            Process.Start("EXPLORER.EXE", "\"" + url + "\"");
        }

        /// <summary>
        /// Builds the draft grades workbook in the same way as the attendance draft. Here, though,
        /// one period is chosen before the loop and used for every sheet and for the shared title.
        /// </summary>
        private void cdc(object sender, global::System.EventArgs e)
        {
            int periodo;
            ExcelReportData reportData;
            string tableName;
            var cursoMaterias = new List<string>();

            var storageRepository = RepositoryFactory.GetStorageRepository();
            var dataList = new List<ExcelReportData>();

            var cursoMateriaList = btf.GetAll();
            tableName = string.Empty;
            string titulo = string.Empty;

            // The period must be both marked current and contain today's date. Failing that, the
            // first entry of AppData.Periodos is used.
            var periodoActual = AppData.Periodos.FirstOrDefault(p =>
            {
                DateTime date = DateTime.Now;
                return p.EnRango(date) && p.esActual;
            });

            if (periodoActual == null)
            {
                periodoActual = AppData.Periodos.First();
            }

            titulo = AppConstans.ComportamientoRcpTitle + AppData.PeriodosLiteral[periodoActual.id];
            string cursoname = string.Empty;
            string areaname = string.Empty;

            foreach (var programacion in cursoMateriaList)
            {
                if (programacion.curso.nivel.abreviatura.Equals("1"))
                {
                    // For level "1" the grades table is per course, so all subjects of that course
                    // share one sheet with no area. Every other level gets one sheet per item,
                    // named by the item and carrying its subject's area.
                    tableName = AppBook.GetNameTableCalificacion(programacion.curso, periodoActual.id);
                    cursoname = programacion.curso.GetNameSheet();
                    areaname = null;
                    if (cursoMaterias.Contains(tableName))
                        continue;
                    cursoMaterias.Add(tableName);
                }
                else
                {
                    tableName = AppBook.GetNameTableCalificacion(programacion, periodoActual.id);
                    cursoname = programacion.GetNameSheet();
                    areaname = programacion.materia.area;
                    
                    if (cursoMaterias.Contains(tableName))
                        continue;
                    cursoMaterias.Add(tableName);
                }

                // As in the attendance draft, the grades table name only drives de-duplication,
                // and the sheet rows come from the course's student table sorted by "orden".
                tableName = AppBook.GetNameTableEstudiante(programacion.curso);
                var table = AppBook.Get(tableName);
                table.DefaultView.Sort = "orden";
                var view = table.DefaultView.ToTable("estudiante");

                reportData = new ExcelReportData();
                reportData.NameSheet = cursoname;
                reportData.Logo1 = storageRepository.DownloadImage("logo1.png");
                reportData.Logo2 = storageRepository.DownloadImage("logo2.png");
                reportData.UnidadEducativa = AppData.Parametros.unidad.nombre;
                reportData.CodigoSie = AppData.Parametros.unidad.sie;
                reportData.DireccionDistrital = AppData.Parametros.unidad.distrito;
                reportData.TituloReporte = titulo;
                reportData.Nivel = programacion.curso.nivel.descripcion;
                reportData.Grado = programacion.curso.ToString();
                reportData.Area = areaname;
                reportData.Profesor = AppData.Parametros.profesor.nombre;
                reportData.Idc = AppData.Parametros.profesor.ci;
                reportData.Lugar = AppData.Parametros.unidad.Lugar;
                // Unlike the attendance draft, this grid takes only the student rows and no date
                // range.
                reportData.Table = DataTableExtensions.XlTableDraftNote(view);
                dataList.Add(reportData);
            }

            var tempPath = Path.GetTempPath();
            // This prefix differs from the one the attendance draft uses. Both drafts therefore
            // write to separate temporary paths on a given day.
            const string fileName = "JALVIVIK-BORRADOR-DE-CALIFICACIONES_";
            var url = Path.Combine(tempPath,
                fileName + DateTime.Now.ToString("yyyy_MM_dd") + AppConstans.ExcelExtension);

            // The sheet name passed to the generator comes from AppConstans, while the attendance
            // draft passes a literal.
            var generator = new DraftCalificacionesXlGenerator(dataList, AppConstans.DraftCalificacionesXlSheetName);
            generator.SaveToFile(url);
            Process.Start("EXPLORER.EXE", "\"" + url + "\"");
        }

        private void cdd(object sender, global::System.EventArgs e)
        {
            // The fair export is handled entirely by btq.
            btq.ExportarExpoFeriaExcel();
        }

        private void cde(object sender, global::System.EventArgs e)
        {
            // A new import view is created on each click and handed to btq, which drives the
            // import through it.
            IImportExpoferiaView view = new ImportExpoferiaView();
            btq.ImportExpoferia(view);
        }

		protected override void Dispose(bool disposing)
		{
			// btr is released only on an explicit dispose (disposing true) and only when it was
			// created. base.Dispose runs in both cases.
			if (disposing && btr != null)
				btr.Dispose();
			base.Dispose(disposing);
		}
	}
}
