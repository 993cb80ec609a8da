/*
 * Report options: the footer line a PDF report prints when the caller sets none.
 */
namespace JALVIVIK.Controllers.Properties
{
    internal static class Options
    {
        public const string OptPiePagina = "100 Unidad Educativa \"Los Alamos\"";
    }
}
