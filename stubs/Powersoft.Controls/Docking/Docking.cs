// Stand-in for the Powersoft.Controls.Docking workspaces: the dockable workspace is a plain workspace panel.
using Powersoft.Controls.Workspace;

namespace Powersoft.Controls.Docking
{
    public abstract class PowersoftSpace : PowersoftWorkspace
    {
        public bool AutoHiddenHost { get; set; }
    }

    public class PowersoftDockableWorkspace : PowersoftSpace { }
}
