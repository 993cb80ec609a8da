/*
 * A LiteDB document keyed by id, holding descripcion, an integer puntaje and fondo text.
 */
using LiteDB;

namespace JALVIVIK.Models.DataModels
{
    public class Dimension
    {
        [BsonId]
        public int id { get; set; }
        public string descripcion { get; set; }
        public int puntaje { get; set; }
        public string fondo { get; set; }
    }
}
