/*
 * Holds the list of per-platform driver download entries for one Chrome build. The list stays null
 * unless it is set, so a caller must check it before enumerating.
 */
using System.Collections.Generic;

namespace JALVIVIK.Packages.WebManager.Models.Chrome
{
    public class ChromeDownload
    {
        IEnumerable<ChromePlatformInfo> _chromeDriver;

        public ChromeDownload()
        {

        }

        public IEnumerable<ChromePlatformInfo> ChromeDriver
        {
            get { return _chromeDriver; }
            set { _chromeDriver = value; }
        }
    }
}
