/*
 * Lists periods with description, start and end date, and returns the selected period from the
 * row's Tag. ValidatePanel requires one selected row.
 */
using System.Collections.Generic;
using JALVIVIK.Presentation.Views.ViewContracts;
using JALVIVIK.Models.DataModels;
using CP.Localization;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views.Wizard
{
  public partial class CriterioInicialWizardPanelPeriodo : WizardPanel, ICriterioInicialWizardPanelPeriodo
  {
    IList<Periodo> periodos;

    public CriterioInicialWizardPanelPeriodo()
    {
      InitializeComponent();
      labelHeader.Text = CoreMessage.View_ImportCourseCriteria_Step2_Title;
    }

    /// <summary>
    /// Single selection, so the first selected row is the only one; null when none is selected.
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
        this.periodos = value;
        // Only rows are cleared; the one group added by the designer is kept and reused.
        this.listViewGroupCPControl1.Items.Clear();
        foreach (Periodo periodo in periodos)
        {
          // Dates use the "d" short-date pattern of the current culture.
          var listViewItem = new ListViewItem(new string[]{periodo.descripcion, periodo.fechaInicio.ToString("d"), periodo.fechaFinal.ToString("d")}) {
            // Every row goes into the designer's group named View_Common_Yes.
            Group = this.listViewGroupCPControl1.Groups[CoreMessage.View_Common_Yes], Tag = periodo
          };
          this.listViewGroupCPControl1.Items.Add(listViewItem);
        }
      }
    }

    /// <summary>
    /// Shows the period-required error and returns false when no row is selected.
    /// </summary>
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
