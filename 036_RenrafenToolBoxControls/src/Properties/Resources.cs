// The pictures of this part (its .resx art) are missing: each is a blank placeholder of the size
// the tile uses.
using System.Drawing;

namespace Renrafen.ToolBox.Controls.Properties
{
    /// <summary>
    /// 图片资源
    /// </summary>
    internal static class Resources
    {
        private static Bitmap toolPicture;
        private static Bitmap background;

        /// <summary>
        /// 工具的默认图片
        /// </summary>
        internal static Bitmap 主工具栏_教程
        {
            get
            {
                if (toolPicture == null)
                {
                    toolPicture = new Bitmap(48, 48);
                }
                return toolPicture;
            }
        }

        /// <summary>
        /// 鼠标经过时的背景
        /// </summary>
        internal static Bitmap bg
        {
            get
            {
                if (background == null)
                {
                    background = new Bitmap(90, 90);
                }
                return background;
            }
        }
    }
}
