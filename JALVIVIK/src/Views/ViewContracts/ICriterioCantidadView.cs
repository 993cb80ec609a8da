/*
 * Form holding four read-write integer counts that the presenter sets and reads back. It also
 * offers an error dialog and the presenter link.
 */
using JALVIVIK.Presentation.Presenters;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface ICriterioCantidadView : IBaseView
    {
        int CantidadSer { get; set; }
        int CantidadSaber { get; set; }
        int CantidadHacer { get; set; }
        int CantidadDecidir { get; set; }

        void MessageError(string message, string title);

        void SetController(CriterioCantidadPresenter presenter);
    }
}
