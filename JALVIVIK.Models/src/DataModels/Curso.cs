/*
 * A course with id, level reference, grade and parallel. It builds sheet names from AppData
 * lookups and compares by value over all four fields.
 */
using System.Collections.Generic;
using LiteDB;

namespace JALVIVIK.Models.DataModels
{
    /// <summary>
    /// Course stored through LiteDB, linked by reference to its level in "niveles".
    /// </summary>
    public class Curso
    {
        [BsonId]
        public int id { get; set; }
        [BsonRef("niveles")]
        public Nivel nivel { get; set; }
        public string grado { get; set; }
        public string paralelo { get; set; }

        /// <summary>
        /// Joins the AppData.Grados2 entry for grado, the paralelo and, after "_de_", the
        /// AppData.Nivel entry for the level abbreviation; needs nivel non-null.
        /// </summary>
        public string GetNameWorksheet()
        {
            return $"{AppData.Grados2[grado]}{paralelo}_de_{AppData.Nivel[nivel.abreviatura]}";
        }

        /// <summary>
        /// Compares nivel through EqualityComparer&lt;Nivel&gt;.Default, which accepts null on
        /// either side.
        /// </summary>
        public override bool Equals(object obj)
        {
            Curso curso = obj as Curso;
            return curso != null &&
                   id == curso.id &&
                   EqualityComparer<Nivel>.Default.Equals(nivel, curso.nivel) &&
                   grado == curso.grado &&
                   paralelo == curso.paralelo;
        }

        /// <summary>
        /// Mixes the same four fields as Equals, so courses that are equal get equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 1154500278;
            hashCode = hashCode + id.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<Nivel>.Default.GetHashCode(nivel);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(grado);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(paralelo);
            return hashCode;
        }

        public override string ToString()
        {
            return grado + " - " + paralelo;
        }

        /// <summary>
        /// Builds the same string as GetNameWorksheet.
        /// </summary>
        public string GetNameSheet()
        {
            return $"{AppData.Grados2[grado]}{paralelo}_de_{AppData.Nivel[nivel.abreviatura]}";
        }
    }
}
