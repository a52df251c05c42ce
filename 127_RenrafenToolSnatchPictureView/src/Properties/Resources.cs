// The pictures of this part (its .resx art) are missing: each is a blank placeholder of the size
// the control shows it at.
using System.Drawing;

namespace Renrafen.Tool.SnatchPicture.View.Properties
{
    /// <summary>
    /// 图片资源
    /// </summary>
    internal static class Resources
    {
        private static Bitmap _newLoading;
        private static Bitmap _error;
        private static Bitmap _nameFilter1;
        private static Bitmap _sizeFilter1;
        private static Bitmap _insertW1;

        /// <summary>
        /// 加载中（修改图片界面加载图片时显示）
        /// </summary>
        internal static Bitmap NewLoading
        {
            get { return _newLoading ?? (_newLoading = new Bitmap(71, 71)); }
        }

        /// <summary>
        /// 图片不合要求（尺寸过滤）
        /// </summary>
        internal static Bitmap Error
        {
            get { return _error ?? (_error = new Bitmap(16, 16)); }
        }

        /// <summary>
        /// 智能过滤
        /// </summary>
        internal static Bitmap NameFilter1
        {
            get { return _nameFilter1 ?? (_nameFilter1 = new Bitmap(16, 16)); }
        }

        /// <summary>
        /// 尺寸过滤
        /// </summary>
        internal static Bitmap SizeFilter1
        {
            get { return _sizeFilter1 ?? (_sizeFilter1 = new Bitmap(16, 16)); }
        }

        /// <summary>
        /// 水印
        /// </summary>
        internal static Bitmap InsertW1
        {
            get { return _insertW1 ?? (_insertW1 = new Bitmap(16, 16)); }
        }
    }
}
