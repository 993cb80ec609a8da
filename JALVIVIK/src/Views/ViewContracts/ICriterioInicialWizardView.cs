/*
 * Wizard host shown as a dialog, returning its DialogResult to the caller.
 */
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface ICriterioInicialWizardView : IWizardView
    {
        DialogResult ShowDialogEdit();
    }
}
