/*
 * View bound to ImportClipboardPresenter that receives a write-only DataTable and shows errors
 * with a title.
 */
using JALVIVIK.Presentation.Presenters;
using System.Data;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using System.Windows.Forms;

    public interface IImportClipboard : IBaseView
    {
        DataTable Data { set; }
        void MessageError(string message, string title);

        void SetController(ImportClipboardPresenter presenter);
    }
}
