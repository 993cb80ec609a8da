/*
 * These tests drive the program from a new book through UserSteps to check the criteria tools.
 * They cover the count dialog that adds or removes criterion columns and the dimension averages
 * built from them, an area-average workbook imported into a primary grade page, and the initial
 * course's criteria editor, criteria-copying wizard and valuation ranges. Each test owns its
 * UserSteps in a using block and arranges a dialog's actions with WhenOpen before the ribbon click
 * that shows it. It then reads the SuperGrid page or the AppBook table. Count, DeleteColumn and
 * AddRow stand in for a user's clicks and typing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Views;
using JALVIVIK.Presentation.Views.Wizard;
using OfficeOpenXml;
using Xunit;

namespace JALVIVIK.Tests
{
    /// <summary>
    /// The criteria tools of the grade books, from the program's start: the criteria count dialog
    /// of a secondary subject, a primary subject's area average import, and the initial course's
    /// criteria editor, criteria import wizard and valuation ranges.
    /// </summary>
    public class CriteriaToolsTests
    {
        /// <summary>
        /// The row is cast to GridRow so its cells can be read by column name, as in Row(grid,
        /// 0)["DIMENSIONSaber"].
        /// </summary>
        private static GridRow Row(SuperGridControl grid, int row) => (GridRow)grid.PrimaryGrid.Rows[row];

        /// <summary>
        /// The column names come in the panel's collection order, so the tests can check positions
        /// with Skip and Take.
        /// </summary>
        private static string[] Columns(SuperGridControl grid) => grid.PrimaryGrid.Columns.Cast<GridColumn>().Select(c => c.Name).ToArray();

        /// <summary>A book with the course, one student typed on its page.</summary>
        private static Curso Course(UserSteps user, string level, int grade)
        {
            user.NewBook((level, grade, 'A'));
            user.School();
            Curso curso = UserSteps.Course(level);
            // Row 0 of the student grid gets the one student, and Save follows, so the grade pages
            // the tests open next have a row 0 to type into.
            UserSteps.Type(UserSteps.Grid(user.OpenStudents(curso)), 0, ("Paterno", "PEREZ"), ("Materno", "LOPEZ"), ("Nombres", "ANA"));
            user.Save();
            return curso;
        }

        /// <summary>
        /// The count dialog of the Registro ribbon, with the amounts picked per dimension (Ser,
        /// Saber, Hacer, Decidir) and its Add or Remove button.
        /// </summary>
        private static void Count(UserSteps user, string button, params int[] amounts)
        {
            // The handler is registered before the ribbon click on the last line, because that
            // click is what shows the dialog.
            UserSteps.WhenOpen<CriterioCantidadView>(view =>
            {
                // amounts[i] goes to box numericUpDown(i + 1), so 0, 1, 1 sets Ser to 0, Saber to
                // 1 and Hacer to 1, and Decidir's box is left as the dialog shows it.
                for (int i = 0; i < amounts.Length; i++)
                    ((NumericUpDown)UserSteps.Field(view, "numericUpDown" + (i + 1))).Value = amounts[i];
                UserSteps.Click(view, button);
                // If the dialog is still visible after the button's handler, as after a refused
                // removal, its close handler is clicked so the dialog does not stay open for later
                // steps.
                if (view.Visible)
                    UserSteps.Click(view, "closeButton_Click");
            });
            user.Click("powersoftRibbonGroupButton43");
        }

        /// <summary>
        /// A left click on a column's header, which selects the column, then the column menu's
        /// Borrar Nota, confirmed.
        /// </summary>
        private static void DeleteColumn(SuperGridControl grid, string column)
        {
            // The SuperGrid hosts a DataGridView whose columns carry their GridColumn in Tag, and
            // that is how the named column's index is found.
            DataGridView view = grid.Controls.OfType<DataGridView>().First();
            int index = view.Columns.Cast<DataGridViewColumn>().First(c => ((GridColumn)c.Tag).Name == column).Index;
            // y lies 5 pixels above the header's bottom edge, so the point is inside the header,
            // and the row index -1 in the event marks a header click.
            int y = view.ColumnHeadersHeight - 5;
            // OnColumnHeaderMouseClick is non-public, so it is reached by reflection; invoking it
            // selects the column as a real click would.
            view.GetType().GetMethod("OnColumnHeaderMouseClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(view, new object[] { new DataGridViewCellMouseEventArgs(index, -1, 5, y, new MouseEventArgs(MouseButtons.Left, 1, 5, y, 0)) });
            // The Yes answer is queued before PerformClick so that the confirmation Borrar Nota
            // raises is answered.
            UserSteps.Answer(DialogResult.Yes);
            ((Powersoft.Controls.Toolkit.PowersoftContextMenuItem)UserSteps.Field(grid.Parent, "deleteCriterioItem")).PerformClick();
        }

        [Fact]
        public void TheCountDialogAddsAndRemovesCriteriaAndThePageAveragesThem()
        {
            using (var user = new UserSteps())
            {
                Curso curso = Course(user, "S", 0);
                user.Subjects(curso, "MATEMÁTICA");
                Control page = user.OpenGrades(UserSteps.Subject(curso, "MAT"));

                // Ser1 is there with nothing added, so each dimension starts with one criterion;
                // Saber and Hacer each gain one, and the first two columns are skipped as
                // non-criteria.
                Count(user, "addButton_Click", 0, 1, 1);
                SuperGridControl grid = UserSteps.Grid(page);
                Assert.Equal(new[] { "Ser1", "DIMENSIONSer", "Saber1", "Saber2", "DIMENSIONSaber", "Hacer1", "Hacer2", "DIMENSIONHacer" }, Columns(grid).Skip(2).Take(8));
                UserSteps.Type(grid, 0, ("Saber1", "8"), ("Saber2", "5"), ("Hacer1", "4"));
                // Saber is (8 + 5) / 2 = 6.5, read as 7, and Hacer is (4 + empty) / 2 = 2, so an
                // empty criterion counts as zero.
                Assert.Equal(new object[] { 7, 2 }, new[] { "DIMENSIONSaber", "DIMENSIONHacer" }.Select(c => Row(grid, 0)[c].Value));

                // Removing leaves a dimension one criterion at least; nothing picked is no refusal.
                Count(user, "removeButton_Click", 0, 0, 2);
                // Hacer has two criteria, so removing two would leave none; the message is shown
                // and Hacer2 stays, to be typed into below.
                Assert.Contains("Quitar cantidad al Hacer", user.Shown.Shown);
                // With one Saber criterion removed, Saber's average is Saber1's 8 alone.
                Count(user, "removeButton_Click", 0, 1);
                Assert.DoesNotContain("Saber2", Columns(grid));
                Assert.Equal(8, Row(grid, 0)["DIMENSIONSaber"].Value);

                // A criterion deleted from its column menu and brought back by Undo counts in its
                // dimension's average again; Redo deletes it once more.
                UserSteps.Type(grid, 0, "Hacer2", "8");
                // With Hacer2's 8 deleted, Hacer averages Hacer1 alone: 4 / 1 = 4.
                DeleteColumn(grid, "Hacer2");
                Assert.DoesNotContain("Hacer2", Columns(grid));
                Assert.Equal(4, Row(grid, 0)["DIMENSIONHacer"].Value);
                // QAT button 3 undoes and button 4 redoes; after Undo, Hacer2 is back with 8 and
                // the average is (4 + 8) / 2 = 6.
                user.Click("powersoftRibbonQATButton3");
                Assert.Equal(new object[] { 8, 6 }, new[] { "Hacer2", "DIMENSIONHacer" }.Select(c => Row(grid, 0)[c].Value));
                user.Click("powersoftRibbonQATButton4");
                Assert.DoesNotContain("Hacer2", Columns(grid));
                Assert.Equal(4, Row(grid, 0)["DIMENSIONHacer"].Value);
                user.Click("powersoftRibbonQATButton3");
                // The column restored by the second Undo still feeds the average: (4 + 2) / 2 = 3.
                UserSteps.Type(grid, 0, "Hacer2", "2");
                Assert.Equal(3, Row(grid, 0)["DIMENSIONHacer"].Value);
            }
        }

        [Fact]
        public void AnAreaAverageWorkbookOfTheCourseFillsTheSubjectsGradePage()
        {
            using (var user = new UserSteps())
            {
                // The primary course is built at grade 0, and I5 below repeats that grade with
                // section A, giving "0-A".
                Curso curso = Course(user, "P", 0);
                user.Subjects(curso, "MATEMÁTICA");
                SuperGridControl grid = UserSteps.Grid(user.OpenGrades(UserSteps.Subject(curso, "MAT")));

                // The level in A5, the course in I5, the open period in A7, the captions on row 11 and the
                // student on row 13, marked 1 in column E.
                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
                using (var package = new ExcelPackage(new FileInfo(file)))
                {
                    // The sheet is named MAT, like the subject whose grade page is open.
                    ExcelWorksheet sheet = package.Workbook.Worksheets.Add("MAT");
                    sheet.Cells["A5"].Value = "PRIMARIA";
                    sheet.Cells["I5"].Value = curso.grado + "-A";
                    sheet.Cells["A7"].Value = "PRIMER PERIODO";
                    // The captions and the student's values line up by column: the 1.0 falls in E,
                    // NOCIONAL SER, SABER and HACER get 8, 40 and 35, AUTOEVALUACIÓN gets 5 and
                    // the average gets 88.
                    string[] captions = { "AP. PATERNO", "DE LA FAMILIA", "AP. MATERNO", "NOMBRES", "", "", "NOCIONAL SER", "NOCIONAL SABER", "NOCIONAL HACER", "", "AUTOEVALUACIÓN", "PROMEDIO DE CADA ESTUDIANTE" };
                    object[] student = { "PEREZ", "", "LOPEZ", "ANA", 1.0, "", 8, 40, 35, "", 5, 88 };
                    for (int c = 0; c < captions.Length; c++)
                    {
                        sheet.Cells[11, c + 1].Value = captions[c];
                        sheet.Cells[13, c + 1].Value = student[c];
                    }
                    package.Save();
                }

                // The file dialog's answer is queued before the ribbon click that asks for the
                // workbook.
                UserSteps.AnswerFileDialog(file);
                user.Click("powersoftRibbonGroupButton51");
                // This waits at most 100 rounds of 50 ms, about five seconds, running DoEvents so
                // pending UI work can reach the grid, and stops once Hacer1 holds 35.
                for (int i = 0; i < 100 && !Equals(Row(grid, 0)["Hacer1"].Value, 35); i++)
                {
                    System.Threading.Thread.Sleep(50);
                    Application.DoEvents();
                }
                // The file is deleted before the assertions, so a failing assertion does not leave
                // it in the temp folder.
                File.Delete(file);

                // The workbook's NOCIONAL columns land in the first criterion of each dimension
                // and AUTOEVALUACIÓN in ##Autoevaluacion; the 88 average is not checked.
                Assert.Equal(new object[] { 8, 40, 35, 5 }, new[] { "Ser1", "Saber1", "Hacer1", "##Autoevaluacion" }.Select(c => Row(grid, 0)[c].Value));
            }
        }

        /// <summary>The initial course's first grade page, opened from the grades tree.</summary>
        private static Control InitialPage(UserSteps user, Curso curso)
        {
            user.Section(UserSteps.Grades);
            // The double-clicked node is the CursoMateria that belongs to this course, matched by
            // id.
            user.DoubleClick("materiasTreeViewRegistro", "NoteBookNode_MouseClick", t => t is CursoMateria c && c.curso.id == curso.id);
            return user.Main.ActivePageRegistro.Controls[0];
        }

        /// <summary>
        /// Adds a row to a dialog's bound list as typing into the grid's new row does (Mono's grid
        /// can't add the first row of an empty list itself, so it is unbound meanwhile).
        /// </summary>
        private static void AddRow<T>(DataGridView grid, System.Action<T> fill)
        {
            // The list is kept so it can be bound again after the item is added.
            var list = (BindingList<T>)grid.DataSource;
            grid.DataSource = null;
            // AddNew puts the item into the list, and fill sets its fields before rebinding, so
            // the grid shows the row already filled.
            fill(list.AddNew());
            grid.DataSource = list;
        }

        /// <summary>The Registro ribbon's criteria editor: two DOCENTE criteria and one PSICOLOGICO, saved.</summary>
        private static void AddInitialCriteria(UserSteps user)
        {
            UserSteps.WhenOpen<CriterioInicialEditView>(view =>
            {
                var subjects = (ListBox)UserSteps.Field(view, "powersoftListBox");
                var grid = (DataGridView)UserSteps.Field(view, "dataGridView1");
                // AddRow reads grid.DataSource on every call, so rows added after each change of
                // SelectedValue go to the list the grid then shows.
                subjects.SelectedValue = "DOCENTE";
                AddRow<CriterioInicial>(grid, c => c.Descripcion = "Reconoce colores");
                AddRow<CriterioInicial>(grid, c => c.Descripcion = "Cuenta hasta diez");
                subjects.SelectedValue = "PSICOLOGICO";
                AddRow<CriterioInicial>(grid, c => c.Descripcion = "Comparte");
                UserSteps.Click(view, "GuardarDatos");
            });
            user.Click("powersoftRibbonGroupButton29");
        }

        [Fact]
        public void TheInitialCriteriaEditorAddsNamedCriteriaAsColumnsAndListsThemAgain()
        {
            using (var user = new UserSteps())
            {
                user.NewBook(("I", 1, 'A'));
                Control page = InitialPage(user, UserSteps.Course("I"));

                AddInitialCriteria(user);
                SuperGridControl grid = UserSteps.Grid(page);
                // Columns are named after the subject plus a running number, and their headers
                // show the descriptions typed in the editor.
                Assert.Equal(new[] { "Reconoce colores", "Cuenta hasta diez", "Comparte" },
                    new[] { "DOCENTE1", "DOCENTE2", "PSICOLOGICO1" }.Select(c => grid.PrimaryGrid.Columns[c].HeaderText));

                string[] listed = null;
                UserSteps.WhenOpen<CriterioInicialEditView>(view =>
                {
                    var grid2 = (DataGridView)UserSteps.Field(view, "dataGridView1");
                    // The grid's new row is left out, and the first cell of each row holds the
                    // description.
                    listed = grid2.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => (string)r.Cells[0].Value).ToArray();
                    UserSteps.Click(view, "Salir");
                });
                user.Click("powersoftRibbonGroupButton29");
                // The reopened editor lists only DOCENTE's two criteria, without PSICOLOGICO's.
                Assert.Equal(new[] { "Reconoce colores", "Cuenta hasta diez" }, listed);
            }
        }

        [Fact]
        public void TheInitialWizardCopiesTheCriteriaOfAnotherPeriod()
        {
            using (var user = new UserSteps())
            {
                user.NewBook(("I", 1, 'A'));
                Curso curso = UserSteps.Course("I");
                // The cast to NoteBookInicialControl gives access to the book's Pages.
                var book = (NoteBookInicialControl)InitialPage(user, curso);
                AddInitialCriteria(user);

                // The second period page is selected before the wizard opens, so the copy lands in
                // period 2.
                ScreensATests.Select(book.Pages[1]);
                UserSteps.WhenOpen<CriterioInicialWizardView>(view =>
                {
                    // More than one ListView in the wizard has this name, so the visible one is
                    // taken as the current step's list.
                    ListView List() => view.Controls.Find("listViewGroupCPControl1", true).Cast<ListView>().First(l => l.Visible);
                    void Next() => ((Button)view.Controls.Find("buttonNext", true)[0]).PerformClick();
                    // The first step picks this course and the second picks its first listed item;
                    // the remaining Next presses finish the wizard, and it is cancelled if it is
                    // still open.
                    List().Items.Cast<ListViewItem>().First(i => ((Curso)i.Tag).id == curso.id).Selected = true;
                    Next();
                    List().Items[0].Selected = true;
                    Next();
                    Next();
                    Next();
                    if (view.Visible)
                        ((Button)view.Controls.Find("buttonCancel", true)[0]).PerformClick();
                });
                user.Click("powersoftRibbonGroupButton30");

                // Period 2's table is read from AppBook, and the copied criteria show as the
                // captions of its columns.
                DataTable second = AppBook.Get(AppBook.GetNameTableCalificacion(curso, 2));
                Assert.Equal(new[] { "Reconoce colores", "Cuenta hasta diez", "Comparte" },
                    new[] { "DOCENTE1", "DOCENTE2", "PSICOLOGICO1" }.Select(c => second.Columns[c].Caption));
            }
        }

        [Fact]
        public void TheSavedValuationTextsAreOfferedInTheInitialGrid()
        {
            using (var user = new UserSteps())
            {
                // Unlike the bare NewBook of the other initial tests, this course has a student in
                // row 0 to grade.
                Curso curso = Course(user, "I", 1);
                Control page = InitialPage(user, curso);

                UserSteps.WhenOpen<RangoView>(view =>
                {
                    var valuations = (ListBox)UserSteps.Field(view, "listBox1");
                    var grid = (DataGridView)UserSteps.Field(view, "dataGridView1");
                    // ED and DP each get one saved text.
                    valuations.SelectedValue = "ED";
                    AddRow<ItemLista>(grid, i => i.Item = "RECONOCE COLORES CON AYUDA");
                    valuations.SelectedValue = "DP";
                    AddRow<ItemLista>(grid, i => i.Item = "RECONOCE Y NOMBRA COLORES");
                    UserSteps.Click(view, "buttonOk_Click");
                });
                user.Click("powersoftRibbonGroupButton26");

                SuperGridControl notes = UserSteps.Grid(page);
                // Typing only "RECONOCE" into TotalTemas tests which saved text the grid offers
                // for it.
                UserSteps.Type(notes, 0, ("lenguaje", "ED"), ("TotalTemas", "RECONOCE"));
                Assert.Equal("ED", Row(notes, 0)["Promedio"].Value);
                // Both saved texts begin with RECONOCE, and the one kept is ED's, the valuation
                // this row carries.
                Assert.Equal("RECONOCE COLORES CON AYUDA", Row(notes, 0)["TotalTemas"].Value);
            }
        }
    }
}
