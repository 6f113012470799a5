/*
 * Inflates a GZip byte array into a buffer that keeps growing until the stream is exhausted.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;
using CompressDataSet;

namespace QuadeZo.Function
{
    public class Compress
    {
        public byte[] DeCompressToBytes(byte[] bytesToDecompress)
        {
            MemoryStream ms = new MemoryStream(bytesToDecompress);
            Stream Decompress = new GZipStream(ms, CompressionMode.Decompress);
            byte[] data = null;

            int size = 0;
            while (true)
            {
                // Each pass adds the input length plus one to the buffer, and a read of 0 bytes
                // ends the loop; the final resize trims the buffer to the total read.
                Array.Resize(ref data, size + bytesToDecompress.Length + 1);
                int ret = Decompress.Read(data, size, bytesToDecompress.Length);
                if (ret == 0)
                    break;
                size += ret;
            }
            Array.Resize(ref data, size);
            return (data);
        }
    }
}
