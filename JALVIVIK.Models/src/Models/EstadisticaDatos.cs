/*
 * Carries enrollment and outcome counts as plain integer properties that start at zero; no
 * relation between them, such as TotalFemeninos plus TotalMasculinos equalling TotalInscritos, is
 * enforced here.
 */
namespace JALVIVIK.Models.Models
{
    public class EstadisticaDatos
    {
        public int TotalInscritos { get; set; }

        public int TotalFemeninos { get; set; }

        public int TotalMasculinos { get; set; }

        public int Traslado { get; set; }

        public int Abandono { get; set; }

        public int NoIncorporados { get; set; }

        public int Aprobados { get; set; }

        public int Reprobados { get; set; }

        public int EnDesarrollo { get; set; }

        public int DesarrolloAceptable { get; set; }

        public int DesarrolloOptimo { get; set; }

        public int DesarrolloPleno { get; set; }
    }
}
