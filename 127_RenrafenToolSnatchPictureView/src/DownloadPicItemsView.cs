/*
 * Shows download progress on two bars: the upper one counts items and the lower one counts
 * pictures of the current item. The presenter sets the range of each bar and advances it through
 * the four view methods. The two bars are independent of each other. InitialView is the only call
 * that also puts the control on screen.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.SnatchPicture.Common;
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.Tool.SnatchPicture.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SnatchPicture.View
{
    /// <summary>
    /// 下载商品图片：上面是商品进度，下面是当前商品的图片进度
    /// </summary>
    public class DownloadPicItemsView : XtraUserControl, IDownloadPicItemsView, IViewBase
    {
        private RenrafenProgressBar pbItems;
        private RenrafenProgressBar pbPics;

        public DownloadPicItemsView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.pbItems = new RenrafenProgressBar();
            this.pbPics = new RenrafenProgressBar();
            this.SuspendLayout();
            this.pbItems.Location = new Point(20, 30);
            this.pbItems.Size = new Size(620, 90);
            this.pbPics.Location = new Point(20, 140);
            this.pbPics.Size = new Size(620, 90);
            this.Controls.Add(this.pbItems);
            this.Controls.Add(this.pbPics);
            this.Name = "DownloadPicItemsView";
            this.Size = new Size(660, 260);
            this.ResumeLayout(false);
        }

        #region IDownloadPicItemsView 成员

        public IDownloadPicItemsPresenter DownloadPicItemsPresenter { get; set; }

        /// <summary>
        /// 初始化商品进度并显示页面
        /// </summary>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            this.pbItems.Initial(taskInfo, maxValue, minValue);
            // Resets the picture bar to a waiting state with a range of 0 to 1, so leftover
            // progress isn't shown until InitialViewPic sets the real range.
            this.pbPics.Initial("等待下载图片", 1, 0);
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        public void SetCurrentItemsProgress(int currentValue, string currentProgressInfo)
        {
            this.pbItems.SetCurrentProgress(currentValue, currentProgressInfo);
        }

        public void InitialViewPic(string taskInfo, int maxValue, int minValue)
        {
            // Re-ranges only the picture bar; the item bar keeps its progress.
            this.pbPics.Initial(taskInfo, maxValue, minValue);
        }

        public void SetCurrentPicsProgress(int currentValue, string currentProgressInfo)
        {
            this.pbPics.SetCurrentProgress(currentValue, currentProgressInfo);
        }

        #endregion
    }
}
