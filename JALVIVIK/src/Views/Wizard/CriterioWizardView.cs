/*
 * Dialog for importing criteria, built on the generic wizard window with its own colors, size and
 * title.
 */
using System;
using System.Windows.Forms;
using JALVIVIK.Presentation.Views.ViewContracts;
using System.Drawing;

namespace JALVIVIK.Presentation.Views.Wizard
{
	/// <summary>
	/// Host dialog for the criteria import wizard of a course subject.
	/// </summary>
	public class CriterioWizardView : WizardView, ICriterioWizardView
	{
		public CriterioWizardView()
		{
			this.BackColor = System.Drawing.SystemColors.Window;
			// Under high contrast the system text color is kept; otherwise text is drawn in a dark
			// gray of 51,51,51.
			this.ForeColor = System.Windows.Forms.SystemInformation.HighContrast ?
				System.Drawing.SystemColors.WindowText : System.Drawing.Color.FromArgb(51, 51, 51);
			this.ClientSize = new Size(500, 400);
			this.Text = "Importar criterios";
		}

    public DialogResult ShowDialogEdit()
    {
      return ShowDialog();
    }

    protected override void OnAddControl(Control control)
    {
      // The base call docks the panel to fill the body before PrepareForAdd runs on it.
      base.OnAddControl(control);
      var wizardPanel = control as WizardPanel;
      if (wizardPanel != null)
        wizardPanel.PrepareForAdd();
    }
	}
}
