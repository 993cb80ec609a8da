namespace JALVIVIK.Localization
{
    /// <summary>
    /// Texts looked up through BaseMethods.GA.
    /// </summary>
    public enum ResourceKeys
    {
        Error,
        AddSomeRecords
    }
}
