// The pictures of this part (its .resx art) are missing: each is a blank placeholder of the size
// the button uses.
using System.Drawing;

namespace Renrafen.Tool.ComModule.Batch.Properties
{
    /// <summary>
    /// 图片资源
    /// </summary>
    internal static class Resources
    {
        private static Bitmap batchEdit;

        /// <summary>
        /// 工具栏"批量修改"按钮的图标
        /// </summary>
        internal static Bitmap 工作区_批量
        {
            get
            {
                if (batchEdit == null)
                {
                    batchEdit = new Bitmap(16, 16);
                }
                return batchEdit;
            }
        }
    }
}
