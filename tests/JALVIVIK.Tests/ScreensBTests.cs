/*
 * Drives the attendance screens through their real controls, presenters and dialogs on a temporary
 * grade-book file, playing the user's part. The constructor rebuilds the static state that every
 * screen reads (SessionProvider.ConnectionString, AppData, AppBook): it stores two courses,
 * creates their attendance tables through AppCreate, and fills the service container the controls
 * are built with. Each test opens an AssistanceBookControl through OpenBook, then edits grid
 * cells, drives a modal dialog from its Shown event, or runs an export. It then checks the
 * DataTables in AppBook, the stored note tables, the undo button's state or the files written.
 * Because the state is static, the constructor must run before any screen is built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using JALVIVIK.Infrastructure;
using JALVIVIK.Infrastructure.EAggregator;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Implementation;
using JALVIVIK.Presentation.Commands.SubjectCommand;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views;
using Xunit;

namespace JALVIVIK.Tests
{
    /// <summary>
    /// The attendance screens: the attendance book of a course-subject as the main window
    /// opens it, its month pages, class dates, holidays, the dates dialog and the exports, on a
    /// grade book with a primary and a secondary course made through the models' code.
    /// </summary>
    public class ScreensBTests
    {
        /// <summary>
        /// A new file name in the temp folder for each test instance, so no test sees another's
        /// grade book; the constructor points SessionProvider at it and the calendar test opens it
        /// with LiteDB.
        /// </summary>
        private readonly string book = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".database");
        /// <summary>
        /// Registered as the IMessageService; the tests read its Shown list to see which messages
        /// the presenters raised, for example DataSaved after SaveAllData.
        /// </summary>
        private readonly UserSteps.Messages messages = new UserSteps.Messages();
        /// <summary>
        /// Starts disabled and is registered with the command subject as its "Undo" client, so
        /// Enabled turning true tells a test that an action reached the undo history.
        /// </summary>
        private readonly Button undo = new Button { Enabled = false };
        /// <summary>
        /// Handed to every AssistanceBookControl. The constructor adds the event aggregator, the
        /// command subject and the message service; the calendar test also adds a profile before it
        /// builds MainView.
        /// </summary>
        private readonly ServiceContainer services = new ServiceContainer();
        /// <summary>
        /// Primary course (level abbreviation "P"); the tests expect its book to open with one page
        /// per month, February to December.
        /// </summary>
        private readonly Curso primaria = new Curso { id = 1, nivel = new Nivel { id = 2, abreviatura = "P", descripcion = "PRIMARIA" }, grado = "PRIMERO", paralelo = "A" };
        /// <summary>
        /// Secondary course (level "S"); the tests expect its book to show the three trimesters as
        /// pages, and it is the only course given the MAT subject.
        /// </summary>
        private readonly Curso secundaria = new Curso { id = 2, nivel = new Nivel { id = 3, abreviatura = "S", descripcion = "SECUNDARIA" }, grado = "PRIMERO", paralelo = "B" };

        /// <summary>
        /// A new grade book (MainView.DataFile: its periods, settings and attendance page settings), its
        /// two courses with students and the attendance tables the course and subject screens make,
        /// and the services the main window hands its pages.
        /// </summary>
        public ScreensBTests()
        {
            // Must come before AppBook.Init and every repository call, since these work against
            // the file this names.
            SessionProvider.ConnectionString = book;
            // Three trimesters of 2026, from February 2 to December 2; the month tests build their
            // expected dates in 2026 to match.
            AppData.Periodos = new List<Periodo> {
                new Periodo { id = 1, descripcion = "PRIMER TRIMESTRE", fechaInicio = new DateTime(2026, 2, 2), fechaFinal = new DateTime(2026, 5, 8) },
                new Periodo { id = 2, descripcion = "SEGUNDO TRIMESTRE", fechaInicio = new DateTime(2026, 5, 11), fechaFinal = new DateTime(2026, 8, 31) },
                new Periodo { id = 3, descripcion = "TERCER TRIMESTRE", fechaInicio = new DateTime(2026, 9, 1), fechaFinal = new DateTime(2026, 12, 2) }
            };
            // The teacher's name reappears in the folder and file names the export tests expect.
            AppData.Parametros = new Parametro
            {
                unidad = new UnidadEducativa { nombre = "UE SUCRE", distrito = "LA PAZ 1", Lugar = "LA PAZ" },
                profesor = new Profesor { nombre = "ANA ROJAS", ci = "445566" },
                tipoCalificacion = true,
                NotasMinimas = new Dictionary<int, NotaMinima> { { 0, new NotaMinima() } }
            };
            // The attendance pages share the centralizer's page-settings object.
            AppData.PageSettingsAttendance = AppData.PageSettingsCentralizador;
            // Runs after the static settings are set; the course, student and attendance tables
            // below are created in the book it sets up.
            AppBook.Init();
            // The two report logos a new grade book stores.
            foreach (string logo in new[] { "idLogoAnterior", "idLogoMinisterio" })
            {
                // An 8×8 blank PNG is enough to give each logo id a stored image the reports can
                // download.
                using (var image = new System.Drawing.Bitmap(8, 8))
                {
                    var stream = new MemoryStream();
                    image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                    // Save leaves the position at the end; rewinding lets the upload read the
                    // whole image.
                    stream.Position = 0;
                    RepositoryFactory.GetStorageRepository().UploadMemoryImage(logo, logo + ".png", stream);
                }
            }

            // Each course is stored with its level and gets a student table with two students
            // whose ids are "A" or "B" plus the course id: A1 and B1 for primary, A2 and B2 for
            // secondary, in order 1 and 2.
            foreach (Curso curso in new[] { primaria, secundaria })
            {
                RepositoryFactory.GetNivelRepository().Insert(curso.nivel);
                RepositoryFactory.GetCursoRepository().Insert(curso);
                AppCreate.TableStudent(curso);
                DataTable students = AppBook.Get(AppBook.GetNameTableEstudiante(curso));
                students.Rows.Add(Student(students, "A" + curso.id, "PEREZ", "ANA", 1));
                students.Rows.Add(Student(students, "B" + curso.id, "ROJAS", "LUIS", 2));
            }
            // Primary keeps attendance by month: one table for each month from 2 to 12, each with
            // a row per student. These are the eleven month pages the first test expects.
            for (int mes = 2; mes <= 12; mes++)
            {
                AppCreate.TableAssistance(primaria, mes);
                AddRows(primaria, AppBook.GetNameTableAsistencia(primaria, mes));
            }
            // The subject is stored and linked to the secondary course, so the period export later
            // lists it.
            Materia matematica = Subject(secundaria).materia;
            RepositoryFactory.GetMateriaRepository().Insert(matematica);
            RepositoryFactory.GetCursoMateriaRepository().Insert(new CursoMateria { curso = secundaria, materia = matematica });
            // Per-trimester tables: an auxiliary attendance table for primary, and the subject's
            // attendance table for secondary, which the trimester pages and the period export
            // read.
            for (int periodo = 1; periodo <= 3; periodo++)
            {
                AppCreate.TableAssistanceAuxiliar(primaria, periodo);
                AppCreate.TableAssistance(Subject(secundaria), periodo);
            }

            // The "Undo" observer ties the command subject to the undo button; registered as
            // ISubjectCommand so that controls built on this container can reach it.
            var subject = new SubjectCommand();
            subject.RegisterClient(new ObserverCommand(undo, "Undo"));
            services.AddService(typeof(IEventAggregator), new EventAggregator());
            services.AddService(typeof(ISubjectCommand), subject);
            services.AddService(typeof(IMessageService), messages);
        }

        /// <summary>
        /// Builds a row but does not add it; the caller adds it. The code is "R" followed by the
        /// id, for example "RA1".
        /// </summary>
        private static DataRow Student(DataTable students, string id, string paterno, string nombres, int orden)
        {
            DataRow row = students.NewRow();
            row["IdEstudiante"] = id;
            row["Codigo"] = "R" + id;
            row["Paterno"] = paterno;
            row["Nombres"] = nombres;
            row["Orden"] = orden;
            return row;
        }

        /// <summary>
        /// Adds one row per student of the course to the named table and sets only the first
        /// column, the student id; every other column keeps its default.
        /// </summary>
        private static void AddRows(Curso curso, string table)
        {
            foreach (DataRow student in AppBook.Get(AppBook.GetNameTableEstudiante(curso)).Rows)
            {
                AppBook.DbBook.Tables[table].Rows.Add(new object[] { student["IdEstudiante"] });
            }
        }

        /// <summary>
        /// Makes a new CursoMateria on each call, always with materia id 1 and abbreviation "MAT";
        /// the subject's level is the course's level id.
        /// </summary>
        private static CursoMateria Subject(Curso curso)
        {
            return new CursoMateria { curso = curso, materia = new Materia { id = 1, abreviatura = "MAT", area = "MATEMATICA", nivel = curso.nivel.id } };
        }

        /// <summary>
        /// The attendance page of a course-subject as MainView.Pages's AssistanceNode_MouseClick opens
        /// it: the book control, its presenter and the selected page's grid.
        /// </summary>
        private AssistanceBookPresenter OpenBook(CursoMateria cm, out AssistanceBookControl control)
        {
            // The control takes the service container and the course-subject; the presenter is
            // built on the control, and the tests call it.
            control = new AssistanceBookControl(services) { CursoMateria = cm };
            return new AssistanceBookPresenter(control);
        }

        /// <summary>
        /// The selected page's first child is cast to the attendance grid; the cast throws if the
        /// page holds something else first.
        /// </summary>
        private static AssistanceControl Grid(AssistanceBookControl book) => (AssistanceControl)book.SelectedPage.Controls[0];

        /// <summary>
        /// Each page keeps its presenter in its Tag.
        /// </summary>
        private static AssistancePresenter Page(AssistanceBookControl book) => (AssistancePresenter)book.SelectedPage.Tag;

        /// <summary>
        /// The first row whose IdEstudiante cell equals the id; First throws if no row matches.
        /// </summary>
        private static GridRow Row(AssistanceControl grid, string id) => grid.Rows.Cast<GridRow>().First(r => (string)r["IdEstudiante"].Value == id);

        /// <summary>
        /// Runs the modal dialog's part once it shows: the test plays the user.
        /// </summary>
        private static T WhenShown<T>(T form, Action<T> user) where T : Form
        {
            // The handler runs only once the modal dialog is on screen, inside the modal call the
            // presenter is waiting in, so its clicks act on a live dialog.
            form.Shown += (s, e) => user(form);
            return form;
        }

        /// <summary>
        /// Runs an action that may end with a message box (under Mono the exports' closing call to
        /// the Windows file explorer fails into one) and closes the boxes it shows.
        /// </summary>
        internal static void ClosingMessageBoxes(Action action)
        {
            // A WinForms timer ticks on the UI thread, so it fires while a message box's modal
            // loop pumps messages. Every 200 ms it closes each open form whose type name contains
            // "MessageBox". Leaving the using block disposes the timer and stops it.
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                        box.Close();
                };
                timer.Start();
                action();
            }
        }

        /// <summary>
        /// Searches the form's whole control tree for the named button and clicks it; indexing [0]
        /// throws if there is none.
        /// </summary>
        private static void Click(Form form, string button) => ((Button)form.Controls.Find(button, true)[0]).PerformClick();

        /// <summary>
        /// Date columns are the ones that carry a "Fecha" extended property. They come back in
        /// column order, which the tests compare with date order.
        /// </summary>
        private static string[] DateColumns(DataTable table) =>
            table.Columns.Cast<DataColumn>().Where(c => c.ExtendedProperties.ContainsKey("Fecha")).Select(c => c.ColumnName).ToArray();

        /// <summary>
        /// A column name is the month's abbreviation followed by the day without padding, so the
        /// 5th of a month ends in "5" and the 15th in "15".
        /// </summary>
        private static string ColumnName(DateTime date) => AppData.AbrevMeses[date.Month] + date.Day;

        [Fact]
        public void PrimaryAttendanceBookShowsMonthPagesAndCountsTheCodes()
        {
            CursoMateria cm = Subject(primaria);
            AssistanceBookPresenter book = OpenBook(cm, out AssistanceBookControl control);

            // Eleven month pages, February to December, matching the month tables the constructor
            // created.
            Assert.Equal(new[] { "Febrero", "Marzo", "Abril", "Mayo", "Junio", "Julio", "Agosto", "Septiembre", "Octubre", "Noviembre", "Diciembre" },
                control.Pages.Select(p => p.Text));
            // The page that opens is the current month, raised to February in January: Math.Max(1,
            // 2) is 2.
            int mes = book.GetSelectedPeriodo();
            Assert.Equal(Math.Max(DateTime.Now.Month, 2), mes);

            // The month's table gets one column per weekday of the month, in date order.
            DataTable table = AppBook.Get(AppBook.GetNameTableAsistencia(primaria, mes));
            // Expected columns: every Monday-to-Friday date of that month in 2026, in order.
            DateTime first = new DateTime(2026, mes, 1); // the book's periods' year
            var weekdays = Enumerable.Range(0, DateTime.DaysInMonth(first.Year, mes)).Select(d => first.AddDays(d))
                .Where(d => d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday).ToList();
            Assert.Equal(weekdays.Select(ColumnName), DateColumns(table));

            // Codes typed into the grid: 1 attended, 3 absent, 4 late; three class days.
            AssistanceControl grid = Grid(control);
            GridRow ana = Row(grid, "A1");
            // Three codes on A1's first three class days.
            ana[ColumnName(weekdays[0])].Value = "1";
            ana[ColumnName(weekdays[1])].Value = "3";
            ana[ColumnName(weekdays[2])].Value = "4";
            // Recomputes the row's totals from the codes just typed.
            grid.CalculateRows2();

            DataRow row = table.Rows.Find("A1");
            // Expected totals for A1 in the columns named alongside. DiasTrabajados is every
            // weekday column of the month; with 22 weekdays the percentage checked next is
            // round(200/22) = 9.
            Assert.Equal(new object[] { 1, 0, 1, 1, weekdays.Count }, new[] { "Asistencia", "Falta", "Permiso", "Atraso", "DiasTrabajados" }.Select(c => row[c]));
            // Attended and late days count, less one per three lates: 2 of the month's days.
            Assert.Equal((int)Math.Round(200m / weekdays.Count, MidpointRounding.AwayFromZero), row["Porcentaje"]);

            // After the save the message list must hold DataSaved, and the repository must hold a
            // NoteTable under the month table's name whose Data contains A1.
            book.SaveAllData();
            Assert.Contains(JALVIVIK.Presentation.Properties.Localization.DataSaved, messages.Shown);
            NoteTable saved = RepositoryFactory.GetNoteTableRepository().Get(table.TableName);
            Assert.Contains("A1", saved.Data);
        }

        [Fact]
        public void AClassDateAddedThroughTheMonthDialogCanBeUndoneAndRedone()
        {
            AssistanceBookPresenter book = OpenBook(Subject(primaria), out AssistanceBookControl control);
            DataTable table = AppBook.Get(AppBook.GetNameTableAsistencia(primaria, book.GetSelectedPeriodo()));
            // The date columns before the dialog, for comparing after add, undo and redo.
            string[] before = DateColumns(table);
            // A Saturday of the month, which the page did not fill in.
            DateTime saturday = new DateTime(2026, book.GetSelectedPeriodo(), 1);
            while (saturday.DayOfWeek != DayOfWeek.Saturday) saturday = saturday.AddDays(1);

            // AddDate shows the MonthView. The Shown handler picks the Saturday and clicks save,
            // and the first date column is passed as the column argument.
            Page(control).AddDate(WhenShown(new MonthView(), v => { v.Fecha = saturday; Click(v, "cmdUpdateSave"); }), before[0]);

            string added = ColumnName(saturday);
            // The new column must sit in date order among the others, not at the end, so the
            // expected list is sorted by each column's Fecha property.
            Assert.Equal(before.Concat(new[] { added }).OrderBy(c => table.Columns[c].ExtendedProperties["Fecha"]), DateColumns(table));
            // The add reached the command subject's undo history.
            Assert.True(undo.Enabled);

            AssistanceControl grid = Grid(control);
            // Undo must remove the added column and leave the original columns; Redo must bring
            // the added column back.
            grid.Undo();
            Assert.Equal(before, DateColumns(table));
            grid.Redo();
            Assert.Contains(added, DateColumns(table));
        }

        [Fact]
        public void AClassDateMovedPastTheNextDatesKeepsTheDateOrder()
        {
            AssistanceBookPresenter book = OpenBook(Subject(primaria), out AssistanceBookControl control);
            DataTable table = AppBook.Get(AppBook.GetNameTableAsistencia(primaria, book.GetSelectedPeriodo()));
            string first = DateColumns(table)[0];
            // The month's first class day moved to its last Saturday, past the days before it.
            DateTime saturday = DateTime.ParseExact((string)table.Columns[first].ExtendedProperties["Fecha"], "yyyy-MM-dd", null);
            // Jumps to the month's last day, then steps back to a Saturday. For example, in a
            // 31-day month whose first class day is the 2nd, AddDays(29) lands on the 31st.
            saturday = saturday.AddDays(DateTime.DaysInMonth(saturday.Year, saturday.Month) - saturday.Day);
            while (saturday.DayOfWeek != DayOfWeek.Saturday) saturday = saturday.AddDays(-1);

            // EditDate moves the first date column to the Saturday picked in the MonthView.
            Page(control).EditDate(WhenShown(new MonthView(), v => { v.Fecha = saturday; Click(v, "cmdUpdateSave"); }), first);

            Assert.Contains(ColumnName(saturday), DateColumns(table));
            // The column list must already be in date order, so the moved column now sits after
            // the later dates.
            Assert.Equal(DateColumns(table).OrderBy(c => table.Columns[c].ExtendedProperties["Fecha"]), DateColumns(table));
        }

        [Fact]
        public void AHolidayLeavesTheTotalsUntilItIsRemoved()
        {
            AssistanceBookPresenter book = OpenBook(Subject(primaria), out AssistanceBookControl control);
            DataTable table = AppBook.Get(AppBook.GetNameTableAsistencia(primaria, book.GetSelectedPeriodo()));
            string day = DateColumns(table)[0];
            int days = DateColumns(table).Length;
            string caption = table.Columns[day].Caption;

            // SetHoliday shows the HolidayView; the handler types the description and accepts it.
            // The column's caption must gain "-ANIVERSARIO".
            Page(control).SetHoliday(WhenShown(new HolidayView(), v => { v.Descripcion = "ANIVERSARIO"; Click(v, "btnAceptar"); }), day);
            Assert.Equal(caption + "-ANIVERSARIO", table.Columns[day].Caption);

            // Opened again, the page keeps the holiday out of the class days.
            OpenBook(Subject(primaria), out AssistanceBookControl reopened);
            // On reopening, A1's DiasTrabajados leaves out the holiday; with 22 date columns that
            // is 21.
            Assert.Equal(days - 1, table.Rows.Find("A1")["DiasTrabajados"]);

            // Removing the holiday through the reopened page must restore the caption and drop the
            // column's "iferiado" property.
            Page(reopened).RemoveHoliday(day);
            Assert.Equal(caption, table.Columns[day].Caption);
            Assert.False(table.Columns[day].ExtendedProperties.ContainsKey("iferiado"));
        }

        [Fact]
        public void SecondaryPeriodDatesComeFromTheCheckedWeekdays()
        {
            AssistanceBookPresenter book = OpenBook(Subject(secundaria), out AssistanceBookControl control);
            // A secondary course-subject's book shows the trimesters instead of months.
            Assert.Equal(new[] { "PRIMER TRIMESTRE", "SEGUNDO TRIMESTRE", "TERCER TRIMESTRE" }, control.Pages.Select(p => p.Text));
            int periodo = book.GetSelectedPeriodo();
            Periodo range = AppData.Periodos.First(p => p.id == periodo);

            // OpenEditAssists shows the AssistanceEditView. The handler checks the first weekday,
            // Monday, adds the dates for it and saves.
            book.OpenEditAssists(WhenShown(new AssistanceEditView(), v =>
            {
                var dias = (CheckedListBox)v.Controls.Find("cltDias", true)[0];
                // Monday to Saturday are offered to secondary; the teacher picks Monday.
                Assert.Equal(6, dias.Items.Count);
                // Index 0 is Monday in the list of six days.
                dias.SetItemChecked(0, true);
                Click(v, "btnAddDates");
                Click(v, "btnGuardar");
            }));

            DataTable table = AppBook.Get(AppBook.GetNameTableAsistencia(Subject(secundaria), periodo));
            // Every Monday from the period's start to its end, both days included.
            var mondays = Enumerable.Range(0, (range.fechaFinal - range.fechaInicio).Days + 1).Select(d => range.fechaInicio.AddDays(d))
                .Where(d => d.DayOfWeek == DayOfWeek.Monday);
            Assert.Equal(mondays.Select(ColumnName), DateColumns(table));
            // The first date column must sit at ordinal 2, after the table's two leading columns.
            Assert.Equal(2, table.Columns[DateColumns(table)[0]].Ordinal);
        }

        [Fact]
        public void MonthAttendanceExportsOnePdfForTheCheckedCourses()
        {
            AssistanceBookPresenter book = OpenBook(Subject(primaria), out AssistanceBookControl control);
            int mes = book.GetSelectedPeriodo();
            // One code on A1's first class day, typed through the grid.
            Row(Grid(control), "A1")[DateColumns(AppBook.Get(AppBook.GetNameTableAsistencia(primaria, mes)))[0]].Value = "1";

            // As MainView.RibbonCommands's OnExportarAsistenciaPdfPI: the month of the open page; the monthly
            // export lists the courses that keep attendance by month.
            var view = new ExportAsistenciaPdfPIView();
            var presenter = new ExportAsistenciaPdfPIPresenter(view);
            // Selecting the month fills the view's rows with the courses that keep attendance by
            // month, which here is primary only.
            presenter.SelectedMes(mes);
            Assert.Equal(new[] { primaria.id }, view.Rows.Cast<GridRow>().Select(r => ((Curso)r.Tag).id));
            Assert.Equal(mes, view.SelectedMes.Id);
            // One PDF for all checked courses; the first row is then checked.
            view.SingleFile = true;
            ((GridRow)view.Rows[0]).Cells[0].Value = true;
            // Expected path: a year folder named from today's year (not the book's 2026), then a
            // teacher-and-month folder and the month's PDF.
            string pdf = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "REPORTES " + DateTime.Now.Year,
                "Gestión ANA ROJAS - " + AppData.NameMeses[mes], "REGISTRO ASISTENCIA - " + AppData.NameMeses[mes] + ".pdf");
            // Deleted first, so the size check below shows that this run wrote the file;
            // File.Delete does nothing when the file is absent.
            File.Delete(pdf);
            ClosingMessageBoxes(presenter.ExportExcel);

            Assert.True(new FileInfo(pdf).Length > 0);
        }

        [Fact]
        public void PeriodAttendanceExportsAPdfPerCheckedSubject()
        {
            AssistanceBookPresenter book = OpenBook(Subject(secundaria), out AssistanceBookControl control);
            // Secondary first gets its Monday dates through the dialog, so the period table has
            // class days to export.
            book.OpenEditAssists(WhenShown(new AssistanceEditView(), v =>
            {
                ((CheckedListBox)v.Controls.Find("cltDias", true)[0]).SetItemChecked(0, true);
                Click(v, "btnAddDates");
                Click(v, "btnGuardar");
            }));

            // As MainView.RibbonCommands's OnExportarAsistenciaPdf: the period of the open page; the period
            // export lists the subjects that keep attendance by period.
            var view = new ExportAsistenciaPdfView();
            var presenter = new ExportAsistenciaPdfPresenter(view);
            // The period of the open page.
            presenter.SelectedPeriodo(book.GetSelectedPeriodo());
            // Single throws unless the export lists exactly one subject.
            GridRow row = view.Rows.Cast<GridRow>().Single();
            Assert.Equal("MAT", ((CursoMateria)row.Tag).materia.abreviatura);
            row.Cells[0].Value = true;
            ClosingMessageBoxes(presenter.ExportExcel);

            // Cell 4 shows the row's status and keeps the written file's path in its Tag.
            Assert.Equal("Ok", row.Cells[4].Value);
            Assert.True(new FileInfo((string)row.Cells[4].Tag).Length > 0);
        }

        [Fact]
        public void MonthAttendanceExportsAWorkbookPerCheckedCourse()
        {
            AssistanceBookPresenter book = OpenBook(Subject(primaria), out AssistanceBookControl control);
            int mes = book.GetSelectedPeriodo();
            Row(Grid(control), "A1")[DateColumns(AppBook.Get(AppBook.GetNameTableAsistencia(primaria, mes)))[0]].Value = "1";
            // Recomputes A1's totals before the export reads the table.
            Grid(control).CalculateRows2();

            // As MainView.MenusAndCalendar's PowersoftContextExportAsistenciaExcelPI.
            var view = new ExportAsistenciaExcelPIView();
            var presenter = new ExportAsistenciaExcelPIPresenter(view);
            presenter.SelectedMes(mes);
            // The teacher ticks "all": the one course the monthly export lists.
            var all = (CheckBox)view.Controls.Find("chkMarcarTodo", true)[0];
            // OnClick is protected, so it is invoked by reflection to raise Click as a user's
            // click does; setting Checked directly would not raise Click.
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(all, new object[] { EventArgs.Empty });
            Assert.Equal(new[] { primaria.id }, view.Selected.Select(c => c.id));
            // The workbook's name is the level abbreviation, the grade and the parallel: "P" +
            // "PRIMERO" + "A" gives P_PRIMEROA.xlsx.
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Trabajo-" + DateTime.Now.Year,
                "ANA ROJAS-" + AppData.NameMeses[mes], "P_PRIMEROA.xlsx");
            // Deleted first so that opening it afterwards shows this run wrote it.
            File.Delete(file);
            ClosingMessageBoxes(presenter.ExportFilesExcel);

            using (var package = new OfficeOpenXml.ExcelPackage(new FileInfo(file)))
            {
                // The workbook must have a sheet named "RAE" with a cell holding the student's
                // paternal surname and names joined, "PEREZ ANA".
                var cells = package.Workbook.Worksheets["RAE"].Cells;
                Assert.Contains(cells, c => "PEREZ ANA".Equals(c.Value));
            }
        }

        [Fact]
        public void AnAppointmentAddedFromTheCalendarTabIsListedWhenTheCalendarIsOpenedAgain()
        {
            // The main window opens this grade book (its settings stored as a new grade book stores them).
            using (var db = new LiteDB.LiteDatabase(book))
                db.GetCollection<Parametro>("parametro", LiteDB.BsonAutoId.ObjectId).Insert(AppData.Parametros);
            // A profile backed by a new XML file in the temp folder, added to the same container
            // the window receives.
            services.AddService(typeof(JALVIVIK.Packages.Configuration.IProfile), new JALVIVIK.Packages.Configuration.Xml(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml")));
            var main = new MainView(services, book) { MessageService = messages };
            try
            {
                // A module handler with the Provision menu registered, given to the window before
                // LoadTabs.
                var modules = new JALVIVIK.Core.ModuleHandler();
                modules.MenuList.Add("Provision", new JALVIVIK.Modules.ProvisionModule.ProvisionMenu(modules));
                main.ModuleHandler = modules;
                main.LoadTabs();
                // The window's calendarView1 field; the calendar's single ListView child lists the
                // appointments.
                var calendar = (DevComponents.DotNetBar.Schedule.CalendarView)ScreensDTests.Field(main, "calendarView1");
                var list = calendar.Controls.OfType<ListView>().Single();

                // The calendar section, then "New appointment" of the calendar tab's add menu; the
                // teacher fills in the dialog and accepts it.
                main.NavigatorMenu.SelectedIndex = 3;
                // Navigator index 3 is the calendar section, which shows the calendar tab.
                Assert.True(main.TabCalendario.Visible);
                DateTime start = new DateTime(2026, 12, 21, 10, 0, 0);
                // Every 100 ms the timer checks for a visible NewAppointmentView, then stops
                // itself so the dialog is filled once, types the appointment (one hour from 10:00)
                // and accepts it.
                using (var timer = new Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) =>
                    {
                        NewAppointmentView dialog = Application.OpenForms.OfType<NewAppointmentView>().FirstOrDefault();
                        if (dialog == null || !dialog.Visible) return;
                        timer.Stop();
                        dialog.Subject = "REUNION DE PADRES";
                        dialog.Description = "PRIMERO A";
                        dialog.StartDate = start;
                        dialog.EndDate = start.AddHours(1);
                        Click(dialog, "btnAceptar");
                    };
                    timer.Start();
                    // The add-appointment handler is private, so it is invoked by reflection with
                    // a null sender; its modal dialog pumps the messages the timer's ticks need.
                    main.GetType().GetMethod("PowersoftMainMenuAddAppointment", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(main, new object[] { null, EventArgs.Empty });
                }

                // Another section and back: the calendar lists it on its day, between the holidays.
                main.NavigatorMenu.SelectedIndex = 0;
                // Leaving the section and coming back makes the calendar list its appointments
                // again.
                main.NavigatorMenu.SelectedIndex = 3;
                calendar.SelectedView = DevComponents.DotNetBar.Schedule.eCalendarView.Week;
                // A week view showing 21 December 2026, which is also the week of Christmas.
                calendar.ShowDate(start);
                // Sub-item 2 holds each entry's title; the meeting on the 21st is listed before
                // "Navidad".
                Assert.Equal(new[] { "REUNION DE PADRES", "Navidad" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text));
                // The tooltip is the subject and the description joined by a newline.
                Assert.Equal("REUNION DE PADRES\nPRIMERO A", list.Items[0].ToolTipText);
            }
            finally
            {
                main.Dispose();
                // The temporary book's path is taken out of the recent files list whether or not
                // the assertions passed.
                new Paths().RecentFiles.Remove(book);
            }
        }
    }
}
