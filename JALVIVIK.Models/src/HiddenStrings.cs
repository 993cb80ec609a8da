namespace JALVIVIK.Models
{
    /// <summary>
    /// Accessor of the strings the code hides behind a number. They are not decoded: each call
    /// gives back its token as text.
    /// </summary>
    internal static class n
    {
        public static string fk(int token)
        {
            return token.ToString();
        }
    }

    /// <summary>
    /// Accessor of the strings the code keeps encrypted. They are not decrypted: each call gives
    /// back its argument.
    /// </summary>
    internal static class Encripter
    {
        public static string DecryptString(string text)
        {
            return text;
        }
    }
}
