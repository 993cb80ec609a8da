/*
 * A LiteDB record holding a data string and its esquema for one course, course subject and period.
 */
using LiteDB;

namespace JALVIVIK.Models.DataModels
{
    public class RegistroInicial
    {
        public RegistroInicial() { }

        /// <summary>
        /// Document key; Delete removes records by this value.
        /// </summary>
        [BsonId]
        public int id { get; set; }

        public string data { get; set; }

        public string esquema { get; set; }

        public int idCurso { get; set; }

        public int idCursoMateria { get; set; }

        public int idPeriodo { get; set; }
    }
}
