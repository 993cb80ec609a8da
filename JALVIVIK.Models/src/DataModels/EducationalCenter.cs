/*
 * Identifying data of one educational center: Sie, unit name, department, school district and
 * address, all stored as text.
 */
namespace JALVIVIK.Models.DataModels
{
    public class EducationalCenter
    {
        public string Sie { get; set; }
        public string EducationalUnit { get; set; }
        public string Departament { get; set; }
        public string SchoolDistrict { get; set; }
        public string Address { get; set; }
    }
}
