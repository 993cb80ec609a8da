namespace JALVIVIK.Localization
{
    /// <summary>
    /// Texts of the portal automation forms.
    /// </summary>
    public static class CPResources
    {
        /// <summary>
        /// Folder, in the user's documents, that the automation downloads to.
        /// </summary>
        public const string AutomationFolderName = "Automatizacion";
        public const string ActionCancel = "Proceso cancelado.";
        public const string warnMessageProcessInterrupted = "El proceso fue interrumpido antes de terminar.";
        public const string WarningTitle = "Advertencia";
        public const string errorMessageOccurred = "Ocurrió un error: ";
        public const string infoMessageOperationCompleteSuccessfully = "La operación terminó correctamente.";
        public const string Information = "Información";
    }
}
