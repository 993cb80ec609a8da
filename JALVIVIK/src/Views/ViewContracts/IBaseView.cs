/*
 * Minimal contract every form shares so presenters can show or close it.
 */
namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface IBaseView
    {
        void OpenView();
        void CloseView();
    }
}
