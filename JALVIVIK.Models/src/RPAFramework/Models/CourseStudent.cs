/*
 * Holds a course's four text values (Turno, Nivel, Grado, Paralelo) as plain get/set properties.
 * Every value starts as null and is stored without any checks.
 */
namespace JALVIVIK.Models.RPAFramework.Models
{
    public class CourseStudent
    {

        string turno;
        string nivel;
        string grado;
        string paralelo;

        public CourseStudent()
        {
        }

        public string Turno
        {
            get { return turno; }
            set { turno = value; }
        }

        public string Nivel
        {
            get { return nivel; }
            set { nivel = value; }
        }

        public string Grado
        {
            get { return grado; }
            set { grado = value; }
        }

        public string Paralelo
        {
            get { return paralelo; }
            set { paralelo = value; }
        }



    }
}
