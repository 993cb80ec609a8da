/*
 * Contract for a date-editing form. The presenter fills a start and end date, the Dia choices and
 * Nivel, then reads the checked days and the FechaEx entries back.
 */
using System;
using System.Collections.Generic;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Presenters;
using Powersoft.Controls.Toolkit;
using System.ComponentModel;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface IAssistanceEditView : IBaseView
    {
        List<FechaEx> Fechas { get; set; }
        DateTime FechaFin { get; set; }
        DateTime FechaInicio { get; set; }
        /// <summary>
        /// Write-only input list; what the user ticked comes back through Dias.
        /// </summary>
        List<Dia> DayWeeks { set; }
        string Nivel { get; set; }
        PowersoftCheckedListBox.CheckedItemCollection Dias { get; }
        BindingList<FechaEx> Bind { get; }
        void SetController(AssistanceEditPresenter presenter);
    }
}
