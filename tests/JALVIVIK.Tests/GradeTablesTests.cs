/*
 * Tests that build a course's grade-book tables through AppCreate and AppBook on an empty book,
 * fill them as the screens do, and check the values derived from them. NewBook points the session
 * at a fresh temporary file, resets the static dimension, period and minimum-grade settings, and
 * calls AppBook.Init. The student table and its rows must exist before grade tables are created.
 * That is because GradeSubject only finds rows that the tables already hold. Summary tables need
 * their relations added before their rows, and rows go into parent tables before child tables. The
 * last test saves the structure and data, reopens them, and checks that links and column
 * properties survive.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Implementation;
using Xunit;

namespace JALVIVIK.Tests
{
    /// <summary>
    /// The grade book's tables of a course (AppTable, AppCreate, AppBook) as the course, subject,
    /// student, grade and settings screens build and fill them.
    /// </summary>
    public class GradeTablesTests
    {
        /// <summary>
        /// An empty book over a new grade-book file, with the settings a new grade book holds
        /// (MainView.DataFile): three dimensions and periods; minimum grade 51 for the first period.
        /// </summary>
        private static Curso NewBook(string nivel)
        {
            // A new GUID file name per call keeps each test's book in its own file.
            SessionProvider.ConnectionString = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".database");
            // AppData's settings are static, so each test overwrites whatever an earlier test left
            // before AppBook.Init runs.
            AppData.Dimensiones = new List<Dimension> {
                new Dimension { descripcion = "SER", puntaje = 10 },
                new Dimension { descripcion = "SABER", puntaje = 45 },
                new Dimension { descripcion = "HACER/DECIDIR", puntaje = 40 }
            };
            AppData.Periodos = new List<Periodo> { new Periodo { id = 1 }, new Periodo { id = 2 }, new Periodo { id = 3 } };
            AppData.Parametros = new Parametro { NotasMinimas = new Dictionary<int, NotaMinima> {
                { 1, new NotaMinima { Enabled = true, Score = 51 } },
                { 2, new NotaMinima { Enabled = false, Score = 51 } },
                { 3, new NotaMinima { Enabled = false, Score = 51 } }
            } };
            AppBook.Init();
            return new Curso { id = 1, nivel = new Nivel { abreviatura = nivel }, grado = "PRIMERO", paralelo = "A" };
        }

        /// <summary>
        /// Adds a student to the course's student table, as the student screen saves it.
        /// </summary>
        private static void AddStudent(Curso curso, string id, string paterno, string materno, string nombres, int orden, int edad)
        {
            // Rows are added straight to the DataTable that AppBook holds, so any table already
            // related to it sees the new student.
            DataTable students = AppBook.Get(AppBook.GetNameTableEstudiante(curso));
            DataRow row = students.NewRow();
            row["IdEstudiante"] = id;
            // The code is "R" plus the id, so student A1 is read back later as rude "RA1".
            row["Codigo"] = "R" + id;
            row["Paterno"] = paterno;
            row["Materno"] = materno;
            row["Nombres"] = nombres;
            row["Orden"] = orden;
            row["Edad"] = edad;
            students.Rows.Add(row);
        }

        /// <summary>
        /// Gives each student a row in the tables, as the student screen does for the tables the
        /// course already has; parents come before their children.
        /// </summary>
        private static void AddRows(Curso curso, params string[] tables)
        {
            // Rows.Add with a one-element array fills only the first column, by ordinal, with the
            // student id, so each listed table must have its id column first.
            foreach (DataRow student in AppBook.Get(AppBook.GetNameTableEstudiante(curso)).Rows)
            {
                foreach (string table in tables)
                {
                    // The tables' order matters: a child row added before its parent's row has no
                    // parent to follow.
                    AppBook.DbBook.Tables[table].Rows.Add(new object[] { student["IdEstudiante"] });
                }
            }
        }

        /// <summary>
        /// The subject's grade tables for the three periods and its report card, with the grades
        /// (Ser, Saber, Hacer) of each student per period.
        /// </summary>
        private static CursoMateria GradeSubject(Curso curso, string abreviatura, Dictionary<string, int[][]> grades)
        {
            // The area is set to the abbreviation itself, so each subject here is its own area.
            var cm = new CursoMateria { curso = curso, materia = new Materia { abreviatura = abreviatura, area = abreviatura } };
            for (int periodo = 1; periodo <= 3; periodo++)
            {
                // The rows are not added here, so Rows.Find only succeeds if TableNote creates a
                // row for each student already in the student table; students must be added first.
                AppCreate.TableNote(cm, periodo);
                DataTable note = AppBook.Get(AppBook.GetNameTableCalificacion(cm, periodo));
                foreach (var student in grades)
                {
                    DataRow row = note.Rows.Find(student.Key);
                    // Index periodo - 1 picks that period's marks; within it, 0 is Ser, 1 is Saber
                    // and 2 is Hacer.
                    row["Ser1"] = student.Value[periodo - 1][0];
                    row["Saber1"] = student.Value[periodo - 1][1];
                    row["Hacer1"] = student.Value[periodo - 1][2];
                }
            }
            // The report card is built only after all three periods' grade tables exist.
            AppCreate.TableBoletin(cm);
            return cm;
        }

        /// <summary>
        /// An expression-bodied property, so each read returns a new dictionary. A1 totals 84, 76
        /// and 71 over the periods; B2 totals 40, 51 and 50.
        /// </summary>
        private static Dictionary<string, int[][]> Grades => new Dictionary<string, int[][]> {
            { "A1", new[] { new[] { 9, 40, 35 }, new[] { 8, 38, 30 }, new[] { 7, 36, 28 } } },
            { "B2", new[] { new[] { 3, 20, 17 }, new[] { 5, 25, 21 }, new[] { 5, 25, 20 } } }
        };

        [Fact]
        public void PeriodGradesMakeTheReportCard()
        {
            Curso curso = NewBook("S");
            AppCreate.TableStudent(curso);
            AddStudent(curso, "A1", "PEREZ", "LOPEZ", "ANA", 1, 14);
            AddStudent(curso, "B2", "ROJAS", null, "LUIS", 2, 15);

            CursoMateria cm = GradeSubject(curso, "MAT", Grades);

            // Grades are checked only in period 1's table. The full name joins paternal, maternal
            // and given names.
            DataRow note = AppBook.Get(AppBook.GetNameTableCalificacion(cm, 1)).Rows.Find("A1");
            Assert.Equal("PEREZ LOPEZ ANA", note["Apellidos"]);
            // The Saber dimension column shows the Saber1 mark typed, 40.
            Assert.Equal(40, note["DIMENSIONSaber"]);
            // The grade is the sum of the three marks: 9 + 40 + 35 = 84.
            Assert.Equal(84, note["Nota"]);

            DataTable boletin = AppBook.Get(AppBook.GetNameTableBoletin(cm));
            Boletin ana = boletin.Rows.Find("A1");
            // The average is (84 + 76 + 71) / 3 = 231 / 3 = 77.
            Assert.Equal(new double[] { 84, 76, 71, 77 }, new[] { ana.Nota1, ana.Nota2, ana.Nota3, ana.Promedio });
            Assert.Equal("DO", boletin.Rows.Find("A1")["leyenda"]);
            // 40 in the first period is raised to that period's minimum, 51; (51 + 51 + 50) / 3 is
            // rounded up to 51, a DA.
            Assert.Equal(new object[] { 51, 51, 50, 51, "DA" }, new[] { "Periodo1", "Periodo2", "Periodo3", "Promedio", "leyenda" }.Select(c => boletin.Rows.Find("B2")[c]));
            // B2 has a null maternal name, and the name comes out as "ROJAS LUIS" with no gap
            // where it would be.
            Assert.Equal("ROJAS LUIS", boletin.Rows.Find("B2")["Apellidos"]);

            // The grade sheet's exports read the course's students through Estudiante.
            Estudiante estudiante = AppBook.Get(AppBook.GetNameTableEstudiante(curso)).Rows.Find("A1");
            // The student table's row converts to Estudiante, which maps the IdEstudiante and
            // Codigo columns to id and rude.
            Assert.Equal(new[] { "A1", "RA1", "PEREZ", "ANA" }, new[] { estudiante.id, estudiante.rude, estudiante.paterno, estudiante.nombres });
        }

        [Fact]
        public void PeriodAndYearSummariesFollowTheSubjectsGrades()
        {
            Curso curso = NewBook("S");
            AppCreate.TableStudent(curso);
            AddStudent(curso, "A1", "PEREZ", "LOPEZ", "ANA", 1, 14);
            AddStudent(curso, "B2", "ROJAS", null, "LUIS", 2, 15);

            // The course screen builds the summaries, the subjects screen the grade tables and
            // the main screen links them when the book opens.
            var materias = new List<Materia> { new Materia { abreviatura = "MPMAT", area = "MATEMATICA", campo = "CTP" } };
            // The summaries and their links are made before any grade table exists. The grade
            // tables are then linked to them once GradeSubject has created them.
            for (int periodo = 1; periodo <= 3; periodo++)
            {
                AppCreate.TableCentralizer(curso, periodo, materias);
            }
            AppCreate.TableAnual(curso, AppData.Periodos, materias);
            for (int periodo = 1; periodo <= 3; periodo++)
            {
                AppCreate.AddRelationCentralizadorAnual(curso, periodo, materias);
            }
            CursoMateria cm = GradeSubject(curso, "MPMAT", Grades);
            for (int periodo = 1; periodo <= 3; periodo++)
            {
                AppCreate.AddRelationCalificacionCentralizador(cm, periodo);
            }
            // Student rows go into the three centralizers before the annual table, which is listed
            // last as their child.
            string[] centralizadores = Enumerable.Range(1, 3).Select(p => AppBook.GetNameTableCentralizador(curso, p)).ToArray();
            string anual = AppBook.GetNameTableAnual(curso);
            AddRows(curso, centralizadores.Concat(new[] { anual }).ToArray());

            DataTable centralizador = AppBook.Get(centralizadores[0]);
            // The centralizer's column is MAT, although the subject's abbreviation is MPMAT. B2's
            // first-period 40 shows as 51, the raised value seen on the report card.
            Assert.Equal(new object[] { 84, 51 }, new[] { "A1", "B2" }.Select(id => centralizador.Rows.Find(id)["MAT"]));
            DataRow year = AppBook.Get(anual).Rows.Find("A1");
            // The yearly total is a decimal: (84 + 76 + 71) / 3 = 77.
            Assert.Equal(new object[] { 84, 76, 71, 77m }, new[] { "MAT1", "MAT2", "MAT3", "TotalAnual" }.Select(c => year[c]));

            // The settings screen adds a subject to the summaries: the totals take it in.
            materias.Add(new Materia { abreviatura = "MPLEN", area = "LENGUAJE", campo = "CSP" });
            for (int periodo = 1; periodo <= 3; periodo++)
            {
                // The new column is added to each period's centralizer and then to the annual
                // table with the same materias list, after the rows already exist.
                AppCreate.AddColumnCentralizador(curso, materias, periodo);
            }
            AppCreate.AddColumnAnual(curso, materias, AppData.Periodos);
            centralizador.Rows.Find("A1")["LEN"] = 90;
            // With LEN typed as 90, the period total averages the two subjects: (84 + 90) / 2 =
            // 87.
            Assert.Equal(87m, centralizador.Rows.Find("A1")["Total"]);
            // (84 + 76 + 71 + 90 + 0 + 0) / 6 = 53.5, rounded half up.
            Assert.Equal(90, year["LEN1"]);
            Assert.Equal(54m, year["TotalAnual"]);
            // Column settings live in ExtendedProperties as strings, so visibility is the text
            // "true".
            Assert.Equal("true", centralizador.Columns["LEN"].ExtendedProperties[AppData.XDataName.Visibility]);
        }

        [Fact]
        public void MonthAttendanceKeepsTheClassDaysAndTotals()
        {
            Curso curso = NewBook("AU");
            AppCreate.TableStudent(curso);
            AddStudent(curso, "A1", "PEREZ", "LOPEZ", "ANA", 1, 14);
            // Month 3's attendance and period 1's auxiliary table are created after the students.
            // Only the month table gets rows from AddRows here.
            AppCreate.TableAssistance(curso, 3);
            AppCreate.TableAssistanceAuxiliar(curso, 1);
            string mes = AppBook.GetNameTableAsistencia(curso, 3);
            AddRows(curso, mes);

            // The attendance screen fills a month that has only its fixed columns: the student,
            // then the days it inserts at 2, then six totals and the student's other data.
            DataTable table = AppBook.Get(mes);
            // Before any day column is added, the month holds the eleven fixed columns listed
            // next.
            Assert.Equal(11, table.Columns.Count);
            Assert.Equal(new[] { "IdEstudiante", "Apellidos", "Asistencia", "Atraso", "Falta", "Permiso", "DiasTrabajados", "Porcentaje", "Codigo", "Nombres", "Orden" },
                table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            var day = new DataColumn("MAR2", typeof(string)) { DefaultValue = string.Empty };
            table.Columns.Add(day);
            // Moving the day to ordinal 2 places it after IdEstudiante and Apellidos, ahead of the
            // totals.
            day.SetOrdinal(2);
            DataRow row = table.Rows.Find("A1");
            row["MAR2"] = "1";
            row["Asistencia"] = 1;
            row["Porcentaje"] = 100m;

            // Apellidos and Orden come from the student's own row: Orden is 1 as given to
            // AddStudent.
            Assert.Equal(new object[] { "PEREZ LOPEZ ANA", "1", 1, 100, 1 }, new[] { "Apellidos", "MAR2", "Asistencia", "Porcentaje", "Orden" }.Select(c => row[c]));
            // The id column is kept hidden, as the string "false".
            Assert.Equal("false", table.Columns["IdEstudiante"].ExtendedProperties[AppData.XDataName.Visibility]);
            // The period's auxiliary table gets every student of the course.
            Assert.NotNull(AppBook.Get(AppBook.GetNameTableAsistenciaAuxiliar(curso, 1)).Rows.Find("A1"));
        }

        /// <summary>
        /// The course screen's initial-level course (CoursePresenter.view_AddCurso, level "BI").
        /// </summary>
        private static Curso NewInitialCourse()
        {
            // The course is at level "BI" and has one five-year-old student.
            Curso curso = NewBook("BI");
            AppCreate.TableStudent(curso);
            AddStudent(curso, "A1", "PEREZ", "LOPEZ", "ANA", 1, 5);
            AppCreate.TableAntropometrica(curso);
            AppCreate.TableListaUtiles(curso);
            for (int periodo = 1; periodo <= 3; periodo++)
            {
                AppCreate.TableNoteInicial(curso, periodo);
            }
            // Attendance tables are created for months 2 through 12, eleven in all.
            for (int mes = 2; mes <= 12; mes++)
            {
                AppCreate.TableAssistance(curso, mes);
            }
            for (int periodo = 1; periodo <= 3; periodo++)
            {
                AppCreate.TableCentralizadorInicial(curso, periodo);
            }
            for (int periodo = 1; periodo <= 3; periodo++)
            {
                // The grade-to-centralizer links are added only after both tables exist for all
                // three periods. Likewise, the annual links come after TableAnualInicial.
                AppCreate.AddRelationCalificacionCentralizadorInicial(curso, periodo);
            }
            AppCreate.TableAnualInicial(curso);
            for (int periodo = 1; periodo <= 3; periodo++)
            {
                AppCreate.AddRelationCentralizadorAnualInicial(curso, periodo);
            }
            return curso;
        }

        [Fact]
        public void InitialLevelMeasurementsTakeTheStudentsAge()
        {
            Curso curso = NewInitialCourse();
            string name = AppBook.GetNameTableAntropometrica(curso);
            AddRows(curso, name);

            // The measurement row's Year, Apellidos and imc are read without being set here.
            DataRow row = AppBook.Get(name).Rows.Find("A1");
            row["peso"] = 20m;
            row["talla"] = 1.10m;

            // Year is the student's Edad, 5.
            Assert.Equal(5, row["Year"]);
            // imc is 20 / 1.10² = 20 / 1.21 ≈ 16.528, which rounds to 16.53.
            Assert.Equal(16.53m, Math.Round((decimal)row["imc"], 2));
            Assert.Equal("PEREZ LOPEZ ANA", row["Apellidos"]);
        }

        [Fact]
        public void InitialLevelGradesReachThePeriodAndYearSummaries()
        {
            Curso curso = NewInitialCourse();
            string[] notes = Enumerable.Range(1, 3).Select(p => AppBook.GetNameTableCalificacion(curso, p)).ToArray();
            string[] centralizadores = Enumerable.Range(1, 3).Select(p => AppBook.GetNameTableCentralizador(curso, p)).ToArray();
            string anual = AppBook.GetNameTableAnual(curso);
            AddRows(curso, notes.Concat(centralizadores).Concat(new[] { anual }).ToArray());
            // Index 1 picks period 2's grade table and centralizer.
            string note = notes[1], centralizador = centralizadores[1];

            DataRow row = AppBook.Get(note).Rows.Find("A1");
            // Initial-level grades are text, such as "DO", rather than numbers.
            row["lenguaje"] = "DO";
            row["TotalTemas"] = "4";
            row["Promedio"] = "DO";

            // The centralizer's Total follows TotalTemas, and its Promedio follows the grade
            // table's Promedio.
            Assert.Equal(new object[] { "4", "DO" }, new[] { "Total", "Promedio" }.Select(c => AppBook.Get(centralizador).Rows.Find("A1")[c]));
            // Period 2's average shows in the annual table's Promedio2 column.
            Assert.Equal("DO", AppBook.Get(anual).Rows.Find("A1")["Promedio2"]);
        }

        [Fact]
        public void SavedBookReopensWithItsLinksAndGridSettings()
        {
            Curso curso = NewBook("S");
            AppCreate.TableStudent(curso);
            AddStudent(curso, "A1", "PEREZ", "LOPEZ", "ANA", 1, 14);
            AddStudent(curso, "B2", "ROJAS", null, "LUIS", 2, 15);
            CursoMateria cm = GradeSubject(curso, "MAT", Grades);
            // The structure is saved before the data, and on reopening it is loaded before the
            // data as well. Init clears the in-memory book in between.
            AppBook.SaveBookStructure();
            AppBook.SaveAllDataTables();

            AppBook.Init();
            AppBook.LoadBookStructure();
            AppBook.LoadAllDataTables();

            DataTable boletin = AppBook.Get(AppBook.GetNameTableBoletin(cm));
            // After reloading, the report card still shows the name, 84 and 77 read from the grade
            // tables.
            Assert.Equal(new object[] { "PEREZ LOPEZ ANA", 84, 77 }, new[] { "Apellidos", "Periodo1", "Promedio" }.Select(c => boletin.Rows.Find("A1")[c]));
            // A grade entered after reopening reaches the report card.
            AppBook.Get(AppBook.GetNameTableCalificacion(cm, 3)).Rows.Find("A1")["Hacer1"] = 40;
            // Period 3 becomes 7 + 36 + 40 = 83, so the average is (84 + 76 + 83) / 3 = 81. This
            // shows the links were restored as well as the data.
            Assert.Equal(81, boletin.Rows.Find("A1")["Promedio"]);

            DataColumn criterio = AppBook.Get(AppBook.GetNameTableCalificacion(cm, 1)).Columns["Saber1"];
            // Saber1's properties carry its group "Saber", the Saber dimension's 45 points as the
            // string "45", and centered alignment.
            Assert.Equal(new[] { "Saber", "45", "Center" }, new[] { AppData.XDataName.GroupFirst, AppData.XDataName.Value, AppData.XDataName.Alignment }.Select(k => criterio.ExtendedProperties[k]));
            Assert.Equal("true", boletin.Columns["Promedio"].ExtendedProperties[AppData.XDataName.ReadOnly]);
        }
    }
}
