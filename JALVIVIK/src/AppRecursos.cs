/*
 * Fonts of the initial-level grade grid's headers.
 */
namespace JALVIVIK.Presentation
{
    internal static class AppRecursos
    {
        public const string fnt_Palatino_LinotypeRegular = "Palatino Linotype";
    }
}
