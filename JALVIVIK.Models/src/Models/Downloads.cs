/*
 * Defines JSON-bound shapes for a version listing, plus two small value holders. ChromeVersions
 * maps string keys to Build entries, and each Build carries version and revision text and a
 * Downloads object whose three lists hold platform and url pairs. CColor and CFont stand apart
 * from that chain: CColor keeps four channels checked to 0..255, while CFont keeps a family name
 * and size with no checks.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace JALVIVIK.Models.Models
{
    public class Build
    {
        public string version { get; set; }
        public string revision { get; set; }
        public Downloads downloads { get; set; }
    }

    public class CColor
    {
        private int _a, _r, _g, _b;

        public CColor()
        {
        }

        /// <summary>
        /// Chains to the four-argument constructor with alpha fixed at 255, so new CColor(10, 20,
        /// 30) has A = 255 and gets the same validation.
        /// </summary>
        public CColor(int red, int green, int blue)
            : this(255, red, green, blue)
        {
        }

        public CColor(int alpha, int red, int green, int blue)
        {
            // Every channel is checked before any field is set, so a value such as red = 300
            // throws ArgumentException and no object is built.
            ValidateColorValue(alpha, nameof(alpha));
            ValidateColorValue(red, nameof(red));
            ValidateColorValue(green, nameof(green));
            ValidateColorValue(blue, nameof(blue));
            _a = alpha;
            _r = red;
            _g = green;
            _b = blue;
        }

        /// <summary>
        /// Shared by the constructor and all four setters; the range is inclusive, so 255 passes
        /// while 256 or -1 throws with the offending name and value.
        /// </summary>
        private static void ValidateColorValue(int v, string name)
        {
            if (v < 0 || v > 255)
            {
                throw new System.ArgumentException($"{name} = {v} must " +
                                                   $"be between {0} and {255}");
            }
        }

        public int A
        {
            get { return _a; }
            set
            {
                ValidateColorValue(value, nameof(A));
                _a = value;
            }
        }

        public int R
        {
            get { return _r; }
            set
            {
                ValidateColorValue(value, nameof(R));
                _r = value;
            }
        }

        public int G
        {
            get { return _g; }
            set
            {
                ValidateColorValue(value, nameof(G));
                _g = value;
            }
        }

        public int B
        {
            get { return _b; }
            set
            {
                ValidateColorValue(value, nameof(B));
                _b = value;
            }
        }

        /// <summary>
        /// Uses the invariant culture so the text never varies by locale; new CColor(10, 20, 30)
        /// gives {A=255,R=10,G=20,B=30}.
        /// </summary>
        public override string ToString()
        {
            return "{A=" + A.ToString(System.Globalization.CultureInfo.InvariantCulture) +
                   ",R=" + R.ToString(System.Globalization.CultureInfo.InvariantCulture) +
                   ",G=" + G.ToString(System.Globalization.CultureInfo.InvariantCulture) +
                   ",B=" + B.ToString(System.Globalization.CultureInfo.InvariantCulture) + "}";
        }
    }

    public class CFont
    {
        private string _fontFamily;
        private float _emSize;

        public CFont()
        {
        }

        public CFont(string familyName, float emSize)
        {
            _fontFamily = familyName;
            _emSize = emSize;
        }

        public string FontFamily
        {
            get { return _fontFamily; }
            set { _fontFamily = value; }
        }

        public float Size
        {
            get { return _emSize; }
            set { _emSize = value; }
        }

        public override string ToString()
        {
            // Formats with the current culture, so a size of 10.5 prints as 10,5 where the decimal
            // separator is a comma; GetType().Name reports the runtime type.
            return string.Format(System.Globalization.CultureInfo.CurrentCulture,
                                 @"{0} [Name={1}, Size={2}]",
                                 GetType().Name,
                                 _fontFamily,
                                 _emSize);
        }
    }


    public class Chrome
    {
        public string platform { get; set; }
        public string url { get; set; }
    }

    public class ChromeDriver
    {
        public string platform { get; set; }
        public string url { get; set; }
    }

    public class ChromeHeadlessShell
    {
        public string platform { get; set; }
        public string url { get; set; }
    }

    public class ChromeVersions
    {
        public System.DateTime timestamp { get; set; }
        public Dictionary<string, Build> builds { get; set; }
    }

    public class Downloads
    {
        public List<Chrome> chrome { get; set; }
        public List<ChromeDriver> chromedriver { get; set; }
        /// <summary>
        /// The JSON key contains hyphens, which a C# identifier can't hold, so the attribute maps
        /// it onto this property.
        /// </summary>
        [JsonProperty(PropertyName = "chrome-headless-shell")]
        public List<ChromeHeadlessShell> chromeheadlessshell { get; set; }
    }
}
