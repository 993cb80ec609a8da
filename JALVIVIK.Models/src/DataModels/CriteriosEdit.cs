/*
 * Groups the Ser, Saber, Hacer and Decidir criteria and exposes each one's Descripcion as a flat
 * property that reads and writes straight through to the wrapped Criterio.
 */
namespace JALVIVIK.Models.DataModels
{
    public class CriteriosEdit
    {
        public Criterio Ser { get; set; }
        public Criterio Saber { get; set; }
        public Criterio Hacer { get; set; }
        public Criterio Decidir { get; set; }

        /// <summary>
        /// Each pass-through needs its Criterio set first; with it null, both get and set throw
        /// NullReferenceException.
        /// </summary>
        public string SerDescripcion
        {
            get { return Ser.Descripcion; }
            set { Ser.Descripcion = value; }
        }
        public string SaberDescripcion
        {
            get { return Saber.Descripcion; }
            set { Saber.Descripcion = value; }
        }
        public string HacerDescripcion
        {
            get { return Hacer.Descripcion; }
            set { Hacer.Descripcion = value; }
        }
        public string DecidirDescripcion
        {
            get { return Decidir.Descripcion; }
            set { Decidir.Descripcion = value; }
        }
    }
}
