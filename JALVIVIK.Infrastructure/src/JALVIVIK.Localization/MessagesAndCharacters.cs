namespace JALVIVIK.Localization
{
    /// <summary>
    /// Captions and messages of the file import screens.
    /// </summary>
    public static class MessagesAndCharacters
    {
        public const string SETTINGS = "Configuración";
        public const string IMPORT_FILES = "Los archivos se importaron correctamente.";
        public const string IMPORT_CONFIG = "Importar archivos";
    }
}
