/*
 * Tests the centralizer (period and year grade summaries), the initial-level centralizer, the
 * honour-roll and the summary-export screens through their presenters and real views. NewBook
 * resets the static state (connection string, dimensions, periods placed so that today falls in
 * the second, settings, subject catalog) and builds two secondary courses with MAT grades through
 * Course; InitialCourse adds a level "I" course on top. Each test puts the control on a shown
 * Form, then types into the grid or calls presenter methods. It checks the DataTables, the stored
 * note tables, or the text of the PDFs produced, read through ControllersTests.PdfText. Logos
 * stores the images each report downloads, and WhileShown drives modal dialogs and message boxes
 * with timers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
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
using JALVIVIK.Presentation.Views.ViewContracts;
using Powersoft.Controls.Navigator;
using Xunit;

namespace JALVIVIK.Tests
{
    /// <summary>
    /// The centralizer, report-card, honour-roll and preview screens,
    /// each through its presenter and real view as the main window joins them, on a grade book of
    /// two courses made through the models' code.
    /// </summary>
    public class ScreensCTests
    {
        /// <summary>
        /// The message service the main window registers, here keeping the messages instead of
        /// showing them.
        /// </summary>
        private class Messages : IMessageService
        {
            /// <summary>
            /// Every message kept in the order shown; errors get an "ERROR " prefix so a test can
            /// assert that none were raised.
            /// </summary>
            public readonly List<string> Shown = new List<string>();
            public void ShowMessage(string message) => Shown.Add(message);
            public void ShowError(string message) => Shown.Add("ERROR " + message);
            public void ShowMessageOpen(string message) => Shown.Add(message);
        }

        /// <summary>
        /// A grade book as the New command and the course, subject and student screens leave it:
        /// settings, three trimesters (today in the second), the logos the reports print, and two
        /// courses of the same grade (parallels A and B) with their students, subjects, grades and
        /// summaries.
        /// </summary>
        private static Curso[] NewBook()
        {
            // A new file for each call, so each test starts from an empty grade book.
            SessionProvider.ConnectionString = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".database");
            AppData.Dimensiones = new List<Dimension> {
                new Dimension { descripcion = "SER", puntaje = 10 },
                new Dimension { descripcion = "SABER", puntaje = 45 },
                new Dimension { descripcion = "HACER/DECIDIR", puntaje = 40 }
            };
            // Periods are placed relative to today, so the second trimester contains today on any
            // run date: the first ends 101 days ago and the third starts in 101 days.
            DateTime today = DateTime.Today;
            AppData.Periodos = new List<Periodo> {
                new Periodo { id = 1, descripcion = "PRIMER TRIMESTRE", fechaInicio = today.AddDays(-200), fechaFinal = today.AddDays(-101) },
                new Periodo { id = 2, descripcion = "SEGUNDO TRIMESTRE", fechaInicio = today.AddDays(-100), fechaFinal = today.AddDays(100) },
                new Periodo { id = 3, descripcion = "TERCER TRIMESTRE", fechaInicio = today.AddDays(101), fechaFinal = today.AddDays(200) }
            };
            AppData.Parametros = new Parametro {
                unidad = new UnidadEducativa { nombre = "UE SIMON BOLIVAR", distrito = "COCHABAMBA 2", sie = "80980001", Lugar = "COCHABAMBA", turno = "MAÑANA" },
                profesor = new Profesor { nombre = "ANA ROJAS", ci = "4455667" },
                NotasMinimas = new Dictionary<int, NotaMinima> {
                    { 1, new NotaMinima { Enabled = true, Score = 51 } },
                    { 2, new NotaMinima { Enabled = false, Score = 51 } },
                    { 3, new NotaMinima { Enabled = false, Score = 51 } }
                }
            };
            // The subjects catalog: secondary's first grade has mathematics.
            AppData.Classes = new List<Classes> {
                new Classes { Nivel = "S", Grade = "PRIMERO", Subject = new Subjects { Area = "MATEMATICA", Campo = "CIENCIA TECNOLOGIA Y PRODUCCION", Abreviatura = "MAT", Nivel = 3 } }
            };
            // Runs after the static settings are in place; the tables Course creates live in the
            // book it sets up.
            AppBook.Init();

            // Both courses share this one Nivel object, the same grade and different parallels,
            // which is what the honour roll ranks across.
            var nivel = new Nivel { id = 2, abreviatura = "S", descripcion = "SECUNDARIA" };
            var cursoA = new Curso { id = 1, nivel = nivel, grado = "PRIMERO", paralelo = "A" };
            var cursoB = new Curso { id = 2, nivel = nivel, grado = "PRIMERO", paralelo = "B" };
            new NivelRepository().Insert(nivel);
            new CursoRepository().Insert(new[] { cursoA, cursoB });
            // Grades per period. A1 scores 84, 76 and 71, a year mean of 77; A2 scores 60, 65 and
            // 70, a mean of 65. In B, B1 averages 92 and B2 averages 58.
            Course(cursoA, new Dictionary<string, int[]> { { "A1", new[] { 84, 76, 71 } }, { "A2", new[] { 60, 65, 70 } } }, "PEREZ", "ROJAS");
            Course(cursoB, new Dictionary<string, int[]> { { "B1", new[] { 90, 92, 94 } }, { "B2", new[] { 55, 58, 61 } } }, "VARGAS", "MAMANI");
            return new[] { cursoA, cursoB };
        }

        /// <summary>
        /// The logos the settings screen keeps in the grade-book file, under the names a report
        /// downloads them by (names that differ only in case are one file for the storage).
        /// </summary>
        private static void Logos(params string[] names)
        {
            // Id and file name are the same string; each name gets its own fresh stream from Png.
            var storage = new StorageRepository();
            foreach (string name in names)
            {
                storage.UploadMemoryImage(name, name, Png());
            }
        }

        private static MemoryStream Png()
        {
            var ms = new MemoryStream();
            // The bitmap is disposed after saving; the stream is rewound and left open for the
            // caller.
            using (var bmp = new Bitmap(8, 8))
            {
                bmp.Save(ms, ImageFormat.Png);
            }
            ms.Position = 0;
            return ms;
        }

        /// <summary>
        /// A course with one subject (MAT) whose period summaries hold the students' grades.
        /// </summary>
        private static void Course(Curso curso, Dictionary<string, int[]> grades, params string[] paternos)
        {
            // Students are added in the order the dictionary yields them. The counter picks the
            // surname before it is incremented, so the first entry takes paternos[0] with Orden 1
            // and the second takes paternos[1] with Orden 2.
            AppCreate.TableStudent(curso);
            DataTable students = AppBook.Get(AppBook.GetNameTableEstudiante(curso));
            int orden = 0;
            foreach (var student in grades)
            {
                DataRow row = students.NewRow();
                row["IdEstudiante"] = student.Key;
                row["Codigo"] = "R" + student.Key;
                row["Paterno"] = paternos[orden];
                row["Materno"] = "LOPEZ";
                row["Nombres"] = "ALUMNO " + student.Key;
                row["Orden"] = ++orden;
                students.Rows.Add(row);
            }
            // The course's only subject; its abbreviation "MAT" is also the name of the grade
            // column filled below.
            var materias = new List<Materia> { new Materia { abreviatura = "MAT", area = "MATEMATICA", campo = "CIENCIA TECNOLOGIA Y PRODUCCION" } };
            for (int periodo = 1; periodo <= 3; periodo++)
            {
                AppCreate.TableCentralizer(curso, periodo, materias);
            }
            // The annual table is created after all three period tables, and the relations after
            // it, so both ends of each relation exist.
            AppCreate.TableAnual(curso, AppData.Periodos, materias);
            for (int periodo = 1; periodo <= 3; periodo++)
            {
                AppCreate.AddRelationCentralizadorAnual(curso, periodo, materias);
            }
            // Period p takes the grade at index p - 1, so A1 holds 84, 76 and 71 in periods 1, 2
            // and 3.
            for (int periodo = 1; periodo <= 3; periodo++)
            {
                DataTable centralizador = AppBook.Get(AppBook.GetNameTableCentralizador(curso, periodo));
                foreach (var student in grades)
                {
                    DataRow row = centralizador.NewRow();
                    row["IdEstudiante"] = student.Key;
                    row["MAT"] = student.Value[periodo - 1];
                    centralizador.Rows.Add(row);
                }
            }
            DataTable anual = AppBook.Get(AppBook.GetNameTableAnual(curso));
            foreach (var student in grades)
            {
                // Annual rows hold only the student id; the year report is still expected to show
                // A1's mean of 77.
                anual.Rows.Add(new object[] { student.Key });
            }
            // Marks everything built as unchanged, so the screens start with no pending edits; the
            // first test expects undo to be disabled at the start.
            AppBook.DbBook.AcceptChanges();
        }

        /// <summary>
        /// The services the main window hands its pages: the event aggregator, the command subject
        /// with the undo and redo buttons registered, and the message service.
        /// </summary>
        private static ServiceContainer Services(Messages messages, ToolStripButton undo, ToolStripButton redo)
        {
            var services = new ServiceContainer();
            var subject = new SubjectCommand();
            // The undo and redo buttons observe the command subject; the tests read their Enabled
            // state.
            subject.RegisterClient(new ObserverCommand(undo, "Undo"));
            subject.RegisterClient(new ObserverCommand(redo, "Redo"));
            services.AddService(typeof(IEventAggregator), new EventAggregator());
            services.AddService(typeof(ISubjectCommand), subject);
            services.AddService(typeof(IMessageService), messages);
            return services;
        }

        /// <summary>
        /// A view of the program that is internal to it, built as the main window builds it.
        /// </summary>
        private static T View<T>(string name)
        {
            // Looks up the type by full name in the Presentation assembly; passing true to
            // CreateInstance allows a non-public constructor.
            return (T)Activator.CreateInstance(typeof(PreviewView).Assembly.GetType("JALVIVIK.Presentation.Views." + name), true);
        }

        /// <summary>
        /// Walks the control tree depth first, yielding each control before its children, and
        /// returns every match of type T.
        /// </summary>
        private static IEnumerable<T> Find<T>(Control root)
        {
            foreach (Control child in root.Controls)
            {
                if (child is T found)
                {
                    yield return found;
                }
                foreach (T inner in Find<T>(child))
                {
                    yield return inner;
                }
            }
        }

        /// <summary>
        /// Types a value into a grid cell and presses Enter, as the user edits a summary.
        /// </summary>
        private static void TypeIn(SuperGridControl grid, GridCell cell, string text)
        {
            // Works on the grid's editing surface through reflection, since it is held as object.
            // BeginEditing opens the cell with the first character, as a keypress would ("9" for
            // "90"). The visible TextBox editor then receives the whole text, and CommitEdit
            // writes it through.
            object view = grid.Controls.OfType<DataGridView>().Single();
            Assert.True((bool)view.GetType().GetMethod("BeginEditing").Invoke(view, new object[] { cell, text.Substring(0, 1) }));
            grid.Controls.OfType<TextBox>().Single(editor => editor.Visible).Text = text;
            view.GetType().GetMethod("CommitEdit", System.Type.EmptyTypes).Invoke(view, null);
        }

        [Fact]
        public void CentralizerBookEditsUndoesSavesAndDiscardsThePeriodSummary()
        {
            Curso curso = NewBook()[0];
            var messages = new Messages();
            var undo = new ToolStripButton();
            var redo = new ToolStripButton();
            using (var form = new Form())
            {
                // MainView.OnTvwItemSelected: the book control and its presenter on a new page.
                var control = new CentralizerBookControl(Services(messages, undo, redo)) { Curso = curso, Dock = DockStyle.Fill };
                var presenter = new CentralizerBookPresenter(control);
                var page = new PowersoftPage { Text = "SEC_1RO_A" };
                control.Page = page;
                form.Controls.Add(control);
                form.Show();
                // Brings the undo and redo buttons up to date with the command subject before the
                // first check.
                presenter.UpdateButtons();

                // The page of the current period (the second) is open, with its students.
                Assert.Equal(2, presenter.GetSelectedPeriodo());
                Assert.Equal(new[] { "1", "2", "3", "Anual" }, control.Pages.Cast<PowersoftPage>().Select(p => p.Name));
                var grid = Find<SuperGridControl>(control.SelectedPage).Single();
                GridRow row = grid.PrimaryGrid.Rows.Cast<GridRow>().Single(r => "A1".Equals(r["IdEstudiante"].Value));
                // A1's second-period grade as Course stored it.
                Assert.Equal(76, row["MAT"].Value);
                Assert.False(undo.Enabled);

                // Typing 90 must reach the DataTable, enable undo and mark the page's title with
                // "*".
                TypeIn(grid, row["MAT"], "90");
                DataTable table = AppBook.Get(AppBook.GetNameTableCentralizador(curso, 2));
                Assert.Equal(90, table.Rows.Find("A1")["MAT"]);
                Assert.True(undo.Enabled);
                Assert.EndsWith("*", page.Text);

                // Undo restores 76 and enables redo; Redo puts back 90.
                presenter.Undo();
                Assert.Equal(76, table.Rows.Find("A1")["MAT"]);
                Assert.True(redo.Enabled);
                presenter.Redo();
                Assert.Equal(90, table.Rows.Find("A1")["MAT"]);

                // Save all stores the summary in the grade-book file; discard goes back to it.
                presenter.SaveAllData();
                NoteTable stored = new NoteTableRepository().Get(table.TableName);
                // The stored Data is XML text, so the saved grade appears as a MAT element.
                Assert.Contains("<MAT>90</MAT>", stored.Data);
                TypeIn(grid, row["MAT"], "40");
                // Discarding the edit to 40 must restore 90, the saved value, not the 76 the book
                // started with.
                presenter.DiscardChanges();
                Assert.Equal(90, table.Rows.Find("A1")["MAT"]);
                form.Close();
            }
        }
    
        /// <summary>
        /// The regular centralizer book as MainView opens it on a course node.
        /// </summary>
        private static CentralizerBookPresenter OpenBook(Form form, Curso curso, Messages messages)
        {
            // Undo and redo buttons are made only to satisfy Services; no test reads them here.
            var control = new CentralizerBookControl(Services(messages, new ToolStripButton(), new ToolStripButton())) { Curso = curso, Dock = DockStyle.Fill };
            var presenter = new CentralizerBookPresenter(control);
            control.Page = new PowersoftPage();
            form.Controls.Add(control);
            form.Show();
            return presenter;
        }

        [Fact]
        public void CentralizerPrintsThePeriodAndYearSummariesAndThePreReportCards()
        {
            Curso curso = NewBook()[0];
            // The images this course's reports download, stored under the names they request.
            Logos("escudo_minedu.png", "tintalafinal.jpg", "logo1", "institucion");
            var messages = new Messages();
            using (var form = new Form())
            {
                CentralizerBookPresenter presenter = OpenBook(form, curso, messages);

                // Print (MainPresenter._View_PreviewCentralizer): the period summary of the course,
                // shown in the preview window.
                string summary = presenter.PreviewPdf();
                var preview = new PreviewView();
                new PreviewPresenter(preview).OpenPdf(summary);
                Assert.True(preview.Visible);
                Assert.StartsWith("1 página(s)", Find<Label>(preview).Single(l => l.Name == "pagesLabel").Text);
                preview.CloseView();
                string text = ControllersTests.PdfText(summary);
                Assert.Contains("CENTRALIZADOR", text);
                // A2's row prints the paternal surname, maternal surname and names, with its
                // second-period grade of 65.
                Assert.Contains("ROJAS LOPEZ ALUMNO A2", text);
                Assert.Contains("65", text);

                // Pre-report cards (MainPresenter._View_PrebookCentralizer): one page a student.
                string prebook = presenter.PreviewPreBookPdf();
                text = ControllersTests.PdfText(prebook);
                Assert.Contains("PEREZ", text);
                Assert.Contains("ROJAS", text);

                // The year tab (the user clicks it) summarises the three periods.
                Find<PowersoftNavigator>(form).Single().SelectedIndex = 3;
                string anual = presenter.PreviewPdf();
                text = ControllersTests.PdfText(anual);
                Assert.Contains("PEREZ LOPEZ ALUMNO A1", text);
                // A1's year mean: (84 + 76 + 71) / 3 = 231 / 3 = 77.
                Assert.Contains("77", text);
                // The year tab has no pre-report cards; the presenter returns an empty path.
                Assert.Equal(string.Empty, presenter.PreviewPreBookPdf());
                Assert.Empty(messages.Shown.Where(m => m.StartsWith("ERROR")));
                form.Close();
            }
        }

        /// <summary>
        /// An initial-level course (level "I") with two students, their qualitative grade of each
        /// period, and the period and year summaries that show it.
        /// </summary>
        private static Curso InitialCourse()
        {
            NewBook();
            // A level "I" course with id 3, added to the book NewBook built.
            var curso = new Curso { id = 3, nivel = new Nivel { id = 1, abreviatura = "I", descripcion = "INICIAL" }, grado = "SEGUNDO", paralelo = "A" };
            AppCreate.TableStudent(curso);
            DataTable students = AppBook.Get(AppBook.GetNameTableEstudiante(curso));
            // Rows start with only the id; the loop then fills the rest, with Orden as the row's
            // index plus one.
            students.Rows.Add(new object[] { "I1" });
            students.Rows.Add(new object[] { "I2" });
            foreach (DataRow row in students.Rows)
            {
                row["Codigo"] = "R" + row["IdEstudiante"];
                row["Paterno"] = "QUISPE";
                row["Materno"] = "CHOQUE";
                row["Nombres"] = "NIÑO " + row["IdEstudiante"];
                row["Orden"] = students.Rows.IndexOf(row) + 1;
            }
            for (int periodo = 1; periodo <= 3; periodo++)
            {
                // For each period, a note table, a centralizer table and a relation between them.
                AppCreate.TableNoteInicial(curso, periodo);
                AppCreate.TableCentralizadorInicial(curso, periodo);
                AppCreate.AddRelationCalificacionCentralizadorInicial(curso, periodo);
            }
            // The year table is made after the period tables; each period is then related to it.
            AppCreate.TableAnualInicial(curso);
            for (int periodo = 1; periodo <= 3; periodo++)
            {
                AppCreate.AddRelationCentralizadorAnualInicial(curso, periodo);
                DataTable notas = AppBook.Get(AppBook.GetNameTableCalificacion(curso, periodo));
                DataTable centralizador = AppBook.Get(AppBook.GetNameTableCentralizador(curso, periodo));
                foreach (DataRow student in students.Rows)
                {
                    DataRow nota = notas.NewRow();
                    nota["IdEstudiante"] = student["IdEstudiante"];
                    // The text carries the period's number, so the expected report text shows
                    // which period's grades the report printed.
                    nota["Promedio"] = "DESARROLLO ESPERADO EN EL PERIODO " + periodo;
                    notas.Rows.Add(nota);
                    centralizador.Rows.Add(new object[] { student["IdEstudiante"] });
                }
            }
            DataTable anual = AppBook.Get(AppBook.GetNameTableAnual(curso));
            foreach (DataRow student in students.Rows)
            {
                anual.Rows.Add(new object[] { student["IdEstudiante"] });
            }
            // Marks the built data as unchanged, as Course does.
            AppBook.DbBook.AcceptChanges();
            return curso;
        }

        [Fact]
        public void InitialLevelCentralizerBookPrintsItsSummariesAndReportCards()
        {
            Curso curso = InitialCourse();
            Logos("ImageHeader1.png", "ImageHeader2.png", "logo.png", "BACHV1.png");
            var messages = new Messages();
            using (var form = new Form())
            {
                // MainView.OnTvwItemSelected for a level "I" course.
                var control = new CentralizerBookInicialControl(Services(messages, new ToolStripButton(), new ToolStripButton())) { Curso = curso, Dock = DockStyle.Fill };
                var presenter = new CentralizerBookInicialPresenter(control);
                control.Page = new PowersoftPage();
                form.Controls.Add(control);
                form.Show();
                presenter.UpdateButtons();
                // This book names its year page "ANUAL", where the regular book uses "Anual".
                Assert.Equal(new[] { "1", "2", "3", "ANUAL" }, control.Pages.Cast<PowersoftPage>().Select(p => p.Name));

                string text = ControllersTests.PdfText(presenter.PreviewPdf());
                Assert.Contains("QUISPE CHOQUE NIÑO I1", text);
                text = ControllersTests.PdfText(presenter.PreviewPreBookPdf());
                Assert.Contains("DESARROLLO ESPERADO EN EL PERIODO 3", text);

                presenter.SaveAllData();
                // The centralizer table of the selected period, by the name the presenter saved it
                // under.
                string name = AppBook.GetNameTableCentralizador(curso, presenter.GetSelectedPeriodo());
                Assert.Contains("DESARROLLO ESPERADO", new NoteTableRepository().Get(name).Data);

                // The year tab: its report must list the second child too.
                Find<PowersoftNavigator>(form).Single().SelectedIndex = 3;
                text = ControllersTests.PdfText(presenter.PreviewPdf());
                Assert.Contains("QUISPE CHOQUE NIÑO I2", text);
                Assert.Empty(messages.Shown.Where(m => m.StartsWith("ERROR")));
                form.Close();
            }
        }

        [Fact]
        public void HonourRollRanksTheLevelsStudentsByParallelGradeAndSchool()
        {
            Curso[] cursos = NewBook();
            Logos("logo.png", "flor.png");
            using (var form = new Form())
            {
                // MainView.OnTvwCuadroHonorItemSelected on a level node.
                var control = View<ICuadroHonorControl>("CuadroHonorControl");
                control.Nivel = cursos[0].nivel;
                var presenter = new CuadroHonorPresenter(control);
                form.Controls.Add((Control)control);
                form.Show();

                // Year averages: B1 92, A1 77, A2 65, B2 58.
                string text = ControllersTests.PdfText(presenter.PreviewPdfParalelo());
                Assert.True(text.IndexOf("ALUMNO A1") < text.IndexOf("ALUMNO A2"));
                Assert.True(text.IndexOf("ALUMNO A2") < text.IndexOf("ALUMNO B1"));
                text = ControllersTests.PdfText(presenter.PreviewPdfGrado());
                // For the whole grade the ranking is B1 92, A1 77, A2 65, B2 58.
                Assert.True(text.IndexOf("ALUMNO B1") < text.IndexOf("ALUMNO A1"));
                Assert.True(text.IndexOf("ALUMNO A2") < text.IndexOf("ALUMNO B2"));

                // The ribbon's number box (MainPresenter.CuadroHonorChangeCantidadReporte).
                presenter.Change_Cantidad(1);
                text = ControllersTests.PdfText(presenter.PreviewPdfGeneral());
                Assert.Contains("ALUMNO B1", text);
                Assert.DoesNotContain("ALUMNO A1", text);
                form.Close();
            }
        }
    
        /// <summary>
        /// Runs the dialog the presenter opens modally: once it shows, act on it, then close it.
        /// Message boxes it shows meanwhile are answered with their default button; their texts
        /// are returned.
        /// </summary>
        private static List<string> WhileShown<T>(Action<Form> act, Action open)
        {
            var boxes = new List<string>();
            // Every 100 ms this timer closes any visible MessageBoxForm. Before closing, it
            // records the text of all the box's controls joined by spaces.
            var boxTimer = new Timer { Interval = 100 };
            boxTimer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                if (box != null)
                {
                    boxes.Add(string.Join(" ", Find<Control>(box).Select(c => c.Text)));
                    box.Close();
                }
            };
            var timer = new Timer { Interval = 100 };
            // Waits for a visible form that implements T, stops itself so the act runs once, then
            // acts on it and closes it.
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is T && f.Visible);
                if (dialog != null)
                {
                    timer.Stop();
                    act(dialog);
                    dialog.Close();
                }
            };
            boxTimer.Start();
            timer.Start();
            // open blocks in the dialog's modal loop, which is where both timers tick; once it
            // returns they are disposed.
            open();
            timer.Dispose();
            boxTimer.Dispose();
            return boxes;
        }

        /// <summary>
        /// The export commands open the output folder with the file manager ("explorer"); here a
        /// script stands in for it, and the user's documents folder is a temporary one.
        /// </summary>
        private static void Documents()
        {
            string bin = Path.Combine(Path.GetTempPath(), "screensc-bin");
            Directory.CreateDirectory(bin);
            // A shell script named "explorer" that exits with 0, made executable with chmod.
            File.WriteAllText(Path.Combine(bin, "explorer"), "#!/bin/sh\nexit 0\n");
            Process.Start("chmod", "+x \"" + Path.Combine(bin, "explorer") + "\"").WaitForExit();
            // Prepends the folder to PATH only once, however many tests call this; ":" is the Unix
            // separator.
            if (!Environment.GetEnvironmentVariable("PATH").StartsWith(bin))
            {
                Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
            }
            string home = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(home);
            // A new home folder, so that the user's documents folder the exports write to is a
            // temporary one.
            Environment.SetEnvironmentVariable("HOME", home);
        }

        [Fact]
        public void ExportsTheSelectedCoursesSummariesToPdf()
        {
            NewBook();
            Logos("Logo1", "Logo2");
            Documents();

            // MainView.OnExportarCentralizadorPdf with no centralizer page open: today's period.
            var view = View<IExportCentralizadorPdfView>("ExportCentralizadorPdfView");
            var presenter = new ExportCentralizadorPdfPresenter(view);
            // Selects the period that contains today, the second.
            presenter.SelectedPeriodoActual();
            string pdf = null;
            // presenter.Edit opens the dialog modally, and the act runs inside it. The act checks
            // course B, clicks export and reads the status cell: its value must be "Exportado" and
            // its Tag holds the PDF's path.
            List<string> boxes = WhileShown<IExportCentralizadorPdfView>(dialog =>
            {
                Assert.Equal(2, view.SelectPeriodo.id);
                GridRow row = view.Rows.Cast<GridRow>().Single(r => ((Curso)r.Tag).paralelo == "B");
                row.Cells[0].Value = true;
                Find<Button>(dialog).Single(b => b.Name == "btnExport").PerformClick();
                pdf = row.Cells["estado"].Tag as string;
                Assert.Equal("Exportado", row.Cells["estado"].Value);
            }, presenter.Edit);
            // The export must end without any message box.
            Assert.Empty(boxes);
            string text = ControllersTests.PdfText(pdf);
            Assert.Contains("VARGAS LOPEZ ALUMNO B1", text);
            // B1's second-period grade.
            Assert.Contains("92", text);
        }
}
}
