/*
 * Builds a fresh grade book for every test and drives the grade screens through their presenters
 * and dialogs, as a user would. The constructor points the session at a new database file, fills
 * AppData and AppBook with periods, dimensions, settings, logos, courses, subjects and their
 * tables, adds three students per course, then accepts all changes so the book looks just loaded.
 * The tests open a presenter over a control built from the shared services, play each modal dialog
 * through a handler on its Shown event, and press buttons by raising Click through reflection.
 * They then check the DataTables in AppBook, what the repositories stored, the messages shown and
 * the text of the produced PDFs or workbooks. AppData, AppBook and the session are static, so each
 * test depends on the constructor resetting them, and test parallelization is turned off for the
 * assembly.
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
using JALVIVIK.Presentation;
using JALVIVIK.Presentation.Commands.SubjectCommand;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views;
using JALVIVIK.Presentation.Views.Wizard;
using Xunit;

namespace JALVIVIK.Tests
{
    /// <summary>
    /// The grade screens: a subject's grade book as the main window opens it, its
    /// criteria, their import wizard, extra points, the grade sheet's PDF and the report-card
    /// workbook import; the initial level's
    /// book with its valuation ranges, measurements and supplies list; on a grade book with two
    /// secondary courses and an initial course made through the models' code.
    /// </summary>
    public class ScreensATests
    {
        /// <summary>
        /// Records the messages the presenters show; the tests check its Shown list for the success
        /// texts.
        /// </summary>
        private readonly UserSteps.Messages messages = new UserSteps.Messages();
        /// <summary>
        /// Starts disabled and is registered as the command's "Undo" observer, so it becoming
        /// enabled shows that an undoable step was recorded.
        /// </summary>
        private readonly Button undo = new Button { Enabled = false };
        /// <summary>
        /// Handed to NoteBookControl and CentralizerBookControl; it is filled with its services at
        /// the end of the constructor.
        /// </summary>
        private readonly ServiceContainer services = new ServiceContainer();
        private readonly SubjectCommand command = new SubjectCommand();
        /// <summary>
        /// Static, so every test instance shares the same level objects; each test still inserts
        /// them into its own new database.
        /// </summary>
        private static readonly Nivel secundaria = new Nivel { id = 3, abreviatura = "S", descripcion = "SECUNDARIA" };
        private static readonly Nivel inicial = new Nivel { id = 1, abreviatura = "I", descripcion = "INICIAL" };
        /// <summary>
        /// The course ids become part of the student ids: course 1 gets 1A, 1B and 1C, and kinder
        /// (id 3) gets 3A, 3B and 3C.
        /// </summary>
        private readonly Curso primeroA = new Curso { id = 1, nivel = secundaria, grado = "PRIMERO", paralelo = "A" };
        private readonly Curso segundoA = new Curso { id = 2, nivel = secundaria, grado = "SEGUNDO", paralelo = "A" };
        private readonly Curso kinder = new Curso { id = 3, nivel = inicial, grado = "SEGUNDO", paralelo = "A" };
        /// <summary>
        /// Both course subjects are set in the constructor once their courses exist.
        /// </summary>
        private readonly CursoMateria matematica;
        private readonly CursoMateria matematica2;

        /// <summary>
        /// A new grade book (MainView.DataFile's periods, dimensions, settings and logos), the subject
        /// tables the subjects screen makes for mathematics in two secondary courses, the initial
        /// course's tables the courses screen makes, three students per course, and the services
        /// the main window hands its pages.
        /// </summary>
        public ScreensATests()
        {
            // A GUID file name in the temp folder gives each test an empty store of its own.
            SessionProvider.ConnectionString = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".database");
            var periodos = new List<Periodo> {
                new Periodo { id = 1, descripcion = "PRIMER TRIMESTRE", fechaInicio = new DateTime(2026, 2, 2), fechaFinal = new DateTime(2026, 5, 8) },
                new Periodo { id = 2, descripcion = "SEGUNDO TRIMESTRE", fechaInicio = new DateTime(2026, 5, 11), fechaFinal = new DateTime(2026, 8, 31) },
                new Periodo { id = 3, descripcion = "TERCER TRIMESTRE", fechaInicio = new DateTime(2026, 9, 1), fechaFinal = new DateTime(2026, 12, 2) }
            };
            // These scores appear in the grade grid's group headers, as "Ser 10", "Saber 45" and
            // "Hacer 40".
            var dimensiones = new List<Dimension> {
                new Dimension { descripcion = "SER", puntaje = 10 },
                new Dimension { descripcion = "SABER", puntaje = 45 },
                new Dimension { descripcion = "HACER/DECIDIR", puntaje = 40 }
            };
            foreach (Periodo p in periodos) RepositoryFactory.GetPeriodoRepository().Insert(p);
            foreach (Dimension d in dimensiones) RepositoryFactory.GetDimensionRepository().Insert(d);
            // Both logos are blank 20 by 20 PNG images, uploaded under their key with the key plus
            // ".png" as the file name.
            foreach (string logo in new[] { "idLogoAnterior", "idLogoMinisterio" })
            {
                var png = new MemoryStream();
                new System.Drawing.Bitmap(20, 20).Save(png, System.Drawing.Imaging.ImageFormat.Png);
                // Rewinds the stream after Save; otherwise the upload would start reading at the
                // end and find no bytes.
                png.Position = 0;
                RepositoryFactory.GetStorageRepository().UploadMemoryImage(logo, logo + ".png", png);
            }
            // Read back from the repositories, so AppData holds the rows as stored rather than the
            // local lists.
            AppData.Periodos = RepositoryFactory.GetPeriodoRepository().GetAll();
            AppData.Dimensiones = RepositoryFactory.GetDimensionRepository().GetAll();
            // NotasMinimas has keys 0 to 3, with score 0 for key 0 and 20 for each of the others.
            AppData.Parametros = new Parametro
            {
                unidad = new UnidadEducativa { nombre = "UE SUCRE", distrito = "LA PAZ 1", Lugar = "LA PAZ" },
                profesor = new Profesor { nombre = "ANA ROJAS", ci = "445566" },
                NotasMinimas = Enumerable.Range(0, 4).ToDictionary(i => i, i => new NotaMinima { Score = i == 0 ? 0 : 20 })
            };
            // The grade sheet takes the same page settings object as the centralizer.
            AppData.PageSettingsNote = AppData.PageSettingsCentralizador;
            // Runs before any AppCreate call, because the tables those calls make are later looked
            // up through AppBook.Get.
            AppBook.Init();

            RepositoryFactory.GetNivelRepository().Insert(secundaria);
            RepositoryFactory.GetNivelRepository().Insert(inicial);
            var mat = new Materia { id = 11, area = "MATEMÁTICA", abreviatura = "MAT", campo = "CIENCIA TECNOLOGÍA Y PRODUCCIÓN", nivel = secundaria.id };
            RepositoryFactory.GetMateriaRepository().Insert(mat);
            // Both course subjects share one Materia and differ only by course; the import wizard
            // test copies criteria from the second into the first.
            matematica = new CursoMateria { id = 1, curso = primeroA, materia = mat };
            matematica2 = new CursoMateria { id = 2, curso = segundoA, materia = mat };
            // Each course's student table has to exist before its students are added further down.
            foreach (Curso curso in new[] { primeroA, segundoA, kinder })
            {
                RepositoryFactory.GetCursoRepository().Insert(curso);
                AppCreate.TableStudent(curso);
            }
            foreach (CursoMateria cm in new[] { matematica, matematica2 })
            {
                RepositoryFactory.GetCursoMateriaRepository().Insert(cm);
                // One grade table for each of the three periods, plus one report-card table, for
                // each course subject.
                for (int periodo = 1; periodo <= 3; periodo++) AppCreate.TableNote(cm, periodo);
                AppCreate.TableBoletin(cm);
            }
            // Four initial-level subjects for kinder, inserted without ids; OpenInitialBook later
            // takes the first one the repository returns for this course.
            foreach (string area in new[] { "DOCENTE", "PSICOLOGICO", "MADUREZ", "SEMBRADO" })
            {
                var materia = new Materia { area = area, abreviatura = area, campo = "CINI_INVESTIGA", nivel = inicial.id };
                RepositoryFactory.GetMateriaRepository().Insert(materia);
                RepositoryFactory.GetCursoMateriaRepository().Insert(new CursoMateria { curso = kinder, materia = materia });
            }
            // The initial course gets a measurements table, a supplies-list table and one
            // valuation table per period.
            AppCreate.TableAntropometrica(kinder);
            AppCreate.TableListaUtiles(kinder);
            for (int periodo = 1; periodo <= 3; periodo++) AppCreate.TableNoteInicial(kinder, periodo);

            // Orden 1, 2 and 3 fix the order of the students on the sheets; the PDF test expects
            // PEREZ LOPEZ ANA before ROJAS MAMANI LUIS.
            foreach (Curso curso in new[] { primeroA, segundoA, kinder })
            {
                AddStudent(curso, curso.id + "A", "PEREZ", "LOPEZ", "ANA", 1, "0");
                AddStudent(curso, curso.id + "B", "ROJAS", "MAMANI", "LUIS", 2, "1");
                AddStudent(curso, curso.id + "C", "QUISPE", "CRUZ", "MARIA", 3, "0");
            }

            // As the book is after loading: every row unchanged.
            AppBook.DbBook.AcceptChanges();

            // Ties the undo button to the command history, so Undo and Redo in the tests change
            // its Enabled state.
            command.RegisterClient(new ObserverCommand(undo, "Undo"));
            services.AddService(typeof(IEventAggregator), new EventAggregator());
            services.AddService(typeof(ISubjectCommand), command);
            services.AddService(typeof(IMessageService), messages);
        }

        /// <summary>
        /// A student of the course, with a row in each table the course has, as the student
        /// screen adds one (parents first).
        /// </summary>
        private static void AddStudent(Curso curso, string id, string paterno, string materno, string nombres, int orden, string genero)
        {
            // The student table is found by the name AppBook derives from the course.
            DataTable students = AppBook.Get(AppBook.GetNameTableEstudiante(curso));
            DataRow row = students.NewRow();
            row["IdEstudiante"] = id;
            row["Codigo"] = "R" + id;
            row["Paterno"] = paterno;
            row["Materno"] = materno;
            row["Nombres"] = nombres;
            row["Orden"] = orden;
            row["genero"] = genero;
            // The parent row is added before the loop, so each child row added below already finds
            // the student it belongs to.
            students.Rows.Add(row);
            foreach (DataRelation relation in students.ChildRelations)
            {
                // Find searches the child table's primary key, which is the student id; a table
                // that already holds the student is skipped, so no key is added twice.
                if (relation.ChildTable.Rows.Find(id) == null)
                {
                    // Only the first column gets a value, the id; the other columns keep the
                    // table's defaults, which is why a fresh grade cell reads 0.
                    relation.ChildTable.Rows.Add(new object[] { id });
                }
            }
        }

        /// <summary>
        /// The grade book of a course-subject as MainView.Pages's NoteBookNode_MouseClick opens it.
        /// </summary>
        private NoteBookPresenter OpenBook(CursoMateria cm, out NoteBookControl control)
        {
            // The control gets the shared services and the course subject, and the presenter is
            // built over it as the main window would do.
            control = new NoteBookControl(services) { CursoMateria = cm };
            return new NoteBookPresenter(control);
        }

        /// <summary>
        /// Clicks a page's tab.
        /// </summary>
        internal static void Select(Powersoft.Controls.Navigator.PowersoftPage page)
        {
            // Walks up through the parents until it reaches the navigator, so the page must sit
            // somewhere inside one.
            Control navigator = page.Parent;
            while (!(navigator is Powersoft.Controls.Navigator.PowersoftNavigator)) navigator = navigator.Parent;
            ((Powersoft.Controls.Navigator.PowersoftNavigator)navigator).SelectedPage = page;
        }

        /// <summary>
        /// The grade grid is the first control of whichever page is selected at the moment.
        /// </summary>
        private static NotesControl Grid(NoteBookControl book) => (NotesControl)book.SelectedPage.Controls[0];

        /// <summary>
        /// First throws if no row has this id, which makes a missing student fail the test at once.
        /// </summary>
        private static GridRow Row(GridItemsCollection rows, string id) => rows.Cast<GridRow>().First(r => (string)r["IdEstudiante"].Value == id);

        /// <summary>
        /// Runs the modal dialog's part once it shows: the test plays the user.
        /// </summary>
        private static T WhenShown<T>(T form, Action<T> user) where T : Form
        {
            // The handler runs once the dialog is on screen, inside its modal loop; each lambda
            // here ends with a save or OK click or an explicit Close, so the modal call can
            // return.
            form.Shown += (s, e) => user(form);
            return form;
        }

        /// <summary>
        /// Searches all descendants, not just direct children, and throws when no control has the
        /// name.
        /// </summary>
        private static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        /// <summary>
        /// Clicks a button of a dialog; the check buttons of the toolkit are check boxes.
        /// </summary>
        private static void Click(Control form, string button)
        {
            Control control = Find<Control>(form, button);
            // Calls the protected OnClick directly, so the Click handlers run even when the
            // control can't be selected; on a CheckBox this toggles its Checked state.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// The grade table of one course subject in one period, taken from the shared book.
        /// </summary>
        private DataTable Notes(CursoMateria cm, int periodo) => AppBook.Get(AppBook.GetNameTableCalificacion(cm, periodo));

        [Fact]
        public void TheGradeSheetOfTheOpenPeriodAveragesTheDimensionsAndSaves()
        {
            NoteBookPresenter book = OpenBook(matematica, out NoteBookControl control);
            // Three period pages followed by the report-card page.
            Assert.Equal(new[] { "PRIMER TRIMESTRE", "SEGUNDO TRIMESTRE", "TERCER TRIMESTRE", "Boletin" }, control.Pages.Select(p => p.Text));
            Assert.Equal(new[] { "Ser 10", "Saber 45", "Hacer 40" }, Grid(control).GroupHeaders.Cast<ColumnGroupHeader>().Select(h => h.HeaderText));
            // The period is asked from the presenter, so the test follows whichever page opens
            // first.
            int periodo = book.GetSelectedPeriodo();

            GridRow ana = Row(Grid(control).Rows, "1A");
            // Values typed into the grid cells go through to the DataTable row checked below.
            ana["Ser1"].Value = 8;
            ana["Saber1"].Value = 40;
            ana["Hacer1"].Value = 35;
            DataRow row = Notes(matematica, periodo).Rows.Find("1A");
            // With one criterion per dimension, each dimension equals its criterion, and Nota adds
            // them: 8 + 40 + 35 = 83.
            Assert.Equal(new object[] { 8, 40, 35, 83 }, new[] { "DIMENSIONSer", "DIMENSIONSaber", "DIMENSIONHacer", "Nota" }.Select(c => row[c]));

            // The stored table data is XML, so the saved grade shows up as a Nota element.
            book.SaveAllData();
            Assert.Contains("Datos guardados satisfactoriamente.", messages.Shown);
            Assert.Contains("<Nota>83</Nota>", RepositoryFactory.GetNoteTableRepository().Get(Notes(matematica, periodo).TableName).Data);
            // Discarding puts back the rows as the book was loaded (saving does not accept them).
            book.DiscardChanges();
            // Ser1 goes back to 0, its value when the constructor accepted all changes.
            Assert.Equal(0, row["Ser1"]);
        }

        [Fact]
        public void ACriterionAddedInTheCriteriaEditorJoinsItsDimensionAverageAndCanBeUndone()
        {
            NoteBookPresenter book = OpenBook(matematica, out NoteBookControl control);
            // The grade table of the open period, which the editor is about to change.
            DataTable notes = Notes(matematica, book.GetSelectedPeriodo());

            // The lambda picks the Saber dimension, adds a criterion through the grid's
            // BindingList and saves.
            book.EditCriterios(WhenShown(new CriterioEditView(), v =>
            {
                Find<ListBox>(v, "bLListBox1").SelectedValue = "Saber";
                var criterios = (System.ComponentModel.BindingList<Criterio>)Find<DataGridView>(v, "bLDataGridView1").DataSource;
                criterios.AddNew().Descripcion = "Expone el tema";
                Click(v, "saveButton");
            }));

            // The new criterion becomes the next Saber column, with its description as caption and
            // its dimension in the GroupFirst property.
            DataColumn added = notes.Columns["Saber2"];
            Assert.Equal("Expone el tema", added.Caption);
            Assert.Equal("Saber", added.ExtendedProperties[AppData.XDataName.GroupFirst]);
            notes.Rows.Find("1A")["Saber1"] = 40;
            notes.Rows.Find("1A")["Saber2"] = 30;
            // The dimension averages its criteria: (40 + 30) / 2 = 35; after Undo only Saber1 is
            // left, so it reads 40.
            Assert.Equal(35, notes.Rows.Find("1A")["DIMENSIONSaber"]);
            Assert.True(undo.Enabled);

            book.Undo();
            Assert.False(notes.Columns.Contains("Saber2"));
            Assert.Equal(40, notes.Rows.Find("1A")["DIMENSIONSaber"]);
            // Redo puts the removed column back into the table.
            book.Redo();
            Assert.True(notes.Columns.Contains("Saber2"));
        }

        [Fact]
        public void TheImportWizardCopiesTheCriteriaOfAnotherCourseAndPeriod()
        {
            // Gives the other course's first period a Hacer criterion in the same shape as the
            // criteria editor makes them: caption and GroupFirst.
            DataTable source = Notes(matematica2, 1);
            var criterio = source.Columns.Add("Hacer2", typeof(int));
            criterio.Caption = "Maqueta";
            criterio.ExtendedProperties.Add(AppData.XDataName.GroupFirst, "Hacer");
            NoteBookPresenter book = OpenBook(matematica, out NoteBookControl control);

            var wizard = WhenShown(new CriterioWizardView(), v =>
            {
                // Course: the other course's subject; then the first period; then every criterion.
                Find<ListView>(v, "listViewGroupCPControl1").Items.Cast<ListViewItem>().First(i => ((CursoMateria)i.Tag).curso.id == segundoA.id).Selected = true;
                // The steps follow the four panels passed below, in order: course, period,
                // dimension and confirmation.
                Click(v, "buttonNext");
                Find<ListView>(v, "listViewGroupCPControl1").Items[0].Selected = true;
                Click(v, "buttonNext");
                Click(v, "buttonNext");
                Click(v, "buttonNext");
            });
            // The panels are given in the order in which the wizard steps through them.
            book.ImportarCriterios(wizard, new CriterioWizardPanelCourse(), new CriterioWizardPanelPeriodo(), new CriterioWizardPanelDimension(), new CriterioWizardPanelConfirmacion());

            DataTable notes = Notes(matematica, book.GetSelectedPeriodo());
            Assert.Equal("Maqueta", notes.Columns["Hacer2"].Caption);
            Assert.Equal("Hacer", notes.Columns["Hacer2"].ExtendedProperties[AppData.XDataName.GroupFirst]);
            // The copied column becomes part of the computed dimension column's expression, so it
            // counts in the Hacer average.
            Assert.Contains("Hacer2", notes.Columns["DIMENSIONHacer"].Expression);
        }

        [Fact]
        public void ExtraPointsAddToTheGradeAndThePreviewPrintsTheSheet()
        {
            NoteBookPresenter book = OpenBook(matematica, out NoteBookControl control);
            DataRow row = Notes(matematica, book.GetSelectedPeriodo()).Rows.Find("1A");
            // Only Saber1 is set, so the grade is 40 before the extra points.
            row["Saber1"] = 40;

            // Adds the extra-points column; 3 points then raise the grade from 40 to 43.
            book.PuntosExtras();
            row["PuntosExtras"] = 3;
            Assert.Equal(43, row["Nota"]);

            // PreviewPdf returns the path of the PDF, read back as text here.
            string pdf = book.PreviewPdf();
            string text = PdfText(pdf);
            Assert.Contains("PEREZ LOPEZ ANA", text);
            // The teacher's name comes from AppData.Parametros.
            Assert.Contains("ANA ROJAS", text);
            Assert.True(text.IndexOf("PEREZ LOPEZ ANA", StringComparison.Ordinal) < text.IndexOf("ROJAS MAMANI LUIS", StringComparison.Ordinal));
        }

        private static string PdfText(string pdf)
        {
            // A cell's text may wrap over lines.
            return System.Text.RegularExpressions.Regex.Replace(ControllersTests.PdfText(pdf, false), @"\s+", " ");
        }

        /// <summary>
        /// The initial level's book of a course as MainView.Pages's NoteBookNode_MouseClick opens it.
        /// </summary>
        private NoteBookInicialPresenter OpenInitialBook(out NoteBookInicialControl control)
        {
            // One of the four course subjects the constructor inserted for kinder.
            var materia = RepositoryFactory.GetCursoMateriaRepository().GetAll().First(cm => cm.curso.id == kinder.id);
            // Unlike NoteBookControl, this control takes its services as properties rather than
            // through the container.
            control = new NoteBookInicialControl
            {
                CursoMateria = materia,
                SubjectCommand = command,
                MessageService = messages,
                EventAggregator = (IEventAggregator)services.GetService(typeof(IEventAggregator))
            };
            return new NoteBookInicialPresenter(control);
        }

        [Fact]
        public void TheInitialLevelBookKeepsTheValuationsOfThePeriodAndSavesThem()
        {
            NoteBookInicialPresenter book = OpenInitialBook(out NoteBookInicialControl control);
            // Three period pages, then the measurements page and the supplies-list page.
            Assert.Equal(new[] { "PRIMER TRIMESTRE", "SEGUNDO TRIMESTRE", "TERCER TRIMESTRE", "Antropometria", "Lis. Utiles" }, control.Pages.Select(p => p.Text));
            int periodo = book.GetSelectedPeriodo();
            var grid = (NotesInicialControl)control.SelectedPage.Controls[0];

            // Student 3A belongs to kinder, whose id is 3.
            Row(grid.Rows, "3A")["lenguaje"].Value = "DO";
            book.SaveAllData();

            // The initial level's grade table is named from the course and period, not from a
            // course subject.
            DataTable notes = AppBook.Get(AppBook.GetNameTableCalificacion(kinder, periodo));
            Assert.Equal("DO", notes.Rows.Find("3A")["lenguaje"]);
            Assert.Contains("<lenguaje>DO</lenguaje>", RepositoryFactory.GetNoteTableRepository().Get(notes.TableName).Data);
            // This book reports success with AppMessages.UpdateSuccess.
            Assert.Contains(AppMessages.UpdateSuccess, messages.Shown);
        }

        [Fact]
        public void TheMeasurementsPageTakesWeightAndHeightAndPrintsThem()
        {
            NoteBookInicialPresenter book = OpenInitialBook(out NoteBookInicialControl control);
            // Pages are looked up by Name, which can differ from the tab text.
            Select(control.Pages.First(p => p.Name == "Antropometria"));
            DataRow row = AppBook.Get(AppBook.GetNameTableAntropometrica(kinder)).Rows.Find("3A");
            row["peso"] = 20m;
            row["talla"] = 1.10m;
            // The index is weight over height squared: 20 / (1.10 × 1.10) is about 16.53.
            Assert.Equal(16.53m, Math.Round((decimal)row["imc"], 2));

            string text = PdfText(book.PreviewPdf());
            Assert.Contains("PEREZ LOPEZ ANA", text);
            // The height is printed as 1.1.
            Assert.Contains("1.1", text);
        }

        [Fact]
        public void ASupplyAddedInTheListEditorBecomesAColumnOfTheChecklist()
        {
            NoteBookInicialPresenter book = OpenInitialBook(out NoteBookInicialControl control);
            // The page named AreaFocal is selected before the supplies list is edited.
            Select(control.Pages.First(p => p.Name == "AreaFocal"));
            DataTable lista = AppBook.Get(AppBook.GetNameTableListaUtiles(kinder));

            // The lambda adds a group, adds one material to it, sets its quantity, description and
            // note, then saves.
            book.EditUtilesEscolares(WhenShown(new ListaView(), v =>
            {
                Find<TextBox>(v, "textGrupo").Text = "Cuadernos";
                Click(v, "addGrupoButton");
                Click(v, "addMaterialButton");
                Material cuaderno = ((System.ComponentModel.BindingList<Material>)Find<DataGridView>(v, "gridMateriales").DataSource).Single();
                cuaderno.Cantidad = 2;
                cuaderno.Descripcion = "cuadernos de 100 hojas";
                Find<TextBox>(v, "textNota").Text = "Nota: traer forrados";
                Click(v, "saveButton");
            }));

            // The caption is the quantity followed by the description, "2" plus "cuadernos de 100
            // hojas"; the group name is kept in the "grp" property.
            DataColumn column = lista.Columns["C1"];
            Assert.Equal("2 cuadernos de 100 hojas", column.Caption);
            Assert.Equal("Cuadernos", column.ExtendedProperties["grp"]);
            // Each student's new checklist cell starts false.
            Assert.False((bool)lista.Rows.Find("3A")["C1"]);
            // The note is kept on the table itself, not in a column.
            Assert.Equal("Nota: traer forrados", lista.ExtendedProperties["NotaListaUtiles"]);
            Assert.Contains("cuadernos de 100 hojas", PdfText(book.PrintPdfListaUtiles()));
            // Undo removes the supply column again.
            book.Undo();
            Assert.False(lista.Columns.Contains("C1"));
        }

        [Fact]
        public void TheValuationRangesOfThePeriodAreSavedAndOfferedToTheGrid()
        {
            // A range of the period as a previous edit left it, its indicators still empty.
            RepositoryFactory.GetRangoRepository().Insert(new List<Rango> { new Rango { Curso = kinder.id, Periodo = 1 } });
            // The book is opened after the range is stored, so the dialog starts from it.
            NoteBookInicialPresenter book = OpenInitialBook(out NoteBookInicialControl control);
            var grid = (NotesInicialControl)control.SelectedPage.Controls[0];

            // The lambda fills the first indicator of the range shown first, switches to DP and
            // fills DP's first indicator.
            book.EditRangoValoracion(WhenShown(new RangoView(), v =>
            {
                var list = Find<ListBox>(v, "listBox1");
                var indicadores = (System.ComponentModel.BindingList<ItemLista>)Find<DataGridView>(v, "dataGridView1").DataSource;
                indicadores[0].Item = "RECONOCE COLORES CON AYUDA";
                list.SelectedValue = "DP";
                // The grid's list is fetched again after switching to DP, because it now shows
                // DP's indicators.
                indicadores = (System.ComponentModel.BindingList<ItemLista>)Find<DataGridView>(v, "dataGridView1").DataSource;
                indicadores[0].Item = "RECONOCE Y NOMBRA COLORES";
                Click(v, "buttonOk");
            }));

            // Single makes sure the dialog updated the stored range and did not add a second one.
            Rango rango = RepositoryFactory.GetRangoRepository().GetAll(kinder.id, book.GetSelectedPeriodo()).Single();
            Assert.Equal(new[] { "RECONOCE COLORES CON AYUDA", "RECONOCE Y NOMBRA COLORES" }, new[] { rango.ED, rango.DP });
            // The grid offers the saved ED indicators as its choices.
            Assert.Equal(new[] { "RECONOCE COLORES CON AYUDA" }, grid.Valoraciones["ED"]);
        }

        [Fact]
        public void TheGradeSheetsOfTheCheckedSubjectsExportToPdf()
        {
            // The PDFs go to a folder named after the teacher and the period; deleting it first
            // keeps old output out of the check.
            Notes(matematica, 1).Rows.Find("1A")["Saber1"] = 40;
            string folder = Path.Combine(Paths.DocumentsPath, "ANA ROJAS-Periodo-1");
            if (Directory.Exists(folder)) Directory.Delete(folder, true);

            // As MainView.RibbonCommands's OnExportarCalificacionPdfClick with the first period's page open.
            var view = new ExportCalificacionPdfView();
            var presenter = new ExportCalificacionPdfPresenter(view);
            // Period 1, as when the first period's page is open.
            presenter.SelectedPeriodo(1);
            GridRow row = view.Rows.Cast<GridRow>().First(r => r.Tag is CursoMateria cm && cm.id == matematica.id);
            // The first cell is the check box that marks a subject for export.
            row.Cells[0].Value = true;
            presenter.ExportExcel();

            // Column5 shows "OK" for an exported subject and holds the PDF path in its Tag.
            Assert.Equal("OK", row.Cells["Column5"].Value);
            string text = PdfText((string)row.Cells["Column5"].Tag);
            Assert.Contains("PEREZ LOPEZ", text);
            Assert.Contains("MATEMÁTICA", text);
        }

        [Fact]
        public void TheGradeSheetOfACheckedSubjectExportsToAWorkbookUnderItsCriteria()
        {
            Notes(matematica, 1).Rows.Find("1A")["Saber1"] = 40;

            // As MainView's grade-sheet Excel command: one workbook per checked subject.
            var view = new ExportCalificacionExcelView();
            var presenter = new ExportCalificacionExcelPresenter(view);
            presenter.SelectedPeriodo(1);
            // The grid is a private field of the view, reached through ScreensDTests.Field.
            var grid = (SuperGridControl)ScreensDTests.Field(view, "g_calificaciones");
            grid.PrimaryGrid.Rows.Cast<GridRow>().First(r => r.Tag is CursoMateria cm && cm.id == matematica.id).Cells[0].Value = true;
            ScreensBTests.ClosingMessageBoxes(presenter.ExportFilesExcel);

            // The name is the level abbreviation, the grade and parallel joined, and the subject
            // abbreviation: "S", "PRIMEROA", "MAT".
            string file = Path.Combine(UtilsFileInfo.OutputDir.FullName, "S PRIMEROA MAT.xlsx");
            using (var package = new OfficeOpenXml.ExcelPackage(new FileInfo(file)))
            {
                var sheet = package.Workbook.Worksheets["EVALUACIONES"];
                // Row 11 holds the dimension headers, and ANA's row is searched among rows 12 to
                // 16; her Saber1 value of 40 sits one column left of the SABER header.
                int saber = Enumerable.Range(1, 20).First(c => sheet.Cells[11, c].Text == "SABER");
                int ana = Enumerable.Range(12, 5).First(r => sheet.Cells[r, 2].Text.StartsWith("PEREZ LOPEZ"));
                Assert.Equal("40", sheet.Cells[ana, saber - 1].Text);
            }
            // Removes the output folder, so a later run starts without this workbook.
            Directory.Delete(UtilsFileInfo.OutputDir.FullName, true);
        }

        [Fact]
        public void AnImportedReportCardWorkbookPutsItsGradesIntoTheCentralizer()
        {
            // One subject, FIS, gets a centralizer table per period and an annual table, each
            // holding the three students of the first course.
            var materias = new List<Materia> { new Materia { abreviatura = "FIS", area = "FÍSICA" } };
            for (int periodo = 1; periodo <= 3; periodo++)
            {
                AppCreate.TableCentralizer(primeroA, periodo, materias);
                foreach (string id in new[] { "1A", "1B", "1C" }) AppBook.Get(AppBook.GetNameTableCentralizador(primeroA, periodo)).Rows.Add(id);
            }
            AppCreate.TableAnual(primeroA, AppData.Periodos, materias);
            // A report-card workbook of the subject, in its own folder under the start folder of the dialog's tree.
            string home = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            if (!Directory.Exists(home)) home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            // A GUID in the folder name keeps each run apart, and the tree node is found by this
            // exact path.
            string folder = Directory.CreateDirectory(Path.Combine(home, "boletines-" + Guid.NewGuid().ToString("N"))).FullName;
            using (var package = new OfficeOpenXml.ExcelPackage(new FileInfo(Path.Combine(folder, "FIS.xlsx"))))
            {
                // Cell (10, 9) holds the subject abbreviation, and row 14 holds LUIS's three names
                // followed by his grades for the three periods.
                var sheet = package.Workbook.Worksheets.Add("datos");
                sheet.Cells[10, 9].Value = "FIS";
                sheet.Cells[14, 2, 14, 7].Value = new object[,] { { "ROJAS", "MAMANI", "LUIS", "61", "72", "83" } };
                package.Save();
            }

            using (var form = new Form())
            {
                // As MainPresenter._View_ImportBoletin on the open centralizer page.
                var control = new CentralizerBookControl(services) { Curso = primeroA, Dock = DockStyle.Fill, Page = new Powersoft.Controls.Navigator.PowersoftPage() };
                var centralizer = new CentralizerBookPresenter(control);
                form.Controls.Add(control);
                form.Show();
                new ImportBoletinPresenter(WhenShown(new ImportBoletinView(), v =>
                {
                    // Expands the root node, then selects the one child whose Tag is the new
                    // folder's path.
                    TreeView tree = Find<Control>(v, "ExpTree").Controls.OfType<TreeView>().Single();
                    tree.Nodes[0].Expand();
                    tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => (string)n.Tag == folder);
                    // cbAll marks every workbook in the folder before BtAdd imports them.
                    Click(v, "cbAll");
                    ScreensBTests.ClosingMessageBoxes(() => Click(v, "BtAdd"));
                    v.Close();
                })) { Presenter = centralizer }.Edit();

                int selected = centralizer.GetSelectedPeriodo();
                // The expected grade follows the period: 50 + 11 × 1 = 61, 50 + 11 × 2 = 72, 50 +
                // 11 × 3 = 83, matching the workbook's three grades for 1B, ROJAS MAMANI LUIS.
                Assert.Equal(50 + 11 * selected, AppBook.Get(AppBook.GetNameTableCentralizador(primeroA, selected)).Rows.Find("1B")["FIS"]);
                form.Close();
            }
            // Deletes the workbook folder so it does not stay on the desktop.
            Directory.Delete(folder, true);
        }
    }
}
