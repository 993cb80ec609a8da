/*
 * Pairs a month and a day, both kept as unparsed strings, with no check that they form a real
 * date.
 */
namespace JALVIVIK.Models.DataModels
{
    public class FechaAsistencia
    {
        private string mes;
        private string dia;
        public FechaAsistencia() { }
        public string Mes
        {
            get { return mes; }
            set { mes = value; }
        }
        public string Dia
        {
            get { return dia; }
            set { dia = value; }
        }
    }
}
