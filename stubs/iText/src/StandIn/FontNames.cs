// Stand-in helper for iText's PdfFontFactory: turns the font names and TTF paths the callers pass into an installed family, weight and slant.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using iText.Kernel.Font;

namespace iText.StandIn
{
    internal static class FontNames
    {
        private static readonly string[] BoldWords = { "bold", "bd", "black", "heavy", "semibold", "demibold", "extrabold" };
        private static readonly string[] ItalicWords = { "italic", "oblique", "it" };
        private static readonly string[] PlainWords = { "regular", "roman", "normal", "book", "medium", "light", "thin" };

        /// <summary>Windows font file names: family root and the suffixes that name the style.</summary>
        private static readonly Dictionary<string, string> FileRoots = new Dictionary<string, string>
        {
            { "arial", "Arial" }, { "calibri", "Calibri" }, { "times", "Times New Roman" }, { "cour", "Courier New" },
            { "verdana", "Verdana" }, { "tahoma", "Tahoma" }, { "georgia", "Georgia" }, { "segoeui", "Segoe UI" },
            { "cambria", "Cambria" }, { "consola", "Consolas" }, { "trebuc", "Trebuchet MS" }, { "comic", "Comic Sans MS" },
        };

        internal static PdfFont Parse(string name, bool bold)
        {
            FontCatalog.Install();
            string text = (name ?? string.Empty).Trim();
            if (text.Length == 0) text = "Helvetica";

            bool isPath = text.EndsWith(".ttf", StringComparison.OrdinalIgnoreCase) || text.EndsWith(".otf", StringComparison.OrdinalIgnoreCase)
                || text.IndexOf('/') >= 0 || text.IndexOf('\\') >= 0;
            if (isPath)
            {
                string file = FindFile(text);
                // A path that does not lead to a readable .ttf file does not throw as iText's font
                // factory does for a font file it cannot load; the file name's stem is used as a
                // family name instead.
                if (file != null && FontCatalog.Instance.AddFile(file, out string family, out bool fileBold, out bool fileItalic))
                {
                    return new PdfFont(family, fileBold || bold, fileItalic);
                }
                text = FileStem(text);
            }
            return FromName(text, bold);
        }

        private static PdfFont FromName(string text, bool bold)
        {
            bool italic = false;
            string lower = text.ToLowerInvariant();
            string family = null;

            // A single-word Windows file name such as "arialbd" or "calibrib".
            if (lower.IndexOfAny(new[] { ' ', '-', '_', ',' }) < 0)
            {
                foreach (var root in FileRoots)
                {
                    if (!lower.StartsWith(root.Key, StringComparison.Ordinal)) continue;
                    string rest = lower.Substring(root.Key.Length);
                    if (root.Key == "times" && rest.StartsWith("new")) rest = rest.Substring(3);
                    if (root.Key == "cour" && rest.StartsWith("ier")) rest = rest.Substring(3);
                    switch (rest)
                    {
                        case "": family = root.Value; break;
                        case "bd": case "b": family = root.Value; bold = true; break;
                        case "i": family = root.Value; italic = true; break;
                        case "bi": case "z": family = root.Value; bold = true; italic = true; break;
                    }
                    if (family != null) break;
                }
            }

            if (family == null)
            {
                var words = new List<string>();
                foreach (var token in text.Split(new[] { ' ', '-', '_', ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string t = token.ToLowerInvariant();
                    if (t == "bolditalic" || t == "boldoblique") { bold = true; italic = true; }
                    else if (words.Count > 0 && BoldWords.Contains(t)) bold = true;
                    else if (words.Count > 0 && ItalicWords.Contains(t)) italic = true;
                    else if (words.Count > 0 && PlainWords.Contains(t)) { }
                    else words.Add(token);
                }
                family = words.Count > 0 ? string.Join(" ", words) : text;
            }
            return new PdfFont(FontCatalog.Instance.Canonical(family), bold, italic);
        }

        private static string FileStem(string path)
        {
            string normalized = path.Replace('\\', '/');
            int slash = normalized.LastIndexOf('/');
            string file = slash >= 0 ? normalized.Substring(slash + 1) : normalized;
            int dot = file.LastIndexOf('.');
            return dot > 0 ? file.Substring(0, dot) : file;
        }

        private static string FindFile(string path)
        {
            // Only .ttf paths are opened, so a .otf path always falls back to its stem name and
            // then to an installed family.
            if (!path.EndsWith(".ttf", StringComparison.OrdinalIgnoreCase)) return null;
            var candidates = new List<string> { path };
            if (!Path.IsPathRooted(path))
            {
                candidates.Add(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path));
            }
            foreach (var candidate in candidates)
            {
                try
                {
                    if (File.Exists(candidate)) return Path.GetFullPath(candidate);
                }
                catch (ArgumentException)
                {
                }
            }
            return null;
        }
    }
}
