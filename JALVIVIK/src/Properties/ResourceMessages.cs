namespace ResourceMessages
{
    /// <summary>
    /// Texts of the attendance dates dialog's check before saving.
    /// </summary>
    internal static class Resources
    {
        public const string LocalValidationMsg = "Hay días marcados que aún no se añadieron a las fechas. Añádalos o quite las marcas antes de guardar.";
        public const string LocalValidationTitle = "Validación";
    }
}
