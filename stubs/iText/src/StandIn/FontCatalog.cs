// Stand-in helper for the font handling of iText and QuestPDF: a PDFsharp font resolver over the installed TrueType fonts.
// Both stand-ins build this one file in (QuestPDF.csproj links it).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using PdfSharp.Fonts;

namespace iText.StandIn
{
    /// <summary>
    /// Finds the TrueType fonts in the system font folders, reads their family and style from the
    /// font's name table, and serves them to PDFsharp. Family names it doesn't hold (Arial,
    /// Helvetica, Calibri, Times, Courier ...) go to the nearest installed family: sans, serif,
    /// monospace or narrow sans. The copies in both stand-ins keep one set of tables in the
    /// AppDomain, so the resolver set first also serves the fonts the other copy takes in.
    /// </summary>
    internal sealed class FontCatalog : IFontResolver
    {
        internal static readonly FontCatalog Instance = new FontCatalog();

        private static readonly string[] SansChoices = { "liberation sans", "arial", "dejavu sans", "freesans" };
        private static readonly string[] SerifChoices = { "liberation serif", "times new roman", "dejavu serif", "freeserif" };
        private static readonly string[] MonoChoices = { "liberation mono", "courier new", "dejavu sans mono", "freemono" };
        private static readonly string[] NarrowChoices = { "liberation sans narrow", "arial narrow" };

        private const string SharedTables = "StandIn.FontCatalog";

        private readonly object gate;
        /// <summary>Per family, the face in each slot (bold 1, italic 2): its path and score.</summary>
        private readonly Dictionary<string, Tuple<string, int>[]> families;
        private readonly Dictionary<string, byte[]> bytes;
        private readonly HashSet<string> seenFiles;
        private readonly bool[] scanned;
        private bool installed;

        private FontCatalog()
        {
            lock (typeof(GlobalFontSettings))
            {
                var tables = AppDomain.CurrentDomain.GetData(SharedTables) as object[];
                if (tables == null)
                {
                    tables = new object[]
                    {
                        new Dictionary<string, Tuple<string, int>[]>(StringComparer.OrdinalIgnoreCase),
                        new Dictionary<string, byte[]>(StringComparer.Ordinal), new HashSet<string>(StringComparer.Ordinal), new bool[1],
                    };
                    AppDomain.CurrentDomain.SetData(SharedTables, tables);
                }
                families = (Dictionary<string, Tuple<string, int>[]>)tables[0];
                bytes = (Dictionary<string, byte[]>)tables[1];
                seenFiles = (HashSet<string>)tables[2];
                scanned = (bool[])tables[3];
                gate = families;
            }
        }

        /// <summary>
        /// Makes PDFsharp use this resolver, unless the other stand-in's copy of it is set already; when
        /// another resolver is set, this one only falls back behind it.
        /// </summary>
        internal static void Install()
        {
            var self = Instance;
            lock (self.gate)
            {
                if (self.installed) return;
                self.installed = true;
                self.EnsureScanned();
                var current = GlobalFontSettings.FontResolver;
                if (current == null)
                {
                    GlobalFontSettings.FontResolver = self;
                }
                else if (current.GetType().FullName != typeof(FontCatalog).FullName && GlobalFontSettings.FallbackFontResolver == null)
                {
                    GlobalFontSettings.FallbackFontResolver = self;
                }
            }
        }

