/*
 * ImagePanel that replaces all of its images on each call instead of adding to them.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.ToolBox.View.FindToolViewUCL;

namespace ImageDisplay
{
    /// <summary>
    /// 一行图片（工具截图、平台图标）：ImagePanel，每次显示时替换原有的图片
    /// </summary>
    internal class ImageStrip : ImagePanel
    {
        /// <summary>
        /// 显示这些图片（替换原有的）；控件宽度随图片增减
        /// </summary>
        public void SetImages(IList<Image> images)
        {
            // Removes and disposes the first child until none are left, so the old image controls
            // do not leak before AddImages fills the panel again.
            while (base.Controls.Count > 0)
            {
                Control o = base.Controls[0];
                base.Controls.Remove(o);
                o.Dispose();
            }
            AddImages(images);
        }
    }
}
