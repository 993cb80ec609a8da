/*
 * School unit record used as heading data for reports. It holds text for department, district,
 * name, address, SIE code, director, shift and place, plus a technical flag, int catalog ids and a
 * logo file id. The first nine values sit behind explicit fields and the last four are
 * auto-properties; none is checked or derived.
 */
namespace JALVIVIK.Models.DataModels
{
    using LiteDB;

    public class UnidadEducativa
    {
        private string _departamento;
        private string _distrito;
        private string _nombre;
        private string _direccion;
        private string _sie;
        private string _director;
        private bool _tecnico;
        private string _turno;
        private string _lugar;

        /// <summary>
        /// Leaves every string null and every int 0. Because string concatenation treats null as
        /// empty, EstadisticaExcel then writes just "CODIGO SIE: " for an unset sie, and two bare
        /// quote marks for an unset nombre.
        /// </summary>
        public UnidadEducativa()
        {
        }

        public string departamento
        {
            get { return _departamento; }
            set
            {
                _departamento = value;
            }
        }
        /// <summary>
        /// distrito is the text shown on reports, written after "DISTRITO : " in the statistics
        /// sheet; idDistrito keeps the catalog number separately.
        /// </summary>
        public string distrito
        {
            get
            {
                return _distrito;
            }
            set
            {
                _distrito = value;
            }
        }
        public string nombre 
        {
            get
            {
                return _nombre;
            }
            set
            {
                _nombre = value;
            }
        }
        public string direccion
        {
            get
            {
                return _direccion;
            }
            set
            {
                _direccion = value;
            }
        }
        public string sie 
        {
            get
            {
                return _sie;
            }
            set
            {
                _sie = value;
            }
        }
        public string director 
        {
            get
            {
                return _director;
            }
            set
            {
                _director = value;
            }
        }
        public bool tecnico
        {
            get
            {
                return _tecnico;
            }
            set
            {
                _tecnico = value;
            }
        }
        /// <summary>
        /// turno is free text, not a Shift object, so it need not match any Shift.Nombre.
        /// </summary>
        public string turno
        {
            get
            {
                return _turno;
            }
            set
            {
                _turno = value;
            }
        }
        public string Lugar
        {
            get
            {
                return _lugar;
            }
            set
            {
                _lugar = value;
            }
        }

        /// <summary>
        /// Ids of the school, district and department picked from the catalogs; 0 when typed by
        /// hand.
        /// </summary>
        public int idNombre { get; set; }
        public int idDistrito { get; set; }
        public int idDepartamento { get; set; }

        /// <summary>
        /// Id of the school's logo in the grade book's file storage.
        /// </summary>
        public string logo1 { get; set; }
    }
}