        internal int Scan()
        {
            lock (gate)
            {
                foreach (var dir in FontFolders())
                {
                    if (!Directory.Exists(dir)) continue;
                    IEnumerable<string> files;
                    try
                    {
                        files = Directory.EnumerateFiles(dir, "*.*", SearchOption.AllDirectories).ToList();
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    foreach (var file in files)
                    {
                        // Only files ending in .ttf are taken in, so .otf fonts and .ttc
                        // collections in the font folders are never offered, while iText itself
                        // can read OpenType and TrueType collection fonts.
                        if (!file.EndsWith(".ttf", StringComparison.OrdinalIgnoreCase) || seenFiles.Contains(file)) continue;
                        AddFile(file);
                    }
                }
                scanned[0] = true;
                return seenFiles.Count;
            }
        }

        private void EnsureScanned()
        {
            lock (gate)
            {
                if (scanned[0]) return;
            }
            Scan();
        }

        private static IEnumerable<string> FontFolders()
        {
            string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            string windows = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
            if (!string.IsNullOrEmpty(windows)) yield return windows;
            yield return "/usr/share/fonts";
            yield return "/usr/local/share/fonts";
            if (!string.IsNullOrEmpty(home))
            {
                yield return Path.Combine(home, ".fonts");
                yield return Path.Combine(home, ".local", "share", "fonts");
            }
        }

        private void AddFile(string path)
        {
            AddFile(path, out _, out _, out _);
        }

        /// <summary>Takes in one TTF file and tells its family and style; false when it is not a TrueType font.</summary>
        internal bool AddFile(string path, out string family, out bool bold, out bool italic)
        {
            bold = false;
            italic = false;
            lock (gate)
            {
                if (!TryReadNames(path, out family, out string subfamily)) return false;
                seenFiles.Add(path);
                string sub = subfamily.ToLowerInvariant();
                bold = sub.Contains("bold");
                italic = sub.Contains("italic") || sub.Contains("oblique");
                string[] plain = { "regular", "book", "normal", "roman", "bold", "italic", "oblique", "bold italic", "bold oblique", "bolditalic", "boldoblique" };
                int score = plain.Contains(sub.Trim()) ? 2 : 1;
                if (!families.TryGetValue(family, out var faces))
                {
                    faces = new Tuple<string, int>[4];
                    families[family] = faces;
                }
                int slot = (bold ? 1 : 0) + (italic ? 2 : 0);
                if (faces[slot] == null || faces[slot].Item2 < score)
                {
                    faces[slot] = Tuple.Create(path, score);
                    bytes.Remove(path);
                }
                return true;
            }
        }

        /// <summary>Whether the font folders were read and hold a face of the family.</summary>
        internal bool Holds(string family)
        {
            lock (gate)
            {
                return scanned[0] && families.TryGetValue(family, out var faces) && faces.Any(f => f != null);
            }
        }

        /// <summary>The installed family a requested family name is drawn with.</summary>
        internal string Canonical(string requested)
        {
            EnsureScanned();
            string name = (requested ?? string.Empty).Trim();
            lock (gate)
            {
                // A standard name such as Helvetica, Times or Courier goes to an installed
                // TrueType look-alike that PDFsharp is served as a font file, where iText writes
                // those names as built-in standard fonts that need no font file.
                if (name.Length > 0 && families.TryGetValue(name, out var own) && own.Any(f => f != null)) return Key(name);
                string lower = name.ToLowerInvariant();
                string[] choices;
                if (lower.Contains("narrow")) choices = NarrowChoices.Concat(SansChoices).ToArray();
                else if (lower.Contains("courier") || lower.Contains("mono") || lower.Contains("consola")) choices = MonoChoices;
                else if ((lower.Contains("serif") && !lower.Contains("sans")) || lower.Contains("times") || lower.Contains("georgia")
                    || lower.Contains("cambria") || lower.Contains("garamond") || lower.Contains("palatino") || lower.Contains("book antiqua"))
                    choices = SerifChoices.Concat(SansChoices).ToArray();
                else choices = SansChoices;
                foreach (var choice in choices)
                {
                    if (families.TryGetValue(choice, out var faces) && faces.Any(f => f != null)) return Key(choice);
                }
                var any = families.FirstOrDefault(f => f.Value.Any(v => v != null));
                if (any.Key != null) return any.Key;
                // Unlike iText, whose standard fonts work with no fonts installed, every name here
                // throws once the scanned folders hold no readable TrueType face.
                throw new InvalidOperationException("No TrueType font is installed; install fonts-liberation or fonts-dejavu-core.");
            }
        }

        private string Key(string name)
        {
            return families.Keys.First(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase));
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            string family = Canonical(familyName);
            lock (gate)
            {
                var faces = families[family];
                int wanted = (isBold ? 1 : 0) + (isItalic ? 2 : 0);
                // Nearest face first: the exact one, then one that lacks only the slant or only the
                // weight, then the regular face; what the face lacks is simulated.
                int[] order = { wanted, wanted & 1, wanted & 2, 0, 1, 2, 3 };
                foreach (int slot in order)
                {
                    var face = faces[slot];
                    if (face == null) continue;
                    bool simBold = isBold && (slot & 1) == 0;
                    bool simItalic = isItalic && (slot & 2) == 0;
                    return new FontResolverInfo(face.Item1, simBold, simItalic);
                }
            }
            return null;
        }

