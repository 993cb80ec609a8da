/*
 * Lists criteria grouped by dictionary key, all checked at first, and rebuilds the selection from
 * the checked rows. The dictionary given to Criterios is kept and reused: SelectedCriterios
 * empties its lists in place and refills them. The caller's own lists therefore change whenever
 * the selection is read.
 */
using System.Collections.Generic;
using JALVIVIK.Presentation.Views.ViewContracts;
using JALVIVIK.Models.DataModels;
using CP.Localization;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views.Wizard
{
  public partial class CriterioInicialWizardPanelMateria : WizardPanel, ICriterioInicialWizardPanelMateria
  {
    Dictionary<string, List<CriterioInicial>> criterios;

    public CriterioInicialWizardPanelMateria()
    {
      InitializeComponent();
      labelHeader.Text = CoreMessage.View_ImportCourseCriteria_CommonCriteria;
    }

    /// <summary>
    /// Every list is cleared first, so even when null is returned the stored dictionary ends up
    /// with empty lists. Each checked row is added to the list whose key equals its group name.
    /// This lookup holds because every group was named with its key.
    /// </summary>
    public Dictionary<string, List<CriterioInicial>> SelectedCriterios
    {
      get
      {
        foreach (var pair in criterios)
          pair.Value.Clear();
        if (listViewGroupCPControl1.CheckedItems.Count > 0)
        {
          foreach (ListViewItem item in listViewGroupCPControl1.CheckedItems)
            criterios[item.Group.Name].Add((CriterioInicial) item.Tag);
          return criterios;
        }

        return null;
      }
    }

    /// <summary>
    /// Only rows are cleared, not groups, so groups from an earlier assignment stay as empty
    /// groups.
    /// </summary>
    public Dictionary<string, List<CriterioInicial>> Criterios
    {
      set
      {
        this.criterios = value;
        this.listViewGroupCPControl1.Items.Clear();
        foreach(var pair in criterios)
        {
          // The designer already adds a group named View_Common_Yes; a key with that name reuses
          // it instead of adding a duplicate.
          if (this.listViewGroupCPControl1.Groups[pair.Key] == null)
          {
            ListViewGroup group = new ListViewGroup(pair.Key,
                HorizontalAlignment.Left)
            {
              Header = pair.Key,
              Name = pair.Key
            };
            this.listViewGroupCPControl1.Groups.Add(group);
          }

          foreach (CriterioInicial criterio in pair.Value)
          {
            ListViewItem listViewItem = new ListViewItem(new string[]
            {
                criterio.Descripcion
            })
            {
              Group = this.listViewGroupCPControl1.Groups[pair.Key],
              Tag = criterio,
              Checked = true
            };
            this.listViewGroupCPControl1.Items.Add(listViewItem);
          }
        }
      }
    }

    /// <summary>
    /// At least one checked criterion is required to continue.
    /// </summary>
    public override bool ValidatePanel()
    {
      if (listViewGroupCPControl1.CheckedItems.Count == 0)
      {
        ShowValidationError(listViewGroupCPControl1, MessageId.Presentation_Validation_CriteriaRequired);
        return false;
      }
      return true;
    }
  }
}
