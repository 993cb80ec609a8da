/*
 * Holds old and new integer counts for each of Ser, Saber, Hacer and Decidir, all zero until set.
 */
namespace JALVIVIK.Models.DataModels
{
    public class CriterioCantidad
    {
        public int SerOld { get; set; }
        public int SaberOld { get; set; }
        public int HacerOld { get; set; }
        public int DecidirOld { get; set; }

        public int SerNew { get; set; }
        public int SaberNew { get; set; }
        public int HacerNew { get; set; }
        public int DecidirNew { get; set; }
    }
}
