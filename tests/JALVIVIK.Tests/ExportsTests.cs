/*
 * These tests check the program's exports against one shared book. The Book fixture, built once
 * for the class through IClassFixture, sets up an initial, a primary and a secondary course with
 * three students each, plus grades and attendance. Each test drives an export dialog through
 * Export or a menu click and reads the written workbook or PDF back with Cells or PdfText. After
 * each test, Dispose removes the export folder when it lies under the user's documents. Tests that
 * need other data build a second book in AnotherBook or inline, then call Reopen on the shared
 * user in a finally block, so the class's book is open again for the tests that follow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using JALVIVIK.Infrastructure;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Views;
using OfficeOpenXml;
using Powersoft.Controls.Navigator;
using Xunit;

namespace JALVIVIK.Tests
{
    /// <summary>
    /// The exports of one book made from the program's start, each driven through its dialog and
    /// its file read back.
    /// </summary>
    public class ExportsTests : IClassFixture<ExportsTests.Book>, IDisposable
    {
        /// <summary>
        /// The book the exports read (they leave it as it is): an initial, a primary and a
        /// secondary course, three students typed into each, subjects, first-period grades and
        /// attendance typed, each saved.
        /// </summary>
        public sealed class Book : IDisposable
        {
            /// <summary>
            /// This is the single UserSteps every test of the class reaches through the
            /// constructor.
            /// </summary>
            internal readonly UserSteps User = new UserSteps();
            /// <summary>
            /// Subjects is given this full name, while the rest of the code refers to the subject
            /// as LCO.
            /// </summary>
            internal const string Lco = "COMUNICACIÓN Y LENGUAJES: LENGUA CASTELLANA Y ORIGINARIA";

            public Book()
            {
                // The primary course at 4 and the secondary at 3 appear in the export names below
                // as QUINTO and CUARTO.
                User.NewBook(("I", 0, 'A'), ("P", 4, 'A'), ("S", 3, 'A'));
                User.School();
                foreach (string level in new[] { "I", "P", "S" })
                {
                    // Rows 0 to 2 get the same three students in every course, and each course is
                    // saved before the next.
                    SuperGridControl students = UserSteps.Grid(User.OpenStudents(UserSteps.Course(level)));
                    UserSteps.Type(students, 0, ("Paterno", "PEREZ"), ("Materno", "ROJAS"), ("Nombres", "ANA"));
                    UserSteps.Type(students, 1, ("Paterno", "QUISPE"), ("Materno", "RIOS"), ("Nombres", "LUIS"));
                    UserSteps.Type(students, 2, ("Paterno", "MAMANI"), ("Materno", "CRUZ"), ("Nombres", "ROSA"));
                    User.Save();
                }
                // Primary gets only LCO, and secondary gets MAT and LCO; no grades are typed for
                // secondary LCO.
                User.Subjects(UserSteps.Course("P"), Lco);
                User.Subjects(UserSteps.Course("S"), "MATEMÁTICA", Lco);
                Grades(UserSteps.Subject(UserSteps.Course("P"), "LCO"), "36");
                Grades(UserSteps.Subject(UserSteps.Course("S"), "MAT"), "41");
                Attendance();
            }

            public void Dispose() => User.Dispose();

            /// <summary>Clicks a tab of a book page (its periods or months).</summary>
            internal static Control Tab(Control book, string text)
            {
                // Single throws unless there is exactly one navigator and exactly one page with
                // that text.
                var navigator = book.Controls.OfType<PowersoftNavigator>().Single();
                navigator.SelectedPage = navigator.Pages.Cast<PowersoftPage>().Single(p => p.Text == text);
                return navigator.SelectedPage;
            }

            /// <summary>The Saber grade of every student of the subject's first period, saved.</summary>
            private void Grades(CursoMateria subject, string saber)
            {
                // Rows 0 to 2 match the three students typed in the constructor.
                SuperGridControl grid = UserSteps.Grid(Tab(User.OpenGrades(subject), "PRIMER TRIMESTRE"));
                for (int row = 0; row < 3; row++)
                    UserSteps.Type(grid, row, "Saber1", saber);
                User.Save();
            }

            /// <summary>
            /// Only the day columns carry a "Fecha" extended property, and they keep table order,
            /// so days[0] is the first day.
            /// </summary>
            private static string[] Days(string table) =>
                AppBook.Get(table).Columns.Cast<DataColumn>().Where(c => c.ExtendedProperties.ContainsKey("Fecha")).Select(c => c.ColumnName).ToArray();

            /// <summary>The grid row of the student whose names start so.</summary>
            private static int Row(SuperGridControl grid, string names) =>
                grid.PrimaryGrid.Rows.Cast<GridRow>().ToList().FindIndex(r => Convert.ToString(r["Apellidos"].Value).StartsWith(names));

            /// <summary>
            /// March attendance of two primary students (present, absent twice; a code 2) and, on the
            /// secondary LCO's first period with its Mondays added, present and late; saved.
            /// </summary>
            private void Attendance()
            {
                SuperGridControl march = UserSteps.Grid(Tab(User.OpenAttendance(UserSteps.Course("P")), "Marzo"));
                string[] days = Days(AppBook.GetNameTableAsistencia(UserSteps.Course("P"), 3));
                // PEREZ gets codes 1, 3 and 3 on the first three days, and QUISPE gets code 2 on
                // the first.
                UserSteps.Type(march, Row(march, "PEREZ"), (days[0], "1"), (days[1], "3"), (days[2], "3"));
                UserSteps.Type(march, Row(march, "QUISPE"), days[0], "2");
                User.Save();

                Control book = User.OpenAttendance(UserSteps.Course("S"), "LCO");
                Tab(book, "PRIMER TRIMESTRE");
                // The first weekday in cltDias is ticked, its dates are added and the dialog is
                // saved.
                UserSteps.WhenOpen<AssistanceEditView>(view =>
                {
                    ((CheckedListBox)view.Controls.Find("cltDias", true)[0]).SetItemChecked(0, true);
                    ((Button)view.Controls.Find("btnAddDates", true)[0]).PerformClick();
                    ((Button)view.Controls.Find("btnGuardar", true)[0]).PerformClick();
                });
                User.Click("powersoftRibbonGroupButton22");
                // The days are read again after the dates are added, this time from the secondary
                // LCO subject's first-period table.
                days = Days(AppBook.GetNameTableAsistencia(UserSteps.Subject(UserSteps.Course("S"), "LCO"), 1));
                SuperGridControl period = UserSteps.Grid(book);
                // PEREZ gets 1 and 4, which the subject exports below read back as "1|4".
                UserSteps.Type(period, Row(period, "PEREZ"), (days[0], "1"), (days[1], "4"));
                User.Save();
            }
        }

        private readonly UserSteps user;
        private readonly Curso primaria = UserSteps.Course("P"), secundaria = UserSteps.Course("S");

        /// <summary>
        /// xUnit passes in the class fixture, so every test shares the same user and book.
        /// </summary>
        public ExportsTests(Book book)
        {
            user = book.User;
        }

        /// <summary>
        /// xUnit creates a new instance for each test and disposes it afterwards, so this cleanup
        /// runs after every test.
        /// </summary>
        public void Dispose()
        {
            // The folder an export wrote, under the user's documents.
            string written = UtilsFileInfo.OutputDir.FullName;
            // The folder is deleted only when it lies under the personal folder, and recursively,
            // so each test reads only the files it wrote itself.
            if (written.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.Personal)) && Directory.Exists(written))
                Directory.Delete(written, true);
        }

        /// <summary>
        /// Opens an export dialog from its menu entry or ribbon button, ticks the rows whose
        /// course-subject or course fits, clicks the dialog's button and closes it.
        /// </summary>
        private void Export<T>(string item, Func<object, bool> tick, string button, UserSteps who = null, string box = null) where T : Form
        {
            // The tick cell of each row is set from tick applied to the row's Tag, the optional
            // box is checked, and the dialog is closed after its button.
            UserSteps.WhenOpen<T>(view =>
            {
                foreach (GridRow row in UserSteps.Grid(view).PrimaryGrid.Rows)
                    row.Cells[0].Value = tick(row.Tag);
                if (box != null)
                    ((CheckBox)view.Controls.Find(box, true)[0]).Checked = true;
                ((Button)view.Controls.Find(button, true)[0]).PerformClick();
                view.Close();
            });
            (who ?? user).Click(item);
        }

        /// <summary>
        /// A Tag that is not a CursoMateria gives null, which never equals a level, so that row
        /// stays unticked.
        /// </summary>
        private static bool Level(object tag, string level) => (tag as CursoMateria)?.curso.nivel.abreviatura == level;

        /// <summary>Each sheet's name and cell texts of a written workbook, sheet by sheet.</summary>
        private static string Cells(string file)
        {
            // The path is the assertion's message, so a missing file is named in the failure.
            Assert.True(File.Exists(file), file);
            // Each sheet's name comes before its cell texts, all joined with "|", so neighbouring
            // cells read as in "QUISPE|RIOS|LUIS|41".
            using (var package = new ExcelPackage(new FileInfo(file)))
                return string.Join("|", package.Workbook.Worksheets.SelectMany(w => w.Cells.Select(c => c.Text).Prepend(w.Name)));
        }

        private static string Written(string name) => Path.Combine(UtilsFileInfo.OutputDir.FullName, name);

        [Fact]
        public void TheReportCardWorkbookHoldsTheSubjectsStudentsAndGrades()
        {
            // The Grades section is shown first so that the ribbon's report-card button is the one
            // clicked.
            user.Section(UserSteps.Grades);
            // Every row ticked, as the select-all box ticks them: the initial course's subjects, which
            // have no report-card table, come first and get no workbook.
            Export<ExportBoletinExcelView>("powersoftRibbonGroupButton13", t => true, "btnAceptar");

            // MAT exists only in the secondary course, graded 41, and LCO is checked in the
            // primary course, graded 36.
            string cells = Cells(Written("Boletin de Notas CUARTO_A_MAT.xlsx"));
            Assert.Contains("QUISPE|RIOS|LUIS|41", cells);
            Assert.Contains("MAMANI|CRUZ|ROSA|41", cells);
            Assert.Contains("PEREZ|ROJAS|ANA|36", Cells(Written("Boletin de Notas QUINTO_A_LCO.xlsx")));
        }

        [Fact]
        public void TheCentralizerWorkbooksOfTheThreeLevelsHoldTheStudentsAndGrades()
        {
            user.Section(UserSteps.Centralizer);
            Export<ExportCentralizadorExcelView>("powersoftRibbonGroupButton20", t => true, "btSave");

            Assert.Contains("MAMANI CRUZ ROSA", Cells(Written("centralizador_nivel_INICIAL_1RO_A.xlsx")));
            Assert.Contains("QUISPE RIOS LUIS|36", Cells(Written("centralizador_nivel_PRIMARIA_5TO_A.xlsx")));
            // "\|+" allows empty cells between the name and 41.
            Assert.Matches("PEREZ ROJAS ANA\\|+41", Cells(Written("centralizador_nivel_SECUNDARIA_4TO_A.xlsx")));
        }

        /// <summary>The day's workbook of a draft list of the application menu, read back.</summary>
        private string Draft(string item, string list, UserSteps who = null)
        {
            // The file name carries today's date as yyyy_MM_dd, and any file left by an earlier
            // run is deleted first.
            string file = Path.Combine(Path.GetTempPath(), "Lista-de-estudiantes-y-de-" + list + "-" + DateTime.Now.ToString("yyyy_MM_dd") + ".xlsx");
            File.Delete(file);
            (who ?? user).Click(item);
            // Cells asserts that the file exists before opening it.
            string cells = Cells(file);
            File.Delete(file);
            return cells;
        }

        [Fact]
        public void TheDraftAttendanceListOfAPeriodListsTheStudents()
        {
            Assert.Contains("MAMANI CRUZ, ROSA", Draft("powersoftContextMenuItem21", "asistencias"));
        }

        [Fact]
        public void TheDraftAttendanceListOfAPeriodEndingOnAnEarlierDayOfItsLastMonthHasThatMonthsSheet()
        {
            // The second book has a single student, PEREZ ROJAS ANA.
            AnotherBook(new[] { new[] { "PEREZ", "ROJAS", "ANA" } }, other =>
            {
                other.Subjects(UserSteps.Course("P"), Book.Lco);
                // Settings, Periodos page: the first period from 10 February to 5 June, accepted.
                UserSteps.WhenOpen<SettingsView>(view =>
                {
                    ((DateTimePicker)UserSteps.Field(view, "_dateOneStart")).Value = new DateTime(2026, 2, 10);
                    ((DateTimePicker)UserSteps.Field(view, "_dateOneEnd")).Value = new DateTime(2026, 6, 5);
                    UserSteps.Click(view, "_Accept_Click");
                });
                // The settings dialog opens from context menu item 5, after its handler is
                // registered.
                other.Click("powersoftContextMenuItem5");

                string sheets = Draft("powersoftContextMenuItem21", "asistencias", other);
                // Each sheet is named after the course's sheet name plus the month, and June gets
                // a sheet although the period ends on the 5th.
                Assert.Contains(UserSteps.Course("P").GetNameSheet() + " FEBRERO", sheets);
                Assert.Contains(UserSteps.Course("P").GetNameSheet() + " JUNIO", sheets);
            });
        }

        [Fact]
        public void TheDraftGradeListOfAPeriodListsTheStudents()
        {
            Assert.Contains("QUISPE RIOS, LUIS", Draft("powersoftContextMenuItem24", "calificaciones"));
        }

        [Fact]
        public void TheMonthAttendanceWorkbookOfThePrimaryCourseHoldsTheMarchCodesUnderThePdfsHeadings()
        {
            // The March tab is selected first, and only the primary course is ticked, matched by
            // id.
            Book.Tab(user.OpenAttendance(primaria), "Marzo");
            Export<ExportAsistenciaExcelPIView>("powersoftContextMenuItem18", t => ((Curso)t).id == primaria.id, "btnGenerar");

            // PEREZ's first two codes, 1 and 3, sit next to the name.
            Assert.Contains("PEREZ ROJAS ANA|1|3", Cells(Written("P_QUINTOA.xlsx")));
            // The month attendance PDF heads the count of code 2 "Falta", and its totals box heads
            // the sum of code 3 (the two of them) "Falta".
            using (var package = new ExcelPackage(new FileInfo(Written("P_QUINTOA.xlsx"))))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets["RAE"];
                // Single throws unless exactly one match is found: here QUISPE's row, and in it
                // the one cell reading 1, its count of code 2.
                int row = sheet.Cells["B:B"].Single(c => c.Text == "QUISPE RIOS LUIS").Start.Row;
                int column = sheet.Cells[row, 3, row, sheet.Dimension.End.Column].Single(c => c.Text == "1").Start.Column;
                Assert.Equal("Falta", sheet.Cells[12, column].Text);
                // In the totals row, the "2" is PEREZ's two code-3 days, and its heading is the
                // row above.
                row = sheet.Cells["B:B"].Single(c => c.Text == "TOTALES / PROMEDIOS / PORCENTAJES").Start.Row;
                column = sheet.Cells[row, 3, row, sheet.Dimension.End.Column].Single(c => c.Text == "2").Start.Column;
                Assert.Equal("Falta", sheet.Cells[row - 1, column].Text);
            }
        }

        [Fact]
        public void ThePeriodAttendancePdfOfASubjectHoldsTheCodes()
        {
            // The secondary LCO attendance page is opened first, and only secondary rows are
            // ticked.
            user.OpenAttendance(secundaria, "LCO");
            Export<ExportAsistenciaPdfView>("powersoftContextMenuItem17", t => Level(t, "S"), "_btn_export");

            string text = ControllersTests.PdfText(Written("Reg_Asistencias_S_CUARTO_A_LCO.pdf"), false);
            Assert.Contains("MAMANI", text);
            // PEREZ's first code, 1, follows the name in the PDF's text.
            Assert.Contains("PEREZ 1", text);
        }

        [Fact]
        public void TheAttendanceWorkbookOfASubjectHoldsTheCodes()
        {
            user.OpenAttendance(secundaria, "LCO");
            Export<ExportAsistenciaExcelView>("powersoftContextMenuItem19", t => Level(t, "S"), "btnHecho");

            Assert.Contains("PEREZ ROJAS ANA|1|4", Cells(Written("S_CUARTOALCO.xlsx")));
            // The level stands beside the template's NIVEL: label, below the merged title row 7.
            using (var package = new ExcelPackage(new FileInfo(Written("S_CUARTOALCO.xlsx"))))
                Assert.Equal(secundaria.nivel.descripcion, package.Workbook.Worksheets["RAE"].Cells[8, 3].Text);
        }

        [Fact]
        public void ASubjectTickedWithAClickInTheAttendanceWorkbookDialogIsTheOneWritten()
        {
            user.OpenAttendance(secundaria, "LCO");
            // Both files are deleted first, so neither a MAT file nor an LCO file from an earlier
            // test can satisfy the checks below.
            File.Delete(Written("S_CUARTOALCO.xlsx"));
            File.Delete(Written("S_CUARTOAMAT.xlsx"));
            UserSteps.WhenOpen<ExportAsistenciaExcelView>(view =>
            {
                // A left click on the LCO row's tick cell, as a user ticks one subject.
                SuperGridControl grid = UserSteps.Grid(view);
                // DisplayRows is non-public, and the index is taken among the displayed rows
                // because it is passed on as the hosted DataGridView's row index.
                var rows = (List<GridRow>)typeof(GridPanel).GetProperty("DisplayRows", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(grid.PrimaryGrid);
                int row = rows.FindIndex(r => Level(r.Tag, "S") && ((CursoMateria)r.Tag).materia.abreviatura == "LCO");
                // Column 0 is the tick cell, and the click goes through the non-public
                // OnCellMouseClick, as a mouse click would.
                typeof(DataGridView).GetMethod("OnCellMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid.Controls.OfType<DataGridView>().First(),
                    new object[] { new DataGridViewCellMouseEventArgs(0, row, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
                ((Button)view.Controls.Find("btnHecho", true)[0]).PerformClick();
                view.Close();
            });
            user.Click("powersoftContextMenuItem19");

            Assert.Contains("PEREZ ROJAS ANA|1|4", Cells(Written("S_CUARTOALCO.xlsx")));
            // MAT was never ticked, so no file is written for it.
            Assert.False(File.Exists(Written("S_CUARTOAMAT.xlsx")));
        }

        [Fact]
        public void TheGradeWorkbookOfASubjectHoldsTheGrades()
        {
            user.Section(UserSteps.Grades);
            // Only primary rows are ticked, and LCO is primary's only subject.
            Export<ExportCalificacionExcelView>("powersoftRibbonGroupButton33", t => Level(t, "P"), "btnExportar");

            Assert.Contains("QUISPE RIOS LUIS", Cells(Written("P QUINTOA LCO.xlsx")));
            // The grade 36 appears in two neighbouring cells of the workbook.
            Assert.Contains("|36|36|", Cells(Written("P QUINTOA LCO.xlsx")));
        }

        /// <summary>
        /// Another book from the program's start, the class's book reopened after it: a primary
        /// course, the school's settings and the students typed (surnames and names), saved.
        /// </summary>
        private void AnotherBook(string[][] students, Action<UserSteps> use)
        {
            // Reopen runs in finally even if use throws, so the tests after this one get the
            // class's book back.
            try
            {
                using (var other = new UserSteps())
                {
                    other.NewBook(("P", 4, 'A'));
                    other.School();
                    SuperGridControl grid = UserSteps.Grid(other.OpenStudents(UserSteps.Course("P")));
                    for (int i = 0; i < students.Length; i++)
                        UserSteps.Type(grid, i, ("Paterno", students[i][0]), ("Materno", students[i][1]), ("Nombres", students[i][2]));
                    other.Save();
                    use(other);
                }
            }
            finally
            {
                user.Reopen();
            }
        }

        [Fact]
        public void TheDimensionAveragesWorkbookHoldsEachStudentsNamesDimensionsAndAverage()
        {
            // The accented and Ñ names check that such letters reach the workbook unchanged.
            AnotherBook(new[] { new[] { "ÑAUPA", "GÓMEZ", "JOSÉ" }, new[] { "PÉREZ", "QUIÑONES", "MARÍA INÉS" }, new[] { "CHOQUE", "ÁLVAREZ", "RAÚL" } }, other =>
            {
                other.Subjects(UserSteps.Course("P"), Book.Lco);
                SuperGridControl grid = UserSteps.Grid(Book.Tab(other.OpenGrades(UserSteps.Subject(UserSteps.Course("P"), "LCO")), "PRIMER TRIMESTRE"));
                for (int row = 0; row < 3; row++)
                    UserSteps.Type(grid, row, ("Ser1", "8"), ("Saber1", "40"), ("Hacer1", "35"));
                other.Save();
                // The second book's user is passed, and chkPromedio is checked to get the
                // dimension-averages workbook.
                Export<ExportBoletinExcelView>("powersoftRibbonGroupButton13", t => true, "btnAceptar", other, "chkPromedio");

                string cells = Cells(Written("Bol_Prom_Dimensiones QUINTO_A_LCO.xlsx"));
                // The last cell is 8 + 40 + 35 = 83, with 0 for the column nothing was typed into.
                Assert.Contains("ÑAUPA|GÓMEZ|JOSÉ|8|40|35|0|83", cells);
                Assert.Contains("PÉREZ|QUIÑONES|MARÍA INÉS|8|40|35|0|83", cells);
            });
        }

        [Fact]
        public void AMatReportCardWorkbookFillsMatOnAnotherBooksCentralizer()
        {
            user.Section(UserSteps.Grades);
            // Only MAT rows are ticked, so the class's book writes only the secondary MAT report
            // card.
            Export<ExportBoletinExcelView>("powersoftRibbonGroupButton13", t => ((CursoMateria)t).materia.abreviatura == "MAT", "btnAceptar");
            // The folder is recorded while the class's book is open, so the other book's dialog
            // can be steered to it.
            string folder = UtilsFileInfo.OutputDir.FullName;
            var asked = new List<string>();

            AnotherBook(new[] { new[] { "PEREZ", "ROJAS", "ANA" }, new[] { "QUISPE", "RIOS", "LUIS" } }, other =>
            {
                Control page = other.OpenCentralizer(UserSteps.Course("P"));
                UserSteps.Tab(page, "1");
                UserSteps.WhenOpen<ImportBoletinView>(view =>
                {
                    // The folder the export wrote, reached down the dialog's folder tree.
                    TreeView tree = ((Control)UserSteps.Field(view, "ExpTree")).Controls.OfType<TreeView>().Single();
                    // Node tags hold paths, and each step down compares with "/" appended, so a
                    // sibling whose name only shares a prefix is not taken.
                    TreeNode node = tree.Nodes.Cast<TreeNode>().First(n => folder.StartsWith((string)n.Tag));
                    while ((string)node.Tag != folder)
                    {
                        node.Expand();
                        node = node.Nodes.Cast<TreeNode>().First(n => (folder + "/").StartsWith((string)n.Tag + "/"));
                    }
                    tree.SelectedNode = node;
                    ((CheckBox)UserSteps.Field(view, "cbAll")).Checked = true;
                    UserSteps.Click(view, "cbAll_Click");
                    // The closing question, answered No, closes the dialog.
                    UserSteps.Answer(DialogResult.No, asked);
                    // The closing question is recorded in asked, which the test checks below.
                    UserSteps.Click(view, "BtAdd_Click");
                });
                other.Click("powersoftRibbonGroupButton14");

                SuperGridControl grid = UserSteps.Grid(page);
                // Both rows read 41, the MAT grade the fixture typed for every secondary student.
                Assert.Equal(new object[] { 41, 41 }, grid.PrimaryGrid.Rows.Cast<GridRow>().Select(r => r["MAT"].Value));
                Assert.Equal(new[] { "¿Desea agregar más registros?" }, asked);
            });
        }

        [Fact]
        public void TheExportsOpenFromATabThatIsNoPeriod()
        {
            try
            {
                using (var other = new UserSteps())
                {
                    other.NewBook(("I", 0, 'A'), ("P", 4, 'A'));
                    other.School();
                    var opened = new List<string>();
                    // ANUAL and Anual are no period tabs, and each handler only records that its
                    // dialog opened and closes it.
                    foreach (var (level, tab) in new[] { ("I", "ANUAL"), ("P", "Anual") })
                    {
                        UserSteps.Tab(other.OpenCentralizer(UserSteps.Course(level)), tab);
                        UserSteps.WhenOpen<ExportCentralizadorExcelView>(view => { opened.Add(level + " Excel"); view.Close(); });
                        other.Click("powersoftRibbonGroupButton20");
                        UserSteps.WhenOpen<ExportCentralizadorPdfView>(view => { opened.Add(level + " PDF"); view.Close(); });
                        other.Click("powersoftRibbonGroupButton44");
                    }
                    // The initial course's DOCENTE page on its Antropometria tab is likewise no
                    // period.
                    UserSteps.Tab(other.OpenGrades(UserSteps.Subject(UserSteps.Course("I"), "DOCENTE")), "Antropometria");
                    UserSteps.WhenOpen<ExportBoletinExcelView>(view => { opened.Add("I report cards"); view.Close(); });
                    other.Click("powersoftRibbonGroupButton13");
                    // The order shows that every dialog opened, one per click.
                    Assert.Equal(new[] { "I Excel", "I PDF", "P Excel", "P PDF", "I report cards" }, opened);
                }
            }
            finally
            {
                user.Reopen();
            }
        }
    }
}
