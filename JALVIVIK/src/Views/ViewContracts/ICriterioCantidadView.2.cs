/*
 * Form holding four read-write integer Cantidad values, read and written by
 * CriterioCantidadPresenter. The presenter attaches through SetController and reports problems via
 * MessageError.
 */
namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using Presenters;

    public interface ICriterioCantidadView : IBaseView
    {
        #region Properties

        int CantidadSer { get; set; }
        int CantidadSaber { get; set; }
        int CantidadHacer { get; set; }
        int CantidadDecidir { get; set; }

        #endregion Properties

        void MessageError(string message, string title);

        void SetController(CriterioCantidadPresenter presenter);
    }
}
