/*
 * Inflates a whole gzip-compressed byte array in memory and returns the uncompressed bytes as a
 * new array.
 */
using System.IO;
using System.IO.Compression;

internal sealed class GzipDecompressor
{
    public static byte[] Decompress(byte[] data)
    {
        using var input = new MemoryStream(data);
        using var output = new MemoryStream();
        using (var gzipStream = new GZipStream(input, CompressionMode.Decompress))
        {
            gzipStream.CopyTo(output);
        }

        return output.ToArray();
    }
}
