/*
 * Wizard window whose ShowDialogEdit returns the DialogResult the dialog closed with.
 */
using JALVIVIK.Models.Configuration;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using JALVIVIK.Models.DataModels;

    public interface ICriterioInicialWizardView
    {
        DialogResult ShowDialogEdit();
    }
}
