/*
 * Teacher record of four strings: nombre, ci, mobile number and email, each a bare get/set over
 * its own field.
 */
namespace JALVIVIK.Models.DataModels
{
    using LiteDB;

    public class Profesor
    {
        private string _nombre;
        private string _ci;
        private string _celular;
        private string _email;

        /// <summary>
        /// Leaves every field null. EstadisticaExcel writes nombre and ci straight into cells D10
        /// and H10, so unset values give empty cells.
        /// </summary>
        public Profesor()
        {

        }

        public string nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }
        public string ci
        {
            get
            {
                return _ci;
            }
            set
            {
                _ci = value;
            }
        }
        public string celular
        {
            get
            {
                return _celular;
            }
            set
            {
                _celular = value;
            }
        }
        public string email
        {
            get { return _email; }
            set { _email = value; }
        }
    }
}
