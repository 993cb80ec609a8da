/*
 * A named shift that holds its grades in a dictionary keyed by string.
 */
using System.Collections.Generic;

namespace JALVIVIK.Models.DataModels
{
    public class Shift
    {
        string _nombre;
        Dictionary<string, Grade> _grados;

        /// <summary>
        /// Always creates an empty Grados, so a new Shift never starts with a null dictionary; the
        /// Grados setter can still replace it, with null included.
        /// </summary>
        public Shift(string nombre)
        {
            Nombre = nombre;
            Grados = new Dictionary<string, Grade>();
        }

        public string Nombre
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

        public Dictionary<string, Grade> Grados
        {
            get
            {
                return _grados;
            }

            set
            {
                _grados = value;
            }
        }
    }
}
