/*
 * Routes the main form's menu and context-menu commands to the right presenter, builds the
 * attendance and grade workbooks, and drives the school calendar. Most handlers read the active
 * page fields (ActivePageRegistro, ActivePageAsistencia, ActivePageEstudiante,
 * ActivePageCentralizador), take the presenter kept in that page's Tag, cast it, and forward the
 * call; SelectedNode and the page selected in powersoftNavigator1 decide which cast applies. The two export
 * routines walk every course-subject returned by _cursoMateriaRepository.GetAll(), skip tables already handled,
 * collect one ExcelReportData per sheet, save the workbook in the temp folder and start Excel on
 * it. The calendar part loads locked, yearly recurring appointments into calendarView1 and lets the teacher
 * add, view and remove appointments there.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using JALVIVIK.Core.Interfaces;
using JALVIVIK.Controllers;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;

namespace JALVIVIK.Presentation.Views
{
    public partial class MainView : Powersoft.Controls.Toolkit.PowersoftForm , IMainView
    {
        /// <summary>
        /// Sends Redo to the presenter behind the visible page. The selected node and
        /// powersoftNavigator1's selected page together pick both the page field and the presenter type to cast its
        /// Tag to.
        /// </summary>
        void PowersoftContextMenuRedo(object sender, EventArgs e)
        {
            // A course-subject node gives the grade and attendance books; any other node is
            // handled as a course, which gives the student list and the centralizer.
            if (SelectedNode is JALVIVIK.Models.DataModels.CursoMateria)
            {
                JALVIVIK.Models.DataModels.CursoMateria item = SelectedNode as JALVIVIK.Models.DataModels.CursoMateria;
                // Pages not listed here fall through both switches, so Redo is a no-op on
                // them.
                switch (powersoftNavigator1.SelectedPage)
                {
                    case var page when page == powersoftPage1:
                        // Level abbreviation "I" means the grade page's Tag holds a
                        // NoteBookInicialPresenter; any other level expects a
                        // NoteBookPresenter. A Tag of the other type makes the direct cast
                        // throw InvalidCastException.
                        if (item.curso.nivel.abreviatura.Equals(("I")))
                        {
                            ((NoteBookInicialPresenter)((ActivePageRegistro).Tag)).Redo();                    
                        }
                        else
                        {
                            ((NoteBookPresenter)((ActivePageRegistro).Tag)).Redo();
                        }
                        break;
                    case var page when page == powersoftPage7:
                        ((AssistanceBookPresenter)((ActivePageAsistencia).Tag)).Redo();                    
                        break;
                }
            }
            else
            {
                // The `as` cast yields null when the node is not a Curso. The student case never
                // reads item, but the centralizer case reads item.nivel, so that case needs a
                // Curso node.
                JALVIVIK.Models.DataModels.Curso item = SelectedNode as JALVIVIK.Models.DataModels.Curso;
                switch (powersoftNavigator1.SelectedPage)
                {
                    case var page when page == powersoftPage2:
                        ((StudentPresenter)((ActivePageEstudiante).Tag)).Redo();
                        break;
                    case var page when page == powersoftPage9:
                        if (item.nivel.abreviatura.Equals(("I")))
                        {
                            ((CentralizerBookInicialPresenter)((ActivePageCentralizador).Tag)).Redo();
                        }
                        else
                        {
                            ((CentralizerBookPresenter)((ActivePageCentralizador).Tag)).Redo();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// A new ChooseColumnsView is built on each call and handed to the student presenter.
        /// Nothing happens while no student page is open.
        /// </summary>
        void PowersoftContextChooseMenuColumns(object sender, EventArgs e)
        {
            if (ActivePageEstudiante != null)
            {
                ChooseColumnsView view = new ChooseColumnsView();
                ((StudentPresenter)((ActivePageEstudiante).Tag)).ChooseColumns(view);
            }
        }
        
        /// <summary>
        /// The export dialog's period follows the open grade page when there is one, and otherwise
        /// the current period.
        /// </summary>
        void PowersoftContextExportGradeExcelMenu(object sender, EventArgs e)
        {
            var presenter = new ExportCalificacionExcelPresenter(new ExportCalificacionExcelView());

            if (ActivePageRegistro != null)
            {
                // Any Tag that is not a NoteBookPresenter is cast to
                // NoteBookInicialPresenter, so the grade page's Tag must hold one of these
                // two types.
                if (((ActivePageRegistro).Tag) is JALVIVIK.Presentation.Presenters.NoteBookPresenter)
                {
                    int period = ((NoteBookPresenter)((ActivePageRegistro).Tag)).GetSelectedPeriodo();
                    presenter.SelectedPeriodo(period);
                }
                else
                {
                    int period = ((NoteBookInicialPresenter)((ActivePageRegistro).Tag)).GetSelectedPeriodo();
                    presenter.SelectedPeriodo(period);
                }
            }
            else
            {
                presenter.SelectedPeriodoActual();
            }

            presenter.Edit();
        }

        /// <summary>
        /// Only a course node qualifies. The course is set on the view before the presenter is
        /// built around it.
        /// </summary>
        void PowersoftContextMenuAssignStudents(object sender, EventArgs e)
        {
            if (SelectedNode is JALVIVIK.Models.DataModels.Curso)
            {
                var presenter = new AssignStudentsPresenter(new AssignStudentsView() { Curso = SelectedNode as JALVIVIK.Models.DataModels.Curso });

                presenter.Edit();
            }
        }

        /// <summary>
        /// Same pattern as the grade export, but for attendance. When the attendance page is open
        /// yet its Tag is some other type, neither SelectedPeriodo nor SelectedPeriodoActual is
        /// called before Edit.
        /// </summary>
        void PowersoftContextMenuExportAsistenciaExcel(object sender, EventArgs e)
        {
            var presenter = new ExportAsistenciaExcelPresenter(new ExportAsistenciaExcelView());

            if (ActivePageAsistencia != null)
            {
                if (((ActivePageAsistencia).Tag) is JALVIVIK.Presentation.Presenters.AssistanceBookPresenter)
                {
                    int period = ((AssistanceBookPresenter)((ActivePageAsistencia).Tag)).GetSelectedPeriodo();
                    presenter.SelectedPeriodo(period);
                }
            }
            else
            {
                presenter.SelectedPeriodoActual();
            }

            presenter.Edit();
        }

        /// <summary>
        /// The number read from the attendance page through GetSelectedPeriodo is passed on to
        /// SelectedMes. With no attendance page open, SelectedMesActual is used instead.
        /// </summary>
        void PowersoftContextExportAsistenciaExcelPI(object sender, EventArgs e)
        {
            var presenter = new ExportAsistenciaExcelPIPresenter(new ExportAsistenciaExcelPIView());

            if (ActivePageAsistencia != null)
            {
                if (((ActivePageAsistencia).Tag) is JALVIVIK.Presentation.Presenters.AssistanceBookPresenter)
                {
                    int period = ((AssistanceBookPresenter)((ActivePageAsistencia).Tag)).GetSelectedPeriodo();
                    presenter.SelectedMes(period);
                }
            }
            else
            {
                presenter.SelectedMesActual();
            }

            presenter.Edit();
        }
        
        /// <summary>
        /// Both conditions are needed: the page must exist and its Tag must be the student
        /// presenter; otherwise the import is skipped silently.
        /// </summary>
        void PowersoftContextMenuImportData(object sender, EventArgs e)
        {
            if((ActivePageEstudiante != null) && (((ActivePageEstudiante).Tag) is JALVIVIK.Presentation.Presenters.StudentPresenter))
            {
                ((StudentPresenter)((ActivePageEstudiante).Tag)).ImportData();
            }
        }
        
        /// <summary>
        /// ActivePageRegistro must be set here, because its Tag is read before any null check. A
        /// null or empty path from PrintPdfListaUtiles means no PDF is shown; otherwise a new
        /// preview opens that file.
        /// </summary>
        void PowersoftContextMenuPrintListUtilsInicial(object sender, EventArgs e)
        {
            if ((((ActivePageRegistro).Tag)) is JALVIVIK.Presentation.Presenters.NoteBookInicialPresenter){
                string archivoPdf = ((NoteBookInicialPresenter)((ActivePageRegistro).Tag)).PrintPdfListaUtiles();
                if (!String.IsNullOrEmpty(archivoPdf))
                {
                    var previewPresenter = new PreviewPresenter(new PreviewView());
                    previewPresenter.OpenPdf(archivoPdf);
                }
            }
        }
        
        /// <summary>
        /// These four handlers all simulate a click on powersoftContextMenuItem4, so whatever powersoftContextMenuItem4's Click handler does
        /// runs for add/remove row and add/remove column alike.
        /// </summary>
        void PowersoftMainAddRow(object sender, EventArgs e)
        {
            powersoftContextMenuItem4.PerformClick();
        }

        void PowersoftMainRemoveRow(object sender, EventArgs e)
        {
            powersoftContextMenuItem4.PerformClick();
        }

        void PowersoftMainAddColumn(object sender, EventArgs e)
        {
            powersoftContextMenuItem4.PerformClick();
        }

        void PowersoftMainRemoveColumn(object sender, EventArgs e)
        {
            powersoftContextMenuItem4.PerformClick();
        }

        /// <summary>
        /// Only the initial-level grade presenter exports the supply list; with any other presenter
        /// in the Tag the command is ignored.
        /// </summary>
        void PowersoftMainMenuExportListUtilsExcelInicial(object sender, EventArgs e)
        {
        	if ((((ActivePageRegistro).Tag)) is JALVIVIK.Presentation.Presenters.NoteBookInicialPresenter){
                ((NoteBookInicialPresenter)((ActivePageRegistro).Tag)).ExportExcelListaUtiles();
            }
        }
        
        /// <summary>
        /// As with the grade export, a Tag that is not NoteBookPresenter is assumed to be
        /// NoteBookInicialPresenter.
        /// </summary>
        void PowersoftMainEditCriteriosCantidad(object sender, EventArgs e)
        {
            if (ActivePageRegistro != null)
            {
                if((((ActivePageRegistro).Tag)) is JALVIVIK.Presentation.Presenters.NoteBookPresenter)
                {
                    ((NoteBookPresenter)((ActivePageRegistro).Tag)).EditCriteriosCantidad();
                }
                else
                {
                    ((NoteBookInicialPresenter)((ActivePageRegistro).Tag)).EditCriteriosCantidad();
                }
            }
        }

        /// <summary>
        /// Builds one workbook with attendance sheets for every course-subject in the given period.
        /// Initial-level courses and non-technical "P" courses get one sheet per calendar month of
        /// the period, keyed by course. All others get one sheet per course-subject spanning the
        /// whole period. Any exception anywhere aborts the whole export and is shown as a message,
        /// so no partial file is opened.
        /// </summary>
        void ExportListasEstudiantesUnicoPeriodo(int idPeriodo)
        {
            try
            {
                // Holds the table names already turned into sheets; it is checked before each
                // sheet is built so that course-subjects sharing a table give only one set of
                // sheets.
                List<string> processTables = new List<string>();
                
                JALVIVIK.Models.Interfaces.IStorageRepository storageRepository;
                storageRepository = JALVIVIK.Models.RepositoryFactory.GetStorageRepository();
                
                List<JALVIVIK.Controllers.Models.ExcelReportData> reportsData = new List<JALVIVIK.Controllers.Models.ExcelReportData>();
                
                List<JALVIVIK.Models.DataModels.CursoMateria> all = _cursoMateriaRepository.GetAll();
                
                string nameTable = string.Empty;
                string tituloReporte = string.Empty;
                string nombreHoja = string.Empty;
                string nombreArea = string.Empty;

                // First throws InvalidOperationException when no period has this id. The catch
                // below turns that into an error message.
                JALVIVIK.Models.DataModels.Periodo periodo = JALVIVIK.Models.AppData.Periodos.First(m => m.id == idPeriodo);
                foreach (JALVIVIK.Models.DataModels.CursoMateria cursoMateria in all)
                {
                    // Course-subjects of one initial-level course share a single student table, so
                    // the first subject of the course produces that course's monthly sheets and
                    // the rest are skipped by the check below.
                    if (cursoMateria.curso.nivel.abreviatura.Equals(("I")))
                    {
                        nameTable = JALVIVIK.Models.AppBook.GetNameTableEstudiante(cursoMateria.curso);
                        nombreArea = null;

                        DateTime fechaInicio = periodo.fechaInicio;
                        DateTime fechaFinal = periodo.fechaFinal;

                        if (processTables.Contains(nameTable))
                            continue;

                        processTables.Add(nameTable);

                        // Steps one month at a time while the running date is before the period's
                        // end or in its month. AddMonths keeps the day of the month where it can and
                        // clamps it otherwise: a start on day 31 becomes day 30 in a 30-day month and
                        // stays there. A month gets a sheet if the running date reached in it is
                        // still before fechaFinal or falls in fechaFinal's month, so a period that
                        // ends on an earlier day of the month than it starts keeps its last month.
                        for (; fechaInicio < fechaFinal || fechaInicio.Month == fechaFinal.Month; fechaInicio = fechaInicio.AddMonths(1))
                        {
                            // Each sheet covers the whole calendar month, whatever the day the
                            // period starts on. Example: a running date on day 10 of a 30-day
                            // month gives a sheet from day 1 to day 30 of that month.
                            DateTime dtInicio = new DateTime(fechaInicio.Year, fechaInicio.Month, 1);
                            int days = DateTime.DaysInMonth(fechaInicio.Year, fechaInicio.Month);
                            DateTime dtFinal = new DateTime(fechaInicio.Year, fechaInicio.Month, days);

                            // NameMeses is indexed by the month number, 1 to 12, taken directly
                            // from the running date.
                            tituloReporte = "ASISTENCIAS " + JALVIVIK.Models.AppData.NameMeses[fechaInicio.Month];
                            nombreHoja = cursoMateria.curso.GetNameSheet() + " " + JALVIVIK.Models.AppData.NameMeses[fechaInicio.Month];

                            // The student table is sorted by its "Orden" column through the
                            // default view, then copied into a new table named "ntitem".
                            System.Data.DataTable dt = JALVIVIK.Models.AppBook.Get(nameTable);
                            dt.DefaultView.Sort = "Orden";
                            System.Data.DataTable table = dt.DefaultView.ToTable("ntitem");

                            // Both logos are downloaded again for every sheet, so a period of
                            // several months repeats these storage calls for each month.
                            var downloadLogo1 = storageRepository.DownloadImage("luis_mendez_miembro_logo.png");
                            var downloadLogo2 = storageRepository.DownloadImage("drej_logo.png");

                            // The header fields come from the shared AppData.Parametros for the
                            // school and the teacher; only the sheet name, title, level, grade,
                            // area and table change per sheet.
                            var datos = new JALVIVIK.Controllers.Models.ExcelReportData()
                            {
                                NameSheet = nombreHoja,
                                Logo1 = downloadLogo1,
                                Logo2 = downloadLogo2,
                                UnidadEducativa = JALVIVIK.Models.AppData.Parametros.unidad.nombre,
                                CodigoSie = JALVIVIK.Models.AppData.Parametros.unidad.sie,
                                DireccionDistrital = JALVIVIK.Models.AppData.Parametros.unidad.distrito,
                                TituloReporte = tituloReporte,
                                Nivel = cursoMateria.curso.nivel.descripcion,
                                Grado = cursoMateria.curso.ToString(),
                                Area = nombreArea,
                                Profesor = JALVIVIK.Models.AppData.Parametros.profesor.nombre,
                                Idc = JALVIVIK.Models.AppData.Parametros.profesor.ci,
                                Lugar = JALVIVIK.Models.AppData.Parametros.unidad.Lugar,
                                Table = table.XlTableDraftAttendance(dtInicio, dtFinal, true)
                            };
                            
                            // Sheets are added in the order of _cursoMateriaRepository.GetAll(), then month by month,
                            // and the generator receives them in that order.
                            reportsData.Add(datos);
                        }
                        
                    }
                    else if (cursoMateria.curso.nivel.abreviatura.Equals("P") && !cursoMateria.AreaTecnica)
                    {
                        nameTable = JALVIVIK.Models.AppBook.GetNameTableEstudiante(cursoMateria.curso);
                        nombreArea = null;

                        DateTime fechaInicio = periodo.fechaInicio;
                        DateTime fechaFinal = periodo.fechaFinal;

                        if (processTables.Contains(nameTable))
                            continue;

                        processTables.Add(nameTable);

                        for (; fechaInicio < fechaFinal || fechaInicio.Month == fechaFinal.Month; fechaInicio = fechaInicio.AddMonths(1))
                        {
                            DateTime dtInicio = new DateTime(fechaInicio.Year, fechaInicio.Month, 1);
                            int days = DateTime.DaysInMonth(fechaInicio.Year, fechaInicio.Month);
                            DateTime dtFinal = new DateTime(fechaInicio.Year, fechaInicio.Month, days);

                            tituloReporte = "ASISTENCIAS " + JALVIVIK.Models.AppData.NameMeses[fechaInicio.Month];
                            nombreHoja = cursoMateria.curso.GetNameSheet() + " " + JALVIVIK.Models.AppData.NameMeses[fechaInicio.Month];

                            System.Data.DataTable dt = JALVIVIK.Models.AppBook.Get(nameTable);
                            dt.DefaultView.Sort = "Orden";
                            System.Data.DataTable table = dt.DefaultView.ToTable("ntitem");

                            var downloadLogo1 = storageRepository.DownloadImage("luis_mendez_miembro_logo.png");
                            var downloadLogo2 = storageRepository.DownloadImage("drej_logo.png");

                            var datos = new JALVIVIK.Controllers.Models.ExcelReportData()
                            {
                                NameSheet = nombreHoja,
                                Logo1 = downloadLogo1,
                                Logo2 = downloadLogo2,
                                UnidadEducativa = JALVIVIK.Models.AppData.Parametros.unidad.nombre,
                                CodigoSie = JALVIVIK.Models.AppData.Parametros.unidad.sie,
                                DireccionDistrital = JALVIVIK.Models.AppData.Parametros.unidad.distrito,
                                TituloReporte = tituloReporte,
                                Nivel = cursoMateria.curso.nivel.descripcion,
                                Grado = cursoMateria.curso.ToString(),
                                Area = nombreArea,
                                Profesor = JALVIVIK.Models.AppData.Parametros.profesor.nombre,
                                Idc = JALVIVIK.Models.AppData.Parametros.profesor.ci,
                                Lugar = JALVIVIK.Models.AppData.Parametros.unidad.Lugar,
                                Table = table.XlTableDraftAttendance(dtInicio, dtFinal, true)
                            };
                            
                            reportsData.Add(datos);
                        }
                        continue;
                    }
                    else
                    {
                        // The skip check here uses the attendance table name for this
                        // course-subject and period, so each subject gets its own sheet. The rows,
                        // however, come from the course's student table loaded below.
                        nameTable = JALVIVIK.Models.AppBook.GetNameTableAsistencia(cursoMateria, periodo.id);
                        tituloReporte = "ASISTENCIAS " + JALVIVIK.Models.AppData.PeriodosLiteral[periodo.id];
                        nombreHoja = cursoMateria.GetNameSheet();
                        nombreArea = cursoMateria.materia.area;
                        
                        DateTime fechaInicio = periodo.fechaInicio;
                        DateTime fechaFinal = periodo.fechaFinal;
                        
                        if (processTables.Contains(nameTable))
                            continue;
                        
                        processTables.Add(nameTable);
                        
                        // nameTable is reused: it now holds the student table name, after its
                        // value as the key has already been stored.
                        nameTable = JALVIVIK.Models.AppBook.GetNameTableEstudiante(cursoMateria.curso);
                        System.Data.DataTable dt = JALVIVIK.Models.AppBook.Get(nameTable);
                        dt.DefaultView.Sort = "Orden";
                        System.Data.DataTable table = dt.DefaultView.ToTable("ntitem");
                        
                        var downloadLogo1 = storageRepository.DownloadImage("luis_mendez_miembro_logo.png");
                        var downloadLogo2 = storageRepository.DownloadImage("drej_logo.png");
                        
                        var datos = new JALVIVIK.Controllers.Models.ExcelReportData()
                        {
                            NameSheet = nombreHoja,
                            Logo1 = downloadLogo1,
                            Logo2 = downloadLogo2,
                            UnidadEducativa = JALVIVIK.Models.AppData.Parametros.unidad.nombre,
                            CodigoSie = JALVIVIK.Models.AppData.Parametros.unidad.sie,
                            DireccionDistrital = JALVIVIK.Models.AppData.Parametros.unidad.distrito,
                            TituloReporte = tituloReporte,
                            Nivel = cursoMateria.curso.nivel.descripcion,
                            Grado = cursoMateria.curso.ToString(),
                            Area = nombreArea,
                            Profesor = JALVIVIK.Models.AppData.Parametros.profesor.nombre,
                            Idc = JALVIVIK.Models.AppData.Parametros.profesor.ci,
                            Lugar = JALVIVIK.Models.AppData.Parametros.unidad.Lugar,
                            Table = table.XlTableDraftAttendance(fechaInicio, fechaFinal, false)
                        };
                        
                        reportsData.Add(datos);
                    }
                }
                
                // The file goes to the user's temp folder, with today's date formatted into its
                // name.
                string newDir = System.IO.Path.GetTempPath();
                string newFilename = "Lista-de-estudiantes-y-de-asistencias-";
                DateTime hoy = DateTime.Now;
                newFilename += hoy.ToString("yyyy_MM_dd") + ".xlsx";
                string sFileName = System.IO.Path.Combine(newDir, newFilename);

                // The collected sheet list and the fixed "B3" argument go to the attendance
                // workbook generator, which writes the file to the given path.
                var reportGenerator = new JALVIVIK.Controllers.DraftAsistenciasXlGenerator2(reportsData, "B3");
                reportGenerator.SaveToFile(sFileName);
                
                // The path is wrapped in quotes so a temp path containing spaces reaches Excel as
                // a single argument.
                System.Diagnostics.Process.Start("Excel.exe", "\"" + sFileName + "\"");
            }
            catch (Exception e)
            {                
                // Every failure, from a missing period to a storage or file error, ends here and
                // is shown under the attendance export title.
                MessageError(e.Message, "Exportar listado de asistencias");
            }
        }

        /// <summary>
        /// These three handlers tie the menu entries to period ids 1, 2 and 3 in AppData.Periodos.
        /// </summary>
        void PowersoftContextMenuExportListasEstudiantesFirstPeriod(object sender, EventArgs e)
        {
            this.ExportListasEstudiantesUnicoPeriodo(1);
        }

        void PowersoftContextMenuExportListasEstudiantesSecondPeriod(object sender, EventArgs e)
        {
            this.ExportListasEstudiantesUnicoPeriodo(2);
        }

        void PowersoftContextMenuExportListasEstudiantesThirdPeriod(object sender, EventArgs e)
        {
            this.ExportListasEstudiantesUnicoPeriodo(3);
        }
        
        /// <summary>
        /// Builds one grade workbook for the given period, with one sheet per distinct grade table.
        /// The loop and file steps match the attendance export, but there are no monthly sheets.
        /// </summary>
        void ExportListasCalificacionesPeriodo(int idPeriodo)
        {
           try
            {
                List<string> processTables = new List<string>();
                
                JALVIVIK.Models.Interfaces.IStorageRepository storageRepository;
                storageRepository = JALVIVIK.Models.RepositoryFactory.GetStorageRepository();
                
                List<JALVIVIK.Controllers.Models.ExcelReportData> reportsData = new List<JALVIVIK.Controllers.Models.ExcelReportData>();
                
                List<JALVIVIK.Models.DataModels.CursoMateria> all = _cursoMateriaRepository.GetAll();
                
                string nameTable = string.Empty;
                string tituloReporte = string.Empty;
                string nombreHoja = string.Empty;
                string nombreArea = string.Empty;

                JALVIVIK.Models.DataModels.Periodo periodo = JALVIVIK.Models.AppData.Periodos.First(m => m.id == idPeriodo);
                
                // Every sheet shares the same period title, so it is built once before the loop.
                tituloReporte = "CALIFICACIONES " + JALVIVIK.Models.AppData.PeriodosLiteral[periodo.id];
                
                foreach (JALVIVIK.Models.DataModels.CursoMateria current in all)
                {
                    // For initial level the grade table is per course, so all subjects of one
                    // course share one sheet. For other levels it is per course-subject, giving
                    // one sheet per subject with its area filled in.
                    if (current.curso.nivel.abreviatura.Equals(("I")))
                    {
                        nameTable = JALVIVIK.Models.AppBook.GetNameTableCalificacion(current.curso, periodo.id);
                        nombreHoja = current.curso.GetNameSheet();
                        nombreArea = null;
                        if (processTables.Contains(nameTable))
                            continue;
                        processTables.Add(nameTable);
                    }
                    else
                    {
                        nameTable = JALVIVIK.Models.AppBook.GetNameTableCalificacion(current, periodo.id);
                        nombreHoja = current.GetNameSheet();
                        nombreArea = current.materia.area;
                        if (processTables.Contains(nameTable))
                            continue;
                        processTables.Add(nameTable);
                    }
                    
                    // After the skip check, nameTable switches to the course's student table,
                    // which supplies the rows for the sheet.
                    nameTable = JALVIVIK.Models.AppBook.GetNameTableEstudiante(current.curso);

                    System.Data.DataTable dt = JALVIVIK.Models.AppBook.Get(nameTable);
                    dt.DefaultView.Sort = "Orden";
                    System.Data.DataTable table = dt.DefaultView.ToTable("ntitem");

                    var downloadLogo1 = storageRepository.DownloadImage("luis_mendez_miembro_logo.png");
                    var downloadLogo2 = storageRepository.DownloadImage("drej_logo.png");

                    var datos = new JALVIVIK.Controllers.Models.ExcelReportData()
                    {
                        NameSheet = nombreHoja,
                        Logo1 = downloadLogo1,
                        Logo2 = downloadLogo2,
                        UnidadEducativa = JALVIVIK.Models.AppData.Parametros.unidad.nombre,
                        CodigoSie = JALVIVIK.Models.AppData.Parametros.unidad.sie,
                        DireccionDistrital = JALVIVIK.Models.AppData.Parametros.unidad.distrito,
                        TituloReporte = tituloReporte,
                        Nivel = current.curso.nivel.descripcion,
                        Grado = current.curso.ToString(),
                        Area = nombreArea,
                        Profesor = JALVIVIK.Models.AppData.Parametros.profesor.nombre,
                        Idc = JALVIVIK.Models.AppData.Parametros.profesor.ci,
                        Lugar = JALVIVIK.Models.AppData.Parametros.unidad.Lugar,
                        Table = table.XlTableDraftNote()
                    };
                    
                    reportsData.Add(datos);
                }
                
                string newDir = System.IO.Path.GetTempPath();
                string newFilename = "Lista-de-estudiantes-y-de-calificaciones-";
                DateTime hoy = DateTime.Now;
                newFilename += hoy.ToString("yyyy_MM_dd") + ".xlsx";
                string sFileName = System.IO.Path.Combine(newDir, newFilename);
                
                // The grade generator receives the sheets with its own fixed "F4" argument; any
                // failure in it is caught below like the other steps.
                var reportGenerator = new JALVIVIK.Controllers.DraftCalificacionesXlGenerator(reportsData, "F4");
                reportGenerator.SaveToFile(sFileName);

                System.Diagnostics.Process.Start("Excel.exe", "\"" + sFileName + "\"");
            }
            catch (Exception e)
            {                
                MessageError(e.Message, "Exportar listado de calificaciones");
            }
        }

        void PowersoftContextMenuExportListasCalificacionesFirstPeriod(object sender, EventArgs e)
        {
            this.ExportListasCalificacionesPeriodo(1);
        }

        void PowersoftContextMenuExportListasCalificacionesSecondPeriod(object sender, EventArgs e)
        {
            this.ExportListasCalificacionesPeriodo(2);
        }

        void PowersoftContextMenuExportListasCalificacionesThirdPeriod(object sender, EventArgs e)
        {
            this.ExportListasCalificacionesPeriodo(3);
        }

        /// <summary>
        /// Both fair commands are forwarded to _presenter; the import hands it a new view to show.
        /// </summary>
        void PowersoftContextMenuExportExpoFeriaExcel(object sender, EventArgs e)
        {
            _presenter.ExportarExpoFeriaExcel();
        }

        void PowersoftContextMenuImportExpoferia(object sender, EventArgs e)
        {
            IImportExpoferiaView view = new ImportExpoferiaView();
            _presenter.ImportExpoferia(view);
        }
        
        /// <summary>
        /// Only a NoteBookPresenter accepts the import; for an initial-level grade page the
        /// `as` cast yields null and nothing is shown.
        /// </summary>
        void PowersoftContextMenuImportarPromedioDimensiones(object sender, EventArgs e)
        {
            if (ActivePageRegistro != null)
            {
            	NoteBookPresenter presenter = ((ActivePageRegistro).Tag) as NoteBookPresenter;
            	
            	if (presenter != null)
            	{
            		System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            		openFileDialog1.RestoreDirectory = true;
                    openFileDialog1.Title = "Importador de promedio de dimensiones por área";
                    openFileDialog1.DefaultExt = "xlsx";
                    openFileDialog1.Filter = "Libros Excel (*.xlsx)|*.xlsx";
                    openFileDialog1.FilterIndex = 0;
                    
                    // The chosen file path is passed to the presenter only on OK; a cancel leaves
                    // the grade book untouched.
                    if(openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                    	presenter.ImportPromedioDimensiones(openFileDialog1.FileName);
                    }
            	}
            }
        }

        /// <summary>
        /// A course must be selected and the student page must hold a StudentPresenter
        /// before a transfer starts.
        /// </summary>
        void PowersoftContextMenuStudentTransfer(object sender, EventArgs e)
        {
            if (SelectedNode is JALVIVIK.Models.DataModels.Curso && ActivePageEstudiante != null && ((ActivePageEstudiante).Tag) is JALVIVIK.Presentation.Presenters.StudentPresenter)
            {
                ((StudentPresenter)((ActivePageEstudiante).Tag)).StudentTransfer();
            }
        }

        /// <summary>
        /// Each menu entry sets one eCalendarView value on calendarView1: Day, Week, Month or Year.
        /// </summary>
        void PowersoftMainMenuDayView(object sender, EventArgs e)
        {
            this.calendarView1.SelectedView = DevComponents.DotNetBar.Schedule.eCalendarView.Day;
        }

        void PowersoftMainMenuWorkWeekView(object sender, EventArgs e)
        {
            this.calendarView1.SelectedView = DevComponents.DotNetBar.Schedule.eCalendarView.Week;
        }

        void PowersoftMainMenuWeekView(object sender, EventArgs e)
        {
            this.calendarView1.SelectedView = DevComponents.DotNetBar.Schedule.eCalendarView.Month;
        }

        void PowersoftMainMenuMonthView(object sender, EventArgs e)
        {
            this.calendarView1.SelectedView = DevComponents.DotNetBar.Schedule.eCalendarView.Year;
        }

        /// <summary>
        /// Only the start of the picked range is used, so calendarView1 jumps to that date whatever the
        /// length of the range.
        /// </summary>
        void MonthCalendar1DateRangeSelected(object sender, System.Windows.Forms.DateRangeEventArgs e)
        {
            this.calendarView1.ShowDate(e.Start);
        }
        
        /// <summary>
        /// Loads the fixed holiday list; each entry is anchored on one date and made to repeat
        /// every year by LoadAppointment.
        /// </summary>
        void LoadCalendar()
        {
            LoadAppointment("Vacaciones de la navidad", new DateTime(2026, 1, 23));
            LoadAppointment("Vacaciones del carnaval", new DateTime(2026, 2, 16));
            LoadAppointment("Vacaciones del carnaval", new DateTime(2026, 2, 17));
            LoadAppointment("Día de la revolución, Vacaciones de Pascuas", new DateTime(2026, 4, 3));
            LoadAppointment("Día del trabajo", new DateTime(2026, 5, 1));
            LoadAppointment("Día de Corpus Cristi", new DateTime(2026, 6, 4));
            LoadAppointment("Día de Corpus Cristi", new DateTime(2026, 6, 5));
            LoadAppointment("Aniversario del departamento de Santa Cruz", new DateTime(2026, 6, 22));
            LoadAppointment("Día de la patria", new DateTime(2026, 8, 7));
            LoadAppointment("Día de todos los difuntos", new DateTime(2026, 11, 2));
            LoadAppointment("Navidad", new DateTime(2026, 12, 25));
        }

        /// <summary>
        /// Makes a locked, red, all-day appointment: the end is one day after the start, so a
        /// midnight date covers exactly that day. Subject, description and tooltip all carry the
        /// same title.
        /// </summary>
        void LoadAppointment(string title, DateTime dt)
        {
            DevComponents.Schedule.Model.Appointment appointment = new DevComponents.Schedule.Model.Appointment();
            appointment.Subject = title;
            appointment.Description = title;
            appointment.Tooltip = title;
            appointment.CategoryColor = DevComponents.Schedule.Model.Appointment.CategoryRed;
            appointment.TimeMarkedAs = DevComponents.Schedule.Model.Appointment.TimerMarkerFree;
            appointment.Locked = true;
            appointment.StartTime = dt;
            appointment.EndTime = dt.AddDays(1);

            appointment.Recurrence = new DevComponents.Schedule.Model.AppointmentRecurrence();
            
            //confugura la recurrencia anual
            appointment.Recurrence.RecurrenceType = DevComponents.Schedule.Model.eRecurrencePatternType.Yearly;
            // The series ends five years after the day the calendar is loaded, so the end moves
            // forward each time the program starts. Month and day come from the anchor date: an
            // anchor on day 2 of month 11 repeats on day 2 of month 11 every year.
            appointment.Recurrence.RangeLimitType = DevComponents.Schedule.Model.eRecurrenceRangeLimitType.EndDate;
            appointment.Recurrence.RangeEndDate = System.DateTime.Today.AddYears(5);
            appointment.Recurrence.Yearly.RepeatOnMonth = dt.Month;
            appointment.Recurrence.Yearly.RepeatOnDayOfMonth = dt.Day;

            calendarView1.CalendarModel.Appointments.Add(appointment);
        }

        /// <summary>
        /// Builds a repeating appointment with the default color and adds it to calendarView1 before
        /// returning it. The daily pattern with all days allowed and an interval of 7 makes it
        /// repeat every seventh day from the start; the series stops at a fixed end date.
        /// </summary>
        DevComponents.Schedule.Model.Appointment LoadAppointment(string subject, string description, string tooltip, DateTime startTime, DateTime endTime)
        {
            DevComponents.Schedule.Model.Appointment appointment = new DevComponents.Schedule.Model.Appointment();
            appointment.Subject = subject;
            appointment.Description = description;
            appointment.Tooltip = tooltip;
            appointment.CategoryColor = DevComponents.Schedule.Model.Appointment.CategoryDefault;
            appointment.StartTime = startTime;
            appointment.EndTime = endTime;
            
            appointment.Recurrence = new DevComponents.Schedule.Model.AppointmentRecurrence();
                    appointment.Recurrence.RecurrenceType = DevComponents.Schedule.Model.eRecurrencePatternType.Daily;
                    appointment.Recurrence.Daily.RepeatOnDaysOfWeek = DevComponents.Schedule.Model.eDailyRecurrenceRepeat.All;
                    appointment.Recurrence.Daily.RepeatInterval = 7;
                    
                    appointment.Recurrence.RangeLimitType = DevComponents.Schedule.Model.eRecurrenceRangeLimitType.EndDate;
                    appointment.Recurrence.RangeEndDate = new DateTime(2026, 12, 31);
            
            calendarView1.CalendarModel.Appointments.Add(appointment);
            
            return appointment;
        }

        /// <summary>
        /// Adds a single appointment with no recurrence and returns it, so the caller can scroll to
        /// it.
        /// </summary>
        DevComponents.Schedule.Model.Appointment CreateAppointment(string subject, string description, string tooltip, DateTime startTime, DateTime endTime)
        {
            DevComponents.Schedule.Model.Appointment appointment = new DevComponents.Schedule.Model.Appointment();
            appointment.StartTime = startTime;
            appointment.EndTime = endTime;
            appointment.Subject = subject;
            appointment.Description = description;
            appointment.Tooltip = tooltip;
            appointment.CategoryColor = DevComponents.Schedule.Model.Appointment.CategoryDefault;
            
            calendarView1.CalendarModel.Appointments.Add(appointment);
            return appointment;
        }

        void MonthCalendar1DoubleClick(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// The sender is cast to AppointmentView; when it is not one, the double-click does
        /// nothing. Empty CategoryColor and TimeMarkedAs are both shown as "No Color".
        /// </summary>
        void AppointmentDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            DevComponents.DotNetBar.Schedule.AppointmentView view = sender as DevComponents.DotNetBar.Schedule.AppointmentView;
            
            if(view != null)
            {
                DevComponents.Schedule.Model.Appointment appointment = view.Appointment;
                System.Windows.Forms.MessageBox.Show(
                    string.Format(
                        "Subject: {0} \nDescripcion: {1}, \nTooltip: {2} \nStartTime: {3}, \nEndTime: {4} \nCategoryColor: {5} \nTimeMarkedAs: {6}", 
                        appointment.Subject, appointment.Description, appointment.Tooltip, appointment.StartTime, appointment.EndTime, 
                        String.IsNullOrEmpty(appointment.CategoryColor)? "No Color": appointment.CategoryColor,
                        String.IsNullOrEmpty(appointment.TimeMarkedAs)? "No Color": appointment.TimeMarkedAs
                    )
                );
            }
        }

        void PowersoftMainMenuUbicarHoy(object sender, EventArgs e)
        {
            this.calendarView1.ShowDate(System.DateTime.Today);
        }

        /// <summary>
        /// Without a selection in calendarView1, the new appointment starts at 8:00 today and lasts 40
        /// minutes.
        /// </summary>
        void PowersoftMainMenuAddAppointment(object sender, EventArgs e)
        {
            var startDate = DateTime.Today.AddHours(8);
            var endDate = startDate.AddMinutes(40);
            
            // Both selection ends must have a value; when they do, the selected range replaces the
            // default times before the dialog opens.
            if(this.calendarView1.DateSelectionStart!= null && this.calendarView1.DateSelectionEnd != null)
            {
                startDate = this.calendarView1.DateSelectionStart.Value;
                endDate = this.calendarView1.DateSelectionEnd.Value;
            }

            INewAppointmentView newAppointment = new NewAppointmentView();
            
            newAppointment.StartDate = startDate;
            newAppointment.EndDate = endDate;
            
            // Only an OK result creates the appointment; its tooltip joins subject and description
            // with a line break.
            if(newAppointment.OpenViewDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var appt = CreateAppointment(
                    newAppointment.Subject, 
                    newAppointment.Description, 
                    String.Concat(newAppointment.Subject, "\n", newAppointment.Description), 
                    newAppointment.StartDate, 
                    newAppointment.EndDate
                );
                this.calendarView1.EnsureVisible(appt);
            }
        }

        /// <summary>
        /// Only the first of the selected appointments is shown, with the same fields as the
        /// double-click message.
        /// </summary>
        void PowersoftMainMenuVerAppointment(object sender, EventArgs e)
        {
            if(this.calendarView1.SelectedAppointments.Count > 0)
            {
                var view = this.calendarView1.SelectedAppointments.First();
                
                if(view != null)
                {
                    DevComponents.Schedule.Model.Appointment appointment = view.Appointment;
                    System.Windows.Forms.MessageBox.Show(
                        string.Format(
                            "Subject: {0} \nDescripcion: {1}, \nTooltip: {2} \nStartTime: {3}, \nEndTime: {4} \nCategoryColor: {5} \nTimeMarkedAs: {6}", 
                            appointment.Subject, appointment.Description, appointment.Tooltip, appointment.StartTime, appointment.EndTime, 
                            String.IsNullOrEmpty(appointment.CategoryColor)? "No Color": appointment.CategoryColor,
                            String.IsNullOrEmpty(appointment.TimeMarkedAs)? "No Color": appointment.TimeMarkedAs
                        )
                    );
                }
            }
        }

        /// <summary>
        /// Removes only the first selected appointment from calendarView1's model; other selected ones stay.
        /// </summary>
        void PowersoftMainMenuRemoveAppointment(object sender, EventArgs e)
        {
            if(this.calendarView1.SelectedAppointments.Count > 0)
            {
                var view = this.calendarView1.SelectedAppointments.First();
                
                if(view != null)
                {
                    this.calendarView1.CalendarModel.Appointments.Remove(view.Appointment);
                }
            }
        }
        
        /// <summary>
        /// Adds a powersoftContextMenuItems4 entry for one course-subject, showing the subject abbreviation with the grade
        /// name, parallel and level as extra text. The course-subject is kept in Tag so that
        /// OnCalendarItemPopupOpening can get at it.
        /// </summary>
        void LoadItemCursoMateria(JALVIVIK.Models.DataModels.CursoMateria cursoMateria)
        {
            Powersoft.Controls.Toolkit.PowersoftContextMenuItem menu = new Powersoft.Controls.Toolkit.PowersoftContextMenuItem();
            menu.Image = JALVIVIK.Presentation.Properties.Resources.date_move_forward_one_day;
            menu.Text = cursoMateria.materia.abreviatura;
            menu.ExtraText = JALVIVIK.Models.AppData.Grados[cursoMateria.curso.grado] + " " + cursoMateria.curso.paralelo + "\n" + cursoMateria.curso.nivel.abreviatura;
            menu.Tag = cursoMateria;
            menu.Click += new System.EventHandler(this.OnCalendarItemPopupOpening);

            this.powersoftContextMenuItems4.Items.Add(menu);
        }
    }
}
