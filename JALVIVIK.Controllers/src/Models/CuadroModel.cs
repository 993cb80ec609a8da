/*
 * Carries the data for one chart: the text values Nivel, Campo, Area and Grado, a SharpTable in
 * TableDatos and a CuadroAsistencia in Cuadro. Each property only reads or writes its backing
 * field, with no checks or defaults, so anything never assigned stays null.
 */
using JALVIVIK.Controllers.Tables;
using JALVIVIK.Models.DataModels;
namespace JALVIVIK.Controllers.Models
{
    public class CuadroModel
    {
        private string _nivel;
        private string _campo;
        private string _area;
        private string _grado;
        private SharpTable _table;
        private CuadroAsistencia _cuadro;
        public string Nivel
        {
            get { return _nivel; }
            set { _nivel = value; }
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
        public string Grado
        {
            get { return _grado; }
            set { _grado = value; }
        }
        public SharpTable TableDatos
        {
            get { return _table; }
            set { _table = value; }
        }
        public CuadroAsistencia Cuadro { get => _cuadro; set => _cuadro = value; }
    }
}
