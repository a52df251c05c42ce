// The pictures of this part (its .resx art) are missing: each is a blank 16x16 placeholder.
using System.Drawing;

namespace Renrafen.Tool.ComModule.Upload.Properties
{
    /// <summary>
    /// 图片资源
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// 上传成功
        /// </summary>
        internal static Bitmap 成功
        {
            get { return new Bitmap(16, 16); }
        }

        /// <summary>
        /// 上传失败
        /// </summary>
        internal static Bitmap 失败
        {
            get { return new Bitmap(16, 16); }
        }

        /// <summary>
        /// 等待上传
        /// </summary>
        internal static Bitmap 等待上传
        {
            get { return new Bitmap(16, 16); }
        }

        /// <summary>
        /// 工具栏"图片搬家"按钮的图标
        /// </summary>
        internal static Bitmap 图片搬家
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
