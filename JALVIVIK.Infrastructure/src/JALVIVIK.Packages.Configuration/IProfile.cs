namespace JALVIVIK.Packages.Configuration
{
    /// <summary>
    /// Settings kept as values under a section and an entry name.
    /// </summary>
    public interface IProfile
    {
        string GetValue(string section, string entry, string defaultValue);

        bool GetValue(string section, string entry, bool defaultValue);

        void SetValue(string section, string entry, object value);
    }
}
