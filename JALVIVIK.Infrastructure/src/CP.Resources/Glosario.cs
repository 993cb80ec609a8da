namespace CP.Resources
{
    /// <summary>
    /// Message captions and texts of the main window and the attendance dates.
    /// </summary>
    public static class Glosario
    {
        public const string ERROR = "Error";
        public const string FECHA_DUPLICADA = "Fecha duplicada";
        public const string FECHA_DUPLICADA_MSG = "Esa fecha ya está registrada.";
    }
}
