/*
 * A common dialog with no settings: Reset does nothing, and RunDialog shows nothing and always
 * returns true.
 */
using System;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Dialogs
{
    public class PageSetup : CommonDialog
    {
        public PageSetup()
        {

        }

        public override void Reset()
        {

        }

        protected override bool RunDialog(IntPtr hwndOwner)
        {
            return true;
        }
    }
}
