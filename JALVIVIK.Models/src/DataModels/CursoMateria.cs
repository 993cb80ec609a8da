/*
 * Builds worksheet names for a course and subject pairing. It gives the pairing value equality
 * over id, course, the course's level, subject and the AreaTecnica flag.
 */
using System.Collections.Generic;
using LiteDB;

namespace JALVIVIK.Models.DataModels
{
    /// <summary>
    /// Links a course to a subject; both references are resolved from LiteDB collections.
    /// </summary>
    public class CursoMateria
    {
        [BsonId]
        public int id { get; set; }
        [BsonRef("cursos")]
        public Curso curso { get; set; }
        [BsonRef("materias")]
        public Materia materia { get; set; }

        public bool AreaTecnica { get; set; }

        public string GetNameWorksheet()
        {
            // For level abbreviation "S", the name leaves out the subject and matches
            // Curso.GetNameWorksheet, so every subject of such a course maps to one sheet. Other
            // levels put materia.abreviatura and "_de_" in front.
            if (curso.nivel.abreviatura.Equals("S"))
            {
                return $"{AppData.Grados2[curso.grado]}{curso.paralelo}_de_{AppData.Nivel[curso.nivel.abreviatura]}";
            }
            return $"{materia.abreviatura}_de_{AppData.Grados2[curso.grado]}{curso.paralelo}_de_{AppData.Nivel[curso.nivel.abreviatura]}";
        }

        /// <summary>
        /// Reads curso.nivel on both objects, so curso must be non-null on each side or this
        /// throws.
        /// </summary>
        public override bool Equals(object obj)
        {
            CursoMateria materia = obj as CursoMateria;
            return materia != null &&
                   id == materia.id &&
                   EqualityComparer<Curso>.Default.Equals(curso, materia.curso) &&
                   EqualityComparer<Nivel>.Default.Equals(curso.nivel, materia.curso.nivel) &&
                   EqualityComparer<Materia>.Default.Equals(this.materia, materia.materia) &&
                   AreaTecnica == materia.AreaTecnica;
        }

        /// <summary>
        /// Combines the same fields as Equals, so curso must be non-null here too.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 1154500278;
            hashCode = hashCode + id.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<Curso>.Default.GetHashCode(curso);
            hashCode = hashCode * -1521134295 + EqualityComparer<Nivel>.Default.GetHashCode(curso.nivel);
            hashCode = hashCode * -1521134295 + EqualityComparer<Materia>.Default.GetHashCode(materia);
            hashCode = hashCode * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(AreaTecnica);
            return hashCode;
        }

        /// <summary>
        /// Unlike GetNameWorksheet, always puts the subject abbreviation first, whatever the level.
        /// </summary>
        public string GetNameSheet()
        {
            return $"{materia.abreviatura}_de_{AppData.Grados2[curso.grado]}{curso.paralelo}_de_{AppData.Nivel[curso.nivel.abreviatura]}";
        }
    }
}
