/*
 * Pairs an integer id with a description; the properties only store values, and no mapping between
 * the two is done.
 */
namespace JALVIVIK.Models.DataModels
{
    public class Mes
    {
        private int id;
        private string descripcion;
        public Mes() { }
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
    }
}
