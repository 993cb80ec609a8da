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

    internal static class StripItems
    {
        /// <summary>Shows or hides a tool-strip item and lays its strip out again, so a shown item takes its place.</summary>
        public static void SetShown(this ToolStripItem item, bool shown)
        {
            if (item.Available == shown)
                return;
            item.Available = shown;
            item.Owner?.PerformLayout();
        }
    }
}
