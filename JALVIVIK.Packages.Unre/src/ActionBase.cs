namespace JALVIVIK.Packages.Unre
{
    /// <summary>
    /// One place of the undo history: Value is the action recorded there, Next and Previous the
    /// places around it. A history (ActionList) keeps its first place in Head and in Cursor the
    /// place where the next action is recorded: the actions before Cursor can be undone, the
    /// actions from Cursor on can be redone, and the place after the last action holds no Value.
    /// </summary>
    internal class ActionBase
    {
        public ActionBase Head { get; protected set; }

        public ActionBase Cursor { get; protected set; }

        public IAction Value { get; set; }

        public ActionBase Next { get; set; }

        public ActionBase Previous { get; set; }
    }
}
