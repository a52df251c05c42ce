/*
 * Collects a shop's account, shop name and authorization code in a modal dialog and binds them to
 * a ShopViewEntity that the presenter receives on save. ShowViewForAddShop and ShowViewForEditShop
 * first reset or fill the controls and set the entity, then block in ShowDialog. They return true
 * only if the presenter has called OnSaveSuc, which sets DialogResult to OK. On save,
 * GetShopViewEntity pulls the session value out of pasted URL-style text. It also decodes any
 * top_parameters into expiry timestamps. The single _viewEntity field is the state shared by the
 * show methods, the save path and the failure callback.
 */
using System.Windows.Forms;

namespace Renrafen.ToolBox.View
{
    using System;
    using System.Collections.Generic;
    using Renrafen.ToolBox.IPresenter;
    using Renrafen.ToolBox.IView;
    using DevExpress.XtraEditors;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Controls;
    using Renrafen.ToolBox.ViewEntity;
    using Renrafen.ToolBox.Tool;
    using Renrafen.CommonUtil;
    using System.Drawing;

    /// <summary>
    /// 添加淘宝/天猫店铺
    /// </summary>
    internal partial class ShopTaobaoView : DevExpress.XtraEditors.XtraForm, IShopTaobaoView
    {
        #region 构造函数
        public ShopTaobaoView()
        {
            this.InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;

        }
        #endregion

        #region Private Filed
        private ShopViewEntity _viewEntity = null;
        /// <summary>
        /// Created lazily on first read, so assigning null resets it to a fresh entity on next use;
        /// every assignment or creation re-links the three text controls to the new instance.
        /// </summary>
        private ShopViewEntity ViewEntity
        {
            set
            {
                this._viewEntity = value;
                this.RegisterCtlToShopViewEntity(this._viewEntity);
            }
            get
            {
                if (this._viewEntity == null)
                {
                    this._viewEntity = new ShopViewEntity();
                    this.RegisterCtlToShopViewEntity(this._viewEntity);
                }
                return this._viewEntity;
            }
        }

