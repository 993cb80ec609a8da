/*
 * A department with a numeric Id, zero by default, and description.
 */
namespace JALVIVIK.Models.DataModels
{
    public class Departaments
    {
        public int Id { get; set; } = 0;
        public string Description { get; set; }
    }
}
