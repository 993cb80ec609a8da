namespace JALVIVIK.Packages.Unre
{
    /// <summary>
    /// Base of the undoable steps: a subclass says in ExecuteCore how the step is applied and in
    /// UnExecuteCore how it is taken back. ActionManager.RecordAction runs Execute once when the
    /// step is recorded, then Undo and Redo run UnExecute and Execute.
    /// </summary>
    public abstract class AbstractAction : IAction
    {
        public void Execute()
        {
            ExecuteCore();
        }

        public void UnExecute()
        {
            UnExecuteCore();
        }

        protected abstract void ExecuteCore();

        protected abstract void UnExecuteCore();
    }
}
