/*
 * Wizard panel that receives Criterio lists keyed by string and returns a selection in the same
 * dictionary shape.
 */
using System.Collections.Generic;
using JALVIVIK.Models.DataModels;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface ICriterioWizardPanelDimension
    {
        Dictionary<string, List<Criterio>> Criterios { set; }
        Dictionary<string, List<Criterio>> SelectedCriterios { get; }
    }
}
