/*
 * Paged control for one CursoMateria, given a write-only Periodo list. It exposes its pages, the
 * selected page and its index, carries shared services, and lets the presenter add or remove
 * subcriteria by text, dimension and Periodo.
 */
using System.Collections.Generic;
using DevComponents.DotNetBar.SuperGrid;
using JALVIVIK.Models.DataModels;
using Powersoft.Controls.Navigator;
using JALVIVIK.Presentation.Models;
using JALVIVIK.Presentation.Presenters;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface INoteBookControl
    {
        CursoMateria CursoMateria { get; set; }
        PowersoftPageCollection Pages { get; }
        PowersoftPage SelectedPage { get; }
        /// <summary>
        /// Gives the current page by position; SelectedPage gives the same page as an object.
        /// </summary>
        int SelectedIndex { get; }
        IList<Periodo> Periodos { set; }

        JALVIVIK.Infrastructure.EAggregator.ISubjectCommand SubjectCommand { get; set; }
        JALVIVIK.Infrastructure.IMessageService MessageService { get; set; }

        JALVIVIK.Infrastructure.EAggregator.IEventAggregator EventAggregator { get; set; }

        void OnChangeValue();

        void SetController(NoteBookPresenter presenter);

        void AddSubcriterio(string text, string dimension, Periodo periodo);
        void RemoveSubcriterio(string text, string dimension, Periodo periodo);

    }
}
