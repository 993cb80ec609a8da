/*
 * Contract for forms opened modally; unlike IBaseView, opening returns a DialogResult.
 */
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface IDialogView
    {
        DialogResult OpenViewDialog();
    }
}
