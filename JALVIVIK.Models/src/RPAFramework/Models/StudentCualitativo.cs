/*
 * Extends Student with one extra text value, Cualitativo, which starts as null.
 */
namespace JALVIVIK.Models.RPAFramework.Models
{
    public class StudentCualitativo: Student
    {
        string cualitativo;

        public StudentCualitativo()
        {
        }

        public string Cualitativo
        {
            get { return cualitativo; }
            set { cualitativo = value; }
        }


    }
}
