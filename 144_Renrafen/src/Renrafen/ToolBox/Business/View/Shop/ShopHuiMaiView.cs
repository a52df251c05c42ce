/*
 * A modal dialog that collects an account and a shop name for one shop record and hands them to
 * the presenter for saving. ShowViewForAddShop and ShowViewForEditShop reset or preload the two
 * text boxes and the bound ShopViewEntity, then block in ShowDialog. Each returns true only if the
 * dialog closed with OK, which happens when the presenter calls OnSaveSuc. Presenter must be
 * assigned before Save is clicked. While the account is typed, the shop name follows it as long as
 * the two stay in step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Business.View.Shop
{
    /// <summary>
    /// 添加慧卖店铺的界面
    /// </summary>
    internal partial class ShopHuiMaiView : XtraForm, IShopHuiMaiView
    {
        #region 变量

        /// <summary>
        /// 视图实体
        /// </summary>
        private ShopViewEntity _viewEntity = null;
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public ShopHuiMaiView()
        {
            InitializeComponent();
            base.Icon = ToolServer.ToolBoxIcon;
        }
        #endregion

        #region 属性方法

        /// <summary>
        /// 将视图上的控件和视图实体属性进行关联
        /// </summary>
        /// <param name="viewEntity"></param>
        private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
        {
            // A null entity binds nothing. This is how the setter accepts null without failing.
            if (viewEntity == null)
            {
                return;
            }
            viewEntity.RelativePropertyToControl("Acount", this.txtAcount);
            viewEntity.RelativePropertyToControl("ShopName", this.txtShopName);
            return;
        }

        /// <summary>
        /// 视图实体
        /// </summary>
        private ShopViewEntity ViewEntity
        {
            // Lazy creation means a save after ShowViewForAddShop works on a fresh entity that is
            // already bound to the text boxes.
            get
            {
                if (_viewEntity == null)
                {
                    _viewEntity = new ShopViewEntity();
                    RegisterCtlToShopViewEntity(_viewEntity);
                }
                return _viewEntity;
            }
            set
            {
                // Setting null leaves the field empty, so the next get creates and binds a new
                // entity.
                _viewEntity = value;
                RegisterCtlToShopViewEntity(_viewEntity);
            }
        }
        #endregion

        #region 界面事件

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only account stops the save before the entity is touched. An
            // empty shop name is still allowed.
            if (!(this.txtAcount.Text.Trim().Length > 0))
            {
                XtraMessageBox.Show("请先输入微店网店帐号");
                return;
            }
            this.ViewEntity.ShopName = this.txtShopName.Text.Trim();
            this.ViewEntity.Acount = this.txtAcount.Text.Trim();
            // AuthCode is cleared on every save, including edits of an entity that had one.
            this.ViewEntity.AuthCode = string.Empty;
            this.ViewEntity.SysId = 30;
            // The dialog stays open here and only closes when the presenter calls OnSaveSuc. On
            // failure OnSaveFail is called instead.
            this.Presenter.OnSave(this.ViewEntity);
            return;
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // No DialogResult is set here, so the Show methods see a result other than OK and
            // return false.
            this.Close();
        }
        #endregion

        #region IShopHuiMaiView成员

        /// <summary>
        /// 业务类对象
        /// </summary>
        public IShopHuiMaiPresenter Presenter
        {
            get;
            set;
        }

        /// <summary>
        /// 显示添加店铺对话框
        /// </summary>
        public bool ShowViewForAddShop()
        {
            this.txtAcount.Enabled = true;
            this.txtAcount.Text = "";
            this.txtShopName.Text = "";
            // Setting null discards any entity left from an earlier use of this form.
            this.ViewEntity = null;

            this.lblAuthcodeInfo.Visible = false;

            base.ShowDialog();
            if (base.DialogResult == DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 显示编辑店铺对话框
        /// </summary>
        /// <param name="viewEntity"></param>
        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
            // The account cannot be changed while editing. viewEntity must not be null, or reading
            // Acount on the next line throws.
            this.txtAcount.Enabled = false;
            this.txtAcount.Text = viewEntity.Acount;
            this.txtShopName.Text = viewEntity.ShopName;
            this.ViewEntity = viewEntity;

            // The warning label is shown only when the edited entity has no auth code.
            if (string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                this.lblAuthcodeInfo.Visible = true;
            }
            else
            {
                this.lblAuthcodeInfo.Visible = false;
            }
            base.ShowDialog();
            if (base.DialogResult == DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        #endregion

        private void txtAcount_EditValueChanged(object sender, EventArgs e)
        {
            string txtValue = this.txtAcount.Text.Trim();
            // The name is copied when it is empty, or when it differs from the account by exactly
            // one trailing character in either direction, ignoring case. For example, name "abc"
            // and account "abcd" gives "abcd". Name "xyz" with account "abcd" is left alone. Name
            // "a" with account "" matches the third case, so the name is cleared.
            if (this.txtShopName.Text.Trim().Length == 0 || (txtValue.IndexOf(this.txtShopName.Text.Trim(), StringComparison.OrdinalIgnoreCase) == 0 && this.txtShopName.Text.Trim().Length + 1 == txtValue.Length
                || this.txtShopName.Text.Trim().IndexOf(txtValue, StringComparison.OrdinalIgnoreCase) == 0 && this.txtShopName.Text.Trim().Length == txtValue.Length + 1)
                )
            {
                this.txtShopName.Text = txtValue;
            }
        }

        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            // A null argument shows nothing. Otherwise ErrInfoShow.ShowError receives the dialog's
            // current ViewEntity.
            if (viewEntity == null)
            {
                return;
            }
            ErrInfoShow.ShowError(ViewEntity);
        }
        public void OnSaveSuc()
        {
            // Setting OK before closing is what makes the waiting Show method return true.
            base.DialogResult = DialogResult.OK;
            base.Close();
        }
    }
}
