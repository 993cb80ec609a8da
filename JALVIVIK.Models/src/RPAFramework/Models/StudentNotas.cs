/*
 * Extends Student with a map from text keys to integer values.
 */
using System.Collections.Generic;

namespace JALVIVIK.Models.RPAFramework.Models
{
    public class StudentNotas: Student
    {
        /// <summary>
        /// Null until a dictionary is assigned; the property returns that same dictionary object.
        /// </summary>
        Dictionary<string, int> notas;

        public StudentNotas()
        {
        }

        public Dictionary<string, int> Notas
        {
            get { return notas; }
            set { notas = value; }
        }
    }
}
