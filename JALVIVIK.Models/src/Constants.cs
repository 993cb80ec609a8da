using System.Collections.Generic;

namespace JALVIVIK.Models
{
    /// <summary>
    /// Names of the grade-book collections (LiteDB) and of the catalog store (FileDB).
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// Folder of the catalog store under Paths.AppDataPath; it holds one file per catalog.
        /// </summary>
        public const string DATABASE_FILENAME = "Catalogs";
        public const string DATABASE_EXTENSION = ".dat";

        public const string PERIOD_TABLE_NAME = "Periods";
        public const string SUBJECT_TABLE_NAME = "Subjects";

        public const string NIVEL_TABLE_NAME = "niveles";
        public const string PERIODO_TABLE_NAME = "periodo";
        public const string PARAMETROS_NAME = "parametro";
        public const string RANGO_TABLE_NAME = "rango";
        public const string NOTEBOOK_TABLE_NAME = "notebook";
        public const string NOTETABLE_TABLE_NAME = "notetable";
        public const string TABLE_PAGESETTINGS = "pagesettings";
    }

    /// <summary>
    /// Texts of the errors the repositories raise, looked up by key.
    /// </summary>
    internal static class Mensajes
    {
        public const string DATOS_CURSO_INVALIDO = "DATOS_CURSO_INVALIDO";
        public const string DATOS_MATERIA_INVALIDO = "DATOS_MATERIA_INVALIDO";
        public const string DATOS_DIMENSION_INVALIDO = "DATOS_DIMENSION_INVALIDO";
        public const string ID_CURSO_INVALIDO = "ID_CURSO_INVALIDO";

        private static readonly Dictionary<string, string> _mensajes = new Dictionary<string, string>()
        {
            { DATOS_CURSO_INVALIDO, "Los datos del curso no son válidos." },
            { DATOS_MATERIA_INVALIDO, "Los datos de la materia no son válidos." },
            { DATOS_DIMENSION_INVALIDO, "Los datos de la dimensión no son válidos." },
            { ID_CURSO_INVALIDO, "El identificador del curso no es válido." }
        };

        public static string Mensaje(string key)
        {
            return _mensajes.TryGetValue(key, out var mensaje) ? mensaje : key;
        }
    }
}
