/*
 * Subject catalog row with an id, campo, area, abbreviation and an int level, all plain properties
 * with no checks.
 */
namespace JALVIVIK.Models.DataModels
{
    using LiteDB;

    public class Subjects
    {
        private int _id;
        private string _campo;
        private string _area;
        private int _nivel;
        private string _abreviatura;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string Campo
        {
            get { return _campo; }
            set { _campo = value; }
        }
        public string Area
        {
            get { return _area; }
            set { _area = value; }
        }
        public string Abreviatura
        {
            get { return _abreviatura; }
            set { _abreviatura = value; }
        }
        /// <summary>
        /// Nivel is a number, so a subject links to a level by value only and holds no level
        /// object.
        /// </summary>
        public int Nivel
        {
            get { return _nivel; }
            set { _nivel = value; }
        }        
    }
}
