/*
 * Catalog entry for a school: an int id, department and district numbers, and text for a
 * description, SIE code, zone and address. All are plain get/set properties with no validation.
 */
namespace JALVIVIK.Models.DataModels
{
    public class Schools
    {
        private int _id;
        private int _departament;
        private int _district;
        private string _description;
        private string _sie;
        private string _zone;
        private string _address;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Department and district are ints here, while UnidadEducativa keeps departamento and
        /// distrito as text beside separate int ids.
        /// </summary>
        public int Departament
        {
            get
            {
                return _departament;
            }
            set
            {
                _departament = value;
            }
        }
        public int District
        {
            get
            {
                return _district;
            }
            set
            {
                _district = value;
            }
        }
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }
        /// <summary>
        /// Sie is text, as in UnidadEducativa, so a code is kept exactly as given, leading zeros
        /// included.
        /// </summary>
        public string Sie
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
        public string Zone
        {
            get
            {
                return _zone;
            }
            set
            {
                _zone = value;
            }
        }
        public string Address
        {
            get
            {
                return _address;
            }
            set
            {
                _address = value;
            }
        }
    }
}
