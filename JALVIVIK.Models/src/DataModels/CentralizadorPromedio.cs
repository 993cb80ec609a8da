/*
 * One row of averages per course number, period and name, as CuadroHonor stores them.
 */
namespace JALVIVIK.Models.DataModels
{
    public class CentralizadorPromedio
    {
        public int Curso { get; set; }
        public int Periodo { get; set; }
        public string Nombre { get; set; }
        public decimal Promedio { get; set; }
    }
}
