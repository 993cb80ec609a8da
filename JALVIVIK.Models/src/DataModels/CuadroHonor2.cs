using System.Collections.Generic;

namespace JALVIVIK.Models.DataModels
{
    /// <summary>
    /// One course with its honor-roll rows.
    /// </summary>
    public class CuadroHonor2
    {
        public int Id { get; set; }
        public string Curso { get; set; }
        /// <summary>
        /// The parallel or grade the rows are grouped by.
        /// </summary>
        public string Key { get; set; }
        public IList<CentralizadorHonor> Datos { get; set; }
    }
}
