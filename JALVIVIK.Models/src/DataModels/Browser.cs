/*
 * Describes an installed browser by name, path, icon path and version, and derives a short
 * identifier from the name.
 */
#region Usings

using JALVIVIK.Infrastructure.Enums;

#endregion

namespace JALVIVIK.Models.DataModels
{
    public class Browser
    {
        public string Name { get; set; }

        public string Path { get; set; }

        public string IconPath { get; set; }

        public string Version { get; set; }

        /// <summary>
        /// Four known display names map to short ids; any other Name, null included, is returned
        /// unchanged.
        /// </summary>
        public string Id
        {
            get
            {
                switch (Name)
                {
                    case "Internet Explorer":
                        return "IE";
                    case "Mozilla Firefox":
                        return "Firefox";
                    case "Google Chrome":
                        return "Chrome";
                    case "Microsoft Edge":
                        return "MicrosoftEdge";
                    default:
                        return Name;
                }
            }
        }
    }
}
