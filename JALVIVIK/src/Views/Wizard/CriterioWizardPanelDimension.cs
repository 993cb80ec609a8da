/*
 * Wizard step that shows criteria grouped under the keys of a dictionary, all checked, and returns
 * the checked ones in the same dictionary shape. Criterios stores the caller's dictionary and
 * builds the list. SelectedCriterios reuses that same dictionary, emptying its lists and refilling
 * them from the checked rows, so reading it changes the caller's lists.
 */
using System.Collections.Generic;
using JALVIVIK.Presentation.Views.ViewContracts;
using JALVIVIK.Models.DataModels;
using CP.Localization;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views.Wizard
{
  public partial class CriterioWizardPanelDimension : WizardPanel, ICriterioWizardPanelDimension
  {
    /// <summary>
    /// The dictionary handed to Criterios, which SelectedCriterios writes into, so Criterios must
    /// be set first.
    /// </summary>
    Dictionary<string, List<Criterio>> criterios;

    public CriterioWizardPanelDimension()
    {
      InitializeComponent();
      labelHeader.Text = CoreMessage.View_ImportCourseCriteria_CommonCriteria;
    }

    /// <summary>
    /// The checked criteria, in the dictionary given to Criterios (its lists are refilled);
    /// null when nothing is checked.
    /// </summary>
    public Dictionary<string, List<Criterio>> SelectedCriterios
    {
      get
      {
        // Every list is emptied first, so unchecked criteria drop out and reading twice adds no
        // duplicates.
        foreach (var pair in criterios)
          pair.Value.Clear();
        if (listViewGroupCPControl1.CheckedItems.Count > 0)
        {
          foreach (ListViewItem item in listViewGroupCPControl1.CheckedItems)
            criterios[item.Group.Name].Add((Criterio) item.Tag);
          return criterios;
        }

        return null;
      }
    }

    /// <summary>
    /// One group per key, every criterion checked, so the user unticks what to skip.
    /// </summary>
    public Dictionary<string, List<Criterio>> Criterios
    {
      set
      {
        this.criterios = value;
        // Only items are cleared; existing groups stay and are reused by name on the next
        // assignment.
        this.listViewGroupCPControl1.Items.Clear();
        foreach(var pair in criterios)
        {
          if (this.listViewGroupCPControl1.Groups[pair.Key] == null)
          {
            this.listViewGroupCPControl1.Groups.Add(new ListViewGroup(pair.Key, HorizontalAlignment.Left) { Header = pair.Key, Name = pair.Key });
          }

          foreach (Criterio criterio in pair.Value)
          {
            this.listViewGroupCPControl1.Items.Add(new ListViewItem(new string[] { criterio.Descripcion })
            {
              Group = this.listViewGroupCPControl1.Groups[pair.Key],
              Tag = criterio,
              Checked = true
            });
          }
        }
      }
    }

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
