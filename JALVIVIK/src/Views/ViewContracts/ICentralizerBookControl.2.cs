/*
 * Paged control keyed by a Curso and linked to CentralizerBookPresenter. The presenter sets the
 * write-only Periodo list and reads the page collection and the selected page. OnChangeValue is
 * the control's change hook.
 */
namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using JALVIVIK.Models.DataModels;
    using Powersoft.Controls.Navigator;
    using Presenters;
    using System.Collections.Generic;

    public interface ICentralizerBookControl
    {
        #region Properties

        Curso Curso { get; set; }
        PowersoftPageCollection Pages { get; }
        PowersoftPage SelectedPage { get; }
        IList<Periodo> Periodos { set; }

        #endregion Properties

        void OnChangeValue();

        void SetController(CentralizerBookPresenter presenter);
    }
}
