namespace JALVIVIK.Models.DataModels
{
    /// <summary>
    /// Class section entry; Id starts at zero until assigned.
    /// </summary>
    public class Classes
    {
        public int Id { get; set; } = 0;
        public string Nivel { get; set; }
        public string Grade { get; set; }
        public Subjects Subject { get; set; }
        public bool Bth { get; set; }

        /// <summary>
        /// The class's subject as a grade-book subject; a new Materia on each read.
        /// </summary>
        public Materia materia => Subject == null ? null : new Materia
        {
            area = Subject.Area,
            campo = Subject.Campo,
            abreviatura = Subject.Abreviatura,
            nivel = Subject.Nivel
        };
    }
}
