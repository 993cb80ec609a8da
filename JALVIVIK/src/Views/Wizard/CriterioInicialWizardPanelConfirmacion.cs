/*
 * Fills the confirmation step of the initial-criteria import wizard with the chosen course, the
 * period and the criteria grouped under their keys.
 */
using System;
using System.Text;
using JALVIVIK.Models.Configuration;
using JALVIVIK.Presentation.Views.ViewContracts;
using JALVIVIK.Models.DataModels;

namespace JALVIVIK.Presentation.Views.Wizard
{
  public partial class CriterioInicialWizardPanelConfirmacion : WizardPanel, ICriterioInicialWizardPanelConfirmacion
  {

    public CriterioInicialWizardPanelConfirmacion()
    {
      InitializeComponent();
      labelHeader.Text = "Confirmación";
    }


    public void ShowPanel(ImportCriterioInicialWizard settings)
    {
      // The course label joins level abbreviation, grade and parallel, for example "1SEC", 3 and
      // "A" give 1SEC 3 "A.
      this.labelCurso.Text = settings.Curso.nivel.abreviatura + " " + settings.Curso.grado + " \"" + settings.Curso.paralelo;
      this.labelPeriodo.Text = settings.Periodo.descripcion;

      var sb = new StringBuilder();
      foreach (var pair in settings.Criterios)
      {
        // Empty groups are skipped, so no heading appears without items; each printed group ends
        // with a blank line.
        if (pair.Value.Count > 0)
        {
          sb.Append(pair.Key);
          sb.Append(Environment.NewLine);
          foreach (CriterioInicial criterio in pair.Value)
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
