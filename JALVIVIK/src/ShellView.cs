/*
 * Hosts the application through the Visual Basic application model; its main-form and
 * splash-screen hooks only defer to the base behavior.
 */
using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;

namespace JALVIVIK.Presentation
{
    public class ShellView : WindowsFormsApplicationBase
    {
        public ShellView()
        {
        }

        protected override void OnCreateMainForm()
        {
            base.OnCreateMainForm();
        }

        protected override void OnCreateSplashScreen()
        {
            base.OnCreateSplashScreen();
        }
    }
}
