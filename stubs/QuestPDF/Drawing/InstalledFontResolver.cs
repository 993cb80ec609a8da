// Stands in for QuestPDF's font lookup: resolves the asked families (Arial, Calibri ...) to installed TrueType fonts for PDFsharp.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using PdfSharp.Fonts;

namespace QuestPDF.Drawing
{
    internal sealed class InstalledFontResolver : IFontResolver
    {
        private static readonly object Gate = new object();
        private static InstalledFontResolver _instance;

        private static readonly string[] SansFamilies = { "Liberation Sans", "Arimo", "DejaVu Sans", "Arial", "Helvetica" };
        private static readonly string[] SerifFamilies = { "Liberation Serif", "Tinos", "DejaVu Serif", "Times New Roman" };
        private static readonly string[] MonoFamilies = { "Liberation Mono", "Cousine", "DejaVu Sans Mono", "Courier New" };

        private sealed class Face
        {
            internal string Path;
            internal string Family;
            internal bool Bold;
            internal bool Italic;
        }

        private readonly Dictionary<string, List<Face>> _families = new Dictionary<string, List<Face>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, byte[]> _data = new Dictionary<string, byte[]>(StringComparer.Ordinal);

        private InstalledFontResolver()
        {
            foreach (var directory in FontDirectories().Where(Directory.Exists).Distinct())
            {
                IEnumerable<string> files;
                try
                {
                    files = Directory.EnumerateFiles(directory, "*.*", SearchOption.AllDirectories)
                        .Where(f => f.EndsWith(".ttf", StringComparison.OrdinalIgnoreCase)).ToList();
                }
                catch (UnauthorizedAccessException)
                {
                    continue;
                }

                foreach (var file in files)
                {
                    var face = ReadFace(file);
                    if (face == null)
                    {
                        continue;
                    }

                    if (!_families.TryGetValue(face.Family, out var faces))
                    {
                        _families[face.Family] = faces = new List<Face>();
                    }

                    faces.Add(face);
                }
            }
        }