        /// <summary>
        /// Links the entity's Acount, AuthCode and ShopName properties to their text boxes; a null
        /// entity is ignored.
        /// </summary>
        private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }
            viewEntity.RelativePropertyToControl("Acount", this.txtAcount);
            viewEntity.RelativePropertyToControl("AuthCode", this.txtAuthCode);
            viewEntity.RelativePropertyToControl("ShopName", this.txtShopName);
        }
        #endregion

        #region Private Handle

        /// <summary>
        /// The dialog stays open after this call; it closes only when the presenter answers with
        /// OnSaveSuc, or shows errors via OnSaveFail.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            ShopViewEntity viewEntity = this.GetShopViewEntity();
            this.Presenter.OnSave(viewEntity);
        }

        private ShopViewEntity GetShopViewEntity()
        {
            // If the text contains "top_session=", keeps only its value: for
            // "x?top_session=abc&y=1" the cut at index+12 (the key's length) gives "abc&y=1", then
            // the cut at "&" gives "abc". Text without the key is used whole.
            string strAuthCode = this.txtAuthCode.Text.Trim();
            if (strAuthCode.IndexOf("top_session=") >= 0)
            {
                int startIndex = strAuthCode.IndexOf("top_session=");
                strAuthCode = strAuthCode.Substring(startIndex + 12);
                int endIndex = strAuthCode.IndexOf("&");
                if (endIndex >= 0)
                {
                    strAuthCode = strAuthCode.Substring(0, endIndex);
                }
            }

            string top_parameters = string.Empty;
            string refresh_token = string.Empty;
            string visitor_nick = string.Empty;
            string w2_expires_in = string.Empty;
            string r2_expires_in = string.Empty;

            // Re-reads the full text, because strAuthCode may already be trimmed to the session
            // value; top_parameters are decoded only when that session value is non-empty.
            string authCode = this.txtAuthCode.Text.Trim();
            if (!string.IsNullOrEmpty(strAuthCode) && authCode.IndexOf("top_parameters=") >= 0)
            {
                int startIndex = authCode.IndexOf("top_parameters=");
                // 15 is the length of "top_parameters=", so the substring starts at the value,
                // which is then cut at the next "&".
                top_parameters = authCode.Substring(startIndex + 15);
                int endIndex = top_parameters.IndexOf("&");
                if (endIndex >= 0)
                {
                    top_parameters = top_parameters.Substring(0, endIndex);
                }
                IDictionary<string, string> topParams = global::Top.Api.Util.TopUtils.DecodeTopParams(top_parameters);
                // The decoded parameters are read by indexer, so all four keys are expected to be
                // present.
                refresh_token = topParams["refresh_token"].ToString();
                visitor_nick = topParams["visitor_nick"].ToString();
                w2_expires_in = topParams["w2_expires_in"].ToString();
                r2_expires_in = topParams["r2_expires_in"].ToString();
            }

            this.ViewEntity.ShopName = this.txtShopName.Text.Trim();
            this.ViewEntity.Acount = this.txtAcount.Text.Trim();
            this.ViewEntity.AuthCode = strAuthCode;
            // Expiry seconds become an absolute time: w2_expires_in of 1800 read at 10:00:00
            // stores 10:30:00 in AppKey, and r2_expires_in does the same into AppSecret. When a
            // value is absent, the previous value on the entity is kept.
            if (!string.IsNullOrEmpty(w2_expires_in))
            {
                this.ViewEntity.AppKey = DateTime.Now.AddSeconds(DataConvert.ToDouble(w2_expires_in)).ToString("yyyy-MM-dd HH:mm:ss");
            }

            if (!string.IsNullOrEmpty(r2_expires_in))
            {
                this.ViewEntity.AppSecret = DateTime.Now.AddSeconds(DataConvert.ToDouble(r2_expires_in)).ToString("yyyy-MM-dd HH:mm:ss");
            }
            this.ViewEntity.SysId = 1;

            // Returns the bound instance itself; in edit mode this is the caller's entity, so its
            // fields are updated even if the save later fails.
            return this.ViewEntity;
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region IShopTaobaoView Members

        IShopTaobaoPresenter _presenter;
        public IShopTaobaoPresenter Presenter
        {
            set
            {
                _presenter = value;
            }
            get
            {
                return _presenter;
            }
        }

        /// <summary>
        /// 显示添加淘宝/天猫店
        /// </summary>
        /// <returns>true:返回成功添加，false:返回没有添加</returns>
        public bool ShowViewForAddShop()
        {
            this.txtAcount.Enabled = true;
            this.txtAcount.Text = "";
            this.txtAuthCode.Text = "";
            this.txtShopName.Text = "";
            // Nulling the entity makes the next read create a fresh one bound to the cleared
            // controls.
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

        /// <summary>
        /// 显配置淘宝/天猫店铺
        /// </summary>
        /// <param name="viewEntity">淘宝/天猫店铺配置信息</param>
        /// <returns>true:返回修改成功，false:返回修改失败</returns>
        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
            // The account is shown read-only while editing, so only the shop name and
            // authorization code can change.
            this.txtAcount.Enabled = false;
            this.txtAcount.Text = viewEntity.Acount;
            this.txtAuthCode.Text = viewEntity.AuthCode;
            this.txtShopName.Text = viewEntity.ShopName;
            this.ViewEntity = viewEntity;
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

        /// <summary>
        /// 当添加或配置淘宝/天猫店铺失败时调用
        /// </summary>
        /// <param name="viewEntity">输入的淘宝/天猫店铺的信息</param>
        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }
            // The null check is on the argument, but the errors shown come from this form's own
            // ViewEntity.
            ErrInfoShow.ShowError(this.ViewEntity);
        }

        /// <summary>
        /// 当 添加或配置淘宝/天猫店铺成功是调用
        /// </summary>
        public void OnSaveSuc()
        {
            // Setting OK before Close is what makes the pending ShowViewForAddShop or
            // ShowViewForEditShop call return true.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion

        public void ShowAutoGetAPI(Renrafen.ToolBox.Engine.MyWebBrowser wb)
        {
            // Opens the given browser instance in a modal window titled for requesting API access;
            // the call blocks until that window closes.
            Renrafen.ToolBox.Engine.CusWebBrowserForm browserForm = new Renrafen.ToolBox.Engine.CusWebBrowserForm(wb, "", "申请淘宝api", false, new System.Collections.Generic.List<string>());
            browserForm.ShowDialog();
        }

        private void lnkLinkToRenrafen_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            ToolServer.RenrafenData.OpenLinkToRenrafen();
        }

        /// <summary>
        /// Keeps the shop name following the account while the user has not set it apart. The
        /// account is copied when the name is empty, or when one text equals the other plus one
        /// trailing character, ignoring case. Example: name "shop", account typed to "shopx", so it
        /// is copied; a name of "myshop" is left alone.
        /// </summary>
        private void txtAcount_EditValueChanged(object sender, EventArgs e)
        {
            
            string strAcount = this.txtAcount.Text.Trim();
            if (!(this.txtShopName.Text.Trim().Length > 0
                && (
                    strAcount.IndexOf(this.txtShopName.Text.Trim(), StringComparison.OrdinalIgnoreCase) !=0
                    ||
                    this.txtShopName.Text.Trim().Length + 1 !=  strAcount.Length)
                && (
                    this.txtShopName.Text.Trim().IndexOf(strAcount, StringComparison.OrdinalIgnoreCase) != 0
                    ||
                    this.txtShopName.Text.Trim().Length != strAcount.Length + 1)
                ))
            {
                this.txtShopName.Text = strAcount;
            }
        }

        private void btnPaste_Click(object sender, EventArgs e)
        {
            // The box is cleared first, so a failed clipboard read leaves it empty and shows the
            // prompt instead.
            this.txtAuthCode.Text = "";
            string strClip = null;
            try
            {
                strClip = Clipboard.GetText();
            }
            catch { }
            if (!string.IsNullOrEmpty(strClip))
            {
                this.txtAuthCode.Text = strClip;
            }
            else
            {
                MessageBox.Show("剪切板中无数据。您需要先在网页中复制授权码，再单击本按钮");
            }
        }

        private void btnGetAuthCode_Click(object sender, EventArgs e)
        {
            // The presenter decides how the authorization code is obtained; this form only
            // forwards the click.
            this.Presenter.OnManualGetApp();
        }

        private void lnkGetAppHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Presenter.OnApplyApp();
        }
    }
}
