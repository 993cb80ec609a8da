using JALVIVIK.Packages.Unre;

/// <summary>
/// The moves of the history: Add records at the cursor, MoveBack and MoveForward step the cursor
/// over one action and hand it back, so the caller undoes or redoes it.
/// </summary>
internal sealed partial class ActionList
{
	public ActionList()
	{
		Clear();
	}

	public bool CanUndo
	{
		get { return Cursor != Head; }
	}

	public bool CanRedo
	{
		get { return Cursor.Value != null; }
	}

	/// <summary>
	/// Records the action at the cursor; the actions that could be redone from there are dropped.
	/// </summary>
	public void Add(IAction action)
	{
		Cursor.Value = action;
		Cursor.Next = new ActionBase { Previous = Cursor };
		Cursor = Cursor.Next;
	}

	public IAction MoveBack()
	{
		Cursor = Cursor.Previous;
		return Cursor.Value;
	}

	public IAction MoveForward()
	{
		IAction action = Cursor.Value;
		Cursor = Cursor.Next;
		return action;
	}

	public void Clear()
	{
		Head = Cursor = new ActionBase();
	}
}
