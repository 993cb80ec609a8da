/*
 * Base form that runs one asynchronous job as soon as it is first shown and displays that job's
 * progress. The constructor sends the reporter's four events to handlers. Each handler switches to
 * the UI thread before it updates the status label, the progress bar or the log box, or shows an
 * error box. OnShown calls StartWorkflow, which awaits the subclass's ExecuteWorkflowAsync with
 * the shared token. The cancel button and closing the form both cancel that token. When the job
 * ends, in any way, the hide button is raised over the cancel button.
 */
using JALVIVIK.Localization;
using JALVIVIK.Models;
using JALVIVIK.Models.RPAFramework.Workflow;
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Automation
{
    public abstract class WorkflowForm : Powersoft.Controls.Toolkit.PowersoftForm
    {
        protected readonly AutomationProgressReporter Reporter;
        /// <summary>
        /// Created once and never replaced, so after a cancel any later StartWorkflow call passes a
        /// token that is already cancelled.
        /// </summary>
        protected CancellationTokenSource CancellationTokenSource;
        protected string DownloadFolder;

        public WorkflowForm()
        {
            Reporter = new AutomationProgressReporter();
            Reporter.ProgressChanged += OnLabelProgress;
            Reporter.ProgressPercentageChanged += OnProgressValue;
            Reporter.LogMessage += OnLogMessage;
            Reporter.ErrorOccurred += OnError;

            CancellationTokenSource = new CancellationTokenSource();
            // Only builds the path, under the user's Personal folder; nothing here creates the
            // directory.
            DownloadFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), CPResources.AutomationFolderName);

            InternalInitializeComponent();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // StartWorkflow is async void, so OnShown returns at the job's first await and the
            // form keeps handling input.
            StartWorkflow();
        }

        private void OnCancelWorkflow(object sender, EventArgs e)
        {
            CancellationTokenSource.Cancel();
        }

        /// <summary>
        /// Exceptions end here. Cancellation resets the status to zero and shows an information
        /// box. Any other exception has its message passed to Reporter.ReportError.
        /// </summary>
        protected async void StartWorkflow()
        {
            try
            {
                await ExecuteWorkflowAsync(CancellationTokenSource.Token);
            }
            catch (OperationCanceledException)
            {
                Reporter.ReportProgress(CPResources.ActionCancel, 0);
                MessageBox.Show(CPResources.warnMessageProcessInterrupted, CPResources.WarningTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception e)
            {
                Reporter.ReportError(CPResources.errorMessageOccurred + e.Message);
            }

            // The form may be closed and disposed during the await. Both buttons sit at the same
            // spot, so raising this one replaces Cancel with Hide.
            if (!IsDisposed)
                btnEsconder.BringToFront();
        }
        protected abstract Task ExecuteWorkflowAsync(CancellationToken cancellationToken);

        private void OnLogMessage(string message)
        {
            if (IsDisposed) return;
            // Reporter events may arrive off the UI thread. Invoke reruns this method on the UI
            // thread and blocks the caller until the text is appended.
            if (txtLog.InvokeRequired)
            {
                txtLog.Invoke(new Action<string>(OnLogMessage), message);
                return;
            }

            txtLog.AppendText(message + Environment.NewLine);
        }

        private void OnProgressValue(int value)
        {
            if (IsDisposed) return;
            if (progressWorkflow.InvokeRequired)
            {
                progressWorkflow.Invoke(new Action<int>(OnProgressValue), value);
                return;
            }

            progressWorkflow.Value = value;
        }

        private void OnLabelProgress(string value)
        {
            if (IsDisposed) return;
            if (lblLabelProgress.InvokeRequired)
            {
                lblLabelProgress.Invoke(new Action<string>(OnLabelProgress), value);
                return;
            }

            lblLabelProgress.Text = value;
        }

        private void OnError(string message)
        {
            if (IsDisposed) return;
            if (InvokeRequired)
            {
                Invoke(new Action<string>(OnError), message);
                return;
            }

            MessageBox.Show(this, message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void OnCompleteWorkflow()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(OnCompleteWorkflow));
                return;
            }

            MessageBox.Show(this, CPResources.infoMessageOperationCompleteSuccessfully, CPResources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both buttons share location (472, 324). Cancel is added to Controls first, so it sits on
        /// top in z-order until StartWorkflow brings Hide forward.
        /// </summary>
        private void InternalInitializeComponent()
        {
            lblLabelProgress = new Label();
            progressWorkflow = new ProgressBar();
            txtLog = new Powersoft.Controls.Toolkit.PowersoftRichTextBox();
            btnCancelarWorkflow = new Powersoft.Controls.Toolkit.PowersoftCheckButton();
            btnEsconder = new Powersoft.Controls.Toolkit.PowersoftCheckButton();
            SuspendLayout();
            // 
            // lblLabelProgress
            // 
            lblLabelProgress.Location = new System.Drawing.Point(12, 46);
            lblLabelProgress.Name = "lblLabelProgress";
            lblLabelProgress.Size = new System.Drawing.Size(550, 23);
            lblLabelProgress.TabIndex = 16;
            lblLabelProgress.Text = "Inicializando...";
            // 
            // progressWorkflow
            // 
            progressWorkflow.Location = new System.Drawing.Point(12, 12);
            progressWorkflow.MarqueeAnimationSpeed = 25;
            progressWorkflow.Name = "progressWorkflow";
            progressWorkflow.Size = new System.Drawing.Size(550, 23);
            progressWorkflow.Style = ProgressBarStyle.Continuous;
            progressWorkflow.TabIndex = 15;
            // 
            // txtLog
            // 
            txtLog.Location = new System.Drawing.Point(12, 72);
            txtLog.Name = "txtLog";
            txtLog.Size = new System.Drawing.Size(550, 240);
            txtLog.TabIndex = 14;
            txtLog.Text = "";
            // 
            // btnCancelarWorkflow
            // 
            btnCancelarWorkflow.Location = new System.Drawing.Point(472, 324);
            btnCancelarWorkflow.Name = "btnCancelarWorkflow";
            btnCancelarWorkflow.Size = new System.Drawing.Size(90, 25);
            btnCancelarWorkflow.TabIndex = 13;
            btnCancelarWorkflow.Values.Text = "Cancelar";
            btnCancelarWorkflow.Click += OnCancelWorkflow;
            // 
            // btnEsconder
            // 
            btnEsconder.Location = new System.Drawing.Point(472, 324);
            btnEsconder.Name = "btnEsconder";
            btnEsconder.Size = new System.Drawing.Size(90, 25);
            btnEsconder.TabIndex = 17;
            btnEsconder.Values.Text = "Esconder";
            btnEsconder.Click += OnHideForm;
            // 
            // WorkflowForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(574, 361);
            Controls.Add(lblLabelProgress);
            Controls.Add(progressWorkflow);
            Controls.Add(txtLog);
            Controls.Add(btnCancelarWorkflow);
            Controls.Add(btnEsconder);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "WorkflowForm";
            ShowIcon = false;
            Text = "WorkflowForm";
            ResumeLayout(false);
        }

        /// <summary>
        /// Close also disposes the form; closing cancels the token source, so a still-running job
        /// is asked to stop.
        /// </summary>
        private void OnHideForm(object sender, EventArgs e)
        {
            Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Cancelling before the base handling lets a job that is still running see the token
            // cancelled once the form is gone.
            CancellationTokenSource.Cancel();
            base.OnFormClosed(e);
        }

        #region Propiedades Controles
        private System.ComponentModel.IContainer components;
        private Label lblLabelProgress;
        private ProgressBar progressWorkflow;
        private Powersoft.Controls.Toolkit.PowersoftRichTextBox txtLog;
        private Powersoft.Controls.Toolkit.PowersoftCheckButton btnCancelarWorkflow;
        private Powersoft.Controls.Toolkit.PowersoftCheckButton btnEsconder;

        #endregion
    }
}
