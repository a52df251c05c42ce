/*
 * A modal form for adding or editing a shop account: the caller opens it with ShowViewForAddShop
 * or ShowViewForEditShop, which reset the fields and pick the view entity, and gets back true only
 * when the presenter reports success through OnSaveSuc. Save builds the entity in
 * GetShopViewEntity and passes it to the presenter. The presenter answers failure through
 * OnSaveFail. The flag returned when the auth code is requested decides how the pasted code is
 * decoded at save time, so requesting the code before saving changes what gets stored.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using System.Resources;
using Renrafen.ToolBox.Controls;

namespace Renrafen.ToolBox.Business.View.Shop
{
    using ViewEntity = Renrafen.ToolBox.ViewEntity;

    internal partial class ShopNewTaobaoView : DevExpress.XtraEditors.XtraForm, IShopNewTaobaoView, IViewBase
    {
        #region 控件绑定
        /// <summary>
        /// Binds the account, shop name and auth code properties to their input controls; a null
        /// entity is skipped so the property setter can accept null.
        /// </summary>
        private void RegisterCtlToShopViewEntity(ViewEntity.ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }

            viewEntity.RelativePropertyToControl("Acount", txtAcount);
            viewEntity.RelativePropertyToControl("ShopName", txtShopName);
            viewEntity.RelativePropertyToControl("AuthCode", txtAuthCode);
        }
        #endregion

        #region 成员变量属性

        private ViewEntity.ShopViewEntity _viewEntity = null;
        /// <summary>
        /// Created lazily on first read, so assigning null (as the add path does) yields a fresh,
        /// control-bound entity on the next access.
        /// </summary>
        private ViewEntity.ShopViewEntity ViewEntity
        {
            get
            {
                if (_viewEntity == null)
                {
                    _viewEntity = new ViewEntity.ShopViewEntity();
                    RegisterCtlToShopViewEntity(_viewEntity);
                }
                return _viewEntity;
            }
            set
            {
                _viewEntity = value;
                RegisterCtlToShopViewEntity(_viewEntity);
            }
        }
        private IPresenter.Shop.IShopNewTaobaoPresenter _presenter;
        public IPresenter.Shop.IShopNewTaobaoPresenter Presenter
        {
            get { return _presenter; }
            set { _presenter = value; }
        }
       /// <summary>
       /// Set by the presenter in btnGetAuthCode_Click; stays false until the code is requested,
       /// which selects the plain hex-decoding branch on save.
       /// </summary>
       bool _isFxgj = false;
       string _orderUrl = "https://tb.cn/YkeOSVw";
       string _fxgjOrderUrl = "https://fuwu.taobao.com/ser/detail.htm?serviceCode=FW_GOODS-1828723";
        #endregion

        #region 构造函数
        public ShopNewTaobaoView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "CouponUrl", "GetCouponToolCopy", "");
            bpImage.ImageLocation = url;
            // Keeps the dialog above other windows, including the browser opened for
            // authorisation.
            this.TopMost = true;
        }

       
        #endregion

        #region IShopView 成员
        /// <summary>
        /// 弹出编辑店铺信息的界面
        /// </summary>
        public bool ShowViewForAddShop()
        {
            txtAcount.Enabled = true;
            txtAcount.Text = "";
            txtAuthCode.Text = "";
            txtShopName.Text = "";
           
            // Drops any entity left from an earlier edit so the add starts from a fresh one.
            this.ViewEntity = null;
            this.ShowDialog();

            if (this.DialogResult == DialogResult.OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool ShowViewForEditShop(ViewEntity.ShopViewEntity viewEntity)
        {
            txtAcount.Enabled = false;
            txtAcount.Text = viewEntity.Acount;
            // The auth code is never prefilled; an edit always needs a newly pasted code.
            txtAuthCode.Text = "";
            txtShopName.Text = viewEntity.ShopName;
            this.ViewEntity = viewEntity;
            this.ShowDialog();

            // Only OnSaveSuc sets OK; closing with Cancel or the title bar returns false.
            if (this.DialogResult == DialogResult.OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        public void OnSaveFail(ViewEntity.ShopViewEntity viewEntity)
        {
            // A null argument shows nothing; otherwise the errors held on the form's own entity
            // are displayed.
            if (viewEntity == null)
            {
                return;
            }
            ErrInfoShow.ShowError(this.ViewEntity);
        }

        public void OnSaveSuc()
        {
            DialogResult = DialogResult.OK;
            this.Close();
        }
        public void ShowAutoGetAPI(Engine.MyWebBrowser wb)
        {
            Engine.CusWebBrowserForm webForm = new Engine.CusWebBrowserForm(wb, "", "申请淘宝api", false, new List<string>());
            webForm.ShowDialog();
        }
        #endregion

        private void txtAcount_EditValueChanged(object sender, EventArgs e)
        {
            string text = txtAcount.Text.Trim();

            // Keeps the shop name following the account while it is empty or differs by one
            // trailing character, ignoring case. Example: shop "abc", account typed to "abcd"
            // gives 3+1 == 4, so shop becomes "abcd"; deleting back to "ab" gives 3 == 2+1, so
            // shop becomes "ab". A manually different name is left alone.
            if (txtShopName.Text.Trim().Length == 0
                || text.IndexOf(txtShopName.Text.Trim(), StringComparison.OrdinalIgnoreCase) == 0 && txtShopName.Text.Trim().Length + 1 == text.Length
                || txtShopName.Text.Trim().IndexOf(text, StringComparison.OrdinalIgnoreCase) == 0 && txtShopName.Text.Trim().Length == text.Length + 1)
            {
                //如果之前的网店名称与淘宝账号相同，则一起修改
                txtShopName.Text = text;
            }
        }

        private void btnPaste_Click(object sender, EventArgs e)
        {
            // Cleared first so a failed or empty clipboard read never leaves an old code behind.
            txtAuthCode.Text = "";
            string clipText = null;
            try
            {
                clipText = Clipboard.GetText();
            }
            catch
            {
            }
            // A clipboard exception is swallowed and handled the same as empty clipboard text.
            if (!string.IsNullOrEmpty(clipText))
            {
                txtAuthCode.Text = clipText;
            }
            else
            {
                MessageBox.Show("剪切板中无数据。您需要先在网页中复制授权码，再单击本按钮");
            }
        }

        private void btnGetAuthCode_Click(object sender, EventArgs e)
        {
            string acount = txtAcount.Text;
            if (string.IsNullOrEmpty(acount))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先输入淘宝账号");
                return;
            }
            // The returned flag is kept for GetShopViewEntity, which decodes the code differently
            // depending on it.
            _isFxgj = Presenter.OnManualGetApp(acount);
        }

        private void lnkGetAppHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = "http://help.example/help/4177.html";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            ViewEntity.ShopViewEntity viewEntity = this.GetShopViewEntity();
            this.Presenter.OnSave(viewEntity);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private ViewEntity.ShopViewEntity GetShopViewEntity()
        {
            string authCode = txtAuthCode.Text.Trim();
            // The trimmed code is URL-encoded before any hex decoding.
            authCode = HttpUtility.UrlEncode(authCode);
            try
            {
                if (_isFxgj)
                {
                    // With the flag set, only codes carrying this prefix are decoded: the rest is
                    // hex-decoded to UTF-8 and, when it splits into exactly two comma parts, the
                    // first becomes AuthCode. Without the prefix, AwsSecret keeps the URL-encoded
                    // text.
                    if (authCode.StartsWith("ABBACCADD"))
                    {
                        authCode = authCode.Substring("ABBACCADD".Length);
                        authCode = Encoding.UTF8.GetString(Base16.Hex2Byte(authCode));
                        string[] s = authCode.Split(',');
                        if (!string.IsNullOrEmpty(authCode) && s != null && s.Length == 2)
                        {
                            this.ViewEntity.AuthCode = s[0];
                        }
                    }
                }
                else
                {
                    // Without the flag, AuthCode is cleared and the whole code is hex-decoded into
                    // the secret.
                    this.ViewEntity.AuthCode = "";
                    authCode = Encoding.UTF8.GetString(Base16.Hex2Byte(authCode));
                }
            }
            catch
            {
                // A decoding error is only logged; saving continues with the value authCode held
                // when the error occurred.
                Log.WriteLog("授权码错误");
            }
            this.ViewEntity.ShopName = txtShopName.Text.Trim();
            this.ViewEntity.Acount = txtAcount.Text.Trim();
            this.ViewEntity.SysId = 1;
            // Set after the try block, so it always receives the latest value from whichever
            // branch ran.
            this.ViewEntity.AwsSecret = authCode;

            return this.ViewEntity;
        }

       

        private void btnOrder_Click(object sender, EventArgs e)
        {
            // Passes _orderUrl as the redirect target of this sign-out address, so the browser
            // lands on the order page after the current session ends.
            string url = "http://login.taobao.com/member/logout.jhtml?f=top&out=true&redirectURL="+_orderUrl;
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void bpImage_Click(object sender, EventArgs e)
        {
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "CouponUrl", "GetConponToolQuarterUrl", "");
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void bpImage_MouseEnter(object sender, EventArgs e)
        {
            bpImage.Cursor = Cursors.Hand;
        }
    }
}
