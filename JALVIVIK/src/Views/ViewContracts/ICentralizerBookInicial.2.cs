/*
 * Paged control for a Curso, linked to CentralizerBookInicialPresenter. The presenter sets the
 * write-only Periodo list and reads the pages and the selected page. The control also carries
 * settable IEventAggregator, IMessageService and ISubjectCommand references for its collaborators
 * to share.
 */
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using Infrastructure;
    using Infrastructure.EAggregator;
    using JALVIVIK.Models.DataModels;
    using Powersoft.Controls.Navigator;
    using Presenters;

    public interface ICentralizerBookInicial
    {
        #region Properties

        Curso Curso { get; set; }
        PowersoftPageCollection Pages { get; }
        PowersoftPage SelectedPage { get; }
        IList<Periodo> Periodos { set; }
        IEventAggregator EventAggregator { get; set; }
        IMessageService MessageService { get; set; }
        ISubjectCommand SubjectCommand { get; set; }

        #endregion Properties

        void OnChangeValue();

        void SetController(CentralizerBookInicialPresenter presenter);
    }
}
