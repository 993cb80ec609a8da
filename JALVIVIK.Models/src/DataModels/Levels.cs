/*
 * Flat record of a level with an integer id, description and abbreviation. Unlike Level, it holds
 * no nested dictionary and does no work beyond storing values.
 */
namespace JALVIVIK.Models.DataModels
{
    public class Levels
    {
        int id;
        string descripcion;
        string abreviatura;

        public Levels() { }
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        public string Descripcion
        {
            get { return descripcion; }
            set { descripcion = value; }
        }
        public string Abreviatura
        {
            get { return abreviatura; }
            set { abreviatura = value; }
        }
    }
}
