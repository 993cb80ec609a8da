/*
 * Teacher record that keeps the name split into Paterno, Materno and Nombres plus an Idc string,
 * unlike Profesor, which holds the whole name in one field.
 */
namespace JALVIVIK.Models.DataModels
{
    public class Teacher
    {
        private string _idc;
        private string _paterno;
        private string _materno;
        private string _nombres;

        /// <summary>
        /// No constructor sets these, so all four strings are null until assigned; callers joining
        /// them into a full name must handle that.
        /// </summary>
        public string Idc
        {
            get
            {
                return _idc;
            }

            set
            {
                _idc = value;
            }
        }

        public string Paterno
        {
            get
            {
                return _paterno;
            }

            set
            {
                _paterno = value;
            }
        }

        public string Materno
        {
            get
            {
                return _materno;
            }

            set
            {
                _materno = value;
            }
        }

        public string Nombres
        {
            get
            {
                return _nombres;
            }

            set
            {
                _nombres = value;
            }
        }
    }
}
