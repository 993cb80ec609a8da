// Stand-in for iText's iText.IO.Image: image bytes read from a file, an array or a System.Drawing image.
using System;
using System.IO;
using iText.Kernel;

namespace iText.IO.Image
{
    /// <summary>
    /// The decoded size of an image and its bytes in a form PDFsharp embeds (PNG or JPEG; other
    /// formats are turned into PNG on load).
    /// </summary>
    public class ImageData
    {
        internal byte[] Bytes { get; }
        internal int PixelWidth { get; }
        internal int PixelHeight { get; }

        internal ImageData(byte[] bytes, int pixelWidth, int pixelHeight)
        {
            Bytes = bytes;
            PixelWidth = pixelWidth;
            PixelHeight = pixelHeight;
        }
    }

    public sealed class ImageDataFactory
    {
        private ImageDataFactory()
        {
        }

        public static ImageData Create(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0) throw new PdfException("The image holds no bytes.");
            try
            {
                using (var ms = new MemoryStream(bytes))
                using (var image = System.Drawing.Image.FromStream(ms))
                {
                    return FromDrawing(image, bytes);
                }
            }
            catch (ArgumentException ex)
            {
                throw new PdfException("The image type is not recognized.", ex);
            }
        }

        public static ImageData Create(string filename)
        {
            return Create(File.ReadAllBytes(filename));
        }

        /// <summary>The callers pass no colour and no black-and-white conversion; other values are not supported here.</summary>
        public static ImageData Create(System.Drawing.Image image, System.Drawing.Color? color, bool forceBW)
        {
            if (image == null) throw new ArgumentNullException(nameof(image));
            if (color.HasValue || forceBW) throw new NotSupportedException("Only the image itself can be taken over.");
            return FromDrawing(image, null);
        }

        private static ImageData FromDrawing(System.Drawing.Image image, byte[] original)
        {
            var raw = image.RawFormat.Guid;
            bool embeddable = original != null
                && (raw == System.Drawing.Imaging.ImageFormat.Png.Guid || raw == System.Drawing.Imaging.ImageFormat.Jpeg.Guid);
            byte[] bytes = embeddable ? original : ToPng(image);
            return new ImageData(bytes, image.Width, image.Height);
        }

        internal static byte[] ToPng(System.Drawing.Image image)
        {
            using (var ms = new MemoryStream())
            {
                using (var copy = new System.Drawing.Bitmap(image))
                {
                    copy.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                }
                return ms.ToArray();
            }
        }
    }
}
