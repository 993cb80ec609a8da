/*
 * Single-method contract letting a panel report whether its contents validate.
 */
namespace JALVIVIK.Presentation.Views.ViewContracts
{
	public interface IWizardPanel
	{
		bool ValidatePanel();
	}
}
