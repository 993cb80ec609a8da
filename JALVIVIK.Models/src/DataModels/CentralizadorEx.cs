using System.Collections.Generic;

namespace JALVIVIK.Models.DataModels
{
    /// <summary>
    /// Student row with a grade for each key in Notas plus a qualitative remark.
    /// </summary>
    public class CentralizadorEx
    {
        public string Paterno { get; set; }

        public string Materno { get; set; }

        public string Nombres { get; set; }

        public Dictionary<string, int> Notas { get; set; }

        public string Cualitativo { get; set; }

        /// <summary>
        /// The student's RUDE and identity card, which the portal matches first.
        /// </summary>
        public string CodRude { get; set; }

        public string CarnetSDP { get; set; }
    }
}
