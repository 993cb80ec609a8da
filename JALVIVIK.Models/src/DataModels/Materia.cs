using System.Collections.Generic;
using JALVIVIK.Infrastructure.Enums;

namespace JALVIVIK.Models.DataModels
{
    /// <summary>
    /// Subject stored in LiteDB under an integer id and linked to a level by nivel.
    /// </summary>
    public class Materia
    {
        public Materia() { }

        /// <summary>
        /// Identificador unico de la materia
        /// </summary>
        [LiteDB.BsonId]
        public int id { get; set; }

        /// <summary>
        /// Area de la materia segun la clasificacion de area del minedu
        /// </summary>
        public string area { get; set; }

        /// <summary>
        /// Campo de la materia segun la clasificacion de campos del minedu
        /// </summary>
        public string campo { get; set; }

        /// <summary>
        /// Abreviatura de la materia
        /// </summary>
        public string abreviatura { get; set; }

        /// <summary>
        /// Nivel al cual particenece la materia
        /// </summary>
        public int nivel { get; set; }

        /// <summary>
        /// Every field takes part in equality, so two subjects with the same id but a different
        /// area are not equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var materia = obj as Materia;
            return materia != null &&
                   id == materia.id &&
                   area == materia.area &&
                   campo == materia.campo &&
                   abreviatura == materia.abreviatura &&
                   nivel == materia.nivel;
        }

        public override int GetHashCode()
        {
            // Hashes exactly the fields Equals compares, and null strings hash safely through
            // EqualityComparer; overflow simply wraps because the project is not in a checked
            // context by default.
            var hashCode = 150301491;
            hashCode = hashCode + id.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(area);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(campo);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(abreviatura);
            hashCode = hashCode * -1521134295 + nivel.GetHashCode();
            return hashCode;
        }
    }
}
