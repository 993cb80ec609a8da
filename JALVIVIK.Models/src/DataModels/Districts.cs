/*
 * A district with Id, its department's number and a description.
 */
namespace JALVIVIK.Models.DataModels
{
    public class Districts
    {
        public int Id { get; set; } = 0;
        public int Departament { get; set; } = 0;
        public string Description { get; set; }
    }
}
