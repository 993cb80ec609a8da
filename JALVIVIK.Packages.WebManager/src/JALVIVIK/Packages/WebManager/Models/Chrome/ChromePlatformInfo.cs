/*
 * Pairs a platform name with the URL of the download for that platform. Both are plain settable
 * strings that stay null until they are assigned.
 */
namespace JALVIVIK.Packages.WebManager.Models.Chrome
{
    public class ChromePlatformInfo
    {
        string _platform;
        string _url;

        public ChromePlatformInfo()
        {

        }

        public string Platform
        {
            get { return _platform; }
            set { _platform = value; }
        }

        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }
    }
}
