using System.Collections.Generic;

namespace JALVIVIK.Core.Interfaces
{
    public interface IModuleHandler
    {
        IHost Host { get; }

        /// <summary>
        /// The modules' menus by module name.
        /// </summary>
        IDictionary<string, IMenu> MenuList { get; }
    }
}
