namespace JALVIVIK.Presentation.Views
{
    /// <summary>
    /// Accessor of the main window's texts, control names and resource keys, which the program
    /// hides behind a number. They are not decoded: each call gives back its token as text.
    /// </summary>
    internal static class ad
    {
        public static string he(int token)
        {
            return token.ToString();
        }
    }

    /// <summary>
    /// Accessor of the report card's hidden strings; not decoded either: each call gives back its
    /// token as text.
    /// </summary>
    internal static class ac
    {
        public static string gd(int token)
        {
            return token.ToString();
        }
    }
}
