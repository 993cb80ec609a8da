/*
 * Wizard step that receives Criterio lists grouped by string key and returns the selection in the
 * same dictionary shape.
 */
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using JALVIVIK.Models.DataModels;

    public interface ICriterioWizardPanelDimension
    {
        #region Properties

        Dictionary<string, List<Criterio>> Criterios { set; }
        Dictionary<string, List<Criterio>> SelectedCriterios { get; }

        #endregion Properties
    }
}
