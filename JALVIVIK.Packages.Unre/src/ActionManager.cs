namespace JALVIVIK.Packages.Unre
{
    /// <summary>
    /// The undo/redo history of one grid. RecordAction runs the action and records it; Undo takes
    /// back the last recorded action and Redo applies again the last one undone. Recording after an
    /// undo drops what could have been redone. Undo and Redo do nothing at the ends of the history.
    /// </summary>
    public class ActionManager
    {
        private readonly ActionList history = new ActionList();

        public bool CanUndo
        {
            get { return history.CanUndo; }
        }

        public bool CanRedo
        {
            get { return history.CanRedo; }
        }

        public void RecordAction(IAction action)
        {
            action.Execute();
            history.Add(action);
        }

        public void Undo()
        {
            if (CanUndo)
            {
                history.MoveBack().UnExecute();
            }
        }

        public void Redo()
        {
            if (CanRedo)
            {
                history.MoveForward().Execute();
            }
        }

        public void Clear()
        {
            history.Clear();
        }
    }
}
