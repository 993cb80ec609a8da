/*
 * Keeps settings in an XML profile file with no cache: each get loads the file anew, and each set
 * loads, edits and saves the whole document. Sections and entries are matched by their name
 * attribute, and a missing file reads as an empty profile.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace JALVIVIK.Packages.Configuration
{
    /// <summary>
    /// A profile stored in an XML file:
    /// &lt;profile&gt;&lt;section name="S"&gt;&lt;entry name="E"&gt;value&lt;/entry&gt;&lt;/section&gt;&lt;/profile&gt;.
    /// The file is read on every get and written on every set, and is created by the first set.
    /// </summary>
    public class Xml : IProfile
    {
        private readonly string _fileName;

        public Xml(string fileName)
        {
            _fileName = fileName;
        }

        public string GetValue(string section, string entry, string defaultValue)
        {
            XElement element = Entry(Load(), section, entry);
            // An entry that is present but empty yields an empty string, not the default.
            return element == null ? defaultValue : element.Value;
        }

        public bool GetValue(string section, string entry, bool defaultValue)
        {
            bool value;
            // A null default makes a missing entry fail TryParse, so a missing and an unparsable
            // value both give defaultValue; TryParse ignores case.
            return bool.TryParse(GetValue(section, entry, (string)null), out value) ? value : defaultValue;
        }

        public void SetValue(string section, string entry, object value)
        {
            XDocument document = Load();
            XElement sectionElement = document.Root.Elements("section").FirstOrDefault(e => (string)e.Attribute("name") == section);
            if (sectionElement == null)
            {
                sectionElement = new XElement("section", new XAttribute("name", section));
                document.Root.Add(sectionElement);
            }
            // Entry searches this same document, so an entry it finds is edited in place.
            XElement entryElement = Entry(document, section, entry);
            if (entryElement == null)
            {
                entryElement = new XElement("entry", new XAttribute("name", entry));
                sectionElement.Add(entryElement);
            }
            // The invariant culture saves true as "True", which GetValue parses back; a null value
            // is stored as an empty entry.
            entryElement.Value = Convert.ToString(value, CultureInfo.InvariantCulture);
            document.Save(_fileName);
        }

        private XDocument Load()
        {
            // Nothing is written here; the file appears only when SetValue saves.
            return File.Exists(_fileName) ? XDocument.Load(_fileName) : new XDocument(new XElement("profile"));
        }

        private static XElement Entry(XDocument document, string section, string entry)
        {
            return document.Root.Elements("section")
                .Where(e => (string)e.Attribute("name") == section)
                .Elements("entry")
                .FirstOrDefault(e => (string)e.Attribute("name") == entry);
        }
    }
}
