/*
 * Drives the grade-book program's screens end to end under xUnit. Each test gets a fresh LiteDB
 * file seeded as a new book, a main window opened on it with the provision module's ribbon tab
 * loaded, and one primary and one secondary course made through the courses dialog. Views are
 * reached by reading their private fields and calling their private event handlers by name.
 * Outcomes are checked in the repositories and in the tables that AppBook serves through static
 * calls. Modal dialogs are driven by a UserSteps.WhenOpen callback or a Shown handler set before
 * the presenter opens them, and message boxes and file dialogs are answered ahead through
 * UserSteps. The last test starts the built program under Mono and watches the X server's
 * top-level windows through xwininfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using JALVIVIK.Infrastructure;
using JALVIVIK.Infrastructure.EAggregator;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Implementation;
using JALVIVIK.Packages.Configuration;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views;
using LiteDB;
using Powersoft.Controls.Toolkit;
using Xunit;

namespace JALVIVIK.Tests
{
    /// <summary>
    /// The main window and the screens of courses, subjects, students (editing, clipboard
    /// and PDF import, transfer, columns), workshop assignment, settings and the raw-data editor,
    /// each reached as the main window reaches it, on a grade book the window opens.
    /// </summary>
    public class ScreensDTests : IDisposable, IClassFixture<SettingsHostFixture>
    {
        /// <summary>
        /// A GUID file name in the temp folder, so each test instance writes its own book; Dispose
        /// removes it from the recent files and deletes it.
        /// </summary>
        private readonly string book = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".database");
        /// <summary>
        /// Set as MessageService on the main window and on every student control this class opens,
        /// so they all report through the same instance.
        /// </summary>
        private readonly UserSteps.Messages messages = new UserSteps.Messages();
        private readonly MainView main;
        /// <summary>
        /// Only the update test uses it, for the folder the feed is served from (DataPath) and the
        /// base address of that feed.
        /// </summary>
        private readonly SettingsHostFixture hosts;

        /// <summary>
        /// A grade book as the main window's New writes it (periods, dimensions, parameters and the
        /// two logos), opened by the main window, with a primary and a secondary course made by
        /// the courses dialog.
        /// </summary>
        public ScreensDTests(SettingsHostFixture hosts)
        {
            // xUnit builds a new instance for each test, so this seeding runs again before every
            // test on a fresh file.
            this.hosts = hosts;
            // The seeding handle is disposed at the end of this block, before MainView opens the
            // same file.
            using (var db = new LiteDatabase(book))
            {
                // Each logo id gets a blank 4x4 PNG, stored in FileStorage under the id with the
                // id plus ".png" as its file name.
                foreach (string logo in new[] { "idLogoAnterior", "idLogoMinisterio" })
                {
                    var image = new MemoryStream();
                    new System.Drawing.Bitmap(4, 4).Save(image, System.Drawing.Imaging.ImageFormat.Png);
                    // Bitmap.Save leaves the stream at its end, and Upload reads from the current
                    // position, so the stream is rewound first.
                    image.Position = 0;
                    db.FileStorage.Upload(logo, logo + ".png", image);
                }
                // Three periods with ids 1 to 3; the tests later pass those ids to the AppBook
                // table-name helpers.
                db.GetCollection<Periodo>("periodo", BsonAutoId.ObjectId).Insert(new[] {
                    new Periodo { id = 1, descripcion = "PRIMER TRIMESTRE", fechaInicio = new DateTime(2026, 2, 2), fechaFinal = new DateTime(2026, 5, 8) },
                    new Periodo { id = 2, descripcion = "SEGUNDO TRIMESTRE", fechaInicio = new DateTime(2026, 5, 11), fechaFinal = new DateTime(2026, 8, 31) },
                    new Periodo { id = 3, descripcion = "TERCER TRIMESTRE", fechaInicio = new DateTime(2026, 9, 1), fechaFinal = new DateTime(2026, 12, 2) } });
                db.GetCollection<Dimension>("dimension", BsonAutoId.ObjectId).Insert(new[] {
                    new Dimension { descripcion = "SER", puntaje = 10, fondo = "#E4BFB7" },
                    new Dimension { descripcion = "SABER", puntaje = 45, fondo = "#F3F3C4" },
                    new Dimension { descripcion = "HACER/DECIDIR", puntaje = 40, fondo = "#CAE8CF" } });
                // Keys 0 to 3, all disabled: key 0 gets Score 0 and keys 1, 2 and 3 each get 20.
                var notas = new Dictionary<int, NotaMinima>();
                for (int i = 0; i <= 3; i++)
                    notas.Add(i, new NotaMinima { Enabled = false, Score = i == 0 ? 0 : 20 });
                // The single parameters document, holding the school, the teacher and
                // updateAplicacion; the settings test later reads it back through the parameter
                // repository.
                db.GetCollection<Parametro>("parametro", BsonAutoId.ObjectId).Insert(new Parametro {
                    unidad = new UnidadEducativa { nombre = "UE SUCRE", sie = "80730001", departamento = "LA PAZ", distrito = "LA PAZ 1", Lugar = "LA PAZ" },
                    profesor = new Profesor { nombre = "ANA ROJAS", ci = "445566" },
                    updateAplicacion = true,
                    NotasMinimas = notas });
            }
            // AppBook is initialised before the main window is built on the book.
            AppBook.Init();
            // Each test gets its own IProfile, backed by an XML file under a fresh GUID name, so
            // profile values do not carry from one test to the next.
            var services = new ServiceContainer();
            services.AddService(typeof(ISubjectCommand), new SubjectCommand());
            services.AddService(typeof(IEventAggregator), new EventAggregator());
            services.AddService(typeof(IProfile), new Xml(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml")));
            main = new MainView(services, book);
            // The message service is assigned after construction, so it covers only the calls the
            // tests make from here on.
            main.MessageService = messages;
            // As the start does: the module handler with the Provision module's menu, its tab in the ribbon.
            var modules = new JALVIVIK.Core.ModuleHandler();
            modules.MenuList.Add("Provision", new JALVIVIK.Modules.ProvisionModule.ProvisionMenu(modules));
            // The handler is assigned before LoadTabs is called, the same order the program's
            // start uses.
            main.ModuleHandler = modules;
            main.LoadTabs();

            // Ticks section A of the first primary grade and section B of the first secondary
            // grade, then saves. The book then holds "PRIMERO A" at level P and "PRIMERO B" at
            // level S, which Course("P") and Course("S") find.
            var courses = new CoursesView();
            // The presenter is not kept anywhere; the test only builds it over the view before the
            // view's save handler is invoked.
            new CoursesPresenter(courses) { MainPresenter = Presenter };
            courses.CursosPrimaria[0].ParaleloA = true;
            courses.CursosSecundaria[0].ParaleloB = true;
            Click(courses, "btnGuardar_Click");
        }

        public void Dispose()
        {
            // The window is disposed before its book is removed from the recent-files list and
            // deleted.
            main.Dispose();
            new Paths().RecentFiles.Remove(book);
            File.Delete(book);
        }

        /// <summary>
        /// The main window's private presenter; the course, subject and settings dialogs in these
        /// tests are wired to it as their MainPresenter.
        /// </summary>
        private MainPresenter Presenter => (MainPresenter)Field(main, "_presenter");

        /// <summary>
        /// Returns the first course whose level abbreviation matches, "P" or "S". First throws if
        /// the book has no course at that level.
        /// </summary>
        private static Curso Course(string nivel) => RepositoryFactory.GetCursoRepository().GetAll().First(c => c.nivel.abreviatura == nivel);

        /// <summary>
        /// Reads a private instance field by name. A wrong name makes GetField return null, and the
        /// GetValue call then throws a NullReferenceException.
        /// </summary>
        internal static object Field(object target, string name) =>
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

        /// <summary>
        /// Runs a view's event handler as a click on its control would.
        /// </summary>
        private static void Click(object view, string handler) =>
            view.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { null, EventArgs.Empty });

        /// <summary>
        /// The student page of a course as the main window opens it from the students tree.
        /// </summary>
        private StudentPresenter OpenStudents(Curso curso, out StudentControl control)
        {
            // Each call builds a new control and presenter for the course. TwoStudents calls it a
            // second time after saving, so the returned page is built after the save.
            control = new StudentControl { Command = main.SubjectCommand, MessageService = messages, Aggregator = main.EventAggregator, Curso = curso };
            return new StudentPresenter(control);
        }

        private static void Type(StudentControl control, int row, string column, object value)
        {
            // The row index counts the grid's rows, including empty ones, so row 0 and row 1 of a
            // fresh page are its first two blank lines.
            GridRow gridRow = (GridRow)control.Rows[row];
            gridRow[column].Value = value;
            // Marks the row as edited, as the grid's own editing does; EditFromTree does the same
            // after setting a value.
            gridRow.RowDirty = true;
        }

        /// <summary>
        /// The course's student table, looked up in AppBook by the name AppBook gives it.
        /// </summary>
        private static DataTable Students(Curso curso) => AppBook.Get(AppBook.GetNameTableEstudiante(curso));

        [Fact]
        public void TheCoursesDialogMakesTheTickedCoursesWithTheirTables()
        {
            Curso primaria = Course("P");
            Curso secundaria = Course("S");

            // The constructor ticked section A at level P and section B at level S, both in the
            // first grade, hence the two names.
            Assert.Equal(new[] { "PRIMERO A", "PRIMERO B" }, new[] { primaria, secundaria }.Select(c => c.grado + " " + c.paralelo));
            Assert.True(AppBook.Contains(AppBook.GetNameTableEstudiante(primaria)));
            // The primary course's auxiliary attendance table for period 1, and the secondary
            // course's summary table for period 3, must both exist right after the dialog saves.
            Assert.True(AppBook.Contains(AppBook.GetNameTableAsistenciaAuxiliar(primaria, 1)));
            Assert.True(AppBook.Contains(AppBook.GetNameTableCentralizador(secundaria, 3)));
        }

        [Fact]
        public void StudentsTypedOnTheStudentPageAreSavedWithNumberedCodesAndReachTheCourseTables()
        {
            Curso primaria = Course("P");
            StudentPresenter presenter = OpenStudents(primaria, out StudentControl control);
            Type(control, 0, "Paterno", "PEREZ");
            Type(control, 0, "Materno", "ROJAS");
            Type(control, 0, "Nombres", "ANA");
            Type(control, 1, "Paterno", "PEREZ");
            Type(control, 1, "Materno", "RIOS");
            Type(control, 1, "Nombres", "ALDO");

            presenter.SaveData();

            DataTable students = Students(primaria);
            // Codes are compared after sorting, so the order in which the rows were typed does not
            // matter; the two rows get the suffixes 001 and 002.
            Assert.Equal(new[] { "PIAPRA001", "PIAPRA002" }, students.Rows.Cast<DataRow>().Select(r => (string)r["IdEstudiante"]).OrderBy(c => c));
            // The full name is stored as paternal surname, maternal surname, a comma, then the
            // given names, as this assertion spells out.
            Assert.Contains(students.Rows.Cast<DataRow>(), r => (string)r["NombresCompletos"] == "PEREZ ROJAS, ANA");
            // Rows.Find searches the table's primary key, so the second student's code must key a
            // row in the period-1 auxiliary attendance table.
            Assert.NotNull(AppBook.Get(AppBook.GetNameTableAsistenciaAuxiliar(primaria, 1)).Rows.Find("PIAPRA002"));
        }

        /// <summary>
        /// Passes the action to UserSteps.WhenOpen. In these tests it is set up before the
        /// presenter call that opens a form of type T.
        /// </summary>
        private static void WhenOpen<T>(Action<T> user) where T : Form => UserSteps.WhenOpen(user);

        /// <summary>
        /// A left click on the row's header, on the page shown in a window.
        /// </summary>
        private static void Select(StudentControl control, int row)
        {
            // The page is docked into a shown form, so the grid is on screen when its row header
            // is clicked.
            var form = new Form { Width = 900, Height = 600 };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            UserSteps.SelectRow((SuperGridControl)Field(control, "superGridControl1"), row);
        }

        /// <summary>
        /// Two students of the primary course, saved from its student page.
        /// </summary>
        private StudentPresenter TwoStudents(out StudentControl control)
        {
            // Only the paternal surname and given names are typed. The second student's surname
            // begins with Q, which the PDF and Excel tests look for.
            StudentPresenter presenter = OpenStudents(Course("P"), out control);
            Type(control, 0, "Paterno", "PEREZ");
            Type(control, 0, "Nombres", "ANA");
            Type(control, 1, "Paterno", "QUISPE");
            Type(control, 1, "Nombres", "LUIS");
            presenter.SaveData();
            // The reopened page is the one returned, so the out control holds both saved students.
            return OpenStudents(Course("P"), out control);
        }

        /// <summary>
        /// A course added through the course dialog: level, grade and section picked, then Accept.
        /// </summary>
        private void NewCourse(string nivel, string grado, string paralelo)
        {
            // The presenter is not stored; the view's Accept handler is invoked by name after
            // level, grade and section are set as text.
            var view = new CourseView();
            new CoursePresenter(view) { MainPresenter = Presenter };
            view.Nivel = nivel;
            view.Grado = grado;
            view.Paralelo = paralelo;
            Click(view, "BtnAcceptClick");
        }

        [Fact]
        public void ANewCourseFromTheCourseDialogGetsItsTables()
        {
            NewCourse("SECUNDARIA", "SEGUNDO", "C");

            // Single works here because the constructor made only first-grade courses, so
            // "SEGUNDO" matches just the course added above.
            Curso curso = RepositoryFactory.GetCursoRepository().GetAll().Single(c => c.grado == "SEGUNDO");
            Assert.Equal("C", curso.paralelo);
            Assert.True(AppBook.Contains(AppBook.GetNameTableAnual(curso)));
        }

        [Fact]
        public void ASubjectTickedForACourseGetsItsGradeTablesAndLeavesWithThemWhenUnticked()
        {
            Curso secundaria = Course("S");
            var view = new SubjectsView { Curso = secundaria };
            var presenter = new SubjectsPresenter(view) { MainPresenter = Presenter, EventAggregator = main.EventAggregator };
            // Items are found by their display text: the grade's own subject by its exact name,
            // and the workshop by the end of its name.
            var list = (PowersoftCheckedListBox)Field(view, "checkedListBoxComplex1");
            int mat = list.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "MATEMÁTICA");
            int taller = list.Items.Cast<object>().ToList().FindIndex(i => i.ToString().EndsWith("COMPUTACIÓN"));
            list.SetItemChecked(mat, true);
            list.SetItemChecked(taller, true);

            presenter.Save();

            // The course-subject link for the subject with abbreviation MAT; its period-3 grade
            // table must exist.
            CursoMateria cm = RepositoryFactory.GetCursoMateriaRepository().GetAll(secundaria.id).Single(c => c.materia.abreviatura == "MAT");
            Assert.True(AppBook.Contains(AppBook.GetNameTableCalificacion(cm, 3)));
            // Ticking the workshop adds its summary column to the period-1 summary table, and adds
            // the same column with the period number 3 appended to the annual table.
            Assert.True(AppBook.Get(AppBook.GetNameTableCentralizador(secundaria, 1)).Columns.Contains("TpCOM"));
            Assert.True(AppBook.Get(AppBook.GetNameTableAnual(secundaria)).Columns.Contains("TpCOM3"));

            // Builds a fresh dialog on the same course and ticks or unticks one item. It reassigns
            // the captured view, presenter and list, and it reuses indexes taken from the first
            // list, so the item order must match. These presenters get no EventAggregator.
            SubjectsPresenter Tick(int item, bool ticked)
            {
                view = new SubjectsView { Curso = secundaria };
                presenter = new SubjectsPresenter(view) { MainPresenter = Presenter };
                list = (PowersoftCheckedListBox)Field(view, "checkedListBoxComplex1");
                list.SetItemChecked(item, ticked);
                return presenter;
            }
            Tick(mat, false);
            // The workshop is unticked on the list Tick just built, so this one Save unticks both
            // subjects.
            list.SetItemChecked(taller, false);
            presenter.Save();

            Assert.Empty(RepositoryFactory.GetCursoMateriaRepository().GetAll(secundaria.id));
            Assert.False(AppBook.Contains(AppBook.GetNameTableCalificacion(cm, 3)));
            // The workshop's summary columns leave; the grade's own subject keeps its column, now typed by hand.
            DataTable centralizador = AppBook.Get(AppBook.GetNameTableCentralizador(secundaria, 1));
            Assert.False(centralizador.Columns.Contains("TpCOM"));
            Assert.False(AppBook.Get(AppBook.GetNameTableAnual(secundaria)).Columns.Contains("TpCOM3"));
            // An empty Expression makes MAT a plain column again rather than one computed from the
            // grade tables.
            Assert.Equal(string.Empty, centralizador.Columns["MAT"].Expression);

            // Ticked again, the subject is linked again.
            Tick(mat, true).Save();
            Assert.NotEqual(string.Empty, centralizador.Columns["MAT"].Expression);
        }

        [Fact]
        public void APastedListMappedToItsFieldsFillsTheStudentPage()
        {
            StudentPresenter presenter = OpenStudents(Course("S"), out StudentControl control);
            // Two tab-separated lines. The second line has an empty birth date and ends in a
            // newline.
            Clipboard.SetText("MAMANI\tROSA\t2012-04-03\nCHOQUE\tPEDRO\t\n");
            WhenOpen<ImportClipboardView>(view =>
            {
                var menu = (ContextMenuStrip)Field(view, "contextMenuStrip");
                string[] fields = { "Paterno", "Nombres", "nacimiento" };
                for (int column = 0; column < fields.Length; column++)
                {
                    // The menu's Tag holds the index of the pasted column, and the click handler
                    // reads it to map that column: 0 to Paterno, 1 to Nombres, 2 to nacimiento.
                    menu.Tag = column;
                    var item = (ToolStripMenuItem)menu.Items[fields[column]];
                    item.Checked = true;
                    // The handler is called with the checked menu item as its sender, as a menu
                    // click would pass it.
                    view.GetType().GetMethod("contextMenuItem_Clicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { item, EventArgs.Empty });
                }
                Click(view, "buttonImport_Click");
            });

            // ImportData opens the clipboard dialog, which triggers the callback set above;
            // SaveData then writes the imported rows into the course's student table.
            presenter.ImportData();
            presenter.SaveData();

            DataRow rosa = Students(Course("S")).Rows.Cast<DataRow>().Single(r => (string)r["Nombres"] == "ROSA");
            Assert.Equal("MAMANI", rosa["Paterno"]);
            // The pasted "2012-04-03" is stored as a DateTime, 3 April 2012.
            Assert.Equal(new DateTime(2012, 4, 3), rosa["nacimiento"]);
            Assert.Contains(Students(Course("S")).Rows.Cast<DataRow>(), r => (string)r["Nombres"] == "PEDRO");
        }

        [Fact]
        public void SelectedStudentsMoveToTheCourseChosenInTheTransferDialog()
        {
            StudentPresenter presenter = TwoStudents(out StudentControl control);
            // Finds the row whose Nombres cell holds the second student's given name and clicks
            // its header, so only that student is selected for the transfer.
            Select(control, control.Rows.Cast<GridRow>().ToList().FindIndex(r => (string)r["Nombres"].Value == "LUIS"));
            WhenOpen<StudentTransferView>(view =>
            {
                var tree = (TreeView)Field(view, "treeViewCourses");
                // The node keyed "S" holds the secondary courses, and its first child is the
                // course the constructor made.
                tree.SelectedNode = tree.Nodes["S"].Nodes[0];
                Click(view, "buttonAccept_Click");
            });

            presenter.StudentTransfer();

            // The primary course keeps only the first student.
            Assert.Equal(new[] { "ANA" }, Students(Course("P")).Rows.Cast<DataRow>().Select(r => (string)r["Nombres"]));
            DataRow luis = Students(Course("S")).Rows.Cast<DataRow>().Single();
            // The moved student gets a new code for the secondary course, and the period-2 summary
            // table of that course has a row keyed by it.
            Assert.Equal("SIBQXL001", luis["IdEstudiante"]);
            Assert.NotNull(AppBook.Get(AppBook.GetNameTableCentralizador(Course("S"), 2)).Rows.Find("SIBQXL001"));
        }

        [Fact]
        public void AColumnClearedInTheColumnsDialogIsHiddenAndRemembered()
        {
            StudentPresenter presenter = OpenStudents(Course("P"), out StudentControl control);
            var view = new ChooseColumnsView();
            // The handler is attached before ChooseColumns shows the dialog, so its steps run once
            // the dialog is on screen, and it ends with Accept.
            view.Shown += (s, e) =>
            {
                var list = (PowersoftCheckedListBox)Field(view, "ChkListCols");
                // The email column is found as the first item whose text starts with "Correo".
                // Unticking it must hide the grid column.
                int email = list.Items.Cast<object>().ToList().FindIndex(i => i.ToString().StartsWith("Correo"));
                Assert.Contains(list.Items.Cast<object>(), i => i.ToString() == "Parentesco");
                list.SetItemChecked(email, false);
                Click(view, "BtnAceptarClick");
            };

            presenter.ChooseColumns(view);

            Assert.False(control.Columns["email"].Visible);
            // The choice is kept on the DataTable column as the string "false" in its Visible
            // extended property.
            Assert.Equal("false", Students(Course("P")).Columns["email"].ExtendedProperties["Visible"]);
        }

        [Fact]
        public void AStudentUntickedFromAWorkshopSubjectLeavesItsTables()
        {
            TwoStudents(out StudentControl control);
            Curso primaria = Course("P");
            // A workshop subject made straight through the repositories, with its abbreviation as
            // the name of its assignment column.
            var taller = new Materia { id = 0, abreviatura = "TpCarpinteria", area = "CARPINTERIA", campo = "TALLER", nivel = primaria.nivel.id };
            RepositoryFactory.GetMateriaRepository().Insert(taller);
            var cm = new CursoMateria { curso = primaria, materia = taller, AreaTecnica = true };
            RepositoryFactory.GetCursoMateriaRepository().Insert(cm);
            // Grade and attendance tables for periods 1 to 3, plus the bulletin table, as the
            // subject dialog would create them for a technical-area subject.
            for (int periodo = 1; periodo <= 3; periodo++)
            {
                AppCreate.TableNote(cm, periodo);
                AppCreate.TableAssistance(cm, periodo);
            }
            AppCreate.TableBoletin(cm);

            var view = new AssignStudentsView { Curso = primaria };
            new AssignStudentsPresenter(view);
            // The dialog's private table has one boolean column per workshop subject, named by the
            // subject's abbreviation. Every saved student starts ticked.
            DataTable assignment = (DataTable)Field(view, "_data");
            Assert.All(assignment.Rows.Cast<DataRow>(), r => Assert.True((bool)r["TpCarpinteria"]));
            assignment.Rows.Cast<DataRow>().Single(r => (string)r["Nombres"] == "ANA")["TpCarpinteria"] = false;
            Click(view, "OnSaveClick");

            // After saving, the period-2 grade table and the bulletin table list only the student
            // who stayed ticked.
            Assert.Equal(new[] { "LUIS" }, AppBook.Get(AppBook.GetNameTableCalificacion(cm, 2)).Rows.Cast<DataRow>().Select(r => (string)r["Nombres"]));
            Assert.Equal(new[] { "LUIS" }, AppBook.Get(AppBook.GetNameTableBoletin(cm)).Rows.Cast<DataRow>().Select(r => (string)r["Nombres"]));
            Assert.Single(AppBook.Get(AppBook.GetNameTableAsistencia(cm, 3)).Rows);
        }

        [Fact]
        public void SavingTheWorkshopDialogOfACourseWithoutWorkshopsStopsWithNoError()
        {
            TwoStudents(out StudentControl control);
            var view = new AssignStudentsView { Curso = Course("P") };
            // This course has no workshop subjects, so the assignment table has no subject
            // columns.
            new AssignStudentsPresenter(view);

            // Record.Exception returns null when the call throws nothing.
            Assert.Null(Record.Exception(() => Click(view, "OnSaveClick")));
        }

        [Fact]
        public void TheSettingsDialogSavesTheSchoolAndTeacher()
        {
            // A subject in the book, so that switching the grading type has grade tables to rewrite.
            var subjects = new SubjectsView { Curso = Course("S") };
            var tick = new SubjectsPresenter(subjects) { MainPresenter = Presenter, EventAggregator = main.EventAggregator };
            var list = (PowersoftCheckedListBox)Field(subjects, "checkedListBoxComplex1");
            list.SetItemChecked(list.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "MATEMÁTICA"), true);
            tick.Save();
            var view = new SettingsView { EventAggregator = main.EventAggregator };
            // Attached before Edit shows the dialog. Setting TipoCalificacion switches the grading
            // type, which rewrites the grade table of the subject saved above.
            view.Shown += (s, e) =>
            {
                view.Profesor = "LUIS ROJAS";
                view.Turno = "TARDE";
                view.TipoCalificacion = true;
                Click(view, "_Accept_Click");
            };
            bool reloaded = false;
            // ReloadData only raises a flag here. SaveStructure is the main presenter's, so
            // switching the grading type saves through it.
            new SettingsPresenter(view) { ReloadData = () => reloaded = true, SaveStructure = Presenter.SaveStructure }.Edit();

            Parametro saved = RepositoryFactory.GetParametroRepository().Get();
            Assert.Equal("LUIS ROJAS", saved.profesor.nombre);
            Assert.Equal("TARDE", saved.unidad.turno);
            Assert.True(saved.tipoCalificacion);
            Assert.True(reloaded);
            // The dialog is no longer visible once Accept has run.
            Assert.False(view.Visible);
        }

        [Fact]
        public void DeletingACourseRemovesItAndItsTables()
        {
            TwoStudents(out StudentControl control);
            Curso primaria = Course("P");
            string students = AppBook.GetNameTableEstudiante(primaria);

            // The student table is removed from AppBook first, then DeleteCurso is called on a
            // presenter with no control. DeleteCurso must return true.
            AppBook.RemoveDataTableByCourse(students);
            Assert.True(new StudentPresenter(null).DeleteCurso(primaria));

            Assert.DoesNotContain(RepositoryFactory.GetCursoRepository().GetAll(), c => c.id == primaria.id);
            Assert.False(AppBook.Contains(students));
            // The course's auxiliary attendance table for period 2 must also be gone.
            Assert.False(AppBook.Contains(AppBook.GetNameTableAsistenciaAuxiliar(primaria, 2)));
        }

        [Fact]
        public void TheStudentListPrintsAsAPdfWithTheStudents()
        {
            StudentPresenter presenter = TwoStudents(out StudentControl control);

            string pdf = presenter.GeneratePdf();

            // GeneratePdf returns the path of the written file, whose text is then extracted.
            string text = ControllersTests.PdfText(pdf, false);
            Assert.Contains("QUISPE", text);
            Assert.Contains("LISTA DE ESTUDIANTES", text);
        }

        [Fact]
        public void TheFiliationAndExpoferiaWorkbooksHoldTheStudents()
        {
            StudentPresenter presenter = TwoStudents(out StudentControl control);
            // The Expoferia workbook's name carries the current date in dd-MM-yyyy. Any earlier
            // file with that name is deleted first, so the later check reads only what this test
            // writes.
            string expoferia = Path.Combine(Path.GetTempPath(), "PlantillaExpoferia_" + DateTime.Now.ToString("dd-MM-yyyy") + ".xlsx");
            File.Delete(expoferia);

            // Each export ends by opening its workbook in the program that shows such files,
            // which this machine may lack.
            void Export(Action export) { try { export(); } catch (System.ComponentModel.Win32Exception) { } }
            Export(presenter.ExportarFiliacionExcel);
            // The local named book here is the workbook and hides the test's book-path field;
            // every cell of every sheet is searched for the surname.
            using (var book = new OfficeOpenXml.ExcelPackage(JALVIVIK.Models.FiliacionExcel.newFile))
                Assert.Contains(book.Workbook.Worksheets.SelectMany(w => w.Cells.Select(c => Convert.ToString(c.Value))), v => v.Contains("QUISPE"));
            // A second primary course, still without students: the Expoferia workbook is written
            // all the same.
            NewCourse("PRIMARIA", "SEGUNDO", "A");
            Export(presenter.ExportarPlantillaExpoFeria);

            using (var book = new OfficeOpenXml.ExcelPackage(new FileInfo(expoferia)))
                Assert.Contains(book.Workbook.Worksheets.SelectMany(w => w.Cells.Select(c => Convert.ToString(c.Value))), v => v.Contains("QUISPE"));
        }

        /// <summary>
        /// An enrolment report as SIGED prints it for a school: per course, its level, shift,
        /// grade and section above a ruled table of the enrolled students: two of them, or the header
        /// and rows given.
        /// </summary>
        private static string SigedReport(string[][] students, params string[] paralelos)
        {
            // Writes a landscape letter-size PDF with iText. For each section it adds a heading
            // line with level, shift, grade and section, then a table whose cells wrap into rows
            // by the column count.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            using (var pdf = new iText.Kernel.Pdf.PdfDocument(new iText.Kernel.Pdf.PdfWriter(path)))
            {
                var document = new iText.Layout.Document(pdf, iText.Kernel.Geom.PageSize.LETTER.Rotate());
                foreach (string paralelo in paralelos)
                {
                    document.Add(new iText.Layout.Element.Paragraph("Nivel: PRIMARIA   Turno: MAÑANA   Grado: PRIMERO   Paralelo: " + paralelo));
                    // Without given students the table has seven columns of fixed widths;
                    // otherwise it gets one 65-point column for each cell of the header row.
                    var table = new iText.Layout.Element.Table(students == null ? new float[] { 25, 100, 70, 180, 60, 110, 90 } : students[0].Select(c => 65f).ToArray());
                    // Default rows build codes from the section, so section "B" gives
                    // "80730001B01" and "80730001B02"; given rows are flattened header first.
                    string[] cells = students?.SelectMany(r => r).ToArray() ?? new[] {
                        "Nº", "Código RUDE", "Carnet", "Apellidos y Nombres", "Género", "Fecha de Nacimiento", "Matrícula",
                        "1", "80730001" + paralelo + "01", "1234567", "MAMANI QUISPE ROSA", "F", "03/04/2019", "EFECTIVO",
                        "2", "80730001" + paralelo + "02", "", "CHOQUE APAZA PEDRO", "M", "15/10/2018", "NUEVO" };
                    foreach (string cell in cells)
                        table.AddCell(new iText.Layout.Element.Cell().Add(new iText.Layout.Element.Paragraph(cell)));
                    document.Add(table);
                }
                // Closing the layout document finishes the PDF before its path is returned.
                document.Close();
            }
            return path;
        }

        [Fact]
        public void TheStudentsOfASigedReportChosenInThePdfImportFillTheStudentPage()
        {
            StudentPresenter presenter = OpenStudents(Course("P"), out StudentControl control);
            string report = SigedReport(null, "A", "B");
            // The service is built from the tables extracted from the two-section report, and it
            // is used only to supply section B's enrolled students.
            var service = new JALVIVIK.Controls.Unre.Siged.FiliationProcessService(
                new JALVIVIK.Packages.Camelot.TableExtraction.PdfTableExtractionService().ExtractTables(report));

            // The import view opens without blocking, so it is found among the open forms once the
            // call returns.
            presenter.ImportSigedPdf();
            ImportSigedPdfView view = Application.OpenForms.OfType<ImportSigedPdfView>().Single();
            Assert.True(view.LoadData(service.GetCourses().Niveles["PRIMARIA"].Turnos["MAÑANA"].Grados["PRIMERO"].Paralelos["B"].Inscritos));
            view.Close();
            presenter.SaveData();

            DataRow rosa = Students(Course("P")).Rows.Cast<DataRow>().Single(r => (string)r["Nombres"] == "ROSA");
            // The stored code and gender come from section B's first row, and its "03/04/2019" is
            // read day first, as 3 April 2019.
            Assert.Equal("80730001B01", rosa["Codigo"]);
            Assert.Equal("F", rosa["genero"]);
            Assert.Equal(new DateTime(2019, 4, 3), rosa["nacimiento"]);
            // Exactly two rows, because only section B's two students were loaded.
            Assert.Equal(2, Students(Course("P")).Rows.Count);
            File.Delete(report);
        }

        [Fact]
        public void ASigedReportWithSurnameAndNameColumnsFillsEachFromItsOwnCell()
        {
            string report = SigedReport(new[] {
                new[] { "Nro", "Código RUDE", "Carnet", "Ap. Paterno", "Ap. Materno", "Nombres", "Género", "Fecha Nacimiento", "País", "Estado Matrícula" },
                new[] { "1", "8073000201", "7654321", "FLORES", "", "MARIA LUZ", "F", "21/06/2010", "BOLIVIA", "EFECTIVO" },
                new[] { "2", "8073000202", "", "DE LA CRUZ", "MAMANI", "JUAN", "M", "02/02/2011", "BOLIVIA", "NUEVO" } }, "A");
            // Opens the secondary course's page, which becomes the active page that receives the
            // import.
            OpenFromTree("S");

            // The ribbon's SIGED PDF import, its Buscar answered with the report, the report's
            // section chosen in its tree, Importar.
            ((Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton)Field(main, "powersoftRibbonGroupButton49")).PerformClick();
            ImportSigedPdfView view = Application.OpenForms.OfType<ImportSigedPdfView>().Single();
            UserSteps.AnswerFileDialog(report);
            ScreensBTests.ClosingMessageBoxes(() => Click(view, "btnBuscarArchivo_Click"));
            var sections = (TreeView)Field(view, "tvwFiliaciones");
            // Selects the first node four levels down, the report's one section.
            sections.SelectedNode = sections.Nodes[0].Nodes[0].Nodes[0].Nodes[0];
            ScreensBTests.ClosingMessageBoxes(() => Click(view, "btnDone_Click"));
            ((StudentPresenter)main.ActivePageEstudiante.Tag).SaveData();

            Assert.False(view.Visible);
            var names = Students(Course("S")).Rows.Cast<DataRow>().Select(r => string.Join("|", r["Paterno"], r["Materno"], r["Nombres"]));
            // Each name part comes from its own cell, so the first row's empty maternal surname
            // stays empty, and a compound surname stays whole in the paternal field.
            Assert.Equal(new[] { "FLORES||MARIA LUZ", "DE LA CRUZ|MAMANI|JUAN" }, names);
            File.Delete(report);
        }

        [Fact]
        public void AnInvalidDocumentPickedAfterASchoolsReportLeavesNoSectionToImport()
        {
            // The second document has a two-column table with no student headings.
            string report = SigedReport(null, "A"), other = SigedReport(new[] { new[] { "Producto", "Precio" }, new[] { "PAN", "1" } }, "A");
            OpenFromTree("S");

            // The ribbon's SIGED PDF import, its Buscar answered with the school's report, then
            // again with a document that holds no student table.
            ((Powersoft.Controls.Ribbon.PowersoftRibbonGroupButton)Field(main, "powersoftRibbonGroupButton49")).PerformClick();
            ImportSigedPdfView view = Application.OpenForms.OfType<ImportSigedPdfView>().Single();
            UserSteps.AnswerFileDialog(report);
            ScreensBTests.ClosingMessageBoxes(() => Click(view, "btnBuscarArchivo_Click"));
            UserSteps.AnswerFileDialog(other);
            ScreensBTests.ClosingMessageBoxes(() => Click(view, "btnBuscarArchivo_Click"));

            // After the second pick, the tree holds no nodes and the import button is disabled.
            Assert.Empty(((TreeView)Field(view, "tvwFiliaciones")).Nodes);
            Assert.False(((Button)Field(view, "btnImportar")).Enabled);
            view.Close();
            File.Delete(report);
            File.Delete(other);
        }

        [Fact]
        public void ASigedTableIsReadByItsHeadingsAndAContinuedTableKeepsItsCourse()
        {
            // One totals table, one table headed with level, shift, grade and section, and one
            // continuation table with no heading that ends in a total row. The student tables give
            // their columns in an order the service must read by heading.
            var tables = new List<JALVIVIK.Packages.Camelot.TableExtraction.TableResult>
            {
                new JALVIVIK.Packages.Camelot.TableExtraction.TableResult { Heading = new[] { "Totales" }, Rows = new IList<string>[] { new[] { "Inscritos", "2" } } },
                new JALVIVIK.Packages.Camelot.TableExtraction.TableResult
                {
                    Heading = new[] { "Nivel: SECUNDARIA Turno: TARDE", "Grado: SEXTO Paralelo: C" },
                    Rows = new IList<string>[] { new[] { "Matrícula", "Nombres", "Paterno", "Materno", "RUDE" }, new[] { "EFECTIVO", "ANA MARIA", "PEREZ", "ROJAS", "7001" } }
                },
                new JALVIVIK.Packages.Camelot.TableExtraction.TableResult { Heading = new string[0], Rows = new IList<string>[] { new[] { "Matrícula", "Nombres", "Paterno", "Materno", "RUDE" }, new[] { "RETIRADO", "LUIS", "MAMANI", "", "7002" }, new[] { "", "Total", "", "", "" } } }
            };

            var service = new JALVIVIK.Controls.Unre.Siged.FiliationProcessService(tables);

            // The totals table lets IsUE return true for this set of tables.
            Assert.True(service.IsUE());
            var sexto = service.GetCourses().Niveles["SECUNDARIA"].Turnos["TARDE"].Grados["SEXTO"].Paralelos["C"].Inscritos;
            // The continuation table's student joins the course named in the table before it, and
            // its total row is not read as a student, giving 7001 and 7002.
            Assert.Equal(new[] { "7001", "7002" }, sexto.Select(s => s.CodigoRude));
            Assert.Equal(new[] { "PEREZ", "ROJAS", "ANA MARIA", "EFECTIVO" }, new[] { sexto[0].Paterno, sexto[0].Materno, sexto[0].Nombres, sexto[0].Matricula });
            // A set holding only the totals table is not valid.
            Assert.False(new JALVIVIK.Controls.Unre.Siged.FiliationProcessService(tables.Take(1).ToList()).IsValid());
        }

        [Fact]
        public void ChoosingASectionShowsItsRibbonTabAndWorkspace()
        {
            // Index 2 selects the students section.
            main.NavigatorMenu.SelectedIndex = 2;

            Assert.True(main.TabEstudiante.Visible);
            Assert.False(main.TabCentralizador.Visible);
            // The detail navigator follows the menu's index, and the IHost view of the window
            // reports the selected page's name.
            Assert.Equal(2, main.NavigatorDetail.SelectedIndex);
            Assert.Equal(main.NavigatorMenu.SelectedPage.Name, ((JALVIVIK.Core.Interfaces.IHost)main).GetSelectedMenu());

            // Index 4 shows the summary tab in place of the students tab.
            main.NavigatorMenu.SelectedIndex = 4;

            Assert.True(main.TabCentralizador.Visible);
            Assert.False(main.TabEstudiante.Visible);
            Assert.Equal(4, main.NavigatorDetail.SelectedIndex);
        }

        /// <summary>
        /// The student page of a course opened as a double click on its node in the students tree
        /// opens it.
        /// </summary>
        private StudentControl OpenFromTree(string nivel)
        {
            main.NavigatorMenu.SelectedIndex = 2;
            var tree = (TreeView)Field(main, "powersoftTreeView1");
            // Searches only the second-level nodes, for the first one whose Tag is a Curso of the
            // wanted level.
            TreeNode node = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Tag is Curso c && c.nivel.abreviatura == nivel);
            tree.SelectedNode = node;
            // Calls the click handler with a left button and a click count of 2, as a double click
            // on the node would.
            main.GetType().GetMethod("CourseNode_MouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(main, new object[] { tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0) });
            // Single fails unless the active page holds exactly one student control.
            return main.ActivePageEstudiante.Controls.OfType<StudentControl>().Single();
        }

        /// <summary>
        /// An edit of a cell of the course's student page, opened from the tree, made as the grid's
        /// editor makes it.
        /// </summary>
        private GridCell EditFromTree(string nivel, string column, object value)
        {
            StudentControl control = OpenFromTree(nivel);
            SuperGridControl grid = (SuperGridControl)Field(control, "superGridControl1");
            GridCell cell = ((GridRow)control.Rows[0])[column];
            var edit = new GridEditEventArgs(grid.PrimaryGrid, cell, null);
            // BeginEdit runs before the value changes, as it does in the grid. The undo test
            // relies on the value from before the edit coming back.
            control.GetType().GetMethod("superGridControl1_BeginEdit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { grid, edit });
            cell.Value = value;
            cell.GridRow.RowDirty = true;
            // EndEdit runs after the row is marked dirty, so the edit is complete by the time the
            // page and the Undo button react to it.
            control.GetType().GetMethod("superGridControl1_EndEdit_1", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { grid, edit });
            return cell;
        }

        /// <summary>
        /// Queues the answer through UserSteps for the next message box the window asks.
        /// </summary>
        private static void Answer(DialogResult answer) => UserSteps.Answer(answer);

        [Fact]
        public void AnEditOnAStudentPageIsUndoneByTheMainWindowsUndoButton()
        {
            GridCell cell = EditFromTree("P", "Paterno", "PEREZ");
            // Undo is the quick-access button in the window's private field
            // powersoftRibbonQATButton3; the edit alone must enable it.
            var undo = (Powersoft.Controls.Ribbon.PowersoftRibbonQATButton)Field(main, "powersoftRibbonQATButton3");
            Assert.True(undo.Enabled);

            undo.PerformClick();

            // The cell started empty, so undoing leaves it null or DBNull; with nothing left to
            // undo, the button is disabled.
            Assert.True(cell.Value == null || cell.Value is DBNull);
            Assert.False(undo.Enabled);
        }

        [Fact]
        public void ClosingTheWindowAsksToSaveAnEditedPageAndSavesItOnYes()
        {
            EditFromTree("S", "Nombres", "ROSA");
            // A trailing asterisk in the page title marks unsaved edits; Yes is queued before the
            // close handler asks.
            Assert.EndsWith("*", main.ActivePageEstudiante.Text);
            Answer(DialogResult.Yes);

            var closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
            // The closing handler is called directly with UserClosing arguments, so the test can
            // read Cancel afterwards.
            main.GetType().GetMethod("CierraPaginas", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { main, closing });

            Assert.False(closing.Cancel);
            // The secondary course had no students, so its one row is the edited one, now saved.
            Assert.Equal("ROSA", Students(Course("S")).Rows.Cast<DataRow>().Single()["Nombres"]);
        }

        [Fact]
        public void TheRawDataEditorShowsTheGradeBooksTables()
        {
            // Sends Ctrl+Shift+O through the window's key handler, which opens the raw-data editor
            // without blocking.
            main.GetType().GetMethod("OnMainViewKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(main, new object[] { main, new KeyEventArgs(Keys.Control | Keys.Shift | Keys.O) });

            DSEditorView editor = Application.OpenForms.OfType<DSEditorView>().Single();
            var tables = (ListBox)Field(editor, "listTables");
            string students = AppBook.GetNameTableEstudiante(Course("S"));
            tables.SelectedItem = students;
            // Selecting a table name binds the grid to the same DataTable instance that AppBook
            // holds, not to a copy.
            Assert.Same(AppBook.Get(students), ((DataGridView)Field(editor, "gridRows")).DataSource);
            editor.Close();
        }

        [Fact]
        public void TheUpdateCheckOnLoadReadsTheConfiguredFeedAndShowsTheUpdateButton()
        {
            // Writes the feed into the folder the fixture serves; its download link points at the
            // same host.
            File.WriteAllText(Path.Combine(hosts.DataPath, "update.xml"), "<item><version>999.0.0.0</version><url>" + hosts.Address + "/setup.exe</url></item>");
            // The program's configcp.xml under AppDataPath is told, under Hosts/Update, where to
            // find the feed.
            new Xml(Path.Combine(Paths.AppDataPath, "configcp.xml")).SetValue("Hosts", "Update", hosts.Address + "/update.xml");
            var button = (Powersoft.Controls.Toolkit.ButtonSpecAny)Field(main, "buttonSpecAny1");
            // Hidden first, so only the check can make the button visible again.
            button.Visible = false;

            main.GetType().GetMethod("FormUpdate", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { main, EventArgs.Empty });
            // Polls at most 100 times, 50 ms apart, about 5 s in all. DoEvents lets queued window
            // work run between sleeps, so a check that finishes later can still show the button.
            for (int i = 0; i < 100 && !button.Visible; i++)
            {
                System.Threading.Thread.Sleep(50);
                Application.DoEvents();
            }

            Assert.True(button.Visible);
        }

        /// <summary>
        /// Starts the program under Mono from a folder of its files without this test assembly,
        /// whose test host would be composed too, and waits for the main window that the module
        /// handler composes once the splash closes; a failed composition ends the program.
        /// </summary>
        [Fact]
        public void TheProgramStartsAndComposesItsMainWindow()
        {
            string program = AppDomain.CurrentDomain.BaseDirectory;
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            // Every file of the test output folder is copied except those whose names start with
            // JALVIVIK.Tests.
            foreach (string file in Directory.GetFiles(program).Where(f => !Path.GetFileName(f).StartsWith("JALVIVIK.Tests")))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            var start = new System.Diagnostics.ProcessStartInfo("mono", "\"" + Path.Combine(folder, "JALVIVIK.exe") + "\"") { UseShellExecute = false };
            // HOME points at the copy, so the started program's per-user files land in the folder
            // deleted at the end.
            start.EnvironmentVariables["HOME"] = folder;
            // The windows open before the start, so that only new windows are counted.
            List<string> before = TopLevelWindows();
            using (var process = System.Diagnostics.Process.Start(start))
            {
                try
                {
                    List<string> main = new List<string>();
                    // Polls at most 120 times, 500 ms apart, about 60 s in all. It stops early
                    // when a window appears or the process exits.
                    for (int i = 0; i < 120 && main.Count == 0 && !process.HasExited; i++)
                    {
                        System.Threading.Thread.Sleep(500);
                        // The regex takes the width from the "WxH+" geometry; a line ending
                        // "1024x768+0+0 +0+0" gives 1024. Windows narrower than 800 are skipped,
                        // which keeps the main window and leaves smaller ones out.
                        main = TopLevelWindows().Except(before)
                            .Where(w => int.Parse(System.Text.RegularExpressions.Regex.Match(w, @"(\d+)x\d+\+").Groups[1].Value) >= 800).ToList();
                    }
                    Assert.NotEmpty(main);
                    // The program must still be running once its window is up, since a failed
                    // composition ends it.
                    Assert.False(process.HasExited);
                }
                finally
                {
                    // A program still running is killed and awaited before its folder is deleted.
                    if (!process.HasExited)
                        process.Kill();
                    process.WaitForExit();
                    Directory.Delete(folder, true);
                }
            }
        }

        private static List<string> TopLevelWindows()
        {
            // Lists the root window's children, one per line.
            var list = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xwininfo", "-root -children") { UseShellExecute = false, RedirectStandardOutput = true });
            // The whole output is read before WaitForExit, so a full pipe cannot leave xwininfo
            // blocked while this call waits for it to exit.
            string text = list.StandardOutput.ReadToEnd();
            list.WaitForExit();
            // Keeps indented lines that start with a hex window id and carry a "WxH+" geometry,
            // trimmed.
            return text.Split('\n').Where(l => System.Text.RegularExpressions.Regex.IsMatch(l, @"^\s+0x[0-9a-f]+ .*\d+x\d+\+")).Select(l => l.Trim()).ToList();
        }
    }
}
