using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace JALVIVIK.Presentation.Properties
{
    /// <summary>
    /// The resources of Properties.Resources: the strings come from Resources.resx; the images are
    /// not in the repository, so each one that is asked for is a blank placeholder.
    /// </summary>
    internal class PlaceholderResourceManager : ResourceManager
    {
        public PlaceholderResourceManager(string baseName, Assembly assembly) : base(baseName, assembly)
        {
        }

        public override object GetObject(string name, CultureInfo culture)
        {
            return base.GetObject(name, culture) ?? new Bitmap(16, 16);
        }
    }
}
