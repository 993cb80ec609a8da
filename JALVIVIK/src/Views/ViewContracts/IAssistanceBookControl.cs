/*
 * Contract for the attendance book of one CursoMateria: one navigator page per month or per
 * period, each holding an attendance grid. The presenter hands it the months or the periods, works
 * with the pages and the selected page, and reports changes and messages through it.
 */
using System.Collections.Generic;
using JALVIVIK.Infrastructure;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Presenters;
using Powersoft.Controls.Navigator;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    internal interface IAssistanceBookControl
    {
        CursoMateria CursoMateria { get; set; }
        PowersoftPageCollection Pages { get; }
        PowersoftPage SelectedPage { get; }
        IMessageService MessageService { get; set; }

        /// <summary>
        /// Write-only: month captions, one page each.
        /// </summary>
        string[] Months { set; }

        /// <summary>
        /// Write-only: the periods, one page each.
        /// </summary>
        IList<Periodo> Periodos { set; }

        void OnChangeValue();
        void SetController(AssistanceBookPresenter presenter);
    }
}
