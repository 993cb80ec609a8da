/*
 * A wizard panel reports through ValidatePanel whether its current input passes.
 */
namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface IWizardPanel
    {
        bool ValidatePanel();
    }
}
