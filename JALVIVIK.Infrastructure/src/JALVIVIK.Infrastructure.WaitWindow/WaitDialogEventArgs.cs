using System;

namespace JALVIVIK.Infrastructure.WaitWindow
{
    /// <summary>
    /// Passed to the work WaitDialog.Show runs; the work reports failure by throwing.
    /// </summary>
    public class WaitDialogEventArgs : EventArgs
    {
    }
}
