/*
 * Base of the wizard's step panels: a bold header line (labelHeader) over the body (panelMain)
 * that each panel fills in its designer code. ValidatePanel lets a panel keep the wizard on its
 * step, after telling the user why through ShowValidationError.
 */
using System.Windows.Forms;
using CP.Localization;
using JALVIVIK.Presentation.Views.ViewContracts;

namespace JALVIVIK.Presentation.Views.Wizard
{
    public class WizardPanel : UserControl, IWizardPanel
    {
        protected Panel panelMain;
        protected Label labelHeader;

        public WizardPanel()
        {
            this.panelMain = new Panel();
            this.labelHeader = new Label();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.Name = "panelMain";
            this.panelMain.TabIndex = 1;
            // 
            // labelHeader
            // 
            this.labelHeader.Dock = DockStyle.Top;
            this.labelHeader.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Padding = new Padding(17, 0, 0, 0);
            this.labelHeader.Size = new System.Drawing.Size(484, 40);
            this.labelHeader.TabIndex = 0;
            this.labelHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // WizardPanel
            // 
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.labelHeader);
            this.Size = new System.Drawing.Size(484, 307);
            this.ResumeLayout(false);
        }

        public virtual bool ValidatePanel()
        {
            return true;
        }

        /// <summary>
        /// Called by the wizard window once the panel is placed in it.
        /// </summary>
        public virtual void PrepareForAdd()
        {
        }

        protected void ShowValidationError(Control control, MessageId messageId)
        {
            string message;
            switch (messageId)
            {
                case MessageId.Presentation_Validation_CourseRequired:
                    message = "Seleccione un curso.";
                    break;
                case MessageId.Presentation_Validation_PeriodRequired:
                    message = "Seleccione un periodo.";
                    break;
                default:
                    message = "Seleccione al menos un criterio.";
                    break;
            }
            MessageBox.Show(this, message, labelHeader.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            control.Focus();
        }
    }
}
