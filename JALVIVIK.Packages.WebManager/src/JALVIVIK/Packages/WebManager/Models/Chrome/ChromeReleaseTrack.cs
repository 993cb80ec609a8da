/*
 * Describes one build on a release channel: the channel name, version, revision and the driver
 * downloads for that build. Downloads may be null.
 */
using Newtonsoft.Json;

namespace JALVIVIK.Packages.WebManager.Models.Chrome
{
    public class ChromeReleaseTrack
    {
        string _channel;
        string _version;
        string _revision;
        ChromeDownload _downloads;

        public ChromeReleaseTrack()
        {

        }

        public string Channel
        {
            get { return _channel; }
            set { _channel = value; }
        }

        /// <summary>
        /// Version is kept as a string, so compare it only after parsing, because as strings "9.0"
        /// sorts after "10.0".
        /// </summary>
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
