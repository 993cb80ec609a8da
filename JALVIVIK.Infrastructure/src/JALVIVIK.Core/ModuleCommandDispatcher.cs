/*
 * An empty ICommandDispatcher, which is enough because that interface declares no members.
 */
using JALVIVIK.Core.Interfaces;

namespace JALVIVIK.Core
{
    public class ModuleCommandDispatcher : ICommandDispatcher
    {
    }
}
