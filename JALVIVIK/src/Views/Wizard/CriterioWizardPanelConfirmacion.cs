/*
 * Fills the final step of the criteria import wizard. It shows the course, the subject area and
 * the period taken from the chosen course-subject pair, plus the selected criteria under each
 * group key.
 */
using System;
using System.Text;
using CP.Localization;
using JALVIVIK.Models.Configuration;
using JALVIVIK.Presentation.Views.ViewContracts;
using JALVIVIK.Models.DataModels;

namespace JALVIVIK.Presentation.Views.Wizard
{
  public partial class CriterioWizardPanelConfirmacion : WizardPanel, ICriterioWizardPanelConfirmacion
  {

    public CriterioWizardPanelConfirmacion()
    {
      InitializeComponent();
      labelHeader.Text = CoreMessage.View_ImportCourseCriteria_Step4_Title;
    }


    public void ShowPanel(ImportCriterioWizard settings)
    {
      // Course text is level abbreviation, grade and parallel, for example "1SEC", 3 and "A" give
      // 1SEC 3 "A.
      this.labelCurso.Text = settings.CursoMateria.curso.nivel.abreviatura + " " + settings.CursoMateria.curso.grado + " \"" + settings.CursoMateria.curso.paralelo;
      this.labelMateria.Text = settings.CursoMateria.materia.area;
      this.labelPeriodo.Text = settings.Periodo.descripcion;

      var sb = new StringBuilder();
      foreach (var pair in settings.Criterios)
      {
        // Groups with no criteria are left out; each listed group is followed by a blank line.
        if (pair.Value.Count > 0)
        {
          sb.Append(pair.Key);
          sb.Append(Environment.NewLine);
          foreach (Criterio criterio in pair.Value)
          {
            sb.Append(criterio.Descripcion);
            sb.Append(Environment.NewLine);
          }
          sb.Append(Environment.NewLine);
        }
      }

      this.labelDescription.Text = sb.ToString();
    }
  }
}
