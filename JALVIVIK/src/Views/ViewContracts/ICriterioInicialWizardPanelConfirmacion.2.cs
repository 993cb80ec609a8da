/*
 * Wizard panel shown with an ImportCriterioInicialWizard settings object.
 */
using JALVIVIK.Models.Configuration;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface ICriterioInicialWizardPanelConfirmacion
    {
        void ShowPanel(ImportCriterioInicialWizard settings);
    }
}
