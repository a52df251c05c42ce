/*
 * Builds addresses under the image service's configured base URL, including the blank placeholder
 * picture.
 */
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Commom
{
    /// <summary>
    /// 字符串工具
    /// </summary>
    public static class StringUtil
    {
        /// <summary>
        /// 空白图片的地址(图片服务PhotoService下的images/blank.gif)：图片搬家失败时换上，DownloadContentPic.RemoveUselessPictures去除
        /// </summary>
        public static string GetEmptyPicture()
        {
            return GetPhotoServiceUrl("images/blank.gif");
        }

        /// <summary>
        /// 图片服务(设置 AppConfig/Domain/PhotoService)下的地址
        /// </summary>
        internal static string GetPhotoServiceUrl(string path)
        {
            string photoService = AppConfig.GetConfig("AppConfig", "Domain", "PhotoService");
            // Trailing slashes on the setting are removed so that exactly one slash joins it to
            // path; a missing setting is treated as empty.
            return (photoService ?? string.Empty).TrimEnd('/') + "/" + path;
        }
    }
}