        /// <summary>
        /// Makes PDFsharp find fonts through this resolver, unless another part of the program has
        /// already given it one; then this one only stands behind it as the fallback.
        /// </summary>
        internal static void Install()
        {
            lock (Gate)
            {
                if (_instance != null)
                {
                    return;
                }

                _instance = new InstalledFontResolver();
                if (_instance._families.Count == 0)
                {
                    throw new InvalidOperationException("No TrueType font is installed (looked in " + string.Join(", ", FontDirectories()) + ").");
                }

                if (GlobalFontSettings.FontResolver == null)
                {
                    GlobalFontSettings.FontResolver = _instance;
                }
                else if (GlobalFontSettings.FallbackFontResolver == null)
                {
                    GlobalFontSettings.FallbackFontResolver = _instance;
                }
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            var faces = FindFamily(familyName ?? string.Empty);
            var face = faces.FirstOrDefault(f => f.Bold == bold && f.Italic == italic)
                ?? faces.FirstOrDefault(f => f.Bold == bold && !f.Italic)
                ?? faces.FirstOrDefault(f => !f.Bold && f.Italic == italic)
                ?? faces.FirstOrDefault(f => !f.Bold && !f.Italic)
                ?? faces[0];
            return new FontResolverInfo(face.Path, bold && !face.Bold, italic && !face.Italic);
        }

        public byte[] GetFont(string faceName)
        {
            lock (_data)
            {
                if (!_data.TryGetValue(faceName, out var bytes))
                {
                    _data[faceName] = bytes = File.ReadAllBytes(faceName);
                }

                return bytes;
            }
        }

        /// <summary>
        /// The installed family of that name, else a like one (sans, serif or monospaced as the
        /// name suggests), else any.
        /// </summary>
        private List<Face> FindFamily(string familyName)
        {
            if (_families.TryGetValue(familyName, out var faces))
            {
                return faces;
            }

            var name = familyName.ToLowerInvariant();
            var like = name.Contains("mono") || name.Contains("courier") || name.Contains("consolas")
                ? MonoFamilies
                : (name.Contains("serif") && !name.Contains("sans")) || name.Contains("times") || name.Contains("roman")
                    || name.Contains("georgia") || name.Contains("cambria") || name.Contains("garamond")
                    ? SerifFamilies
                    : SansFamilies;
            foreach (var candidate in like.Concat(SansFamilies))
            {
                if (_families.TryGetValue(candidate, out faces))
                {
                    return faces;
                }
            }

            return _families.OrderBy(f => f.Key, StringComparer.OrdinalIgnoreCase).First().Value;
        }

        private static IEnumerable<string> FontDirectories()
        {
            var windowsFonts = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
            if (!string.IsNullOrEmpty(windowsFonts))
            {
                yield return windowsFonts;
            }

            var home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            yield return "/usr/share/fonts";
            yield return "/usr/local/share/fonts";
            if (!string.IsNullOrEmpty(home))
            {
                yield return Path.Combine(home, ".fonts");
                yield return Path.Combine(home, ".local", "share", "fonts");
            }
        }

        /// <summary>
        /// Reads the family name (name table) and the bold/italic flags (head table) of a TrueType
        /// file; null when the file is not one.
        /// </summary>
        private static Face ReadFace(string path)
        {
            try
            {
                using (var stream = File.OpenRead(path))
                {
                    var directory = ReadBytes(stream, 0, 12);
                    int tables = ReadUInt16(directory, 4);
                    var records = ReadBytes(stream, 12, tables * 16);
                    byte[] name = null, head = null;
                    for (var i = 0; i < tables; i++)
                    {
                        var tag = Encoding.ASCII.GetString(records, i * 16, 4);
                        var offset = ReadUInt32(records, i * 16 + 8);
                        var length = ReadUInt32(records, i * 16 + 12);
                        if (tag == "name")
                        {
                            name = ReadBytes(stream, offset, (int)length);
                        }
                        else if (tag == "head")
                        {
                            head = ReadBytes(stream, offset, 54);
                        }
                    }

                    var family = name == null || head == null ? null : ReadName(name, 1);
                    if (string.IsNullOrEmpty(family))
                    {
                        return null;
                    }

                    var macStyle = ReadUInt16(head, 44);
                    return new Face { Path = path, Family = family, Bold = (macStyle & 1) != 0, Italic = (macStyle & 2) != 0 };
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is IndexOutOfRangeException)
            {
                return null;
            }
        }

        private static byte[] ReadBytes(Stream stream, long offset, int count)
        {
            var buffer = new byte[count];
            stream.Position = offset;
            var read = 0;
            while (read < count)
            {
                var n = stream.Read(buffer, read, count - read);
                if (n == 0)
                {
                    throw new IOException("The font file ends early.");
                }

                read += n;
            }

            return buffer;
        }

        private static string ReadName(byte[] data, int nameId)
        {
            int count = ReadUInt16(data, 2);
            int strings = ReadUInt16(data, 4);
            string windows = null, mac = null;
            for (var i = 0; i < count; i++)
            {
                var record = 6 + i * 12;
                int platform = ReadUInt16(data, record);
                int encoding = ReadUInt16(data, record + 2);
                int language = ReadUInt16(data, record + 4);
                int id = ReadUInt16(data, record + 6);
                int length = ReadUInt16(data, record + 8);
                var start = strings + ReadUInt16(data, record + 10);
                if (id != nameId)
                {
                    continue;
                }

                if (platform == 3 && (encoding == 1 || encoding == 0))
                {
                    var text = Encoding.BigEndianUnicode.GetString(data, start, length);
                    if (language == 0x409)
                    {
                        return text;
                    }

                    windows = windows ?? text;
                }

                if (platform == 1 && encoding == 0 && mac == null)
                {
                    mac = Encoding.ASCII.GetString(data, start, length);
                }
            }

            return windows ?? mac;
        }

        private static int ReadUInt16(byte[] data, int offset)
        {
            return (data[offset] << 8) | data[offset + 1];
        }

        private static uint ReadUInt32(byte[] data, int offset)
        {
            return ((uint)data[offset] << 24) | ((uint)data[offset + 1] << 16) | ((uint)data[offset + 2] << 8) | data[offset + 3];
        }
    }
}
