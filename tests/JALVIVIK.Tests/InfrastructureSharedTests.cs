/*
 * Exercises shared infrastructure: the undo/redo history driven by a grid-like step, the
 * export-folder helper, the age and table-level utilities, the conversion from DataRow to student,
 * and the wait and progress dialogs. SetValue changes its list in its constructor and then sets a
 * flag so that only later ExecuteCore calls write again. The history tests check the list after
 * every record, undo and redo to pin down each transition. The dialog tests rely on Show and
 * ShowDialog returning only once the work is finished, and they check the result, error or cancel
 * it produced.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using JALVIVIK.Infrastructure;
using JALVIVIK.Infrastructure.Enums;
using JALVIVIK.Infrastructure.WaitWindow;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Packages.Unre;
using Xunit;

namespace JALVIVIK.Tests
{
    public class InfrastructureSharedTests
    {
        /// <summary>
        /// Like the grid steps of the program: the edit is already made when the step is recorded,
        /// so the first Execute does nothing.
        /// </summary>
        private class SetValue : AbstractAction
        {
            private readonly List<string> cells;
            private readonly int index;
            private readonly string oldValue;
            private readonly string newValue;
            /// <summary>
            /// Stays true until the first ExecuteCore, which only clears it; every later
            /// ExecuteCore is a redo and writes newValue again.
            /// </summary>
            private bool first = true;

            public SetValue(List<string> cells, int index, string newValue)
            {
                this.cells = cells;
                this.index = index;
                // The old value is captured before the overwrite so that UnExecuteCore can restore
                // it: for cells a,b with index 0 and "x", oldValue is "a" and the list becomes
                // x,b.
                oldValue = cells[index];
                this.newValue = newValue;
                cells[index] = newValue;
            }

            protected override void ExecuteCore()
            {
                if (first)
                {
                    first = false;
                    return;
                }
                cells[index] = newValue;
            }

            protected override void UnExecuteCore()
            {
                cells[index] = oldValue;
            }
        }

        [Fact]
        public void UndoAndRedoWalkTheHistoryToItsEnds()
        {
            var cells = new List<string> { "a", "b" };
            var history = new ActionManager();
            Assert.False(history.CanUndo);
            Assert.False(history.CanRedo);

            history.RecordAction(new SetValue(cells, 0, "x"));
            history.RecordAction(new SetValue(cells, 1, "y"));
            // Both edits are already visible right after recording, with no extra call.
            Assert.Equal(new[] { "x", "y" }, cells);
            Assert.True(history.CanUndo);
            Assert.False(history.CanRedo);

            history.Undo();
            history.Undo();
            Assert.Equal(new[] { "a", "b" }, cells);
            Assert.False(history.CanUndo);
            Assert.True(history.CanRedo);
            // A third Undo with nothing left to undo leaves the cells as they are and does not
            // throw; Redo past the end behaves the same way below.
            history.Undo();
            Assert.Equal(new[] { "a", "b" }, cells);

            // Redo replays the undone steps oldest first: x,b and then x,y.
            history.Redo();
            Assert.Equal(new[] { "x", "b" }, cells);
            history.Redo();
            Assert.Equal(new[] { "x", "y" }, cells);
            Assert.False(history.CanRedo);
            history.Redo();
            Assert.Equal(new[] { "x", "y" }, cells);
        }

        [Fact]
        public void RecordingAfterAnUndoDropsWhatCouldBeRedone()
        {
            var cells = new List<string> { "a", "b" };
            var history = new ActionManager();
            history.RecordAction(new SetValue(cells, 0, "x"));
            history.RecordAction(new SetValue(cells, 1, "y"));
            history.Undo();

            // The list is x,b after the undo, and this record makes it x,z and discards the undone
            // "y" step. Undo then restores "b", the value this step captured, and a second Undo
            // restores "a".
            history.RecordAction(new SetValue(cells, 1, "z"));
            Assert.False(history.CanRedo);
            history.Undo();
            Assert.Equal(new[] { "x", "b" }, cells);
            history.Undo();
            Assert.Equal(new[] { "a", "b" }, cells);
            Assert.False(history.CanUndo);

            history.Redo();
            // Clear empties both sides, even while a redo is pending.
            history.Clear();
            Assert.False(history.CanUndo);
            Assert.False(history.CanRedo);
        }

        [Fact]
        public void ExportFilesAreReplacedOnlyWhenAskedAndTheFolderIsEmptiedBeforeDownloads()
        {
            // The unique parent folder isolates the run. Assigning OutputDir creates the folder,
            // as the next assert checks.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "prelibretas");
            UtilsFileInfo.OutputDir = new DirectoryInfo(folder);
            Assert.True(Directory.Exists(folder));
            string path = Path.Combine(folder, "Centralizador.xlsx");
            File.WriteAllText(path, "old");
            Directory.CreateDirectory(Path.Combine(folder, "sub"));

            // Passing false keeps an existing file and returns its info unchanged.
            FileInfo kept = UtilsFileInfo.GetFileInfo("Centralizador.xlsx", false);
            Assert.Equal(path, kept.FullName);
            Assert.True(kept.Exists);

            // The default call deletes an existing file, so the caller writes a new one; the
            // returned FileInfo reports that it no longer exists.
            FileInfo replaced = UtilsFileInfo.GetFileInfo("Centralizador.xlsx");
            Assert.False(replaced.Exists);
            Assert.False(File.Exists(path));

            File.WriteAllText(path, "download");
            // DeleteFiles clears the files of the folder but leaves subfolders, as the "sub" check
            // shows.
            UtilsFileInfo.DeleteFiles();
            Assert.Empty(Directory.GetFiles(folder));
            Assert.True(Directory.Exists(Path.Combine(folder, "sub")));
            // Deletes the unique parent recursively, which also takes the output folder with it.
            Directory.Delete(Path.GetDirectoryName(folder), true);
        }

        [Fact]
        public void AgeCountsTheYearOnlyFromTheBirthday()
        {
            // A birthday exactly ten years before today gives 10. One day later that birthday has
            // not come yet this year, so the result is 9.
            DateTime tenYearsAgo = DateTime.Today.AddYears(-10);
            Assert.Equal(10, Util.GetAge(tenYearsAgo));
            Assert.Equal(9, Util.GetAge(tenYearsAgo.AddDays(1)));
        }

        [Fact]
        public void GradeBookTablesAreLevelledSoParentsLoadBeforeTheirChildren()
        {
            var curso = new Curso { nivel = new Nivel { abreviatura = "S" }, grado = "PRIMERO", paralelo = "A" };
            var cm = new CursoMateria { curso = curso, materia = new Materia { abreviatura = "MAT" } };

            // GetTypeTable maps a table name to a load level and a kind; lower levels load first,
            // and only the attendance kind is checked, against AppBook.Asistencia.
            int estudiante = Util.GetTypeTable(AppBook.GetNameTableEstudiante(curso)).Item1;
            Tuple<int, string> asistencia = Util.GetTypeTable(AppBook.GetNameTableAsistencia(cm, 1));
            int calificacion = Util.GetTypeTable(AppBook.GetNameTableCalificacion(cm, 1)).Item1;
            int centralizador = Util.GetTypeTable(AppBook.GetNameTableCentralizador(curso, 1)).Item1;
            int boletin = Util.GetTypeTable(AppBook.GetNameTableBoletin(cm)).Item1;
            int anual = Util.GetTypeTable(AppBook.GetNameTableAnual(curso)).Item1;

            Assert.Equal(AppBook.Asistencia, asistencia.Item2);
            // The required order is student < attendance < grade < centralizer < annual, with
            // report card after grade; report card and centralizer are left unordered against each
            // other.
            Assert.True(estudiante < asistencia.Item1);
            Assert.True(asistencia.Item1 < calificacion);
            Assert.True(calificacion < centralizador);
            Assert.True(calificacion < boletin);
            Assert.True(centralizador < anual);
        }

        [Fact]
        public void StudentReadWithoutStateIsEnrolledForEveryReportCardDownload()
        {
            var table = new DataTable();
            // Every column is a string except nacimiento, and the added row holds DBNull in every
            // column.
            foreach (string column in new[] { "IdEstudiante", "Codigo", "ci", "paterno", "materno", "Nombres", "genero", "celular", "estado",
                "nombre_apoderado", "ocupacion_apoderado", "celular_apoderado", "parentesco_apoderado", "direccion_apoderado" })
            {
                table.Columns.Add(column, typeof(string));
            }
            table.Columns.Add("nacimiento", typeof(DateTime));
            DataRow row = table.Rows.Add();

            // An implicit conversion from DataRow builds the student.
            Estudiante student = row;
            // A null state maps to a value that equals INSCRITO, ACTIVO and Matriculado all at
            // once, so these three names must share one value.
            Assert.Equal(StudentState.INSCRITO, student.estado);
            Assert.Equal(StudentState.ACTIVO, student.estado);
            Assert.Equal(StudentState.Matriculado, student.estado);

            // The text "Retirado" maps to Retiro, and the row is converted again to see it.
            row["estado"] = "Retirado";
            student = row;
            Assert.Equal(StudentState.Retiro, student.estado);
        }

        [Fact]
        public void WaitDialogReturnsAfterTheWorkAndHandsOnItsError()
        {
            bool ran = false;
            // The flag is already set when Show returns, so the work has finished by then.
            WaitDialog.Show((sender, e) => ran = true);
            Assert.True(ran);

            // An exception thrown by the work comes out of Show with the same type and message.
            var error = Assert.Throws<ApplicationException>(() => WaitDialog.Show((sender, e) => throw new ApplicationException("sin conexión")));
            Assert.Equal("sin conexión", error.Message);
        }

        [Fact]
        public void ProgressFormClosesWithTheOutcomeOfTheWork()
        {
            // As on the program's window thread: the work's completion comes back to this thread.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // Work that sets a status and a result of 42 closes the form with OK, and the result
            // is kept in Result.Result.
            using (var form = new ProgressForm())
            {
                form.DoWork += (sender, e) => { sender.SetStatus("Descargando"); e.Result = 42; };
                Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.Equal(42, form.Result.Result);
            }
            using (var form = new ProgressForm())
            {
                // An exception in the work closes the form with Abort and is kept in Result.Error.
                form.DoWork += (sender, e) => throw new InvalidOperationException("portal caído");
                Assert.Equal(DialogResult.Abort, form.ShowDialog());
                Assert.Equal("portal caído", form.Result.Error.Message);
            }
            using (var form = new ProgressForm())
            {
                // Setting Cancel in the work closes the form with Cancel.
                form.DoWork += (sender, e) => e.Cancel = true;
                Assert.Equal(DialogResult.Cancel, form.ShowDialog());
            }
        }
    }
}
