// Stand-in for the shell helpers that come with the ExplorerTree (ShellServices: a file's type name and icon).
using System;
using System.Drawing;
using System.IO;

namespace JALVIVIK.Controls
{
    /// <summary>A file's type name and icon, made from its extension.</summary>
    public static class ShellServices
    {
        /// <summary>The type name shown for a file, e.g. "Archivo XLSX".</summary>
        public static string GetFileType(string path)
        {
            string extension = Path.GetExtension(path ?? string.Empty).TrimStart('.').ToUpperInvariant();
            return extension.Length == 0 ? "Archivo" : "Archivo " + extension;
        }

        /// <summary>A page icon (16 or 32 pixels) with a band coloured by the file's extension.</summary>
        public static Image GetFileImage(string path, bool largeIcon, bool linkOverlay)
        {
            int size = largeIcon ? 32 : 16;
            string extension = Path.GetExtension(path ?? string.Empty).ToLowerInvariant();
            Color band = extension.StartsWith(".xls") ? Color.SeaGreen
                : extension == ".pdf" ? Color.Firebrick
                : extension.StartsWith(".doc") ? Color.RoyalBlue
                : Color.SlateGray;
            var image = new Bitmap(size, size);
            using (Graphics graphics = Graphics.FromImage(image))
            {
                int fold = size / 4;
                int left = size / 8;
                int right = size - size / 8 - 1;
                Point[] page =
                {
                    new Point(left, 0), new Point(right - fold, 0), new Point(right, fold),
                    new Point(right, size - 1), new Point(left, size - 1)
                };
                graphics.FillPolygon(Brushes.White, page);
                graphics.DrawPolygon(Pens.Gray, page);
                graphics.DrawLine(Pens.Gray, right - fold, 0, right - fold, fold);
                graphics.DrawLine(Pens.Gray, right - fold, fold, right, fold);
                using (var brush = new SolidBrush(band))
                    graphics.FillRectangle(brush, left + 1, size / 2, right - left - 1, size / 4);
                if (linkOverlay)
                    graphics.DrawLine(Pens.Black, left, size - 2, left + size / 3, size - 2 - size / 3);
            }
            return image;
        }
    }
}
