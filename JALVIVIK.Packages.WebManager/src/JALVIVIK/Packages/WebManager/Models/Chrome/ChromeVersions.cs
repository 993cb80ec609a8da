/*
 * The top-level container ties together a timestamp, the per-channel tracks and a flat list of
 * individual builds. Channels and Versions are independent, and nothing here links a track to an
 * entry in Versions.
 */
using System.Collections.Generic;

namespace JALVIVIK.Packages.WebManager.Models.Chrome
{
    public class ChromeVersions
    {
        string _timestamp;
        ChromeReleaseChannels _channels;
        IEnumerable<ChromeVersionInfo> _versions;

        public ChromeVersions()
        {

        }

        /// <summary>
        /// The timestamp is kept as an unparsed string, so any date logic must parse it first.
        /// </summary>
        public string Timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        public ChromeReleaseChannels Channels
        {
            get { return _channels; }
            set { _channels = value; }
        }

        /// <summary>
        /// Because this is typed as IEnumerable, it has no Count or indexer, so materialize it
        /// before doing repeated lookups.
        /// </summary>
        public IEnumerable<ChromeVersionInfo> Versions
        {
            get { return _versions; }
            set { _versions = value; }
        }
    }
}
