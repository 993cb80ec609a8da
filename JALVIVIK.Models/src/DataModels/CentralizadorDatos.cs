/*
 * Groups a list of CentralizadorBoletin rows under level, schooling, area and abbreviation labels,
 * as plain settable properties.
 */
using System.Collections.Generic;

namespace JALVIVIK.Models.DataModels
{
    public class CentralizadorDatos
    {
        public string Nivel { get; set; }
        public string Escolaridad { get; set; }
        public string Area { get; set; }
        public string Abreviatura { get; set; }
        public IList<CentralizadorBoletin> Lista { get; set; }
    }
}
