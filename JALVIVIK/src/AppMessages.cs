/*
 * Texts of the initial-level grade page's messages.
 */
namespace JALVIVIK.Presentation
{
    internal static class AppMessages
    {
        public const string UpdateSuccess = "Datos guardados satisfactoriamente.";
        public const string ConfigDocenteMessage = Properties.Localization.TeacherNameRequired;
        public const string CreatePdfMessage = "Crear PDF";
    }
}
