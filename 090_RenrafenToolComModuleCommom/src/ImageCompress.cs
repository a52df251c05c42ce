/*
 * Shrinks image bytes to a byte limit by re-encoding them as JPEG, first lowering quality and then
 * scaling down, with file and in-memory entry points built on that search. ChangeImage always
 * writes the JPEG result. ChangeImageNotChange copies small files untouched. CompressImageByData
 * catches errors and falls back to its input. File writes create missing folders first.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Commom
{
    /// <summary>
    /// 图片压缩：把图片压成不超过指定字节数的JPEG
    /// </summary>
    public static class ImageCompress
    {
        /// <summary>
        /// 把图片文件压缩到maxSize字节以内并存为JPEG文件(目标可与源相同)
        /// </summary>
        /// <param name="sourcePath">源图片文件</param>
        /// <param name="maxSize">最大字节数</param>
        /// <param name="targetPath">压缩后的文件</param>
        /// <returns>目标文件不超过maxSize时为true</returns>
        public static bool ChangeImage(string sourcePath, long maxSize, string targetPath)
        {
            // The whole file is read before anything is written, so targetPath may equal
            // sourcePath. Non-image data makes Image.FromStream throw, and that exception reaches
            // the caller here.
            byte[] data = File.ReadAllBytes(sourcePath);
            byte[] result = CompressToJpeg(data, maxSize);
            if (result == null)
            {
                return false;
            }
            WriteFile(targetPath, result);
            // The file is written even when the search could not reach maxSize, so a false result
            // still leaves the last attempt on disk.
            return result.LongLength <= maxSize;
        }

        /// <summary>
        /// 不超过maxSize的图片原样复制(不改格式)，超过的才压缩成JPEG
        /// </summary>
        /// <param name="sourcePath">源图片文件</param>
        /// <param name="maxSize">最大字节数</param>
        /// <param name="targetPath">目标文件</param>
        /// <returns>目标文件不超过maxSize时为true</returns>
        public static bool ChangeImageNotChange(string sourcePath, long maxSize, string targetPath)
        {
            byte[] data = File.ReadAllBytes(sourcePath);
            // The format is not checked here, so a small PNG is copied as a PNG.
            if (data.LongLength <= maxSize)
            {
                WriteFile(targetPath, data);
                return true;
            }
            return ChangeImage(sourcePath, maxSize, targetPath);
        }

        /// <summary>
        /// 把图片数据压缩到maxSize字节以内；压不下来或不是图片时返回原数据
        /// </summary>
        /// <param name="data">图片数据</param>
        /// <param name="maxSize">最大字节数</param>
        /// <param name="localUrl">图片地址(只用于日志)</param>
        public static byte[] CompressImageByData(byte[] data, long maxSize, string localUrl)
        {
            try
            {
                byte[] result = CompressToJpeg(data, maxSize);
                if (result != null && result.LongLength <= maxSize)
                {
                    return result;
                }
                Log.WriteLog("图片" + localUrl + "无法压缩到" + maxSize + "字节以内");
            }
            catch (Exception ex)
            {
                Log.WriteLog("压缩图片" + localUrl + "出错", ex);
            }
            // Both the over-limit case and any exception return the untouched input.
            return data;
        }

        /// <summary>
        /// 已是JPEG且不超限的数据原样返回；否则逐步降低质量、再逐步缩小尺寸，直到不超过maxSize。
        /// 不是图片时返回null。
        /// </summary>
        private static byte[] CompressToJpeg(byte[] data, long maxSize)
        {
            using (MemoryStream source = new MemoryStream(data))
            using (Image image = Image.FromStream(source))
            {
                // Only an in-limit JPEG is returned as is. An in-limit PNG or GIF is still
                // re-encoded.
                if (data.LongLength <= maxSize && image.RawFormat.Equals(ImageFormat.Jpeg))
                {
                    return data;
                }
                byte[] best = null;
                double scale = 1.0;
                // Each round tries quality 90, 70, 50, 30 and 10 at one size, then shrinks both
                // sides to 70%. For example, 1000x800 goes to 700x560 and then 490x392. The loop
                // ends at a 1x1 image and returns that last quality-10 encoding even if it is
                // still over maxSize.
                while (true)
                {
                    int width = Math.Max(1, (int)(image.Width * scale));
                    int height = Math.Max(1, (int)(image.Height * scale));
                    using (Bitmap bitmap = new Bitmap(width, height))
                    {
                        using (Graphics g = Graphics.FromImage(bitmap))
                        {
                            // JPEG has no alpha channel, so transparent areas are painted white
                            // here.
                            g.Clear(Color.White);
                            g.DrawImage(image, 0, 0, width, height);
                        }
                        for (long quality = 90; quality >= 10; quality -= 20)
                        {
                            best = SaveJpeg(bitmap, quality);
                            if (best.LongLength <= maxSize)
                            {
                                return best;
                            }
                        }
                    }
                    if (width == 1 && height == 1)
                    {
                        return best;
                    }
                    scale = scale * 0.7;
                }
            }
        }

        private static byte[] SaveJpeg(Bitmap bitmap, long quality)
        {
            ImageCodecInfo jpegCodec = null;
            // All installed encoders are scanned for the JPEG MIME type, and the last match is
            // kept.
            foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
            {
                if (codec.MimeType == "image/jpeg")
                {
                    jpegCodec = codec;
                }
            }
            using (MemoryStream stream = new MemoryStream())
            {
                EncoderParameters parameters = new EncoderParameters(1);
                // Encoder.Quality is passed as a long value, which is why quality is declared as
                // long.
                parameters.Param[0] = new EncoderParameter(Encoder.Quality, quality);
                bitmap.Save(stream, jpegCodec, parameters);
                return stream.ToArray();
            }
        }

        private static void WriteFile(string targetPath, byte[] data)
        {
            string folder = Path.GetDirectoryName(targetPath);
            // An empty folder means a bare file name, which is written relative to the current
            // directory.
            if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            File.WriteAllBytes(targetPath, data);
        }
    }
}
