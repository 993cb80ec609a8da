using System;
using System.Drawing;

namespace JALVIVIK.Modules.ProvisionModule
{
    /// <summary>
    /// Accessor of the strings the module hides behind a number. They are not decoded: each call
    /// gives back its token as text.
    /// </summary>
    internal static class StringTable
    {
        public static string cd(int token)
        {
            return token.ToString();
        }

        public static string Resolve(int token)
        {
            return token.ToString();
        }
    }

    /// <summary>
    /// Loader of the module's images, whose resource keys are hidden strings and whose images
    /// are missing: each call gives back a blank placeholder image.
    /// </summary>
    internal static class ResourceLoader
    {
        public static Image bs(Type owner, string key)
        {
            return new Bitmap(16, 16);
        }
    }

    /// <summary>
    /// The colour button's image, which is missing: a blank placeholder image.
    /// </summary>
    internal static class ResourceStrings
    {
        public static Image GetBitmap()
        {
            return new Bitmap(16, 16);
        }
    }
}
