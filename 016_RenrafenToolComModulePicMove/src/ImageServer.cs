using Renrafen.Tool.ComModule.Commom;

namespace Renrafen.ToolBox.Com
{
    /// <summary>
    /// 图片服务器
    /// </summary>
    internal static class ImageServer
    {
        /// <summary>
        /// 空白图片地址: put in place of a picture that failed to move; RemoveUselessPictures
        /// takes such pictures out of the description.
        /// </summary>
        public static string BlankImgUrl
        {
            get { return StringUtil.GetEmptyPicture(); }
        }
    }
}
