/*
 * Flat record of a grade with an integer id, its text and an integer level number, holding values
 * as set with no lookups or checks.
 */
namespace JALVIVIK.Models.DataModels
{
    public class Grades
    {
        private int id;
        private string grado;
        private int nivel;
        public Grades() { }
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        public string Grado
        {
            get { return grado; }
            set { grado = value; }
        }
        public int Nivel
        {
            get { return nivel; }
            set { nivel = value; }
        }
    }
}
