/*
 * Hosts the initial-criteria import wizard in a fixed 500x400 window. It sets colors and the
 * title, and fits each added panel to its parent.
 */
using System;
using System.Windows.Forms;
using JALVIVIK.Presentation.Views.ViewContracts;
using System.Drawing;

namespace JALVIVIK.Presentation.Views.Wizard
{
	public class CriterioInicialWizardView : WizardView, ICriterioInicialWizardView
	{
		public CriterioInicialWizardView()
		{
			this.BackColor = System.Drawing.SystemColors.Window;
			// Under high contrast the system text color is used; otherwise a fixed dark gray.
			this.ForeColor = System.Windows.Forms.SystemInformation.HighContrast ?
				System.Drawing.SystemColors.WindowText : System.Drawing.Color.FromArgb(51, 51, 51);
			this.ClientSize = new Size(500, 400);
			this.Text = "Importar criterios iniciales";
		}
		
    /// <summary>
    /// Opens the wizard modally and returns how it was closed.
    /// </summary>
    public DialogResult ShowDialogEdit()
    {
      return ShowDialog();
    }

    protected override void SetWizardBody(Control control)
    {
      base.SetWizardBody(control);
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
    }

    protected override void OnAddControl(Control control)
    {
      base.OnAddControl(control);
      var wizardPanel = control as WizardPanel;
      // Reads control.Parent after the base call; a control without a parent would throw here.
      // Only WizardPanel instances get PrepareForAdd.
      control.Size = control.Parent.Size;
      if (wizardPanel != null)
        wizardPanel.PrepareForAdd();
    }
	}
}
