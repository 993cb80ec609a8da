namespace JALVIVIK.Localization.Unre
{
    /// <summary>
    /// Messages of the SIGED PDF import.
    /// </summary>
    public static class Resources
    {
        public const string msg_DocumentoNoValido = "El documento no es un reporte de inscritos válido.";
        public const string msg_SinNuevosRegistros = "No hay estudiantes nuevos para agregar.";
    }
}
