// The pictures of this part (its .resx art) are missing: each is a blank placeholder of the size
// the control shows it at.
using System.Drawing;

namespace Renrafen.Tool.Weidian.View.Properties
{
    /// <summary>
    /// 图片资源
    /// </summary>
    internal static class Resources
    {
        private static Bitmap _pre2;
        private static Bitmap _pre2Disabled;
        private static Bitmap _next2;
        private static Bitmap _next2Disabled;
        private static Bitmap _shut;
        private static Bitmap _addProValue;

        /// <summary>
        /// 图片左移
        /// </summary>
        internal static Bitmap pre2
        {
            get { return _pre2 ?? (_pre2 = new Bitmap(16, 16)); }
        }

        /// <summary>
        /// 图片左移（不可用）
        /// </summary>
        internal static Bitmap pre2_disabled
        {
            get { return _pre2Disabled ?? (_pre2Disabled = new Bitmap(16, 16)); }
        }

        /// <summary>
        /// 图片右移
        /// </summary>
        internal static Bitmap next2
        {
            get { return _next2 ?? (_next2 = new Bitmap(16, 16)); }
        }

        /// <summary>
        /// 图片右移（不可用）
        /// </summary>
        internal static Bitmap next2_disabled
        {
            get { return _next2Disabled ?? (_next2Disabled = new Bitmap(16, 16)); }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        internal static Bitmap shut
        {
            get { return _shut ?? (_shut = new Bitmap(16, 16)); }
        }

        /// <summary>
        /// 添加属性值
        /// </summary>
        internal static Bitmap AddProValue
        {
            get { return _addProValue ?? (_addProValue = new Bitmap(50, 21)); }
        }
    }
}
