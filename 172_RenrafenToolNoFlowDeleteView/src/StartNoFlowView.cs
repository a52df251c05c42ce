/*
 * Lets the user pick the Taobao shop to search for no-flow items, stores the choice in the user
 * config and starts the search through the presenter. ShowView fills the drop-down from the tool
 * server's shops. It preselects the shop the presenter last downloaded, or else the first one, and
 * shows how many items the previous run found. Both buttons save the shop first and stop if none
 * is selected. The restart button also deletes the previous run's data before starting.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.NoFlowDelete.Common;
using Renrafen.Tool.NoFlowDelete.DbEntity;
using Renrafen.Tool.NoFlowDelete.IPresenter;
using Renrafen.Tool.NoFlowDelete.IView;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.NoFlowDelete.View
{
    /// <summary>
    /// 选择店铺：选择要查找无流量商品的淘宝店铺（保存在用户设置 shopId 中）
    /// </summary>
    public class StartNoFlowView : XtraUserControl, IStartNoFlowView
    {
        /// <summary>
        /// Holds ShopItem wrappers, so the list shows shop names while the selected Sys_shop stays
        /// reachable.
        /// </summary>
        private ComboBox cboShop;
        /// <summary>
        /// Shows the previous run's item count, or stays empty when there is none.
        /// </summary>
        private LabelControl lblLast;

        public StartNoFlowView()
        {
            this.SuspendLayout();
            LabelControl lblShop = new LabelControl();
            lblShop.Location = new Point(20, 24);
            lblShop.Size = new Size(80, 20);
            lblShop.Text = "淘宝店铺：";
            this.cboShop = new ComboBox();
            this.cboShop.Location = new Point(100, 22);
            this.cboShop.Size = new Size(300, 22);
            // DropDownList forbids typed text, so SelectedItem is always a ShopItem or null.
            this.cboShop.DropDownStyle = ComboBoxStyle.DropDownList;
            this.lblLast = new LabelControl();
            this.lblLast.Location = new Point(20, 56);
            this.lblLast.Size = new Size(620, 20);
            this.Controls.Add(lblShop);
            this.Controls.Add(this.cboShop);
            this.Controls.Add(this.lblLast);
            this.Controls.Add(ViewHelper.NewButton("开始", 20, 90, 100, AnchorStyles.Top | AnchorStyles.Left, this.btnStart_Click));
            this.Controls.Add(ViewHelper.NewButton("清除上次数据后开始", 130, 90, 160, AnchorStyles.Top | AnchorStyles.Left, this.btnRestart_Click));
            this.Name = "StartNoFlowView";
            this.Size = new Size(660, 140);
            this.ResumeLayout(false);
        }

        public IStartNoFlowPresenter Presenter { get; set; }

        public void ShowView()
        {
            // Clearing first keeps repeated ShowView calls from listing shops twice.
            this.cboShop.Items.Clear();
            // Only shops returned for the system id array {1} are offered.
            IList<Sys_shop> shops = ToolServer.ShopData.GetShopsBySys(new int[] { 1 });
            Sp_downloadShop downloadShop = Presenter.GetDownloadShop();
            if (shops != null)
            {
                foreach (Sys_shop shop in shops)
                {
                    // Add returns the new entry's index, which is selected when the shop id
                    // matches the presenter's download shop.
                    int index = this.cboShop.Items.Add(new ShopItem(shop));
                    if (downloadShop != null && downloadShop.ShopId == shop.Id)
                    {
                        this.cboShop.SelectedIndex = index;
                    }
                }
            }
            // Falls back to the first shop when nothing matched, for example on a first run with
            // no download shop. An empty list leaves nothing selected, and SaveShop then reports
            // it.
            if (this.cboShop.SelectedIndex < 0 && this.cboShop.Items.Count > 0)
            {
                this.cboShop.SelectedIndex = 0;
            }
            // Example: 37 items from the last run shows "上次找到无流量商品37个。"; a count of 0 empties the
            // label.
            int lastCount = Presenter.GetSpItemList().Count;
            this.lblLast.Text = lastCount > 0 ? "上次找到无流量商品" + lastCount + "个。" : string.Empty;
            ViewHelper.DisplayInTool(this);
        }

        /// <summary>
        /// Returns false after showing a hint when no shop is selected. Otherwise it writes the
        /// shop id as text under key shopId in the tool's AppConfig user settings and returns true.
        /// </summary>
        private bool SaveShop()
        {
            ShopItem item = this.cboShop.SelectedItem as ShopItem;
            if (item == null)
            {
                XtraMessageBox.Show("请先添加并选择一个淘宝店铺。", "提示", MessageBoxButtons.OK);
                return false;
            }
            ToolServer.ConfigData.SetUserConfig("AppConfig", CommonData.ToolCode, "shopId", item.Shop.Id.ToString());
            return true;
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            if (SaveShop())
            {
                Presenter.StartClear();
            }
        }

        /// <summary>
        /// The shop is saved before anything is deleted, so a missing selection leaves the old data
        /// untouched. The four deletes run before StartClear so the new run begins without the
        /// previous items, pending downloads or download shop.
        /// </summary>
        private void btnRestart_Click(object sender, EventArgs e)
        {
            if (!SaveShop())
            {
                return;
            }
            Presenter.DeleteSpItemList();
            Presenter.DeleteWaitDown();
            Presenter.DeleteAll();
            Presenter.DeleteDownloadShop();
            Presenter.StartClear();
        }

        /// <summary>
        /// 下拉框中的店铺
        /// </summary>
        private class ShopItem
        {
            public ShopItem(Sys_shop shop)
            {
                Shop = shop;
            }

            public Sys_shop Shop { get; private set; }

            /// <summary>
            /// ComboBox shows each entry through ToString, so the list displays shop names.
            /// </summary>
            public override string ToString()
            {
                return Shop.Name;
            }
        }
    }
}
