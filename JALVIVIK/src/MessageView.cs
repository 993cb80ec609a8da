/*
 * Builds a fixed-size, always-on-top dialog in code: an icon at the left, a label with the
 * message, and buttons chosen from a MessageBoxButtons value. The shorter constructors chain down
 * to the four-argument one, defaulting to OK and to the information icon's string form.
 */
using System.Drawing;
using System.Windows.Forms;

namespace JALVIVIK.Presentation
{
    internal sealed partial class MessageView : Form
    {
        public MessageView(string message, string caption) : this(message, caption, MessageBoxButtons.OK)
        {
        }

        public MessageView(string message, string caption, MessageBoxButtons buttons) : this(message, caption,
            SystemIcons.Information.ToString(), buttons)
        {
        }

        public MessageView(string message, string caption, string icon, MessageBoxButtons buttons)
        {
            var lblMessage = new Label();
            var messageIcon = new PictureBox();

            // Layout stays suspended while the controls are set up; ResumeLayout(false) then
            // resumes it without forcing an immediate layout pass.
            SuspendLayout();

            messageIcon.Image = (Image)GetMessageIcon(icon);
            messageIcon.Location = new Point(8, 8);
            messageIcon.Size = new Size(48, 48);
            messageIcon.TabStop = false;

            lblMessage.Location = new Point(64, 24);
            lblMessage.Size = new Size(310, 114);
            lblMessage.Text = message;

            // Only OK and YesNo add buttons here; any other MessageBoxButtons value leaves the
            // dialog with none.
            switch (buttons)
            {
                case MessageBoxButtons.OK:
                    this.AddOkButton();
                    break;
                case MessageBoxButtons.YesNo:
                    this.AddYesNoButton();
                    break;
            }

            AutoScaleBaseSize = new Size(5, 13);
            ClientSize = new Size(388, 197);
            Controls.AddRange(new Control[] { lblMessage, messageIcon });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Text = caption;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            ResumeLayout(false);
        }
    }
}
