namespace JALVIVIK.Infrastructure
{
    /// <summary>
    /// Names of the Excel templates and of their sheets.
    /// </summary>
    public static class AppConstants
    {
        public static class Template
        {
            /// <summary>
            /// Template of the dimension report card, in Paths.AppDataPath.
            /// </summary>
            public const string Pruebas = "Pruebas.xlsx";
        }

        public static class Prueba
        {
            /// <summary>
            /// The sheet of the Pruebas template that the report card is written to.
            /// </summary>
            public const string Dimension = "Dimension";
        }
    }
}
