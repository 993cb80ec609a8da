namespace JALVIVIK.Core.Interfaces
{
    /// <summary>
    /// The commands a module registers.
    /// </summary>
    public interface ICommandDispatcher
    {
    }
}
