/*
 * Dialog that hosts a wizard: a title line with the step's position, the step's panel in the
 * body, and Atrás / Siguiente (Finalizar on the last step) / Cancelar buttons that hand on to the
 * WizardPresenter.
 */
using System;
using System.Windows.Forms;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;

namespace JALVIVIK.Presentation.Views.Wizard
{
    public class WizardView : Form, IWizardView
    {
        /// <summary>
        /// Set through SetPresenter; the button handlers call it, so it must be set before any
        /// click.
        /// </summary>
        private WizardPresenter _presenter;

        public WizardView()
        {
            InitializeComponent();
        }

        public bool NextEnabled { get => buttonNext.Enabled; set => buttonNext.Enabled = value; }

        public bool CancelEnabled { get => buttonCancel.Enabled; set => buttonCancel.Enabled = value; }

        public void SetPresenter(WizardPresenter wizardPresenter)
        {
            _presenter = wizardPresenter;
        }

        public void DisplayWizardStep(WizardStep step, int currentStep, int totalSteps)
        {
            // For step 2 of 3 this shows the step title followed by "(2 de 3)"; steps are counted
            // from 1.
            labelTitle.Text = string.Format("{0} ({1} de {2})", step.Title, currentStep, totalSteps);
            SetWizardBody(step.Control);
            // Back is disabled on the first step, and Next reads Finalizar only when currentStep
            // equals totalSteps, as in 3 of 3.
            buttonBack.Enabled = currentStep > 1;
            buttonNext.Text = currentStep == totalSteps ? "Finalizar" : "Siguiente >";
            if (step.WantsFocus)
                step.Control.Focus();
        }

        public void Cancel()
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        public void Finish()
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        protected virtual void SetWizardBody(Control control)
        {
            // The previous step's control is removed but not disposed; OnAddControl runs after the
            // add, so overrides see the control already in the body.
            panelBody.Controls.Clear();
            panelBody.Controls.Add(control);
            OnAddControl(control);
        }

        protected virtual void OnAddControl(Control control)
        {
            control.Dock = DockStyle.Fill;
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            _presenter.Next();
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            _presenter.Back();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            _presenter.Cancel();
        }

        /// <summary>
        /// panelBody is added before the title and button panels so that those docked edges are
        /// laid out first and the Fill body takes the space left between them.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTitle = new Label();
            this.panelBody = new Panel();
            this.panelButtons = new Panel();
            this.buttonBack = new Button();
            this.buttonNext = new Button();
            this.buttonCancel = new Button();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Dock = DockStyle.Top;
            this.labelTitle.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Padding = new Padding(10, 0, 0, 0);
            this.labelTitle.Size = new System.Drawing.Size(500, 30);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelBody
            // 
            this.panelBody.Dock = DockStyle.Fill;
            this.panelBody.Name = "panelBody";
            this.panelBody.TabIndex = 1;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonBack);
            this.panelButtons.Controls.Add(this.buttonNext);
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(500, 45);
            this.panelButtons.TabIndex = 2;
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonBack.Location = new System.Drawing.Point(170, 10);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(100, 25);
            this.buttonBack.TabIndex = 0;
            this.buttonBack.Text = "< Atrás";
            this.buttonBack.Click += new EventHandler(this.buttonBack_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonNext.Location = new System.Drawing.Point(280, 10);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(100, 25);
            this.buttonNext.TabIndex = 1;
            this.buttonNext.Text = "Siguiente >";
            this.buttonNext.Click += new EventHandler(this.buttonNext_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonCancel.Location = new System.Drawing.Point(390, 10);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 25);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancelar";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // WizardView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 400);
            this.Controls.Add(this.panelBody);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.panelButtons);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WizardView";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Outside the class, button state is reached through NextEnabled and CancelEnabled, while
        /// Back is enabled only by DisplayWizardStep.
        /// </summary>
        private Label labelTitle;
        private Panel panelBody;
        private Panel panelButtons;
        private Button buttonBack;
        private Button buttonNext;
        private Button buttonCancel;
    }
}
