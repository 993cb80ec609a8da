/*
 * Wizard window contract: DisplayWizardStep shows a WizardStep with its position and total count,
 * and NextEnabled and CancelEnabled toggle navigation.
 */
using JALVIVIK.Presentation.Presenters;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface IWizardView
    {
        void Cancel();
        void Finish();
        void DisplayWizardStep(WizardStep step, int currentStep, int totalSteps);
        void SetPresenter(WizardPresenter wizardPresenter);
        bool NextEnabled { get; set; }
        bool CancelEnabled { get; set; }
    }
}
