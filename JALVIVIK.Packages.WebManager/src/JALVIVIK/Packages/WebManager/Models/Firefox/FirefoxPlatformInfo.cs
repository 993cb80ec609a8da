/*
 * Describes one downloadable asset of a release: its name, content type, state and download URL.
 * JsonProperty attributes bind the snake_case keys to the PascalCase properties. Name and State
 * rely on Newtonsoft's default matching, which ignores case when deserializing.
 */
using Newtonsoft.Json;

namespace JALVIVIK.Packages.WebManager.Models.Firefox
{
    public class FirefoxPlatformInfo
    {
        string _name;
        string _contentType;
        string _state;
        string _browserDownloadUrl;

        public FirefoxPlatformInfo()
        {

        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [JsonProperty("content_type")]
        public string ContentType
        {
            get { return _contentType; }
            set { _contentType = value; }
        }

        public string State
        {
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// The attribute, not the property name, sets the JSON key, so renaming this property keeps
        /// the binding intact.
        /// </summary>
        [JsonProperty("browser_download_url")]
        public string BrowserDownloadUrl
        {
            get { return _browserDownloadUrl; }
            set { _browserDownloadUrl = value; }
        }
    }
}
