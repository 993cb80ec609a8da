/*
 * Paged control for a CursoMateria, linked to NoteBookPresenter. The presenter sets the write-only
 * Periodo list and reads the pages, the selected page and its index. It also injects the subject
 * command, message service and event aggregator. OnChangeValue is the control's change hook.
 */
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using Infrastructure;
    using Infrastructure.EAggregator;
    using JALVIVIK.Models.DataModels;
    using Powersoft.Controls.Navigator;
    using Presenters;

    public interface INoteBookControl
    {
        #region Properties

        CursoMateria CursoMateria { get; set; }
        PowersoftPageCollection Pages { get; }
        PowersoftPage SelectedPage { get; }
        /// <summary>
        /// Index of SelectedPage within Pages, offered alongside the page object itself.
        /// </summary>
        int SelectedIndex { get; }
        IList<Periodo> Periodos { set; }
        ISubjectCommand SubjectCommand { get; set; }
        IMessageService MessageService { get; set; }
        IEventAggregator EventAggregator { get; set; }

        #endregion Properties

        void OnChangeValue();

        void SetController(NoteBookPresenter presenter);
    }
}
