/*
 * Wizard step that takes a write-only Periodo list and exposes the selected Periodo.
 */
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using JALVIVIK.Models.DataModels;

    public interface ICriterioWizardPanelPeriodo
    {
        #region Properties

        IList<Periodo> Periodos { set; }
        Periodo SelectedPeriodo { get; }

        #endregion Properties
    }
}
