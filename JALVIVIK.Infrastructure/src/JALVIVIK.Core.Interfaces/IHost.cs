namespace JALVIVIK.Core.Interfaces
{
    /// <summary>
    /// The program's main window as the modules see it.
    /// </summary>
    public interface IHost
    {
        /// <summary>
        /// Name of the section selected in the window's navigator.
        /// </summary>
        string GetSelectedMenu();
    }
}
