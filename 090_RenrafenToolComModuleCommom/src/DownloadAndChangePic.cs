/*
 * Returns image bytes from either a web address or a local path. DownloadOrLocalPicToBytes sends
 * http/https addresses to DownloadPicToBytes and turns anything else into a file path through
 * GetLocalPath before reading the file. Neither method catches errors, so network and file
 * failures reach the caller.
 */
using System;
using System.IO;
using System.Net;
using System.Web;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Commom
{
    /// <summary>
    /// 读取网络图片或本地图片的数据
    /// </summary>
    public static class DownloadAndChangePic
    {
        /// <summary>
        /// 下载指定URL的图片,返回一个Byte数组(下载出错时抛出异常)
        /// </summary>
        /// <param name="url">图片url</param>
        public static byte[] DownloadPicToBytes(string url)
        {
            using (WebClient client = new WebClient())
            {
                // Each call creates its own WebClient, so the header applies only to this request.
                client.Headers.Add(HttpRequestHeader.UserAgent, "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1)");
                return client.DownloadData(url);
            }
        }

        /// <summary>
        /// http/https地址下载；其它当作本地文件读取：file:///路径，绝对路径，
        /// 或相对程序目录的路径(如 pic\xxx.jpg)
        /// </summary>
        /// <param name="url">图片地址或本地路径</param>
        public static byte[] DownloadOrLocalPicToBytes(string url)
        {
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase)
                || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                return DownloadPicToBytes(url);
            }
            return File.ReadAllBytes(GetLocalPath(url));
        }

        /// <summary>
        /// 本地图片地址转成文件路径
        /// </summary>
        private static string GetLocalPath(string url)
        {
            string path = url;
            if (path.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
            {
                path = HttpUtility.UrlDecode(path.Substring("file:".Length)).TrimStart('/', '\\');
                if (Path.DirectorySeparatorChar == '/' && !path.Contains(":"))
                {
                    path = "/" + path;
                }
            }
            path = path.Replace('\\', Path.DirectorySeparatorChar);
            if (!Path.IsPathRooted(path))
            {
                // Relative paths resolve against AppConfig.CurrentDomainDirectory, not the
                // process's working directory.
                path = Path.Combine(AppConfig.CurrentDomainDirectory, path);
            }
            return path;
        }
    }
}
