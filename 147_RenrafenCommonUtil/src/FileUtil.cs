/*
 * File helpers: an extension test for common image types, and a whole-file read that returns null
 * for a missing path.
 */
using System;
using System.IO;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 文件工具
    /// </summary>
    public static class FileUtil
    {
        private static readonly string[] ImageExtensions = { ".jpg", ".jpeg", ".gif", ".png", ".bmp" };

        /// <summary>
        /// 按扩展名判断文件是否是图片（jpg、jpeg、gif、png、bmp）
        /// </summary>
        public static bool IsImage(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }
            string ext = Path.GetExtension(fileName.Trim());
            // Lowercasing makes the test case-insensitive: "photo.JPG" counts as an image. "photo"
            // has an empty extension and gives false.
            return Array.IndexOf(ImageExtensions, ext.ToLowerInvariant()) >= 0;
        }

        /// <summary>
        /// 读取文件的全部字节；文件不存在时得到null
        /// </summary>
        public static byte[] GetFileToByteArray(string fileName)
        {
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                return null;
            }
            // Read errors other than a missing file, such as a locked file, are thrown to the
            // caller.
            return File.ReadAllBytes(fileName);
        }
    }
}
