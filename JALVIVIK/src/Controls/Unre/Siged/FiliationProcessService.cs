/*
 * Turns the tables read from a SIGED enrolment report into enrolled students. A student table is
 * one with a header row naming the RUDE code and the student's name; its columns are found by
 * their headings, so their order does not matter. A report of a whole school (UE) prints the
 * level, shift, grade and section above each course's table ("Nivel: ... Turno: ... Grado: ...
 * Paralelo: ..."); a table without them continues the course before it.
 */
using JALVIVIK.Models.DataModels;
using JALVIVIK.Packages.Camelot.TableExtraction;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace JALVIVIK.Controls.Unre.Siged
{
    public class FiliationProcessService
    {
        private static readonly string[] CourseLabels = { "NIVEL", "TURNO", "GRADO", "PARALELO" };
        private static readonly Regex CourseLabel = new Regex(@"\b(NIVEL|TURNO|GRADO|PARALELO)\s*:\s*(.*?)\s*(?=\b(?:NIVEL|TURNO|GRADO|PARALELO)\s*:|$)", RegexOptions.IgnoreCase);

        private readonly List<CourseTable> tables = new List<CourseTable>();

        public FiliationProcessService(IList<TableResult> tableResults)
        {
            string[] course = null;
            foreach (TableResult table in tableResults ?? new List<TableResult>())
            {
                string[] heading = ReadCourse(table.Heading ?? new List<string>());
                if (heading != null)
                    course = heading;
                List<EstudianteInscrito> students = ReadStudents(table.Rows ?? new List<IList<string>>());
                if (students != null)
                    tables.Add(new CourseTable { Course = course, Students = students });
            }
        }

        /// <summary>
        /// True when the report holds at least one student table.
        /// </summary>
        public bool IsValid()
        {
            return tables.Count > 0;
        }

        /// <summary>
        /// True for a school's report, whose tables name their course.
        /// </summary>
        public bool IsUE()
        {
            return tables.Any(t => t.Course != null);
        }

        public IList<EstudianteInscrito> GetStudents()
        {
            return tables.SelectMany(t => t.Students).ToList();
        }

        /// <summary>
        /// The students by level, shift, grade and section.
        /// </summary>
        public InstitucionEducativa GetCourses()
        {
            var model = new InstitucionEducativa();
            foreach (CourseTable table in tables)
            {
                string[] course = table.Course ?? new[] { string.Empty, string.Empty, string.Empty, string.Empty };
                if (!model.Niveles.TryGetValue(course[0], out Level nivel))
                    model.Niveles.Add(course[0], nivel = new Level(course[0]));
                if (!nivel.Turnos.TryGetValue(course[1], out Shift turno))
                    nivel.Turnos.Add(course[1], turno = new Shift(course[1]));
                if (!turno.Grados.TryGetValue(course[2], out Grade grado))
                    turno.Grados.Add(course[2], grado = new Grade(course[2]));
                if (!grado.Paralelos.TryGetValue(course[3], out Paralel paralelo))
                    grado.Paralelos.Add(course[3], paralelo = new Paralel(course[3]));
                paralelo.Inscritos.AddRange(table.Students);
            }
            return model;
        }

        /// <summary>
        /// Level, shift, grade and section named in a table's heading; null when it names none.
        /// </summary>
        private static string[] ReadCourse(IList<string> heading)
        {
            var course = new string[CourseLabels.Length];
            bool found = false;
            foreach (string line in heading)
            {
                foreach (Match match in CourseLabel.Matches(line))
                {
                    course[Array.IndexOf(CourseLabels, match.Groups[1].Value.ToUpperInvariant())] = match.Groups[2].Value;
                    found = true;
                }
            }
            return found ? course.Select(c => c ?? string.Empty).ToArray() : null;
        }

        /// <summary>
        /// The students of a table whose header row names the RUDE code and the name; null for any
        /// other table. Rows without a RUDE code (sub-headings, totals) are skipped.
        /// </summary>
        private static List<EstudianteInscrito> ReadStudents(IList<IList<string>> rows)
        {
            int headerIndex = -1;
            Dictionary<string, int> columns = null;
            for (int i = 0; i < rows.Count && headerIndex < 0; i++)
            {
                columns = ReadHeader(rows[i]);
                if (columns.ContainsKey("RUDE") && (columns.ContainsKey("NOMBRE") || columns.ContainsKey("PATERNO")))
                    headerIndex = i;
            }
            if (headerIndex < 0)
                return null;
            var students = new List<EstudianteInscrito>();
            for (int i = headerIndex + 1; i < rows.Count; i++)
            {
                IList<string> row = rows[i];
                string rude = Cell(row, columns, "RUDE");
                if (string.IsNullOrEmpty(rude) || !rude.Any(char.IsDigit))
                    continue;
                var student = new EstudianteInscrito
                {
                    No = Cell(row, columns, "NRO"),
                    CodigoRude = rude,
                    Carnet = Cell(row, columns, "CARNET"),
                    Genero = Cell(row, columns, "GENERO"),
                    FechaNacimiento = Cell(row, columns, "NACIMIENTO"),
                    Pais = Cell(row, columns, "PAIS"),
                    Departamento = Cell(row, columns, "DEPARTAMENTO"),
                    Provincia = Cell(row, columns, "PROVINCIA"),
                    Localidad = Cell(row, columns, "LOCALIDAD"),
                    Matricula = Cell(row, columns, "MATRICULA")
                };
                // Surnames and names in their own columns are taken cell by cell; a single name
                // column is split by its words.
                if (columns.ContainsKey("PATERNO"))
                {
                    student.Paterno = Cell(row, columns, "PATERNO");
                    student.Materno = Cell(row, columns, "MATERNO");
                    student.Nombres = Cell(row, columns, "NOMBRE");
                }
                else
                    student.NombreCompleto = Cell(row, columns, "NOMBRE");
                students.Add(student);
            }
            return students;
        }

        /// <summary>
        /// The column of each field a header row names, found by the words of its heading.
        /// </summary>
        private static Dictionary<string, int> ReadHeader(IList<string> row)
        {
            var columns = new Dictionary<string, int>();
            for (int i = 0; i < row.Count; i++)
            {
                string text = Plain(row[i]);
                string field =
                    text.Contains("RUDE") ? "RUDE" :
                    text.Contains("CARNET") || text.Contains("C.I") || text == "CI" || text.Contains("DOCUMENTO") ? "CARNET" :
                    text.Contains("PATERNO") ? "PATERNO" :
                    text.Contains("MATERNO") ? "MATERNO" :
                    text.Contains("NOMBRE") ? "NOMBRE" :
                    text.Contains("GENERO") || text.Contains("SEXO") ? "GENERO" :
                    text.Contains("NACIMIENTO") ? "NACIMIENTO" :
                    text.Contains("PAIS") ? "PAIS" :
                    text.Contains("DEPARTAMENTO") ? "DEPARTAMENTO" :
                    text.Contains("PROVINCIA") ? "PROVINCIA" :
                    text.Contains("LOCALIDAD") ? "LOCALIDAD" :
                    text.Contains("MATRICULA") || text.Contains("ESTADO") ? "MATRICULA" :
                    text.StartsWith("N") && text.Length <= 3 ? "NRO" : null;
                if (field != null && !columns.ContainsKey(field))
                    columns.Add(field, i);
            }
            return columns;
        }

        private static string Cell(IList<string> row, Dictionary<string, int> columns, string field)
        {
            return columns.TryGetValue(field, out int index) && index < row.Count ? (row[index] ?? string.Empty).Trim() : string.Empty;
        }

        /// <summary>
        /// Upper case without accents, so "Género" reads "GENERO" and "Nº" reads "NO".
        /// </summary>
        private static string Plain(string text)
        {
            string decomposed = (text ?? string.Empty).Trim().ToUpperInvariant().Normalize(NormalizationForm.FormD);
            return new string(decomposed.Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark).ToArray()).Replace("º", "O").Replace("°", "O");
        }

        private class CourseTable
        {
            public string[] Course;
            public List<EstudianteInscrito> Students;
        }
    }
}
