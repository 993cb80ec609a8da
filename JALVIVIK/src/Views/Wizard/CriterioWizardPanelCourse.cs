/*
 * Wizard step that lists the subjects of courses, grouped by course, and lets the user pick
 * exactly one. The presenter fills the list through CursoMaterias. The wizard calls ValidatePanel
 * before moving on, and SelectedCursoMateria then reads back the CursoMateria stored in the chosen
 * row's Tag.
 */
using System.Collections.Generic;
using JALVIVIK.Presentation.Views.ViewContracts;
using JALVIVIK.Models.DataModels;
using CP.Localization;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views.Wizard
{
  public partial class CriterioWizardPanelCourse : WizardPanel, ICriterioWizardPanelCourse
  {
    public CriterioWizardPanelCourse()
    {
      InitializeComponent();
      labelHeader.Text = CoreMessage.View_ImportCourseCriteria_Step1_Title;
    }

    /// <summary>
    /// Null when nothing is selected; ValidatePanel stops the wizard first.
    /// </summary>
    public CursoMateria SelectedCursoMateria
    {
      get
      {
        if (listViewGroupCPControl1.SelectedItems.Count > 0)
        {
          return (CursoMateria)listViewGroupCPControl1.SelectedItems[0].Tag;
        }

        return null;
      }
    }

    /// <summary>
    /// One group per course (level, grade and section), one row per subject of that course.
    /// </summary>
    public IList<CursoMateria> CursoMaterias
    {
      set
      {
        // Both items and groups are cleared, so assigning again replaces the whole list instead of
        // adding to it.
        this.listViewGroupCPControl1.Items.Clear();
        this.listViewGroupCPControl1.Groups.Clear();

        foreach (CursoMateria cursoMateria in value)
        {
          var curso = cursoMateria.curso;
          string name = curso.nivel.abreviatura + " " + curso.grado + " \"" + curso.paralelo;
          // Groups are keyed by the built course name, so subjects of the same course share one
          // group: three CursoMateria rows from two courses give two groups, holding two rows and
          // one row.
          if (listViewGroupCPControl1.Groups[name] == null)
          {
            this.listViewGroupCPControl1.Groups.Add(new ListViewGroup(name, HorizontalAlignment.Left) { Header = name, Name = name });
          }
          // The row shows only the subject's area, while the whole CursoMateria rides in Tag for
          // SelectedCursoMateria.
          this.listViewGroupCPControl1.Items.Add(new ListViewItem(new string[] { cursoMateria.materia.area })
          {
            Group = this.listViewGroupCPControl1.Groups[name],
            Tag = cursoMateria
          });
        }
      }
    }

    public override bool ValidatePanel()
    {
      if (listViewGroupCPControl1.SelectedItems.Count == 0)
      {
        ShowValidationError(listViewGroupCPControl1, MessageId.Presentation_Validation_CourseRequired);
        return false;
      }
      return true;
    }
  }
}
