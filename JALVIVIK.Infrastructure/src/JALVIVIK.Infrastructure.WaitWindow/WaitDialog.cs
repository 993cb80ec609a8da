using System;
using System.Runtime.ExceptionServices;

namespace JALVIVIK.Infrastructure.WaitWindow
{
    /// <summary>
    /// Runs a piece of work while a modal wait window is up, and returns when the work is done.
    /// The work runs on the calling (window) thread, so it may use the screen's data; an exception
    /// it throws closes the window and is thrown again to the caller of Show.
    /// </summary>
    public static class WaitDialog
    {
        public static void Show(EventHandler<WaitDialogEventArgs> work)
        {
            Exception error = null;
            using (var form = new WaitForm())
            {
                form.Shown += (sender, e) =>
                {
                    form.Refresh();
                    try
                    {
                        work(form, new WaitDialogEventArgs());
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    form.Close();
                };
                form.ShowDialog();
            }
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }
    }
}
