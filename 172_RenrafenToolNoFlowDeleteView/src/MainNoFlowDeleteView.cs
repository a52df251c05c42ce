/*
 * A search page for no-flow items. ShowView loads the configured shop, 获取出售中的商品 fetches and keeps
 * its on-sale items, and 查找 combines them with an optional SYCM report and a visitor threshold.
 * The result replaces the stored item list as 未处理. The current shop is saved as the download shop,
 * and the items go to the presenter for display. The steps depend on order: ShowView sets _shop,
 * the fetch needs _shop, and 查找 needs the fetched items.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.NoFlowDelete.Common;
using Renrafen.Tool.NoFlowDelete.DbEntity;
using Renrafen.Tool.NoFlowDelete.IPresenter;
using Renrafen.Tool.NoFlowDelete.IView;
using Renrafen.Tool.NoFlowDelete.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.NoFlowDelete.View
{
    /// <summary>
    /// 查找无流量商品：店铺出售中的商品 + 生意参谋商品效果报表
    /// </summary>
    public class MainNoFlowDeleteView : XtraUserControl, IMainNoFlowDeleteView
    {
        private LabelControl lblShop;
        private LabelControl lblOnsale;
        private TextBox txtReport;
        private NumericUpDown numMaxUv;

        /// <summary>
        /// Set only in ShowView, and left null when the configured shop id has no matching shop.
        /// </summary>
        private Sys_shop _shop;
        /// <summary>
        /// Kept across ShowView calls, so returning to this page still shows the earlier count
        /// until the next fetch.
        /// </summary>
        private List<ItemSycmViewEntity> _onsaleItems = new List<ItemSycmViewEntity>();

        public MainNoFlowDeleteView()
        {
            this.SuspendLayout();
            this.lblShop = new LabelControl();
            this.lblShop.Location = new Point(20, 20);
            this.lblShop.Size = new Size(500, 20);
            this.lblOnsale = new LabelControl();
            this.lblOnsale.Location = new Point(150, 58);
            this.lblOnsale.Size = new Size(490, 20);
            LabelControl lblReport = new LabelControl();
            lblReport.Location = new Point(20, 98);
            lblReport.Size = new Size(130, 20);
            lblReport.Text = "生意参谋商品效果报表：";
            this.txtReport = new TextBox();
            this.txtReport.Location = new Point(150, 96);
            this.txtReport.Size = new Size(400, 22);
            LabelControl lblMaxUv = new LabelControl();
            lblMaxUv.Location = new Point(20, 134);
            lblMaxUv.Size = new Size(130, 20);
            lblMaxUv.Text = "访客数不超过：";
            this.numMaxUv = new NumericUpDown();
            this.numMaxUv.Location = new Point(150, 132);
            this.numMaxUv.Size = new Size(80, 22);
            // The threshold ranges from 0 (NumericUpDown's default minimum) to 100000.
            this.numMaxUv.Maximum = 100000;
            this.Controls.Add(this.lblShop);
            this.Controls.Add(ViewHelper.NewButton("切换店铺", 540, 16, 100, AnchorStyles.Top | AnchorStyles.Left, (s, e) => Presenter.ToggleShop()));
            this.Controls.Add(ViewHelper.NewButton("获取出售中的商品", 20, 54, 120, AnchorStyles.Top | AnchorStyles.Left, this.btnOnsale_Click));
            this.Controls.Add(this.lblOnsale);
            this.Controls.Add(lblReport);
            this.Controls.Add(this.txtReport);
            this.Controls.Add(ViewHelper.NewButton("浏览", 560, 94, 80, AnchorStyles.Top | AnchorStyles.Left, this.btnBrowse_Click));
            this.Controls.Add(lblMaxUv);
            this.Controls.Add(this.numMaxUv);
            this.Controls.Add(ViewHelper.NewButton("查找无流量商品", 20, 172, 140, AnchorStyles.Top | AnchorStyles.Left, this.btnFind_Click));
            this.Name = "MainNoFlowDeleteView";
            this.Size = new Size(660, 220);
            this.ResumeLayout(false);
        }

        public IMainNoFlowDeletePresenter Presenter { get; set; }

        public void ShowView()
        {
            int shopId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "shopId", "0"));
            // A missing shop is shown as （未选择）, and the fetch button then refuses to run.
            _shop = ToolServer.ShopData.GetShopById(shopId);
            this.lblShop.Text = "店铺：" + (_shop == null ? "（未选择）" : _shop.Name);
            this.lblOnsale.Text = _onsaleItems.Count > 0 ? "出售中的商品" + _onsaleItems.Count + "个" : string.Empty;
            ViewHelper.DisplayInTool(this);
        }

        private void btnOnsale_Click(object sender, EventArgs e)
        {
            if (_shop == null)
            {
                XtraMessageBox.Show("请先选择店铺。", "提示", MessageBoxButtons.OK);
                return;
            }
            string error;
            // The returned list replaces _onsaleItems even when an error is reported, and the
            // count label below is updated in both cases.
            _onsaleItems = ViewHelper.GetOnsaleItems(_shop.Id, out error);
            if (!string.IsNullOrEmpty(error))
            {
                XtraMessageBox.Show(error, "提示", MessageBoxButtons.OK);
            }
            this.lblOnsale.Text = "出售中的商品" + _onsaleItems.Count + "个";
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                // Both .csv and .txt report files can be picked.
                dialog.Filter = "生意参谋报表|*.csv;*.txt";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.txtReport.Text = dialog.FileName;
                }
            }
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            if (_onsaleItems.Count <= 0)
            {
                XtraMessageBox.Show("请先获取店铺出售中的商品。", "提示", MessageBoxButtons.OK);
                return;
            }
            // report stays null when no file path is entered, and FindNoFlowItems is then called
            // with null.
            Dictionary<string, ItemSycmViewEntity> report = null;
            if (!string.IsNullOrEmpty(this.txtReport.Text))
            {
                try
                {
                    // An exception while reading is logged and treated the same as a null result.
                    report = SycmReport.Read(this.txtReport.Text);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
                // A path that gives no report shows the expected format and stops before anything
                // is stored.
                if (report == null)
                {
                    XtraMessageBox.Show("请选择生意参谋“商品效果”导出的报表（需要有“商品ID”列）。", "提示", MessageBoxButtons.OK);
                    return;
                }
            }
            // The decimal NumericUpDown value is truncated to int for the visitor threshold.
            List<ItemSycmViewEntity> noFlowItems = SycmReport.FindNoFlowItems(_onsaleItems, report, (int)this.numMaxUv.Value);

            List<Sp_itemList> itemList = new List<Sp_itemList>();
            foreach (ItemSycmViewEntity item in noFlowItems)
            {
                Sp_itemList spItem = new Sp_itemList();
                // Rows found here get Sysid 1 and start as 未处理, which NoFlowDeleteView shows as
                // the unhandled state.
                spItem.Sysid = 1;
                spItem.Onlinekey = item.ItemId;
                spItem.Name = item.Title;
                spItem.Code = item.Code;
                spItem.Detailurl = item.Url;
                spItem.Status = (int)NoFlowItemStateEnum.未处理;
                spItem.Modifytime = DateTime.Now;
                spItem.Sszgusername = Renrafen.ToolBox.Common.CurrentLoginUser.UserName;
                itemList.Add(spItem);
            }
            // Delete then add, so the stored list becomes exactly this search's result.
            Presenter.DeleteSpItemList();
            Presenter.AddSpItemList(itemList);

            // The stored download-shop record is reused when there is one, otherwise a new one is
            // made; either way its fields are overwritten with the current shop.
            Sp_downloadShop downShop = Presenter.GetDownloadShop() ?? new Sp_downloadShop();
            downShop.Sysid = 1;
            downShop.ShopId = _shop.Id;
            downShop.Nick = _shop.Name;
            downShop.Shopurl = _shop.Shopshowurl;
            downShop.Sszgusername = Renrafen.ToolBox.Common.CurrentLoginUser.UserName;
            downShop.Modifytime = DateTime.Now;
            Presenter.SaveDownloadShop(downShop);

            Presenter.BindItemList(noFlowItems);
        }
    }
}
