/*
 * Holds a nested dictionary, row key to column key to value, as a sparse pivot table. Print and
 * the two list methods read cells only through HasValue and then GetValue, so an absent cell gets
 * a fallback instead of throwing. The list methods treat each row key as an Estudiante and each
 * column key as an int subject number, and they match each student's course in the list passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace JALVIVIK.Models.PivotTable2
{
    using Models = global::JALVIVIK.Models;
    public static class PivotTable
    {
        public static PivotTable<TRow, TColumn, TValue> Create<TRow, TColumn, TValue>(Dictionary<TRow, Dictionary<TColumn, TValue>> dictionary)
          where TRow : IComparable, IEquatable<TRow>
          where TColumn : IComparable, IEquatable<TColumn>
        {
            return new PivotTable<TRow, TColumn, TValue>(dictionary);
        }
    }

    public class PivotTable<TRow, TColumn, TValue>
        where TRow : IComparable, IEquatable<TRow>
        where TColumn : IComparable, IEquatable<TColumn>
    {
        private readonly Dictionary<TRow, Dictionary<TColumn, TValue>> _dictionary;

        public PivotTable(Dictionary<TRow, Dictionary<TColumn, TValue>> dictionary)
        {
            // The dictionary is kept by reference, so later changes the caller makes to it show up
            // in the table.
            _dictionary = dictionary;
        }

        public bool HasValue(TRow row, TColumn col)
        {
            // Checks both levels so that callers reach GetValue, which throws KeyNotFoundException
            // on a missing row or column, only for cells that exist.
            return _dictionary.ContainsKey(row) && _dictionary[row].ContainsKey(col);
        }

        public TValue GetValue(TRow row, TColumn col)
        {
            return _dictionary[row][col];
        }

        public string Print()
        {
            // Every cell, header and row label is padded to 15 characters; longer text is not cut.
            int maxIndent = 15;
            var sep = ";";
            // Columns are the union of all rows' column keys, sorted, so a column present in any
            // row appears for every row.
            var allCols = _dictionary.SelectMany(d => d.Value.Keys).Distinct().OrderBy(d => d).ToList();
            var sb = new StringBuilder();
            List<string> headers = new string[] { string.Empty }.ToList();
            headers.AddRange(allCols.Select(d => d.ToString()));
            // The header line joins cells with ';', while the data lines below end each cell with
            // a space instead.
            sb.AppendLine(string.Join(sep, headers.Select(d => d.PadRight(maxIndent))));
            var sortedRows = _dictionary.Keys.OrderBy(d => d);
            var sortedCols = allCols.OrderBy(d => d);
            foreach (var rowHeader in sortedRows)
            {
                sb.Append(rowHeader.ToString().PadRight(maxIndent)).Append(' ');
                foreach (var columnHeader in sortedCols)
                {
                    // Missing cells print default(TValue); for a reference type that default is
                    // null and prints as empty.
                    string value = HasValue(rowHeader, columnHeader) ? GetValue(rowHeader, columnHeader).ToString() : Convert.ToString(default(TValue));
                    sb.Append(value.PadRight(maxIndent)).Append(' ');
                }
                sb.AppendLine();
            }

            return sb.ToString();
        }

        public List<Models.DataModels.CentralizadorHonor> ToList(IList<Models.DataModels.Curso> cursos)
        {
            // Notas holds three slots, and a fourth only when a column is 4, so Promedio averages
            // three periods over three.
            int[] materias = new int[] { 1, 2, 3, 4 };
            List<Models.DataModels.CentralizadorHonor> data = new List<Models.DataModels.CentralizadorHonor>();
            // Rows are not sorted here, so records come out in the dictionary's own enumeration
            // order.
            var sortedRows = _dictionary.Keys;           
            var sortedCols = _dictionary.SelectMany(d => d.Value.Keys).Distinct().OrderBy(d => d).ToList();
            // Array.IndexOf compares each boxed column key with the ints, so only a column key
            // equal to the int 4 lands at index 3 and widens Notas.
            int slots = sortedCols.Any(c => Array.IndexOf(materias, c) == 3) ? 4 : 3;
            foreach (var rowHeader in sortedRows)
            {
                var notaEstudiante = new Models.DataModels.CentralizadorHonor()
                {
                    Estudiante = rowHeader as Models.DataModels.Estudiante,
                    Notas = new double[ slots ]
                };
                // Rows must be Estudiante objects: for any other row the as cast gives null and
                // this line throws.
                notaEstudiante.IdCurso = (rowHeader as Models.DataModels.Estudiante).curso;
                // FirstOrDefault gives null when no course has this id, and the next line then
                // throws, so cursos must hold every student's course.
                var curso = cursos.FirstOrDefault(m=> m.id == notaEstudiante.Estudiante.curso);
                notaEstudiante.Curso = curso.grado + " | " + curso.paralelo;
                notaEstudiante.Grado = curso.grado;
                notaEstudiante.Paralelo = curso.paralelo;
                foreach (var columnHeader in sortedCols)
                {
                    // A missing cell or a null value becomes "0", so subjects without a grade stay
                    // 0.
                    string value = HasValue(rowHeader, columnHeader) ? (GetValue(rowHeader, columnHeader) != null ? GetValue(rowHeader, columnHeader).ToString() : "0") : "0";
                    // Subject numbers 1 to 4 map to slots 0 to 3; a column outside that set gives
                    // -1, and the assignment throws IndexOutOfRangeException.
                    int index = Array.IndexOf(materias, columnHeader);
                    notaEstudiante.Notas[index] = Convert.ToDouble(value);                    
                }
                data.Add(notaEstudiante);
            }
            return data;
        }

        /// <summary>
        /// Same as ToList but with subjects 1 to 3 only.
        /// </summary>
        public List<Models.DataModels.CentralizadorHonor> ToList2(IList<Models.DataModels.Curso> cursos)
        {
            // With only three slots, a column key of 4, or any other key outside 1 to 3, gives
            // index -1 and throws.
            int[] materias = new int[] {1,2,3};
            List<Models.DataModels.CentralizadorHonor> data = new List<Models.DataModels.CentralizadorHonor>();
            var sortedRows = _dictionary.Keys;
            var sortedCols = _dictionary.SelectMany(d => d.Value.Keys).Distinct().OrderBy(d => d).ToList();
            foreach (var rowHeader in sortedRows)
            {
                var notaEstudiante = new Models.DataModels.CentralizadorHonor()
                {
                    Estudiante = rowHeader as Models.DataModels.Estudiante,
                    Notas = new double[3]
                };
                notaEstudiante.IdCurso = (rowHeader as Models.DataModels.Estudiante).curso;
                var curso = cursos.FirstOrDefault(m => m.id == notaEstudiante.Estudiante.curso);
                notaEstudiante.Curso = curso.grado + " | " + curso.paralelo;
                notaEstudiante.Grado = curso.grado;
                notaEstudiante.Paralelo = curso.paralelo;
                foreach (var columnHeader in sortedCols)
                {
                    // A missing cell of a reference type or a null value gives a null string,
                    // which Convert.ToDouble reads as 0.
                    string value = HasValue(rowHeader, columnHeader) ? GetValue(rowHeader, columnHeader)?.ToString() : default(TValue)?.ToString();
                    int index = Array.IndexOf(materias, columnHeader);
                    notaEstudiante.Notas[index] = Convert.ToDouble(value);
                }
                data.Add(notaEstudiante);
            }
            return data;
        }
    }
}
