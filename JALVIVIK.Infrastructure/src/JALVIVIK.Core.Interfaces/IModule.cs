/*
 * What each module gives the program: its name, commands, handler and command registration.
 */
namespace JALVIVIK.Core.Interfaces
{
    public interface IModule
    {
        string Name { get; }

        ICommandDispatcher Commands { get; }

        IModuleHandler ModuleHandler { get; }

        void RegisterCommands();
    }
}
