/*
 * Lists courses in a single-selection list view grouped by level description and returns the
 * chosen course through the row's Tag. ValidatePanel blocks the wizard step until a row is
 * selected.
 */
using System.Collections.Generic;
using JALVIVIK.Presentation.Views.ViewContracts;
using JALVIVIK.Models.DataModels;
using CP.Localization;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views.Wizard
{
  public partial class CriterioInicialWizardPanelCourse : WizardPanel, ICriterioInicialWizardPanelCourse
  {
    /// <summary>
    /// Kept from the last Cursos assignment; it is read only inside that setter.
    /// </summary>
    IList<Curso> cursos;

    public CriterioInicialWizardPanelCourse()
    {
      InitializeComponent();
      labelHeader.Text = CoreMessage.View_ImportCourseCriteria_Step1_Title;
    }

    /// <summary>
    /// MultiSelect is off, so at most one row is selected; returns null when none is.
    /// </summary>
    public Curso SelectedCurso
    {
      get
      {
        if (listViewGroupCPControl1.SelectedItems.Count > 0)
        {
          return (Curso)listViewGroupCPControl1.SelectedItems[0].Tag;
        }

        return null;
      }
    }

    public IList<Curso> Cursos
    {
      // Clears both rows and groups before rebuilding, so a repeated assignment leaves no stale
      // groups.
      set
      {
        this.cursos = value;
       this.listViewGroupCPControl1.Items.Clear();
       this.listViewGroupCPControl1.Groups.Clear();

        foreach (Curso curso in cursos)
        {
          // One group per distinct level description; it is named with that description so the
          // Groups[name] lookup below finds it.
          if (listViewGroupCPControl1.Groups[curso.nivel.descripcion] == null)
          {
            var group = new ListViewGroup(curso.nivel.descripcion, HorizontalAlignment.Left)
            {
              Header = curso.nivel.descripcion,
              Name = curso.nivel.descripcion
            };
            this.listViewGroupCPControl1.Groups.Add(group);
          }
           // Row text is grade and parallel, for example grade 2 and "B" give 2 "B.
           var listViewItem = new ListViewItem(new string[] {
               curso.grado + " \"" + curso.paralelo
           })
            {
              Group = this.listViewGroupCPControl1.Groups[curso.nivel.descripcion],
              Tag = curso
            };
            this.listViewGroupCPControl1.Items.Add(listViewItem);
        }
      }
    }

    /// <summary>
    /// Shows the course-required error on the list and returns false when nothing is selected.
    /// </summary>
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
