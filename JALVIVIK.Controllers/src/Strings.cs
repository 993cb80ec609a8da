/*
 * Labels the Excel centralizers write beside the values they take from the report data.
 */
namespace JALVIVIK.Controllers
{
    internal static class Strings
    {
        public const string SieCode = "CÓDIGO SIE:";
        public const string DistrictAddress = "DIRECCIÓN DISTRITAL:";
        public const string Period = "GESTIÓN";
        public const string CheckDate1 = "";
    }
}
