/*
 * Carries a student's name parts and three marks, all as text, with no logic or validation.
 */
namespace JALVIVIK.Models.DataModels
{
    public class CentralizadorBoletin
    {
        public string Nombre { get; set; }

        public string Paterno { get; set; }

        public string Materno { get; set; }

        public string Nota1 { get; set; }

        public string Nota2 { get; set; }

        public string Nota3 { get; set; }
    }
}
