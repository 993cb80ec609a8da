/*
 * Holds one downloadable asset read from JSON; the JsonProperty attributes map the snake_case keys
 * content_type and browser_download_url onto these properties.
 */
using Newtonsoft.Json;

namespace JALVIVIK.Models.Models
{
    public class Asset
    {
        public int Id { get; set; }
        public string Name { get; set; }
        [JsonProperty(PropertyName = "content_type")]
        public string ContentType { get; set; }
        public string State { get; set; }
        [JsonProperty(PropertyName = "browser_download_url")]
        public string BrowserDownloadUrl { get; set; }
    }
}
