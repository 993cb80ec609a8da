using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JALVIVIK.Infrastructure;
using JALVIVIK.Infrastructure.EAggregator;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Implementation;
using JALVIVIK.Packages.Configuration;
using JALVIVIK.Presentation.Views;
using DevComponents.DotNetBar.SuperGrid;
using Powersoft.Controls.Toolkit;

namespace JALVIVIK.Tests
{
    /// <summary>
    /// A user's steps from the program's start: the main window as the start composes it, its
    /// application menu, ribbon buttons and trees, and the dialogs they open, answered as a user
    /// answers them. The grade book lives in a temporary folder and goes with Dispose.
    /// </summary>
    internal sealed class UserSteps : IDisposable
    {
        internal class Messages : IMessageService
        {
            public readonly List<string> Shown = new List<string>();

            public void ShowMessage(string message) => Shown.Add(message);

            public void ShowError(string message) => Shown.Add(message);

            public void ShowMessageOpen(string message) => Shown.Add(message);
        }

        public readonly string Book = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".database");
        public readonly Messages Shown = new Messages();

        public MainView Main { get; private set; }

        private readonly Timer boxes = new Timer { Interval = 500 };
        private readonly HashSet<Form> seen = new HashSet<Form>();

        /// <summary>
        /// The program's start: the main window with its services and the Provision module's tab,
        /// shown; with a book, the start's argument.
        /// </summary>
        public UserSteps()
        {
            // A message box no step answers is closed, its text kept with the shown messages.
            boxes.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name.Contains("MessageBox")).ToList())
                {
                    if (!seen.Add(box))
                    {
                        Shown.Shown.Add(BoxText(box));
                        box.Close();
                    }
                }
            };
            boxes.Start();
            Start(null);
        }

        private void Start(string book)
        {
            var services = new ServiceContainer();
            services.AddService(typeof(ISubjectCommand), new SubjectCommand());
            services.AddService(typeof(IEventAggregator), new EventAggregator());
            services.AddService(typeof(IProfile), new Xml(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml")));
            AppBook.Init();
            Main = new MainView(services, book) { MessageService = Shown };
            var modules = new JALVIVIK.Core.ModuleHandler();
            modules.MenuList.Add("Provision", new JALVIVIK.Modules.ProvisionModule.ProvisionMenu(modules));
            Main.ModuleHandler = modules;
            Main.LoadTabs();
            Main.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            boxes.Dispose();
            if (!Main.IsDisposed)
                Main.Dispose();
            new Paths().RecentFiles.Remove(Book);
            File.Delete(Book);
            // The backups that closing the window made of the book (beside the program, per day).
            foreach (string backup in Directory.GetFiles(Paths.AppDataPath, Path.GetFileNameWithoutExtension(Book) + "-*", SearchOption.AllDirectories))
                File.Delete(backup);
        }

        public static object Field(object target, string name) => ScreensDTests.Field(target, name);

        /// <summary>Clicks a main-window menu entry or ribbon button by its field name.</summary>
        public void Click(string item)
        {
            object control = Field(Main, item);
            control.GetType().GetMethod("PerformClick", System.Type.EmptyTypes).Invoke(control, null);
        }

        /// <summary>Runs a dialog's button handler as a click on it does.</summary>
        public static void Click(object view, string handler) =>
            view.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { null, EventArgs.Empty });

        /// <summary>
        /// Runs the user's part of the next dialog of the given kind the code opens by itself,
        /// once it shows.
        /// </summary>
        public static void WhenOpen<T>(Action<T> user, Func<T, bool> which = null) where T : Form
        {
            EventHandler idle = null;
            idle = (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (which == null || which(f)));
                if (form != null)
                {
                    Application.Idle -= idle;
                    user(form);
                }
            };
            Application.Idle += idle;
        }

        /// <summary>The text of a message box (Mono's MessageBox form).</summary>
        public static string BoxText(Form box) =>
            (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box) ?? box.Text;

        /// <summary>
        /// Answers the next message box the code under test asks, keeping its text in shown when
        /// given.
        /// </summary>
        public static void Answer(DialogResult answer, ICollection<string> shown = null) =>
            WhenOpen<Form>(box =>
            {
                shown?.Add(BoxText(box));
                box.DialogResult = answer;
            }, f => f.GetType().Name.Contains("MessageBox"));

        /// <summary>
        /// Answers the next file dialog with the given file name, as typed into its name box.
        /// </summary>
        public static void AnswerFileDialog(string file) =>
            WhenOpen<Form>(dialog =>
            {
                Controls(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                dialog.AcceptButton.PerformClick();
            }, f => f.GetType().FullName.Contains("DialogForm") && Controls(f).OfType<ComboBox>().Any());

        private static IEnumerable<Control> Controls(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));

        /// <summary>
        /// Application menu, New: the file dialog named with Book, then the courses dialog that
        /// follows, with the given courses ticked (level, grade index in its list, parallel).
        /// </summary>
        public void NewBook(params (string level, int grade, char paralelo)[] courses)
        {
            AnswerFileDialog(Book);
            WhenOpen<CoursesView>(view =>
            {
                foreach (var (level, grade, paralelo) in courses)
                {
                    IList<CursoParalelo> list = level == "I" ? view.CursosInicial : level == "P" ? view.CursosPrimaria : view.CursosSecundaria;
                    list[grade].GetType().GetProperty("Paralelo" + paralelo).SetValue(list[grade], true);
                }
                Click(view, "btnGuardar_Click");
            });
            Click("powersoftContextMenuItem1");
        }

        /// <summary>
        /// Application menu, Settings: a department, district and school picked from the lists,
        /// a teacher and a shift, accepted.
        /// </summary>
        public void School()
        {
            WhenOpen<SettingsView>(view =>
            {
                foreach (var (list, item) in new[] { ("_Departamento", "LA PAZ"), ("_Distrito", "LA PAZ 1"), ("_CBUnidadEducativa", "U.E. AYACUCHO") })
                {
                    var box = (ComboBox)Field(view, list);
                    box.SelectedIndex = box.FindStringExact(item);
                }
                view.Profesor = "ANA ROJAS";
                view.Ci = "445566";
                view.Turno = "MAÑANA";
                Click(view, "_Accept_Click");
            });
            Click("powersoftContextMenuItem5");
        }

        /// <summary>Chooses a section of the navigator by its page's field name.</summary>
        public void Section(string page) => Main.NavigatorMenu.SelectedPage = (Powersoft.Controls.Navigator.PowersoftPage)Field(Main, page);

        public const string Grades = "powersoftPage1", Attendance = "powersoftPage7", Students = "powersoftPage2", Centralizer = "powersoftPage9";

        /// <summary>The first node of a section's tree whose tag fits, selected.</summary>
        public TreeNode Node(string tree, Func<object, bool> tag)
        {
            var view = (TreeView)Field(Main, tree);
            IEnumerable<TreeNode> All(TreeNodeCollection nodes) => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));
            TreeNode node = All(view.Nodes).First(n => tag(n.Tag));
            view.SelectedNode = node;
            return node;
        }

        /// <summary>A double click on a tree node, as the main window handles it.</summary>
        public void DoubleClick(string tree, string handler, Func<object, bool> tag)
        {
            TreeNode node = Node(tree, tag);
            Main.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(object), typeof(TreeNodeMouseClickEventArgs) }, null)
                .Invoke(Main, new object[] { Field(Main, tree), new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0) });
            Application.DoEvents();
        }

        public static Curso Course(string level, string grade = null) =>
            RepositoryFactory.GetCursoRepository().GetAll().First(c => c.nivel.abreviatura == level && (grade == null || c.grado == grade));

        public static CursoMateria Subject(Curso curso, string abbreviation) =>
            RepositoryFactory.GetCursoMateriaRepository().GetAll(curso.id).First(c => c.materia.abreviatura == abbreviation);

        /// <summary>
        /// Students section, the course's node, the ribbon's Subjects button: the subjects dialog
        /// with the named subjects ticked, saved.
        /// </summary>
        public void Subjects(Curso curso, params string[] subjects)
        {
            Section(Students);
            Node("powersoftTreeView1", t => t is Curso c && c.id == curso.id);
            WhenOpen<SubjectsView>(view =>
            {
                var list = (PowersoftCheckedListBox)Field(view, "checkedListBoxComplex1");
                foreach (string subject in subjects)
                    list.SetItemChecked(list.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == subject), true);
                Click(view, "ButtonSave_Click");
            });
            Click("powersoftRibbonGroupButton21");
        }

        /// <summary>The course's student page, opened from the students tree.</summary>
        public StudentControl OpenStudents(Curso curso)
        {
            Section(Students);
            DoubleClick("powersoftTreeView1", "CourseNode_MouseClick", t => t is Curso c && c.id == curso.id);
            return Main.ActivePageEstudiante.Controls.OfType<StudentControl>().Single();
        }

        /// <summary>The course-subject's grade book page, opened from the grades tree.</summary>
        public Control OpenGrades(CursoMateria cursoMateria)
        {
            Section(Grades);
            DoubleClick("materiasTreeViewRegistro", "NoteBookNode_MouseClick", t => t is CursoMateria c && c.id == cursoMateria.id);
            return Main.ActivePageRegistro.Controls[0];
        }

        /// <summary>
        /// The attendance book page of a course (of a secondary course, of its subject), opened
        /// from the attendance tree.
        /// </summary>
        public Control OpenAttendance(Curso curso, string subject = null)
        {
            Section(Attendance);
            DoubleClick("materiasTreeViewAsistencia", "AssistanceNode_MouseClick", t => t is CursoMateria c && c.curso.id == curso.id && (subject == null || c.materia.abreviatura == subject));
            return Main.ActivePageAsistencia.Controls[0];
        }

        /// <summary>The level's honour roll, opened from the honour-roll tree.</summary>
        public CuadroHonorControl OpenHonourRoll(string level)
        {
            Section("powersoftPage11");
            DoubleClick("powersoftTreeView3", "OnTvwCuadroHonorItemSelected", t => t is Nivel n && n.abreviatura == level);
            return Controls(Main).OfType<CuadroHonorControl>().Single(c => c.Nivel.abreviatura == level);
        }

        /// <summary>The course's centralizer page, opened from the centralizer tree.</summary>
        public Control OpenCentralizer(Curso curso)
        {
            Section(Centralizer);
            DoubleClick("powersoftTreeView2", "OnTvwItemSelected", t => t is Curso c && c.id == curso.id);
            return Main.ActivePageCentralizador.Controls[0];
        }

        /// <summary>Clicks the tab of the page's own navigator whose page has the given name.</summary>
        public static void Tab(Control page, string name)
        {
            var navigator = Controls(page).OfType<Powersoft.Controls.Navigator.PowersoftNavigator>().First();
            navigator.SelectedPage = navigator.Pages.Cast<Powersoft.Controls.Navigator.PowersoftPage>().First(p => p.Name == name);
            Application.DoEvents();
        }

        /// <summary>The grid a page shows (of a page with tabs, the selected tab's).</summary>
        public static SuperGridControl Grid(Control page) =>
            Controls(page).OfType<SuperGridControl>().First(g => g.Visible);

        /// <summary>
        /// Types a text into a cell as a user does: the cell's editor opens with the text and
        /// Enter stores it.
        /// </summary>
        public static void Type(SuperGridControl grid, int row, string column, string text)
        {
            GridCell cell = ((GridRow)grid.PrimaryGrid.Rows[row])[column];
            DataGridView view = grid.Controls.OfType<DataGridView>().First();
            if (!(bool)view.GetType().GetMethod("BeginEditing").Invoke(view, new object[] { cell, text }))
                throw new InvalidOperationException("The cell " + column + " of row " + row + " does not open its editor.");
            // A number editor opens with the first key alone; the other keys follow into it.
            if (Field(view, "editorControl") is TextBoxBase editor && editor.TextLength < text.Length)
                editor.AppendText(text.Substring(editor.TextLength));
            view.GetType().GetMethod("CommitEdit", System.Type.EmptyTypes).Invoke(view, null);
        }

        /// <summary>A left click on a row's header: the row selected.</summary>
        public static void SelectRow(SuperGridControl grid, int row)
        {
            DataGridView view = grid.Controls.OfType<DataGridView>().First();
            System.Drawing.Rectangle header = view.GetCellDisplayRectangle(-1, row, false);
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, 1, header.X + 5, header.Y + 5, 0) });
        }

        /// <summary>Types a row of texts, column by column.</summary>
        public static void Type(SuperGridControl grid, int row, params (string column, string text)[] cells)
        {
            foreach (var (column, text) in cells)
                Type(grid, row, column, text);
        }

        /// <summary>The quick-access Save button: the active page of the section.</summary>
        public void Save() => Click("powersoftRibbonQATButton2");

        /// <summary>The application menu's Save all.</summary>
        public void SaveAll() => Click("powersoftContextMenuItem4");

        /// <summary>Closes the main window as its close box does.</summary>
        public void Close()
        {
            Main.Close();
            Application.DoEvents();
        }

        /// <summary>Starts the program again with the book as its argument.</summary>
        public void Reopen(string book = null)
        {
            if (!Main.IsDisposed)
                Main.Dispose();
            Start(book ?? Book);
        }
    }
}
