/*
 * Converts between UTF-8 text and gzip bytes entirely in memory. Decompress copies the
 * decompressed stream into a buffer in 40960-byte chunks and then decodes it as UTF-8. Compress
 * encodes the string as UTF-8 and writes it through a gzip stream.
 */
using System.Text;
using System.IO;
using System.IO.Compression;
namespace Renrafen.ApiClient
{
    public class GZip
    {
        /// <summary>
        /// 解压缩文件
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string Decompress(byte[] data)
        {

            MemoryStream ms = new MemoryStream();
            GZipStream zip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress);
            byte[] bytes = new byte[40960];
            int n;
            while ((n = zip.Read(bytes, 0, bytes.Length)) != 0)
            {
                ms.Write(bytes, 0, n);
            }
            zip.Close();
            return Encoding.UTF8.GetString(ms.ToArray());
        }

        public byte[] Compress(string source)
        {
            // 原始字节流 
            byte[] sourceBuffer = Encoding.UTF8.GetBytes(source);

            MemoryStream ms = new MemoryStream();
            GZipStream zipStream = new GZipStream(ms, CompressionMode.Compress);
            zipStream.Write(sourceBuffer, 0, sourceBuffer.Length);
            // Close must come before ToArray, because closing writes the remaining compressed data
            // and the gzip trailer into ms. ToArray still works on the closed MemoryStream.
            zipStream.Close();

            // 压缩过的文件流 
            byte[] buffer = ms.ToArray();
            return buffer;
        }
    }
}
