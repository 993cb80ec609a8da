/*
 * Wizard panel that displays the collected ImportCriterioInicialWizard settings.
 */
using JALVIVIK.Models.Configuration;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface ICriterioInicialWizardPanelConfirmacion
    {
        void ShowPanel(ImportCriterioInicialWizard settings);
    }
}
