/*
 * Level record with an integer id, a description and an abbreviation; equality compares all three
 * values rather than references.
 */
using System.Collections.Generic;

namespace JALVIVIK.Models.DataModels
{
    public class Nivel
    {
        public Nivel() { }

        /// <summary>
        /// Identificador unico a cada nivel
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// Descripcion del nivel
        /// </summary>
        public string descripcion { get; set; }

        /// <summary>
        /// Abreviatura del nivel
        /// </summary>
        public string abreviatura { get; set; }

        public override bool Equals(object obj)
        {
            // Any object that is not a Nivel, including null, is unequal. Two instances with the
            // same id and null text fields compare equal.
            var nivel = obj as Nivel;
            return nivel != null &&
                   id == nivel.id &&
                   descripcion == nivel.descripcion &&
                   abreviatura == nivel.abreviatura;
        }

        public override int GetHashCode()
        {
            // The hash mixes the same three fields as Equals, so equal instances hash alike;
            // EqualityComparer yields zero for a null string.
            var hashCode = -1867156563;
            hashCode = hashCode + id.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(descripcion);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(abreviatura);
            return hashCode;
        }
    }
}
