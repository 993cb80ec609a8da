/*
 * Wizard panel that is given the Periodo list and reports the one selected.
 */
using JALVIVIK.Models.DataModels;
using System.Collections.Generic;
using JALVIVIK.Models.Configuration;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface ICriterioInicialWizardPanelPeriodo
    {
        IList<Periodo> Periodos { set; }
        Periodo SelectedPeriodo { get; }
    }
}
