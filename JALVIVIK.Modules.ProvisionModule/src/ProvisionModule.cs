/*
 * MEF-composed module: the importing constructor receives the module handler and stores it on the
 * static ProvisionCommandFacade, so the facade's page-setup handlers can reach the host, then
 * calls RegisterCommands.
 */
using System.ComponentModel.Composition;
using JALVIVIK.Core;
using JALVIVIK.Core.Interfaces;
using JALVIVIK.Modules.ProvisionModule;

namespace JALVIVIK.Modules.ProvisionModule
{
    [Module("Provision")]
    public class ProvisionModule : IModule
    {
        ICommandDispatcher commands = new ModuleCommandDispatcher();
        
        [ImportingConstructor]
        public ProvisionModule([Import(typeof(IModuleHandler))] IModuleHandler moduleHandler_)
        {
            // This assignment must happen before any facade handler fires, since they all
            // dereference it; a second module instance would overwrite it for everyone.
            ProvisionCommandFacade.ModuleHandler = moduleHandler_;
            this.RegisterCommands();
        }
        public string Name
        {
            get
            {
                 return StringTable.cd(1883169174);
            }
        }
        public ICommandDispatcher Commands 
        { 
            get
            {
                return commands;
            }
        }
        public IModuleHandler ModuleHandler
        {
            get
            {
                // Reads the facade's static field, so it returns whichever handler was assigned
                // last across all instances.
                return ProvisionCommandFacade.ModuleHandler;
            }
        }
        public void RegisterCommands()
        {
        }
    }
}
