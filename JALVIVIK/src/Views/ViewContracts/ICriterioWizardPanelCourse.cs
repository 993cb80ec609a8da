/*
 * Wizard panel that is given a CursoMateria list and reports the chosen one, in addition to
 * IWizardPanel's members.
 */
using JALVIVIK.Models.DataModels;
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface ICriterioWizardPanelCourse : IWizardPanel
    {
        IList<CursoMateria> CursoMaterias { set; }
        CursoMateria SelectedCursoMateria { get; }
    }
}
