namespace JALVIVIK.Localization
{
    /// <summary>
    /// Texts looked up through BaseMethods.GetText.
    /// </summary>
    public enum ResourceKeys
    {
        Error,
        AddSomeRecords
    }
}
