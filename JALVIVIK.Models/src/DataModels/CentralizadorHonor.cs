/*
 * Holds one student's grades for a course, grade and parallel; Promedio and ToString both average
 * Notas on every call.
 */
using System.Linq;
namespace JALVIVIK.Models.DataModels
{
    public class CentralizadorHonor
    {
        /// <summary>
        /// Needs Notas set and non-empty, since Average has nothing to average otherwise.
        /// </summary>
        public double Promedio => Notas.Average();
        public int IdCurso { get; set; }
        public string Curso { get; set; }
        public string Grado { get; set; }
        public string Paralelo { get; set; }
        public Estudiante Estudiante { get; set; }
        public double[] Notas { get; set; }

        public override string ToString()
        {
            return $"Promedio: {Notas.Average()}";
        }
    }
}
