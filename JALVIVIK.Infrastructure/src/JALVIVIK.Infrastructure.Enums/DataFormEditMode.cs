namespace JALVIVIK.Infrastructure.Enums
{
    /// <summary>
    /// Whether a data form adds a new record or edits an existing one. Presenters and views name
    /// the same two modes differently (a presenter sets Create and its view asks for Insertar, or
    /// Insert against New and Add), so each spelling is one of the two values.
    /// </summary>
    public enum DataFormEditMode
    {
        New = 0,
        Insert = New,
        Add = New,
        Create = New,
        Insertar = New,
        Edit = 1,
        Update = Edit
    }
}
