using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JALVIVIK.Infrastructure.WaitWindow
{
    public delegate void ProgressFormDoWorkEventHandler(ProgressForm sender, DoWorkEventArgs e);

    /// <summary>
    /// A modal window that runs the DoWork handlers on a background thread as soon as it is shown,
    /// with a status line the work sets through SetStatus and a Cancel button the work sees as
    /// CancellationPending. It closes when the work ends: ShowDialog returns OK when the work
    /// finished, Cancel when it stopped on a cancel (e.Cancel), Abort when it threw; Result holds
    /// the work's e.Result or its error.
    /// </summary>
    public class ProgressForm : Form
    {
        private readonly BackgroundWorker worker = new BackgroundWorker { WorkerSupportsCancellation = true };
        private readonly Label statusLabel;
        private readonly Button cancelButton;

        public ProgressForm()
        {
            statusLabel = new Label { Dock = DockStyle.Top, Height = 40, TextAlign = ContentAlignment.MiddleLeft, Text = "Iniciando..." };
            var bar = new ProgressBar { Dock = DockStyle.Top, Height = 16, Style = ProgressBarStyle.Marquee };
            cancelButton = new Button { Text = "Cancelar", Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Size = new Size(90, 26) };
            cancelButton.Location = new Point(360 - cancelButton.Width - 10, 120 - cancelButton.Height - 10);
            cancelButton.Click += (sender, e) => RequestCancel();
            Controls.Add(cancelButton);
            Controls.Add(bar);
            Controls.Add(statusLabel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 120);
            Padding = new Padding(10);

            worker.DoWork += (sender, e) => DoWork?.Invoke(this, e);
            worker.RunWorkerCompleted += OnWorkCompleted;
            Shown += (sender, e) => worker.RunWorkerAsync();
            FormClosing += OnFormClosing;
        }

        public event ProgressFormDoWorkEventHandler DoWork;

        public bool CancellationPending
        {
            get { return worker.CancellationPending; }
        }

        public RunWorkerCompletedEventArgs Result { get; private set; }

        /// <summary>
        /// Shows the text in the status line; the work may call it from its own thread.
        /// </summary>
        public void SetStatus(string status)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(SetStatus), status);
                return;
            }
            statusLabel.Text = status;
        }

        private void RequestCancel()
        {
            cancelButton.Enabled = false;
            statusLabel.Text = "Cancelando...";
            worker.CancelAsync();
        }

        private void OnWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Result = e;
            DialogResult = e.Error != null ? DialogResult.Abort : e.Cancelled ? DialogResult.Cancel : DialogResult.OK;
        }

        /// <summary>
        /// While the work runs, closing the window asks the work to stop instead.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (worker.IsBusy)
            {
                e.Cancel = true;
                RequestCancel();
            }
        }
    }
}
