/*
 * Wizard panel that is given the Periodo list and reports the selected one.
 */
using JALVIVIK.Models.Configuration;
using JALVIVIK.Models.DataModels;
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface ICriterioWizardPanelPeriodo
    {
        IList<Periodo> Periodos { set; }
        Periodo SelectedPeriodo { get; }
    }
}
