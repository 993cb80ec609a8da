/*
 * One assessment criterion with description, position index, name, optional date and its
 * Dimension.
 */
using System;

namespace JALVIVIK.Models.DataModels
{
    public class Criterio
    {
        public string Descripcion { get; set; }
        public int Index { get; set; } = 0;
        public string Name { get; set; }
        public DateTime? Date { get; set; }
        public Dimension Dimension { get; set; }
    }
}
