/*
 * Wizard panel that is given a Curso list and reports the chosen Curso.
 */
using JALVIVIK.Models.DataModels;
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface ICriterioInicialWizardPanelCourse : IWizardPanel
    {
        IList<Curso> Cursos { set; }
        Curso SelectedCurso { get; }
    }
}
