namespace LorrizaSystem.Common.Resources
{
    /// <summary>
    /// Headings of the groups of subjects ("campos") of the initial level; CINI_INVESTIGA11 to 13
    /// are the short forms of CINI_INVESTIGA1 to 3, as in AppData.MateriasInicialAbreviados.
    /// </summary>
    public static class NombreCampos
    {
        public const string CINI_INVESTIGA = "DOCENTES";
        public const string CINI_INVESTIGA1 = "PS. CONDUCTUAL";
        public const string CINI_INVESTIGA2 = "NIVEL DE MADUREZ";
        public const string CINI_INVESTIGA3 = "MATERIAS DE SEMBRADO";
        public const string CINI_OBSREVA = "OBSERVACIONES";
        public const string CINI_INVESTIGA11 = "APS";
        public const string CINI_INVESTIGA12 = "APM";
        public const string CINI_INVESTIGA13 = "MS";
    }
}
