/*
 * A shop-selection page. ShowView fills a drop-down with shops from the shop data and pre-selects
 * the one saved in user settings. Next saves the chosen shop's id and asks the presenter to start
 * clearing. The saved id is the only state kept between visits.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.SpacePictureClear.Common;
using Renrafen.Tool.SpacePictureClear.IPresenter;
using Renrafen.Tool.SpacePictureClear.IView;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SpacePictureClear.View
{
    /// <summary>
    /// 选择要清理图片空间的淘宝店铺（保存在用户设置 shopId 中）
    /// </summary>
    public partial class ChooseClearSpaceView : XtraUserControl, IChooseClearSpaceView
    {
        private IChooseClearSpacePresenter _presenter;

        public ChooseClearSpaceView()
        {
            InitializeComponent();
        }

        #region implement IView
        public IChooseClearSpacePresenter Presenter
        {
            get { return _presenter; }
            set { _presenter = value; }
        }

        /// <summary>
        /// 显示页面：列出淘宝店铺，选中上次选择的店铺
        /// </summary>
        public void ShowView()
        {
            // A missing setting reads as 0, and if no listed shop has the saved id, nothing is
            // pre-selected.
            int shopId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "shopId", "0"));
            // Clearing first stops repeated ShowView calls from listing the shops twice.
            this.cboShop.Items.Clear();
            IList<Sys_shop> shops = ToolServer.ShopData.GetShopsBySys(new int[] { 1 });
            if (shops != null)
            {
                foreach (Sys_shop shop in shops)
                {
                    // Each item pairs the shop name with its id as a string, and that string is
                    // the value Next saves.
                    int index = this.cboShop.Items.Add(new Bean(shop.Name, DataConvert.ToString(shop.Id)));
                    if (shop.Id == shopId)
                    {
                        this.cboShop.SelectedIndex = index;
                    }
                }
            }

            ToolViewBase toolview = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolview != null)
            {
                toolview.DisplayView(this);
            }
        }
        #endregion

        private void btnNext_Click(object sender, EventArgs e)
        {
            Bean shop = this.cboShop.SelectedItem as Bean;
            // SelectedItem is null when nothing is chosen, which includes an empty list, so the
            // user must pick a shop before continuing.
            if (shop == null)
            {
                XtraMessageBox.Show("请选择店铺", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            ToolServer.ConfigData.SetUserConfig("AppConfig", CommonData.ToolCode, "shopId", shop.Value);
            Presenter.StartClear();
        }
    }
}
