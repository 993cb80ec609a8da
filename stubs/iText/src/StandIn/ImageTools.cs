// Stand-in helper for iText's image opacity: a PNG copy of the image with its alpha scaled.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace iText.StandIn
{
    internal static class ImageTools
    {
        /// <summary>
        /// iText applies opacity at draw time; this instead returns a new PNG with every pixel's
        /// alpha multiplied by the opacity.
        /// </summary>
        internal static byte[] WithOpacity(byte[] bytes, float opacity)
        {
            using (var input = new MemoryStream(bytes))
            using (var source = System.Drawing.Image.FromStream(input))
            using (var bitmap = new Bitmap(source.Width, source.Height, PixelFormat.Format32bppArgb))
            {
                using (var g = Graphics.FromImage(bitmap))
                {
                    g.DrawImage(source, 0, 0, source.Width, source.Height);
                }
                var rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                var data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                try
                {
                    var pixels = new byte[data.Stride * data.Height];
                    Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
                    for (int y = 0; y < data.Height; y++)
                    {
                        for (int x = 0; x < data.Width; x++)
                        {
                            int a = y * data.Stride + x * 4 + 3;
                            pixels[a] = (byte)(pixels[a] * opacity);
                        }
                    }
                    Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
                }
                finally
                {
                    bitmap.UnlockBits(data);
                }
                using (var output = new MemoryStream())
                {
                    bitmap.Save(output, ImageFormat.Png);
                    return output.ToArray();
                }
            }
        }
    }
}
