// The pictures of this part (its .resx art) are missing: each is a blank 16x16 placeholder.
using System.Drawing;

namespace Renrafen.Tool.ComModule.Upload.Properties
{
    /// <summary>
    /// 上传结果的状态图片
    /// </summary>
    internal static class Resource
    {
        /// <summary>
        /// 等待上传
        /// </summary>
        internal static Bitmap 等待上传
        {
            get { return new Bitmap(16, 16); }
        }

        /// <summary>
        /// 上传完成
        /// </summary>
        internal static Bitmap 完成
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
    }
}
