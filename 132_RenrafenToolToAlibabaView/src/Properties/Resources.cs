// The pictures of this part (its .resx art) are missing: each is a blank placeholder of the size
// the control shows it at.
using System.Drawing;

namespace Renrafen.Tool.ToAlibaba.View.Properties
{
    /// <summary>
    /// 图片资源
    /// </summary>
    internal static class Resources
    {
        private static Bitmap _setting;
        private static Bitmap _taobao;
        private static Bitmap _paipai;
        private static Bitmap _alibaba;

        /// <summary>
        /// 设置（工具栏）
        /// </summary>
        internal static Bitmap 主工具栏_常用工具1
        {
            get { return _setting ?? (_setting = new Bitmap(24, 24)); }
        }

        /// <summary>
        /// 淘宝
        /// </summary>
        internal static Bitmap taobao
        {
            get { return _taobao ?? (_taobao = new Bitmap(16, 16)); }
        }

        /// <summary>
        /// 拍拍
        /// </summary>
        internal static Bitmap paipai
        {
            get { return _paipai ?? (_paipai = new Bitmap(16, 16)); }
        }

        /// <summary>
        /// 阿里巴巴
        /// </summary>
        internal static Bitmap alibaba
        {
            get { return _alibaba ?? (_alibaba = new Bitmap(16, 16)); }
        }
    }
}
