namespace JALVIVIK.Packages.Unre
{
    /// <summary>
    /// A step of the undo history: Execute applies it (again) and UnExecute takes it back.
    /// </summary>
    public interface IAction
    {
        void Execute();

        void UnExecute();
    }
}
