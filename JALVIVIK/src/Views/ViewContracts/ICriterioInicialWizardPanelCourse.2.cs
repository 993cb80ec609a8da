/*
 * Wizard step, an IWizardPanel, that takes a write-only Curso list and returns the Curso selected
 * in it.
 */
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using JALVIVIK.Models.DataModels;

    public interface ICriterioInicialWizardPanelCourse : IWizardPanel
    {
        #region Properties

        IList<Curso> Cursos { set; }
        Curso SelectedCurso { get; }

        #endregion Properties
    }
}
