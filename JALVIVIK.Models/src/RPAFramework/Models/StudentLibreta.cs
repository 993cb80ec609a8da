/*
 * Adds no members to Student, so it behaves exactly like its base class.
 */
namespace JALVIVIK.Models.RPAFramework.Models
{
    public class StudentLibreta: Student
    {


        public StudentLibreta()
        {
        }


    }
}
