using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Views;
using Xunit;

namespace JALVIVIK.Tests
{
    /// <summary>
    /// The class plan a course's centralizers and annual table are built from, by use from the
    /// program's start.
    /// </summary>
    public class ClassPlanTests
    {
        private static string[] SubjectColumns(DataTable table, string mark = AppData.XDataName.IsMateria) =>
            table.Columns.Cast<DataColumn>().Where(c => c.ExtendedProperties.ContainsKey(mark)).Select(c => c.ColumnName).OrderBy(c => c).ToArray();

        /// <summary>
        /// A primary and a secondary QUINTO A; the primary course's subjects dialog ticks two of
        /// its subjects. Its centralizers and annual table hold the ten primary subjects, the
        /// secondary course's its grade's secondary plan; a student's grade in one subject is
        /// averaged by the honour roll over the ten.
        /// </summary>
        [Fact]
        public void APrimaryCourseIsBuiltFromThePrimaryPlanAndItsHonourRollAveragesItsOwnSubjects()
        {
            using (var user = new UserSteps())
            {
                user.NewBook(("P", 4, 'A'), ("S", 4, 'A'));
                user.School();
                Curso primaria = UserSteps.Course("P"), secundaria = UserSteps.Course("S");
                user.Subjects(primaria, "MATEMÁTICA", "CIENCIAS NATURALES");

                string[] primary = RepositoryFactory.GetSubjectRepository().GetAllLevel(2).Select(s => s.Abreviatura).OrderBy(a => a).ToArray();
                string[] secondary = RepositoryFactory.GetClassRepository().GetAll("S", "QUINTO", false).Select(c => c.Subject.Abreviatura).OrderBy(a => a).ToArray();
                Assert.Equal(10, primary.Length);
                Assert.Equal(primary, SubjectColumns(AppBook.Get(AppBook.GetNameTableCentralizador(primaria, 1))));
                Assert.Equal(primary.SelectMany(a => new[] { a + 1, a + 2, a + 3 }).OrderBy(c => c), SubjectColumns(AppBook.Get(AppBook.GetNameTableAnual(primaria)), AppData.XDataName.IsAnualBehavior));
                Assert.Equal(secondary, SubjectColumns(AppBook.Get(AppBook.GetNameTableCentralizador(secundaria, 1))));

                UserSteps.Type(UserSteps.Grid(user.OpenStudents(primaria)), 0, ("Paterno", "PEREZ"), ("Materno", "ROJAS"), ("Nombres", "ANA"));
                user.Save();
                var grades = UserSteps.Grid(user.OpenGrades(UserSteps.Subject(primaria, "MAT")));
                UserSteps.Type(grades, 0, ("Ser1", "10"), ("Saber1", "40"), ("Hacer1", "30"));
                user.Save();

                // The period's total is the grade over the ten subjects; the honour roll averages the three periods.
                var general = (SuperGridControl)UserSteps.Field(user.OpenHonourRoll("P"), "superGridControl3");
                GridRow ana = (GridRow)general.PrimaryGrid.Rows.Single();
                Assert.Equal(new[] { "8" }, Enumerable.Range(3, 3).Select(c => (string)ana.Cells[c].Value).Where(t => t != string.Empty));
                Assert.Equal("Promedio: " + new[] { 8.0, 0, 0 }.Average(), ana.Cells[6].Value);
            }
        }

        /// <summary>
        /// An initial SEGUNDO A with a student typed on its student page: the centralizer's period
        /// and year tabs show her, and its pre-report cards (the ribbon's pre-libreta button on the
        /// period tab) list the catalog's four initial areas, each under its campo.
        /// </summary>
        [Fact]
        public void AnInitialCoursesPreReportCardsListTheInitialAreasWithTheirCampos()
        {
            using (var user = new UserSteps())
            {
                user.NewBook(("I", 1, 'A'));
                user.School();
                Curso inicial = UserSteps.Course("I");
                UserSteps.Type(UserSteps.Grid(user.OpenStudents(inicial)), 0, ("Paterno", "PEREZ"), ("Nombres", "NIÑA"));
                user.Save();

                Control page = user.OpenCentralizer(inicial);
                user.Click("powersoftRibbonGroupButton24");
                PreviewView preview = Application.OpenForms.OfType<PreviewView>().Last();
                string[] lines = ControllersTests.PdfText(preview.PathFile, false).Split('\n').Select(l => l.Trim()).Where(l => l != string.Empty).ToArray();
                preview.Close();
                string[] areas = RepositoryFactory.GetSubjectRepository().GetAllLevel(1).SelectMany(s => new[] { s.Campo, s.Area }).ToArray();
                Assert.Equal(8, areas.Length);
                Assert.Equal(areas, lines.Skip(System.Array.IndexOf(lines, areas[0])).Take(areas.Length));

                foreach (string tab in new[] { "1", "ANUAL" })
                {
                    UserSteps.Tab(page, tab);
                    Assert.Equal("PEREZ NIÑA", UserSteps.Grid(page).PrimaryGrid.Rows.Cast<GridRow>().Single()["Apellidos"].Value);
                }
            }
        }
    }
}
