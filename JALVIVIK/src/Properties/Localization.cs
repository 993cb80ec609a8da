namespace JALVIVIK.Presentation.Properties
{
    /// <summary>
    /// Texts of the attendance page: its messages, the PDF's file name (a format taking the time
    /// stamp) and title (followed by the month or the period).
    /// </summary>
    internal static class Localization
    {
        public const string DataSaved = "Los datos se guardaron correctamente.";
        public const string TeacherNameRequired = "Registre el nombre del profesor en la configuración antes de imprimir.";
        public const string AttendanceFileName = "Asistencia_{0}.pdf";
        public const string ErrorTitle = "Error";
        public const string AttendanceTitle = "REGISTRO DE ASISTENCIA - ";
    }
}
