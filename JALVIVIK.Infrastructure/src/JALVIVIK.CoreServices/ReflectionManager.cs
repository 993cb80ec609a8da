using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;

namespace JALVIVIK.CoreServices
{
    public static class ReflectionManager
    {
        /// <summary>
        /// The image embedded in the assembly of <paramref name="type"/> whose resource name,
        /// without its extension, ends with the given name (e.g. "Teldelix_Fondo" finds
        /// "JALVIVIK.Presentation.Resources.Teldelix_Fondo.png").
        /// </summary>
        public static Image GetResourceImage(Type type, string name)
        {
            Assembly assembly = type.Assembly;
            string resource = assembly.GetManifestResourceNames().FirstOrDefault(r =>
            {
                string stem = Path.GetFileNameWithoutExtension(r);
                return stem == name || stem.EndsWith("." + name, StringComparison.Ordinal);
            });
            if (resource == null)
            {
                throw new FileNotFoundException("No embedded image named " + name + " in " + assembly.GetName().Name + ".");
            }
            using (Stream stream = assembly.GetManifestResourceStream(resource))
            {
                // The bitmap copy keeps the image usable after the stream is closed.
                using (Image image = Image.FromStream(stream))
                {
                    return new Bitmap(image);
                }
            }
        }
    }
}
