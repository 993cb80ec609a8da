// Stand-in for the Powersoft.Controls.Toolkit visual base classes: WinForms panels and containers that accept BeginInit/EndInit.
using System.ComponentModel;
using System.Windows.Forms;

namespace Powersoft.Controls.Toolkit
{
    public abstract class VisualPanel : Panel, ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }
    }

    public abstract class VisualContainerControl : ContainerControl, ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }
    }
}
