/*
 * Lets WizardPresenter toggle Next and Cancel, show each step with its position, and end the
 * wizard.
 */
using JALVIVIK.Presentation.Presenters;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
	public interface IWizardView
	{
		bool NextEnabled { get; set; }
		bool CancelEnabled { get; set; }

		void Cancel();
		void Finish();
		void DisplayWizardStep(WizardStep step, int currentStep, int totalSteps);

		void SetPresenter(WizardPresenter wizardPresenter);
	}
}
