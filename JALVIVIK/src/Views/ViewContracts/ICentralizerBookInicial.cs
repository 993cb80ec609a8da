/*
 * Contract for a paged control per Curso, given a write-only Periodo list, that exposes its pages
 * and selected page. It also carries the event aggregator, subject command and message service for
 * its presenter to use.
 */
using System.Collections.Generic;
using DevComponents.DotNetBar.SuperGrid;
using JALVIVIK.Models.DataModels;
using Powersoft.Controls.Navigator;
using JALVIVIK.Presentation.Models;
using JALVIVIK.Presentation.Presenters;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface ICentralizerBookInicial
    {
        Curso Curso { get; set; }
        PowersoftPageCollection Pages { get; }
        PowersoftPage SelectedPage { get; }
        IList<Periodo> Periodos { set; }

        /// <summary>
        /// Read-write, so these services can be assigned from outside the view after it is built.
        /// </summary>
        Infrastructure.EAggregator.IEventAggregator EventAggregator { get; set; }

        Infrastructure.IMessageService MessageService { get; set;}

        Infrastructure.EAggregator.ISubjectCommand SubjectCommand { get; set; }

        void OnChangeValue();
        void SetController(CentralizerBookInicialPresenter presenter);
    }
}
