#region Usings

using JALVIVIK.Infrastructure.Enums;
using LiteDB;
using System.Collections.Generic;

#endregion

namespace JALVIVIK.Models.DataModels
{
    /// <summary>
    /// Summary row stored by LiteDB; Estudiante is a reference into the estudiantes collection.
    /// </summary>
    public class Centralizador
    {
        [BsonId]
        public int Id { get; set; }

        [BsonRef("estudiantes")]
        public Estudiante Estudiante { get; set; }

        public int IdCurso { get; set; }
        public int IdPeriodo { get; set; }
        /// <summary>
        /// One text value per subject, in column order.
        /// </summary>
        public List<string> Datos { get; set; }
    }
}
