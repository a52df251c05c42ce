// Missing art: the state pictures of the move list are blank 16x16 placeholders.
using System.Drawing;

namespace Renrafen.Tool.ComModule.PicMove.ViewEntity
{
    /// <summary>
    /// 图片搬家状态图片
    /// </summary>
    internal static class PicMoveResource
    {
        /// <summary>
        /// 绿色对号
        /// </summary>
        internal static Bitmap 树_完成
        {
            get { return new Bitmap(16, 16); }
        }

        /// <summary>
        /// 旋转进度条
        /// </summary>
        internal static Bitmap loading_16
        {
            get { return new Bitmap(16, 16); }
        }

        /// <summary>
        /// 黄色感叹号
        /// </summary>
        internal static Bitmap 树_失败
        {
            get { return new Bitmap(16, 16); }
        }

        /// <summary>
        /// 蓝色时钟
        /// </summary>
        internal static Bitmap 起始页_等待
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
