using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Reflection;
using JALVIVIK.Core.Interfaces;

namespace JALVIVIK.Core
{
    /// <summary>
    /// Composes, with MEF, the program's host window and the modules found in the program's
    /// folder: the running program and the module assemblies beside it.
    /// </summary>
    public class ModuleHandler : IModuleHandler
    {
        /// <summary>
        /// Kept for the program's lifetime: disposing it would dispose the parts it made, the host
        /// window included.
        /// </summary>
        private CompositionContainer _container;

        private readonly Dictionary<string, IMenu> _menuList = new Dictionary<string, IMenu>();

        public IHost Host { get; private set; }

        public IDictionary<string, IMenu> MenuList
        {
            get { return _menuList; }
        }

        /// <summary>
        /// Parts can import this handler (IModuleHandler), the services (IServiceProvider) and
        /// the file handed to the program (contract "path"). The host is created first, then each
        /// module and its menu.
        /// </summary>
        public void InitializeModules(string path, ServiceContainer services)
        {
            AggregateCatalog catalog = new AggregateCatalog();
            Assembly program = Assembly.GetEntryAssembly();
            if (program != null)
            {
                catalog.Catalogs.Add(new AssemblyCatalog(program));
            }
            foreach (Assembly assembly in ProgramAssemblies())
            {
                catalog.Catalogs.Add(new AssemblyCatalog(assembly));
            }

            _container = new CompositionContainer(catalog);
            _container.ComposeExportedValue<IModuleHandler>(this);
            _container.ComposeExportedValue<IServiceProvider>(services);
            _container.ComposeExportedValue("path", path);

            Host = _container.GetExportedValue<IHost>();
            // A module does its own set-up (command registration) when it is created.
            _container.GetExportedValues<IModule>().ToList();
            foreach (Lazy<IMenu, IDictionary<string, object>> menu in _container.GetExports<IMenu, IDictionary<string, object>>())
            {
                _menuList[(string)menu.Metadata["Name"]] = menu.Value;
            }
        }

        /// <summary>
        /// The assemblies in the program's folder built against this one, since only they can hold
        /// a host or a module. The other libraries there are not searched: one whose optional
        /// dependencies are missing would stop the composition.
        /// </summary>
        private static IEnumerable<Assembly> ProgramAssemblies()
        {
            string infrastructure = typeof(IModule).Assembly.GetName().Name;
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
            {
                AssemblyName assemblyName;
                try
                {
                    assemblyName = AssemblyName.GetAssemblyName(file);
                }
                catch (BadImageFormatException)
                {
                    // A native library beside the program.
                    continue;
                }
                // Loaded by name, so that an assembly already loaded (or shadow-copied) is not
                // loaded a second time with types of its own.
                Assembly assembly = Assembly.Load(assemblyName);
                if (assembly.GetReferencedAssemblies().Any(name => name.Name == infrastructure))
                {
                    yield return assembly;
                }
            }
        }
    }
}
