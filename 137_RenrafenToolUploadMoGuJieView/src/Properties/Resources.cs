// The pictures of this part (its .resx art) are missing: each is a blank 16x16 placeholder.
using System.Drawing;

namespace Renrafen.Tool.UploadMoGuJie.View.Properties
{
    /// <summary>
    /// 图片资源
    /// </summary>
    internal static class Resources
    {
        private static Bitmap _addSkuP1;
        private static Bitmap _loading_16;
        private static Bitmap _失败;
        private static Bitmap _成功;
        private static Bitmap _工作区_批量;
        private static Bitmap _树_失败;
        private static Bitmap _树_完成;
        private static Bitmap _起始页_等待;

        /// <summary>
        /// 添加销售属性图片
        /// </summary>
        internal static Bitmap addSkuP1
        {
            get { return _addSkuP1 ?? (_addSkuP1 = new Bitmap(16, 16)); }
        }

        /// <summary>
        /// 正在处理
        /// </summary>
        internal static Bitmap loading_16
        {
            get { return _loading_16 ?? (_loading_16 = new Bitmap(16, 16)); }
        }

        /// <summary>
        /// 失败
        /// </summary>
        internal static Bitmap 失败
        {
            get { return _失败 ?? (_失败 = new Bitmap(16, 16)); }
        }

        /// <summary>
        /// 成功
        /// </summary>
        internal static Bitmap 成功
        {
            get { return _成功 ?? (_成功 = new Bitmap(16, 16)); }
        }

        /// <summary>
        /// 批量操作
        /// </summary>
        internal static Bitmap 工作区_批量
        {
            get { return _工作区_批量 ?? (_工作区_批量 = new Bitmap(16, 16)); }
        }

        /// <summary>
        /// 部分失败
        /// </summary>
        internal static Bitmap 树_失败
        {
            get { return _树_失败 ?? (_树_失败 = new Bitmap(16, 16)); }
        }

        /// <summary>
        /// 全部完成
        /// </summary>
        internal static Bitmap 树_完成
        {
            get { return _树_完成 ?? (_树_完成 = new Bitmap(16, 16)); }
        }

        /// <summary>
        /// 等待
        /// </summary>
        internal static Bitmap 起始页_等待
        {
            get { return _起始页_等待 ?? (_起始页_等待 = new Bitmap(16, 16)); }
        }
    }
}
