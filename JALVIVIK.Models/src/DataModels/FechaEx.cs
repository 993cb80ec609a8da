/*
 * Pairs a DateTime with a name; a new instance has Fecha at DateTime.MinValue and Nombre null
 * until they are set.
 */
using System;

namespace JALVIVIK.Models.DataModels
{
    public class FechaEx
    {
        private DateTime fecha;
        private string Nombrefecha;
        public FechaEx() { }
        public DateTime Fecha
        {
            get { return fecha; }
            set { fecha = value; }
        }
        public string Nombre
        {
            get { return Nombrefecha; }
            set { Nombrefecha = value; }
        }
    }
}
