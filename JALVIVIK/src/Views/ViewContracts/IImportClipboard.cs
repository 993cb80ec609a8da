/*
 * Form that shows a write-only DataTable and reports errors, linked to its presenter.
 */
using System.Data;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface IImportClipboard : IBaseView
    {
        DataTable Data { set; }

        void MessageError(string message, string title);

        void SetController(Presenters.ImportClipboardPresenter presenter);
    }
}
