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
    }
}
