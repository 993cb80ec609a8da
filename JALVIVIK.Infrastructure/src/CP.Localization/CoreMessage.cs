namespace CP.Localization
{
    /// <summary>
    /// Texts of the criteria import wizard.
    /// </summary>
    public static class CoreMessage
    {
        /// <summary>
        /// Also the name of the list group the wizard panels put their items in.
        /// </summary>
        public const string View_Common_Yes = "Sí";
        public const string View_ImportCourseCriteria_Step1_Title = "Paso 1: seleccione el curso";
        public const string View_ImportCourseCriteria_Step2_Title = "Paso 2: seleccione el periodo";
        public const string View_ImportCourseCriteria_Step4_Title = "Paso 4: confirme la importación";
        public const string View_ImportCourseCriteria_CommonCriteria = "Paso 3: seleccione los criterios comunes";
    }
}
