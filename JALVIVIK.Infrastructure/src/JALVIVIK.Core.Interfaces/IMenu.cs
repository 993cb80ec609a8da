using Powersoft.Controls.Ribbon;

namespace JALVIVIK.Core.Interfaces
{
    public interface IMenu
    {
        /// <summary>
        /// The module's ribbon tab, which the host adds to its ribbon.
        /// </summary>
        PowersoftRibbonTab RibbonMenu { get; }
    }
}
