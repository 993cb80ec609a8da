namespace JALVIVIK.Localization
{
    /// <summary>
    /// Texts looked up through LocalizationManager: message captions and the titles of the wizard
    /// steps.
    /// </summary>
    public enum StringId
    {
        Save,
        InfoExists,
        ProyectoWizardPanelNameDatosGeneral,
        ProyectoWizardPanelNameConfirmacion,
        PanelWizardOneStep,
        PanelWizardSubStep,
        PanelWizardConfirm
    }
}
