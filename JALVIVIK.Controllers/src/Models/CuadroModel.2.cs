/*
 * Holds a course's text descriptors (level, field, area, grade) together with a SharpTable and a
 * CuadroAsistencia. Each property reads and writes its backing field directly, with no checks, so
 * unset members stay null.
 */
using JALVIVIK.Controllers.Tables;
using JALVIVIK.Models.DataModels;


namespace JALVIVIK.Controllers.Models
{
    public class CuadroModel{
        private string nivel;
        private string campo;
        private string area;
        private string grado;
        private SharpTable tableDatos;
        private  CuadroAsistencia cuadro;

        public string Nivel { get => nivel; set => nivel = value; }
        public string Campo { get => campo; set => campo = value; }
        public string Area { get => area; set => area = value; }
        public string Grado { get => grado; set => grado = value; }
        /// <summary>
        /// The table and attendance objects are stored by reference, so changes made through either
        /// side are visible to the other.
        /// </summary>
        public SharpTable TableDatos { get => tableDatos; set => tableDatos = value; }
        public CuadroAsistencia Cuadro { get => cuadro; set => cuadro = value; }
    }
}
