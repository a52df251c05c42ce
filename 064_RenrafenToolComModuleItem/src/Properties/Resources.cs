// The pictures of this part (its .resx art) are missing: each is a blank placeholder of the size
// the picture boxes use.
using System.Drawing;

namespace Renrafen.Tool.ComModule.Item.Properties
{
    /// <summary>
    /// 图片资源
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// 商品图片的默认图片
        /// </summary>
        internal static Bitmap DefaultImage
        {
            get
            {
                return new Bitmap(64, 64);
            }
        }

        /// <summary>
        /// 删除图片按钮
        /// </summary>
        internal static Bitmap deleteImage
        {
            get
            {
                return new Bitmap(16, 16);
            }
        }
    }
}
