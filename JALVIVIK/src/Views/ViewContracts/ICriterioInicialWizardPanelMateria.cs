/*
 * Wizard panel that receives CriterioInicial lists keyed by string and returns a selection in the
 * same dictionary shape.
 */
using System.Collections.Generic;
using JALVIVIK.Models.DataModels;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface ICriterioInicialWizardPanelMateria
    {
        Dictionary<string, List<CriterioInicial>> Criterios { set; }
        Dictionary<string, List<CriterioInicial>> SelectedCriterios { get; }
    }
}
