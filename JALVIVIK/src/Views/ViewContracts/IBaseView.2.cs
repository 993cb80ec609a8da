/*
 * Open and close pair shared by every view interface that inherits it.
 */
namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface IBaseView
    {
        void OpenView();
        void CloseView();
    }
}
