/*
 * Groups one release track for each of four channels, stable, beta, dev and canary, under a single
 * object so a caller can pick a channel by property. Any channel that is never assigned stays
 * null, so check the one you read.
 */
namespace JALVIVIK.Packages.WebManager.Models.Chrome
{
    public class ChromeReleaseChannels
    {
        ChromeReleaseTrack _stable;
        ChromeReleaseTrack _beta;
        ChromeReleaseTrack _dev;
        ChromeReleaseTrack _canary;

        /// <summary>
        /// The parameterless constructor lets a serializer or a caller build an empty instance and
        /// fill in the properties afterwards.
        /// </summary>
        public ChromeReleaseChannels()
        {

        }
        
        public ChromeReleaseTrack Stable
        {
            get { return _stable; }
            set { _stable = value; }
        }

        public ChromeReleaseTrack Beta
        {
            get { return _beta; }
            set { _beta = value; }
        }

        public ChromeReleaseTrack Dev
        {
            get { return _dev; }
            set { _dev = value; }
        }

        public ChromeReleaseTrack Canary
        {
            get { return _canary; }
            set { _canary = value; }
        }
    }
}