        public byte[] GetFont(string faceName)
        {
            lock (gate)
            {
                if (!bytes.TryGetValue(faceName, out var data))
                {
                    data = File.ReadAllBytes(faceName);
                    bytes[faceName] = data;
                }
                return data;
            }
        }

        /// <summary>Reads the family (name 1) and subfamily (name 2) from a TrueType file's name table.</summary>
        private static bool TryReadNames(string path, out string family, out string subfamily)
        {
            family = null;
            subfamily = null;
            try
            {
                using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    byte[] head = ReadAt(stream, 0, 12);
                    if (head == null) return false;
                    uint version = U32(head, 0);
                    if (version != 0x00010000 && version != 0x74727565) return false;
                    int tables = U16(head, 4);
                    byte[] directory = ReadAt(stream, 12, tables * 16);
                    if (directory == null) return false;
                    byte[] data = null;
                    for (int i = 0; i < tables; i++)
                    {
                        int rec = i * 16;
                        if (directory[rec] == 'n' && directory[rec + 1] == 'a' && directory[rec + 2] == 'm' && directory[rec + 3] == 'e')
                        {
                            data = ReadAt(stream, U32(directory, rec + 8), (int)U32(directory, rec + 12));
                        }
                    }
                    if (data == null || data.Length < 6) return false;
                    int count = U16(data, 2);
                    int strings = U16(data, 4);
                    string[] win = new string[3];
                    string[] mac = new string[3];
                    for (int i = 0; i < count; i++)
                    {
                        int rec = 6 + i * 12;
                        if (rec + 12 > data.Length) break;
                        int platform = U16(data, rec);
                        int language = U16(data, rec + 4);
                        int nameId = U16(data, rec + 6);
                        int length = U16(data, rec + 8);
                        int offset = strings + U16(data, rec + 10);
                        if (nameId < 1 || nameId > 2 || offset + length > data.Length) continue;
                        if (platform == 3 && (language == 0x409 || win[nameId] == null))
                        {
                            win[nameId] = Encoding.BigEndianUnicode.GetString(data, offset, length);
                        }
                        else if (platform == 1 && mac[nameId] == null)
                        {
                            mac[nameId] = Encoding.ASCII.GetString(data, offset, length);
                        }
                    }
                    family = win[1] ?? mac[1];
                    subfamily = win[2] ?? mac[2] ?? "Regular";
                    return !string.IsNullOrEmpty(family);
                }
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        private static byte[] ReadAt(Stream stream, long position, int length)
        {
            if (length < 0 || position + length > stream.Length) return null;
            stream.Position = position;
            var buffer = new byte[length];
            int read = 0;
            while (read < length)
            {
                int n = stream.Read(buffer, read, length - read);
                if (n <= 0) return null;
                read += n;
            }
            return buffer;
        }

        private static int U16(byte[] d, int o)
        {
            return (d[o] << 8) | d[o + 1];
        }

        private static uint U32(byte[] d, int o)
        {
            return ((uint)d[o] << 24) | ((uint)d[o + 1] << 16) | ((uint)d[o + 2] << 8) | d[o + 3];
        }
    }
}
