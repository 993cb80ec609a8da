/*
 * Wizard step that receives CriterioInicial lists grouped by string key and returns the selection
 * in the same dictionary shape. It does not inherit IWizardPanel.
 */
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using JALVIVIK.Models.DataModels;

    public interface ICriterioInicialWizardPanelMateria
    {
        #region Properties

        Dictionary<string, List<CriterioInicial>> Criterios { set; }
        Dictionary<string, List<CriterioInicial>> SelectedCriterios { get; }

        #endregion Properties
    }
}
