/*
 * Wizard step, an IWizardPanel, that receives the available CursoMateria entries and exposes the
 * one selected.
 */
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using JALVIVIK.Models.DataModels;

    public interface ICriterioWizardPanelCourse : IWizardPanel
    {
        #region Properties

        IList<CursoMateria> CursoMaterias { set; }
        CursoMateria SelectedCursoMateria { get; }

        #endregion Properties
    }
}
