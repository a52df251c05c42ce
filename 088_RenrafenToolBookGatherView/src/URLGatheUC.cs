using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity.Source;
using Renrafen.ToolBox.DbEntity.Tool;
using Renrafen.Tool.BookGather.Common;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.Tool.ComModule.CommOperate;
using Renrafen.Tool.BookGather.DbEntity;
namespace Renrafen.Tool.BookGather.View
{
    /// <summary>
    /// URL采集设置页面
    /// </summary>
    public partial class URLGatheUC : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Shows the saved page addresses as text, one per line, in the memo box.
        /// </summary>
        public URLGatheUC(IChooseSourcesShopPresenter chooseSourcesShopPresenter)
        {
            InitializeComponent();

            ChooseSourcesShopPresenter = chooseSourcesShopPresenter;
            this.Tag = new System.Windows.Forms.Control[] { this.rtxtBUrls };
            // Must run after the presenter is assigned, since it reads the saved messages from it.
            BindData();
        }

        /// <summary>
        /// 采集表示层接口
        /// </summary>
        public IChooseSourcesShopPresenter ChooseSourcesShopPresenter { get; set; }

        /// <summary>
        /// 聚焦事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void URLGatheUC_Paint(object sender, PaintEventArgs e)
        {
            // Only the first paint selects the box text, so pasted addresses replace the loaded ones;
            // a later repaint leaves the addresses being typed alone.
            this.Paint -= URLGatheUC_Paint;
            rtxtBUrls.SelectAll();
            rtxtBUrls.Focus();
        }

        private void BindData()
        {
            IList<Sp_gatherMessage> list = ChooseSourcesShopPresenter.GetSpGatherMessage();
            string detailUrls = string.Empty;
            if (list.Count > 0)
            {
                foreach (var item in list)
                {
                    // Each address is followed by a line break, so the text ends with a line break. A null
                    // address adds only the line break.
                    detailUrls += item.Detailurl + Environment.NewLine;
                }
                rtxtBUrls.Text = detailUrls;
            }
            // Runs even when nothing was loaded. Afterwards the addresses remain here only as the
            // box's text.
            ChooseSourcesShopPresenter.ClearGatherSavaData();
        }

        #region 拖动窗口大小自动适应控件长度
        private void URLGatheUC_SizeChanged(object sender, EventArgs e)
        {
            if (this.Height < 394)
            {
                return;
            }
            // Same sizing as the ISBN panel, with the bottom labels 3 pixels lower. They are moved
            // even though the designer hides them.
            int height = this.Height - 394 - 38;
            if (height>125)
            {
                height -= 132;
            }
            this.groupBox1.Height = 366 + height;
            this.rtxtBUrls.Height = 207 + height;
            this.lab_sourceOrder.Top = 328 + height;
            this.linkGatheSet.Top = 328 + height;
        }
        #endregion
        #region 事件

        #region 重新设置采集平台
        private void linkGatheSet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ChooseSourcesShopPresenter.OnSourceReset();
        }
        #endregion
        #endregion

    }
}
