/*
 * Places images side by side as PictureBox children, left to right, with a gap of SPACE pixels
 * between them, and resizes the control so it ends at the last image. Each AddImages call appends
 * after whatever children are already present and never replaces them.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    /// <summary>
    /// 图片列表控件：图片从左到右排成一行，控件宽度随之增长
    /// </summary>
    internal class ImagePanel : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// 图片之间的间距
        /// </summary>
        private const int SPACE = 3;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ImagePanel()
        {
        }

        /// <summary>
        /// 添加图片：接在已有图片之后，不替换；空集合与空图片都略过
        /// </summary>
        /// <param name="imgList">图片集合</param>
        public void AddImages(IList<Image> imgList)
        {
            if (imgList == null || imgList.Count <= 0)
            {
                return;
            }

            // The new images start after the rightmost existing child plus the gap, whatever order
            // the children are in. For example, children ending at 40 and 90 give a start of 93.
            int left = 0;
            for (int i = 0; i < base.Controls.Count; i++)
            {
                if (base.Controls[i].Right + SPACE > left)
                {
                    left = base.Controls[i].Right + SPACE;
                }
            }

            for (int i = 0; i < imgList.Count; i++)
            {
                if (imgList[i] == null)
                {
                    continue;
                }

                PictureBox pic = new PictureBox();
                pic.Image = imgList[i];
                pic.Size = imgList[i].Size;
                // AutoSize keeps the box the size of its image, matching the Size assigned just
                // above.
                pic.SizeMode = PictureBoxSizeMode.AutoSize;
                pic.Left = left;
                // 垂直居中；图片比控件高时贴顶
                pic.Top = this.Height > pic.Height ? (this.Height - pic.Height) / 2 : 0;
                base.Controls.Add(pic);

                // Moves past this image and the gap. From an empty panel, images 50 and 30 wide
                // land at 0 and 53, left ends at 86, and the width becomes 83. If nothing is added
                // to an empty panel, left stays 0 and the width is left unchanged.
                left = pic.Right + SPACE;
            }

            // 宽度为最后一张图片的右边，调用方据此排放后面的控件
            this.Width = left > SPACE ? left - SPACE : this.Width;
        }
    }
}
