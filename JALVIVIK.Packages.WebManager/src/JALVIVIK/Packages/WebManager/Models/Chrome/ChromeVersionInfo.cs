/*
 * Describes one build by its version and revision strings together with its driver downloads. It
 * has the same shape as ChromeReleaseTrack but no channel name. ChromeVersions holds these in its
 * Versions list.
 */
namespace JALVIVIK.Packages.WebManager.Models.Chrome
{
    public class ChromeVersionInfo
    {
        string _version;
        string _revision;
        ChromeDownload _downloads;

        public ChromeVersionInfo()
        {

        }

        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        public string Revision
        {
            get { return _revision; }
            set { _revision = value; }
        }

        public ChromeDownload Downloads
        {
            get { return _downloads; }
            set { _downloads = value; }
        }
    }
}
