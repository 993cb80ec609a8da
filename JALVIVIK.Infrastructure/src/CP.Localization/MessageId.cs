namespace CP.Localization
{
    /// <summary>
    /// Validation messages of the wizard panels.
    /// </summary>
    public enum MessageId
    {
        Presentation_Validation_CourseRequired,
        Presentation_Validation_PeriodRequired,
        Presentation_Validation_CriteriaRequired
    }
}
