// The pictures of this part (its .resx art) are missing: each is a blank placeholder of the size
// the control shows it at.
using System.Collections.Generic;
using System.Drawing;

namespace Renrafen.Tool.ComModule.CommOperate.Properties
{
    /// <summary>
    /// 图片资源（空白占位图）
    /// </summary>
    internal static class Resources
    {
        private static readonly Dictionary<string, Bitmap> _images = new Dictionary<string, Bitmap>();

        /// <summary>
        /// 取得（第一次时生成）指定名称和大小的空白图片
        /// </summary>
        private static Bitmap GetBlank(string name, int width, int height)
        {
            lock (_images)
            {
                Bitmap image;
                if (!_images.TryGetValue(name, out image))
                {
                    image = new Bitmap(width, height);
                    _images[name] = image;
                }
                return image;
            }
        }

        /// <summary>
        /// 水印示例图片
        /// </summary>
        internal static Bitmap examplePic { get { return GetBlank("examplePic", 310, 310); } }

        /// <summary>
        /// 水印示例图片（代理）
        /// </summary>
        internal static Bitmap agentExamplePic { get { return GetBlank("agentExamplePic", 310, 310); } }

        /// <summary>
        /// 无图片
        /// </summary>
        internal static Bitmap NoPicture { get { return GetBlank("NoPicture", 100, 100); } }

        /// <summary>
        /// "新"标记
        /// </summary>
        internal static Bitmap _new { get { return GetBlank("_new", 24, 12); } }

        /// <summary>
        /// 工具速度设置图标
        /// </summary>
        internal static Bitmap toolSpeedSetICO { get { return GetBlank("toolSpeedSetICO", 48, 48); } }

        /// <summary>
        /// 指示箭头
        /// </summary>
        internal static Bitmap 指示箭头 { get { return GetBlank("指示箭头", 32, 32); } }

        /// <summary>
        /// 已安装
        /// </summary>
        internal static Bitmap 已安装 { get { return GetBlank("已安装", 32, 32); } }

        /// <summary>
        /// 未安装
        /// </summary>
        internal static Bitmap unistall { get { return GetBlank("unistall", 32, 32); } }

        /// <summary>
        /// 树节点：收起
        /// </summary>
        internal static Bitmap closed { get { return GetBlank("closed", 16, 16); } }

        /// <summary>
        /// 树节点：展开
        /// </summary>
        internal static Bitmap opened { get { return GetBlank("opened", 16, 16); } }

        /// <summary>
        /// 空白
        /// </summary>
        internal static Bitmap blank { get { return GetBlank("blank", 16, 16); } }
    }
}
