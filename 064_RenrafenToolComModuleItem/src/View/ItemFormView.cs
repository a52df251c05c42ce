/*
 * Hosts one item's detail editor, supplied by the presenter, together with a read-only shop box,
 * an error label and save and navigation buttons. The presenter calls LoadView to fill the panel,
 * shop list and error text, then ShowView to display the window and decide which navigation
 * buttons work, and CloseView to hide it. Every button click and every close request goes to
 * ItemFormPresenter, so it must be set before the user can act.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Item.View {
    /// <summary>
    /// 商品浏览窗体的显示视图
    /// </summary>
    internal partial class ItemFormView : DevExpress.XtraEditors.XtraForm, IItemFormView, IViewBase {

        public ItemFormView() {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            // Navigation starts disabled until ShowView says which directions exist.
            this.ShowControl(false, false);
        }

        #region [初始化当前窗体控件的可见性]
        /// <summary>
        /// 初始化当前窗体控件的可见性
        /// </summary>
        /// <param name="enableNext">是否允许操作下一条记录</param>
        /// <param name="enableLast">是否允许操作上一条记录</param>
        private void ShowControl(bool enableNext, bool enableLast) {
            this.btnViewLast.Enabled = enableLast;
            this.btnViewNext.Enabled = enableNext;
            // Save-and-next moves forward too, so it follows the same flag as view-next.
            this.btnSaveToNext.Enabled = enableNext;
        }
        #endregion

        #region [接口实现]

        #region <指定需要执行的表现层方法>

        public IItemFormPresenter ItemFormPresenter { get; set; }

        #endregion

        #region [加载视图]
        /// <summary>
        /// 加载视图
        /// </summary>
        /// <param name="itemView">当前窗体需要显示的视图（填充到当前窗体）</param>
        /// <param name="sysShopList">商品所属的网店列表</param>
        /// <param name="shopId">需要选中的网店编号</param>
        /// <param name="errMsg">商品信息错误信息</param>
        public void LoadView(UserControl itemView, IList<Sys_shop> sysShopList, int shopId, string errMsg) {
            // The shop is shown for context only and cannot be changed here.
            this.cmbShops.Enabled = false;
            this.cmbShops.DataSource = sysShopList;
            // Each Sys_shop shows its Name, and SelectedValue is matched against its Id, so shopId
            // must be a shop Id.
            this.cmbShops.DisplayMember = "Name";
            this.cmbShops.ValueMember = "Id";
            this.cmbShops.SelectedIndex = -1;
            this.cmbShops.SelectedValue = shopId;
            // Null or empty errMsg hides the label. Otherwise the label may be cut off with an
            // ellipsis, so the full message also goes in the tooltip.
            if (string.IsNullOrEmpty(errMsg)) {
                this.lblErrMsg.Text = string.Empty;
                this.lblErrMsg.ToolTip = string.Empty;
                this.lblErrMsg.Visible = false;
            } else {
                this.lblErrMsg.Text = "当前商品信息不完整，请修改：" + errMsg;
                this.lblErrMsg.ToolTip = errMsg;
                this.lblErrMsg.Visible = true;
            }
            // Reloading with the same control instance keeps it in place. A different control
            // replaces whatever was hosted.
            if (!this.palItemDetail.Controls.Contains(itemView)) {
                itemView.Dock = DockStyle.Fill;
                this.palItemDetail.Controls.Clear();
                this.palItemDetail.Controls.Add(itemView);
            }
        }
        #endregion

        #region [显示当前窗体]
        /// <summary>
        /// 显示当前窗体
        /// </summary>
        /// <param name="enableNext">是否允许操作下一条记录</param>
        /// <param name="enableLast">是否允许操作上一条记录</param>
        public void ShowView(bool enableNext, bool enableLast) {
            // TopMost is set only while showing, to bring the window to the front, then cleared so
            // it does not stay above other windows.
            this.TopMost = true;
            this.Show();
            this.ShowControl(enableNext, enableLast);
            this.TopMost = false;
        }
        #endregion

        #region [关闭当前窗体]
        /// <summary>
        /// 关闭当前窗体
        /// </summary>
        public void CloseView() {
            // The controls are copied first because setting Parent to null removes each one from
            // the collection, which would break a foreach over it.
            IList<UserControl> lstControl = new List<UserControl>();
            foreach (UserControl item in this.palItemDetail.Controls) {
                lstControl.Add(item);
            }
            for (int i = 0; i < lstControl.Count; i++) {
                lstControl[i].Parent = null;
            }
            this.palItemDetail.Controls.Clear();
            this.ShowControl(false, false);
            // The window is hidden, not closed, so the same instance can be shown again.
            this.Visible = false;
        }
        #endregion

        #endregion [接口实现结束]

        #region [窗体对象的事件方法]

        #region <'保存'按钮的 Click 方法>

        private void btnSave_Click(object sender, EventArgs e) {
            // false means save without opening the next item.
            this.ItemFormPresenter.OnSaveItem(false);
        }

        #endregion

        #region <'关闭'按钮的 Click 方法>

        private void btnClose_Click(object sender, EventArgs e) {
            this.ItemFormPresenter.OnClose();
        }

        private void ItemFormView_FormClosing(object sender, FormClosingEventArgs e) {
            // The system close is always cancelled, so the form is not disposed; OnClose decides
            // what happens instead.
            e.Cancel = true;
            this.ItemFormPresenter.OnClose();
        }

        #endregion

        #region <'保存并打开下一条'按钮的 Click 方法>

        private void btnSaveToNext_Click(object sender, EventArgs e) {
            // Navigation is disabled at once, so repeated clicks cannot fire until ShowView
            // enables it again.
            this.ShowControl(false, false);
            this.ItemFormPresenter.OnSaveItem(true);
        }

        #endregion

        #region <'查看下一条'按钮的 Click 方法>

        private void btnViewNext_Click(object sender, EventArgs e) {
            this.ShowControl(false, false);
            this.ItemFormPresenter.OnViewNext();
        }

        #endregion

        #region <'查看上一条'按钮的 Click 方法>

        private void btnViewLast_Click(object sender, EventArgs e) {
            this.ShowControl(false, false);
            this.ItemFormPresenter.OnViewLast();
        }

        #endregion

        #endregion
    }
}
