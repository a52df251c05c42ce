using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Commom
{
    /// <summary>
    /// 商品描述中的图片：下载与本地图片路径处理
    /// </summary>
    public static class DownloadContentPic
    {
        /// <summary>
        /// 把描述里本地图片(file:///)地址中URL编码的字符还原，如 %20 还原为空格
        /// </summary>
        /// <param name="desc">商品描述</param>
        public static void DecodeLocalImgPath(ref string desc)
        {
            if (string.IsNullOrEmpty(desc))
            {
                return;
            }
            desc = Regex.Replace(desc, @"file:///[^""'<>]+", delegate(Match m)
            {
                return HttpUtility.UrlDecode(m.Value);
            }, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 下载一张图片保存到指定目录
        /// </summary>
        /// <param name="url">图片地址</param>
        /// <param name="folder">保存目录(不存在则创建)</param>
        /// <param name="fileName">文件名(只取最后一段)</param>
        /// <param name="tempFilePath">保存后的文件路径</param>
        /// <param name="hadFullForOtherUser">本方法不改动</param>
        /// <param name="oldPath">原图片地址</param>
        /// <returns>下载并保存成功为true</returns>
        public static bool DownLoadPicture(string url, string folder, string fileName, out string tempFilePath, ref bool hadFullForOtherUser, out string oldPath)
        {
            oldPath = url;
            tempFilePath = string.Empty;
            try
            {
                byte[] data = DownloadAndChangePic.DownloadPicToBytes(url);
                if (data == null || data.Length == 0)
                {
                    return false;
                }
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                string name = Path.GetFileName(fileName.Replace('\\', '/').TrimEnd('/').Replace('/', Path.DirectorySeparatorChar));
                if (string.IsNullOrEmpty(name))
                {
                    name = Guid.NewGuid().ToString() + ".jpg";
                }
                tempFilePath = Path.Combine(folder, name);
                File.WriteAllBytes(tempFilePath, data);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog("下载图片" + url + "失败", ex);
                return false;
            }
        }
    }
}
