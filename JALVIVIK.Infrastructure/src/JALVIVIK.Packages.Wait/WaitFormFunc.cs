using System.Windows.Forms;
using JALVIVIK.Infrastructure.WaitWindow;

namespace JALVIVIK.Packages.Wait
{
    /// <summary>
    /// A wait window shown around work the caller does itself on the window thread: Show puts it
    /// up, Message changes its text, Close takes it down (and does nothing when it is not up). One
    /// instance can be shown again after it is closed.
    /// </summary>
    public class WaitFormFunc
    {
        private WaitForm form;
        private string message;

        public string Message
        {
            get { return message; }
            set
            {
                message = value;
                if (form != null)
                {
                    form.Message = value;
                }
            }
        }

        public void Show()
        {
            Show(null);
        }

        public void Show(IWin32Window owner)
        {
            Close();
            form = new WaitForm();
            if (message != null)
            {
                form.Message = message;
            }
            if (owner == null)
            {
                form.Show();
            }
            else
            {
                form.Show(owner);
            }
            form.Refresh();
        }

        public void Close()
        {
            if (form != null)
            {
                form.Close();
                form.Dispose();
                form = null;
            }
        }
    }
}
