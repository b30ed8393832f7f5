/*
 * Compress GZips a byte array into a new array, and Decompress reverses it, so
 * Decompress(Compress(x)) returns x's bytes. Both methods hold the whole result in memory.
 */
using System.IO;
using System.IO.Compression;

/// <summary>
/// GZip compression for data sent over the network.
/// </summary>
public static class CompressionHelper
{
    public static byte[] Compress(byte[] data)
    {
        MemoryStream output = new MemoryStream();
        using (GZipStream gzip = new GZipStream(output, CompressionMode.Compress))
        {
            gzip.Write(data, 0, data.Length);
        }
        // The output is read only after the using block disposes gzip, which is when the GZip
        // footer is written.
        return output.ToArray();
    }

    public static byte[] Decompress(byte[] data)
    {
        MemoryStream output = new MemoryStream();
        using (GZipStream gzip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
        {
            gzip.CopyTo(output);
        }
        return output.ToArray();
    }
}
