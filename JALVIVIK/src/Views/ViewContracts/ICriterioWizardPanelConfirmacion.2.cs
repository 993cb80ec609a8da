/*
 * Wizard panel shown with an ImportCriterioWizard settings object.
 */
using JALVIVIK.Models.Configuration;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface ICriterioWizardPanelConfirmacion
    {
        void ShowPanel(ImportCriterioWizard settings);
    }
}
