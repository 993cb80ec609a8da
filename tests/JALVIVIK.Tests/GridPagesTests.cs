/*
 * Tests that drive the program's pages as a user would, through UserSteps, and check the
 * centralizer, attendance and printed pages shown in SuperGrid grids. Each test creates a book
 * with the given courses and school settings. For each course it ticks Mathematics, types two
 * students and their first marks, and saves each page. The tests then open a page, read grid cells
 * by surname, and in some cases type, save, close and reopen to check that values persist. Dialogs
 * are handled by WhenOpen callbacks, which are registered before the ribbon click that opens them.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Views;
using Xunit;

namespace JALVIVIK.Tests
{
    /// <summary>
    /// The pages that show the grade book's tables in the grid stand-in (centralizers and
    /// attendance), reached as a user reaches them from the program's start, on a book whose
    /// students and grades were typed on their own pages.
    /// </summary>
    public class GridPagesTests : IClassFixture<SettingsHostFixture>
    {
        /// <summary>
        /// Course types one student per surname, so a normal course has two students.
        /// </summary>
        private static readonly string[] Surnames = { "PEREZ", "QUISPE" };

        /// <summary>
        /// Rows are found by surname prefix, because Apellidos holds the full name. First throws if
        /// no row matches.
        /// </summary>
        private static GridRow Row(SuperGridControl grid, string surname) =>
            grid.PrimaryGrid.Rows.Cast<GridRow>().First(r => Convert.ToString(r["Apellidos"].Value).StartsWith(surname));

        /// <summary>
        /// Type takes a row index, and this gives the matched row's position in the grid.
        /// </summary>
        private static int Index(SuperGridControl grid, string surname) => grid.PrimaryGrid.Rows.Cast<GridRow>().ToList().IndexOf(Row(grid, surname));

        /// <summary>A new book with the given courses and the school's settings.</summary>
        private static UserSteps NewBook(params (string level, int grade, char paralelo)[] courses)
        {
            var user = new UserSteps();
            try
            {
                // If setup throws, the steps object is disposed and the exception rethrown. The
                // caller's using block never receives it, so it would stay open otherwise.
                user.NewBook(courses);
                user.School();
                return user;
            }
            catch
            {
                user.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Mathematics ticked in the course's subjects dialog, two students typed on its student
        /// page and, in the subject's grade book, each student's marks of the open period typed
        /// (the first student's 8 + 40 + 35 make 83); each page saved.
        /// </summary>
        private static void Course(UserSteps user, Curso curso)
        {
            user.Subjects(curso, "MATEMÁTICA");
            SuperGridControl students = UserSteps.Grid(user.OpenStudents(curso));
            for (int i = 0; i < Surnames.Length; i++)
                UserSteps.Type(students, i, ("Paterno", Surnames[i]), ("Nombres", "ALUMNO " + (i + 1)));
            user.Save();
            SuperGridControl grades = UserSteps.Grid(user.OpenGrades(UserSteps.Subject(curso, "MAT")));
            // The first student's marks total 8 + 40 + 35 = 83, and the second's total 6 + 30 + 25
            // = 61.
            UserSteps.Type(grades, Index(grades, Surnames[0]), ("Ser1", "8"), ("Saber1", "40"), ("Hacer1", "35"));
            UserSteps.Type(grades, Index(grades, Surnames[1]), ("Ser1", "6"), ("Saber1", "30"), ("Hacer1", "25"));
            user.Save();
        }

        [Fact]
        public void ThePeriodCentralizerShowsTheGradesTypedAndAnEditComesBackAfterReopening()
        {
            using (UserSteps user = NewBook(("P", 0, 'A'), ("S", 0, 'B')))
            {
                string[] levels = { "P", "S" };
                foreach (string level in levels)
                    Course(user, UserSteps.Course(level));

                foreach (string level in levels)
                {
                    SuperGridControl grid = UserSteps.Grid(user.OpenCentralizer(UserSteps.Course(level)));
                    Assert.Equal(83, Row(grid, Surnames[0])["MAT"].Value);
                    // LCO is typed straight into the centralizer for the second student, then
                    // checked as 75 after the book is reopened.
                    UserSteps.Type(grid, Index(grid, Surnames[1]), "LCO", "75");
                }
                // All pages are saved, the book is closed and then reopened. The centralizer
                // values that follow are read from the reopened book.
                user.SaveAll();
                user.Close();
                user.Reopen();

                foreach (string level in levels)
                {
                    SuperGridControl grid = UserSteps.Grid(user.OpenCentralizer(UserSteps.Course(level)));
                    Assert.Equal(75, Row(grid, Surnames[1])["LCO"].Value);
                    Assert.Equal(83, Row(grid, Surnames[0])["MAT"].Value);
                }
            }
        }

        [Fact]
        public void TheAnnualInitialAndInitialAnnualCentralizersShowTheGradesTyped()
        {
            // A primary course with Mathematics and an initial course with one typed student are
            // set up before the centralizers are checked.
            using (UserSteps user = NewBook(("P", 0, 'A'), ("I", 1, 'A')))
            {
                Course(user, UserSteps.Course("P"));
                Curso inicial = UserSteps.Course("I");
                SuperGridControl students = UserSteps.Grid(user.OpenStudents(inicial));
                UserSteps.Type(students, 0, ("Paterno", Surnames[0]), ("Nombres", "NIÑA"));
                user.Save();
                // The initial course's grades are opened under the subject "DOCENTE". The
                // "lenguaje" cell is set to "DO".
                SuperGridControl grades = UserSteps.Grid(user.OpenGrades(UserSteps.Subject(inicial, "DOCENTE")));
                UserSteps.Type(grades, Index(grades, Surnames[0]), "lenguaje", "DO");
                user.Save();

                Control page = user.OpenCentralizer(UserSteps.Course("P"));
                UserSteps.Tab(page, "Anual");
                GridRow row = Row(UserSteps.Grid(page), Surnames[0]);
                // Contains is used because only the open period's column holds 83, and the test
                // does not fix which column that is.
                Assert.Contains(83, new[] { "MAT1", "MAT2", "MAT3" }.Select(c => row[c].Value));

                page = user.OpenCentralizer(inicial);
                Assert.Equal("DO", Row(UserSteps.Grid(page), Surnames[0])["Promedio"].Value);
                // The annual tab is named "ANUAL" on the initial course's page and "Anual" on the
                // primary one.
                UserSteps.Tab(page, "ANUAL");
                row = Row(UserSteps.Grid(page), Surnames[0]);
                Assert.Contains("DO", new[] { "Promedio1", "Promedio2", "Promedio3" }.Select(c => row[c].Value));
            }
        }

        [Fact]
        public void AStudentTransferredToAnotherCourseShowsWithHisGradesOnItsAnnualCentralizerAfterReopening()
        {
            using (UserSteps user = NewBook(("P", 4, 'A'), ("S", 2, 'B')))
            {
                Curso primaria = UserSteps.Course("P"), secundaria = UserSteps.Course("S");
                Course(user, primaria);
                Course(user, secundaria);
                SuperGridControl students = UserSteps.Grid(user.OpenStudents(primaria));
                // Row 2 is a third student typed after the two from Course. The page is saved
                // before the row is selected for transfer.
                UserSteps.Type(students, 2, ("Paterno", "TICONA"), ("Nombres", "LUIS"));
                user.Save();
                UserSteps.SelectRow(students, Index(students, "TICONA"));
                UserSteps.WhenOpen<StudentTransferView>(view =>
                {
                    var tree = (TreeView)UserSteps.Field(view, "treeViewCourses");
                    // The secondary course is the first child of the tree's "S" node.
                    tree.SelectedNode = tree.Nodes["S"].Nodes[0];
                    UserSteps.Click(view, "buttonAccept_Click");
                });
                user.Click("powersoftRibbonGroupButton47");
                SuperGridControl grades = UserSteps.Grid(user.OpenGrades(UserSteps.Subject(secundaria, "MAT")));
                // The transferred student's marks total 9 + 41 + 36 = 86.
                UserSteps.Type(grades, Index(grades, "TICONA"), ("Ser1", "9"), ("Saber1", "41"), ("Hacer1", "36"));
                user.Save();
                user.Close();
                user.Reopen();

                Control page = user.OpenCentralizer(UserSteps.Course("S"));
                UserSteps.Tab(page, "Anual");
                GridRow row = Row(UserSteps.Grid(page), "TICONA");
                Assert.Contains(86, new[] { "MAT1", "MAT2", "MAT3" }.Select(c => row[c].Value));
                // The pMAT value equals 86 / 3 ≈ 28.667, checked to three decimals: 86 divided
                // over the three periods.
                Assert.Equal(86 / 3.0, Convert.ToDouble(row["pMAT"].Value), 3);
            }
        }

        [Fact]
        public void ThePreReportCardsOfACentralizerPrintTheGradesAndAQrCodePerStudent()
        {
            using (UserSteps user = NewBook(("P", 0, 'A')))
            {
                Course(user, UserSteps.Course("P"));
                user.OpenCentralizer(UserSteps.Course("P"));

                user.Click("powersoftRibbonGroupButton24");

                // The last open PreviewView is the one the ribbon click just opened. Its PDF path
                // is read before the form is closed.
                PreviewView preview = Application.OpenForms.OfType<PreviewView>().Last();
                string pdf = preview.PathFile;
                preview.Close();
                string text = ControllersTests.PdfText(pdf);
                Assert.Contains(Surnames[0], text);
                Assert.Contains("83", text);
                // pdfimages -list writes one line per image after a two-line header. The fields
                // kept are the page, the width and the height.
                var list = Process.Start(new ProcessStartInfo("pdfimages", "-list \"" + pdf + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
                // Lines with more than four fields are real image rows. Each becomes "page
                // widthxheight".
                string[] images = list.StandardOutput.ReadToEnd().Split('\n').Skip(2).Select(l => l.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)).Where(l => l.Length > 4).Select(l => l[0] + " " + l[3] + "x" + l[4]).ToArray();
                list.WaitForExit();
                // One square QR code of the student's card on each page.
                Assert.Equal(new[] { "1", "2" }, images.Where(i => i.EndsWith(" 196x196")).Select(i => i.Split(' ')[0]));
            }
        }

        [Fact]
        public void AttendanceCodesTypedOnASecondaryPeriodPageCountInItsTotals()
        {
            using (UserSteps user = NewBook(("S", 0, 'B')))
            {
                Course(user, UserSteps.Course("S"));
                Control page = user.OpenAttendance(UserSteps.Course("S"), "MAT");
                // The period's class days: Mondays, picked in the dates dialog.
                UserSteps.WhenOpen<AssistanceEditView>(view =>
                {
                    ((CheckedListBox)view.Controls.Find("cltDias", true)[0]).SetItemChecked(0, true);
                    ((Button)view.Controls.Find("btnAddDates", true)[0]).PerformClick();
                    ((Button)view.Controls.Find("btnGuardar", true)[0]).PerformClick();
                });
                // The click opens the dates dialog handled by the WhenOpen callback above.
                user.Click("powersoftRibbonGroupButton22");

                SuperGridControl grid = UserSteps.Grid(page);
                // Day columns are recognized by a DateTime Tag. Codes go into the first three
                // days, so the period needs at least three class days.
                string[] days = grid.PrimaryGrid.Columns.Where(c => c.Tag is DateTime).Select(c => c.Name).ToArray();
                // 1 present, 3 on leave, 4 late.
                UserSteps.Type(grid, Index(grid, Surnames[0]), (days[0], "1"), (days[1], "3"), (days[2], "4"));

                GridRow row = Row(grid, Surnames[0]);
                // The codes typed count one day each toward Asistencia, Permiso and Atraso, with
                // no Falta. The worked days equal the number of day columns.
                Assert.Equal(new object[] { 1, 0, 1, 1, days.Length }, new[] { "Asistencia", "Falta", "Permiso", "Atraso", "DiasTrabajados" }.Select(c => row[c].Value));
            }
        }
    }
}
