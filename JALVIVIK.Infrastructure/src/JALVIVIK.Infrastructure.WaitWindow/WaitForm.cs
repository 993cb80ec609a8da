/*
 * Builds the wait window that WaitDialog.Show puts up: a centred message over a marquee bar,
 * without a control box, so the title bar offers no close button.
 */
using System.Drawing;
using System.Windows.Forms;

namespace JALVIVIK.Infrastructure.WaitWindow
{
    /// <summary>
    /// A small borderless window with a message and a running bar, shown while work goes on.
    /// </summary>
    internal sealed class WaitForm : Form
    {
        private readonly Label messageLabel;

        public WaitForm()
        {
            messageLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = "Procesando, espere por favor..." };
            var bar = new ProgressBar { Dock = DockStyle.Bottom, Height = 14, Style = ProgressBarStyle.Marquee };
            // The Fill label goes in first, so it docks last and takes only the space left above
            // the bar.
            Controls.Add(messageLabel);
            Controls.Add(bar);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(320, 90);
            Padding = new Padding(10);
        }

        public string Message
        {
            get { return messageLabel.Text; }
            set
            {
                messageLabel.Text = value;
                // Refresh repaints at once, so a new message shows even while the work holds the
                // window thread.
                messageLabel.Refresh();
            }
        }
    }
}
