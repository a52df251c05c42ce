/*
 * Loads images from the web or from disk and returns a new Bitmap copy, resized only when both
 * target sizes are positive. Both loaders report failure through the error out-parameter and a
 * null result instead of throwing. Both pass the raw bytes through ToImage, which decodes from
 * memory, so no file or network stream stays open once a method returns.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;

namespace Renrafen.Tool.ItemQuery.Common
{
    /// <summary>
    /// 图片读取：网络图片与本地图标，按需缩放到指定大小
    /// </summary>
    public static class CommonUtils
    {
        /// <summary>
        /// 读取网络图片
        /// </summary>
        /// <param name="url">图片地址，"//"开头的地址按http读取</param>
        /// <param name="width">宽</param>
        /// <param name="height">高</param>
        /// <param name="error">错误消息，成功时为空</param>
        /// <returns>缩放后的图片，出错时返回null</returns>
        public static Image GetWebImage(string url, int width, int height, out string error)
        {
            error = string.Empty;
            // A single "-" counts the same as no address and gives the "no address" error.
            if (string.IsNullOrEmpty(url) || url == "-")
            {
                error = "没有图片地址";
                return null;
            }
            if (url.StartsWith("//"))
            {
                // A protocol-relative address gets the http scheme prefixed before download.
                url = "http:" + url;
            }
            try
            {
                byte[] data;
                using (WebClient client = new WebClient())
                {
                    // The whole image is downloaded into memory first; any network or decode
                    // failure is caught below and returned as the error text.
                    data = client.DownloadData(url);
                }
                return ToImage(data, width, height);
            }
            catch (Exception ex)
            {
                error = "读取图片出错：" + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// 读取本地图片
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="error">错误消息，成功时为空</param>
        /// <returns>图片，出错时返回null</returns>
        public static Image GetLocalImage(string path, out string error)
        {
            // Passing 0 for both sizes makes ToImage keep the original size.
            return GetLocalImage(path, 0, 0, out error);
        }

        /// <summary>
        /// 读取本地图片并缩放
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="width">宽，0为原大小</param>
        /// <param name="height">高，0为原大小</param>
        /// <param name="error">错误消息，成功时为空</param>
        /// <returns>图片，出错时返回null</returns>
        public static Image GetLocalImage(string path, int width, int height, out string error)
        {
            error = string.Empty;
            if (string.IsNullOrEmpty(path))
            {
                error = "没有图片路径";
                return null;
            }
            // The callers build the path with '\', which a Linux file system does not take.
            path = path.Replace('\\', Path.DirectorySeparatorChar);
            // The existence check runs on the rewritten path, so the error message shows the path
            // with the platform separator.
            if (!File.Exists(path))
            {
                error = "图片不存在：" + path;
                return null;
            }
            try
            {
                return ToImage(File.ReadAllBytes(path), width, height);
            }
            catch (Exception ex)
            {
                error = "读取图片出错：" + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// 字节转图片，宽高都大于0时缩放；不占用源文件
        /// </summary>
        private static Image ToImage(byte[] data, int width, int height)
        {
            // The Bitmap copy is made while the stream and source image are still open; both are
            // disposed on exit, and the returned copy no longer needs them.
            using (MemoryStream stream = new MemoryStream(data))
            using (Image source = Image.FromStream(stream))
            {
                // Both sizes must be positive to resize, and the image is stretched to exactly
                // width × height with no aspect ratio kept; for example, width 100 with height 0
                // returns an original-size copy.
                if (width > 0 && height > 0)
                {
                    return new Bitmap(source, width, height);
                }
                return new Bitmap(source);
            }
        }
    }
}
