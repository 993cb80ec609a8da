/*
 * Pairs a student with one decimal grade for one period.
 */
namespace JALVIVIK.Models.DataModels
{
    public class CentralizadorNotas
    {
        public Estudiante Estudiante { get; set; }
        public int Periodo { get; set; }
        public decimal Nota { get; set; }
    }
}
