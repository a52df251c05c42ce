/*
 * Copies product pictures into the program's pic folder and downloads web images to disk.
 * TransPicture reads a local file or URL into bytes through DownloadAndChangePic, optionally
 * shrinks them with FitTo, and writes them under a new GUID name. DownLoadPicture buffers a URL's
 * response in memory and then writes one file. Both log failures and return a fallback value
 * instead of throwing.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Commom
{
    /// <summary>
    /// 转存图片的用途
    /// </summary>
    public enum TransPictureType
    {
        /// <summary>
        /// 描述中的图片
        /// </summary>
        ContentPic,
        /// <summary>
        /// 已有的图片，原样转存
        /// </summary>
        JustExistUpload,
        Item,
        Pictures,
        /// <summary>
        /// 缩到500*500以内
        /// </summary>
        _500_500,
        FilePath,
        TRANSWEIDIANIMG
    }

    /// <summary>
    /// 商品图片转存到程序的图片目录
    /// </summary>
    public class ImageOperator
    {
        /// <summary>
        /// 把一张图片(本地路径、file:///地址或http地址)转存到 pic\工具代码\[onlineKey\] 下，
        /// 返回相对程序目录的路径(如 pic\TOOL\123\xxx.jpg)；读不到图片时原样返回
        /// </summary>
        /// <param name="picturePath">图片路径或地址</param>
        /// <param name="toolCode">工具代码</param>
        /// <param name="onlineKey">商品的onlineKey(isOnline时作为子目录)</param>
        /// <param name="transPictureType">图片用途，_500_500时缩到500*500以内</param>
        /// <param name="isOnline">是否放在onlineKey子目录</param>
        public string TransPicture(string picturePath, string toolCode, string onlineKey, TransPictureType transPictureType, bool isOnline = false)
        {
            // Empty input and every failure return picturePath unchanged. A caller can only see
            // that a copy was made by getting back a different, relative path.
            if (string.IsNullOrEmpty(picturePath))
            {
                return picturePath;
            }
            try
            {
                byte[] data = DownloadAndChangePic.DownloadOrLocalPicToBytes(picturePath);
                if (data == null || data.Length == 0)
                {
                    return picturePath;
                }
                // The query string is cut off before the extension is taken, so "a.PNG?w=1" gives
                // ".png". The "a" prefix gives FileUtil.IsImage a file name to check, and an
                // unrecognized or missing extension falls back to ".jpg".
                string extension = Path.GetExtension(picturePath.Split('?')[0]).ToLower();
                if (!FileUtil.IsImage("a" + extension))
                {
                    extension = ".jpg";
                }
                // FitTo always re-encodes as JPEG, so the extension is forced to match.
                if (transPictureType == TransPictureType._500_500)
                {
                    data = FitTo(data, 500, 500);
                    extension = ".jpg";
                }
                string relativeFolder = Path.Combine("pic", toolCode);
                // onlineKey is used only when isOnline is true and the key is non-empty. Otherwise
                // files go straight into pic\toolCode.
                if (isOnline && !string.IsNullOrEmpty(onlineKey))
                {
                    relativeFolder = Path.Combine(relativeFolder, onlineKey);
                }
                // The "N" format gives 32 hex digits without hyphens, so each call writes a new
                // file and never overwrites an earlier one.
                string relativePath = Path.Combine(relativeFolder, Guid.NewGuid().ToString("N") + extension);
                string fullPath = Path.Combine(AppConfig.CurrentDomainDirectory, relativePath);
                Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
                File.WriteAllBytes(fullPath, data);
                // The returned path is relative, so readers must combine it with
                // AppConfig.CurrentDomainDirectory again.
                return relativePath;
            }
            catch (Exception ex)
            {
                Log.WriteLog("转存图片" + picturePath + "出错", ex);
                return picturePath;
            }
        }

        /// <summary>
        /// 下载一张网络图片保存到localPath(为空时存到程序目录 pic\Temp 下的新文件)，返回保存的文件路径；下载失败返回空字符串
        /// </summary>
        /// <param name="url">图片地址</param>
        /// <param name="localPath">保存路径，可为null</param>
        /// <param name="timeout">连接超时(毫秒)</param>
        /// <param name="readWriteTimeout">读取超时(毫秒)</param>
        public string DownLoadPicture(string url, string localPath, int timeout, int readWriteTimeout)
        {
            try
            {
                // Protocol-relative addresses get an http scheme. A null url throws here, ends in
                // the catch, and returns an empty string.
                if (url.StartsWith("//"))
                {
                    url = "http:" + url;
                }
                if (string.IsNullOrEmpty(localPath))
                {
                    string extension = Path.GetExtension(url.Split('?')[0]).ToLower();
                    if (!FileUtil.IsImage("a" + extension))
                    {
                        extension = ".jpg";
                    }
                    // The extension follows the same rule as in TransPicture, but the result is a
                    // full path under pic\Temp.
                    localPath = Path.Combine(AppConfig.CurrentDomainDirectory, "pic", "Temp", Guid.NewGuid().ToString("N") + extension);
                }
                HttpWebRequest request = UrlUtil.GetHttpWebRequest(url);
                request.Timeout = timeout;
                request.ReadWriteTimeout = readWriteTimeout;
                request.UserAgent = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1)";
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream stream = response.GetResponseStream())
                using (MemoryStream data = new MemoryStream())
                {
                    // The whole body is buffered in memory before the file is written, so a read
                    // timeout or broken connection leaves no partial file.
                    stream.CopyTo(data);
                    string folder = Path.GetDirectoryName(localPath);
                    if (!string.IsNullOrEmpty(folder))
                    {
                        Directory.CreateDirectory(folder);
                    }
                    File.WriteAllBytes(localPath, data.ToArray());
                }
                return localPath;
            }
            catch (Exception ex)
            {
                Log.WriteLog("下载图片" + url + "失败", ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// 按比例缩到maxWidth*maxHeight以内的JPEG(不放大)
        /// </summary>
        private static byte[] FitTo(byte[] data, int maxWidth, int maxHeight)
        {
            using (MemoryStream source = new MemoryStream(data))
            using (Image image = Image.FromStream(source))
            {
                // The scale is the smaller ratio of the two limits, capped at 1 so small images
                // are never enlarged. For example, 1000x600 gives 0.5 and 500x300, while 400x300
                // keeps its size but is still re-encoded.
                double scale = Math.Min(1.0, Math.Min((double)maxWidth / image.Width, (double)maxHeight / image.Height));
                int width = Math.Max(1, (int)(image.Width * scale));
                int height = Math.Max(1, (int)(image.Height * scale));
                using (Bitmap bitmap = new Bitmap(width, height))
                {
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        // The background is cleared to white for transparent pixels, because JPEG
                        // has no alpha channel.
                        g.Clear(Color.White);
                        g.DrawImage(image, 0, 0, width, height);
                    }
                    using (MemoryStream result = new MemoryStream())
                    {
                        // The image is saved with the default JPEG encoder settings, with no
                        // explicit quality.
                        bitmap.Save(result, ImageFormat.Jpeg);
                        return result.ToArray();
                    }
                }
            }
        }
    }
}
