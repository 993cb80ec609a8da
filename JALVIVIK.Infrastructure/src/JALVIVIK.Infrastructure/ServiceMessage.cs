using System.Linq;
using System.Windows.Forms;

namespace JALVIVIK.Infrastructure
{
    /// <summary>
    /// The message service of a window: information and errors as message boxes owned by it, and
    /// the name of what a page has just opened in its status bar, so opening pages needs no click.
    /// </summary>
    public class ServiceMessage : IMessageService
    {
        private readonly Form _owner;

        public ServiceMessage(Form owner)
        {
            _owner = owner;
        }

        public void ShowMessage(string message)
        {
            MessageBox.Show(_owner, message, _owner.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void ShowError(string message)
        {
            MessageBox.Show(_owner, message, _owner.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ShowMessageOpen(string message)
        {
            StatusStrip status = _owner.Controls.OfType<StatusStrip>().FirstOrDefault();
            if (status != null && status.Items.Count > 0)
            {
                status.Items[0].Text = message;
            }
        }
    }
}
