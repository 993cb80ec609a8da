/*
 * Describes one release: its tag name, target commitish, display name and asset list. Each asset
 * is a FirefoxPlatformInfo. Name and Assets bind by property name, and Assets stays null unless it
 * is set.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace JALVIVIK.Packages.WebManager.Models.Firefox
{
    public class FirefoxVersion
    {
        string _tagName;
        string _targetCommitish;
        string _name;
        IEnumerable<FirefoxPlatformInfo> _assets;

        public FirefoxVersion()
        {

        }

        /// <summary>
        /// Without this attribute the key tag_name would not bind, because default matching ignores
        /// case but not underscores.
        /// </summary>
        [JsonProperty("tag_name")]
        public string TagName
        {
            get { return _tagName; }
            set { _tagName = value; }
        }

        [JsonProperty("target_commitish")]
        public string TargetCommitish
        {
            get { return _targetCommitish; }
            set { _targetCommitish = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public IEnumerable<FirefoxPlatformInfo> Assets
        {
            get { return _assets; }
            set { _assets = value; }
        }
    }
}
