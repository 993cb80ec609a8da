/*
 * Wizard panel that displays the collected ImportCriterioWizard settings.
 */
using JALVIVIK.Models.Configuration;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface ICriterioWizardPanelConfirmacion
    {
        void ShowPanel(ImportCriterioWizard settings);
    }
}
