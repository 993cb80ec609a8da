/*
 * Edit view that holds a start and end date, a FechaEx list with a BindingList over it, a
 * write-only Dia list and the checked Dias items. It is linked to AssistanceEditPresenter.
 */
namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using JALVIVIK.Models.DataModels;
    using Presenters;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    public interface IAssistanceEditView : IBaseView
    {
        List<FechaEx> Fechas { get; set; }
        DateTime FechaFin { get; set; }
        DateTime FechaInicio { get; set; }
        List<Dia> DayWeeks { set; }
        string Nivel { get; set; }
        Powersoft.Controls.Toolkit.PowersoftCheckedListBox.CheckedItemCollection Dias { get; }
        BindingList<FechaEx> Bind { get; }
        void SetController(AssistanceEditPresenter presenter);
    }
}
