/*
 * Wizard step that lists periods with their start and end dates and lets the user pick one.
 * Periodos fills the list, ValidatePanel refuses to continue until a row is selected, and
 * SelectedPeriodo returns the Periodo kept in that row's Tag.
 */
using System.Collections.Generic;
using JALVIVIK.Presentation.Views.ViewContracts;
using JALVIVIK.Models.DataModels;
using CP.Localization;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views.Wizard
{
  public partial class CriterioWizardPanelPeriodo : WizardPanel, ICriterioWizardPanelPeriodo
  {
    public CriterioWizardPanelPeriodo()
    {
      InitializeComponent();
      labelHeader.Text = CoreMessage.View_ImportCourseCriteria_Step2_Title;
    }

    /// <summary>
    /// Null when nothing is selected; ValidatePanel blocks moving on in that case.
    /// </summary>
    public Periodo SelectedPeriodo
    {
      get
      {
        if (listViewGroupCPControl1.SelectedItems.Count > 0)
        {
          return (Periodo)listViewGroupCPControl1.SelectedItems[0].Tag;
        }

        return null;
      }
    }

    public IList<Periodo> Periodos
    {
      set
      {
        this.listViewGroupCPControl1.Items.Clear();
        foreach (Periodo periodo in value)
        {
          // The "d" format gives the current culture's short date pattern for the Inicio and Final
          // columns.
          var listViewItem = new ListViewItem(new string[]{periodo.descripcion, periodo.fechaInicio.ToString("d"), periodo.fechaFinal.ToString("d")}) {
            // Every row goes into the single group that the designer code created under this
            // localized name.
            Group = this.listViewGroupCPControl1.Groups[CoreMessage.View_Common_Yes], Tag = periodo
          };
          this.listViewGroupCPControl1.Items.Add(listViewItem);
        }
      }
    }

    public override bool ValidatePanel()
    {
      if (listViewGroupCPControl1.SelectedItems.Count == 0)
      {
        ShowValidationError(listViewGroupCPControl1, MessageId.Presentation_Validation_PeriodRequired);
        return false;
      }
      return true;
    }
  }
}
