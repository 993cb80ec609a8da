namespace JALVIVIK.Presentation {
    using System.Windows.Forms;
    
    
    public class ShellView : Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase {
        
        public ShellView() {
        }
        
        protected override void OnCreateMainForm() {
            base.OnCreateMainForm();
        }
        
        protected override void OnCreateSplashScreen() {
            base.OnCreateSplashScreen();
        }
    }
}
