/*
 * A dialog for adding or editing one shop's authorization. The account, shop-name and auth-code
 * boxes are bound to a ShopConfig held in ShopData, and Save extracts values from the pasted
 * auth-code text into that object before handing it to the presenter. ShowViewForAddShop and
 * ShowViewForEditShop fill the controls, set ShopData and block on ShowDialog. They return true
 * only when OnSaveSuc has set DialogResult to OK before the form closed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Top.Api.Util;
using DevExpress.XtraEditors;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using DevExpress.XtraEditors.Controls;
using Renrafen.ToolBox.Tool;
using System.Drawing;
using ShopConfiguration;
using App.AppGetting;
using App.ShopManagement;
using Views.SortPresenter;

namespace ShopAuthorization.Forms
{
    internal partial class ShopAuthForm : XtraForm, ISortPresenterView, IViewBase
    {
        public ShopAuthForm()
        {
            InitializeComponent();
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Null means the next ShopData read creates a fresh ShopConfig.
        /// </summary>
        ShopConfig shopData = null;       // 编辑店铺时由方法“ShowViewForEditShop”设置。


        /// <summary>
        /// Ties three ShopConfig properties, named by string-table entries, to the account,
        /// auth-code and shop-name controls; a null shop is ignored.
        /// </summary>
        private void UpdateTextBoxBindingSource(ShopConfig p_Shop)
        {
            if (p_Shop == null)
                return;

            p_Shop.RelativePropertyToControl(Resources2.StringTable.GetText2(34394), this._acountTextBox);
            p_Shop.RelativePropertyToControl(Resources2.StringTable.GetText2(37320), this.AuthCodeTB);
            p_Shop.RelativePropertyToControl(Resources2.StringTable.GetText2(34430), this._shopNameTextBox);

        }


        /// <summary>
        /// The getter lazily creates and binds a new ShopConfig on first use, and the setter
        /// rebinds the controls to whatever object is assigned, so the controls and the object
        /// always refer to each other.
        /// </summary>
        ShopConfig ShopData
        {
            get
            {
                if (shopData == null)
                {
                    shopData = new ShopConfig();
                    this.UpdateTextBoxBindingSource(shopData);
                }               
                return shopData;
            }
            set
            {
                shopData = value;
                this.UpdateTextBoxBindingSource(shopData);
            }
        }


        #region UI Events
        private void _btnSave_Click(object sender, EventArgs e)
        {
            //保存数据
            var shopData = GetShopData();
            Presenter.OnSave(shopData);

        }


        /// <summary>
        /// Builds the shop from the form by writing into ShopData itself, so in edit mode the
        /// caller's ShopConfig is changed in place and returned.
        /// </summary>
        private ShopConfig GetShopData()
        {
            string authCode = AuthCodeTB.Text.Trim();
            // When a string-table marker occurs, the auth code becomes the text from 12 characters
            // past the marker's start up to the next terminator, or to the end if there is none.
            if (authCode.IndexOf(Resources2.StringTable.GetText2(105290)) >= 0)
            {
                int iBeg = authCode.IndexOf(Resources2.StringTable.GetText2(105290));
                authCode = authCode.Substring(iBeg + 12);
                int iEnd = authCode.IndexOf(Resources2.StringTable.GetText2(100280));
                if (iEnd >= 0)
                    authCode = authCode.Substring(0, iEnd);
            }
                
            string accessToken = string.Empty;
            string sellerNick = string.Empty;
            string sellerId = string.Empty;
            string appkeyToDate = string.Empty;
            string appsecretToDate = string.Empty;

            // The token is cut from the untouched box text with its own marker and a 15-character
            // offset, and is only read when the extracted auth code is non-empty.
            string authCodeOrg = AuthCodeTB.Text.Trim();
            if (!string.IsNullOrEmpty(authCode) && authCodeOrg.IndexOf(Resources2.StringTable.GetText2(105318)) >= 0)
            {
                int iBeg = authCodeOrg.IndexOf(Resources2.StringTable.GetText2(105318));
                accessToken = authCodeOrg.Substring(iBeg + 15);
                int iEnd = accessToken.IndexOf(Resources2.StringTable.GetText2(100280));
                if (iEnd >= 0)
                    accessToken = accessToken.Substring(0, iEnd);

                // The token is decoded into key/value pairs, from which the seller nick, seller id
                // and two second-count values are read.
                IDictionary<string, string> authCodeMap = TopUtils.DecodeTopParams(accessToken);
                sellerNick = authCodeMap[Resources2.StringTable.GetText2(48700)].ToString();
                sellerId =  authCodeMap[Resources2.StringTable.GetText2(57084)].ToString();
                appkeyToDate = authCodeMap[Resources2.StringTable.GetText2(105352)].ToString();
                appsecretToDate = authCodeMap[Resources2.StringTable.GetText2(105382)].ToString();
            }

            // 处理淘宝数据
            ShopData.ShopName = _shopNameTextBox.Text.Trim();
            ShopData.Acount = _acountTextBox.Text.Trim();
            ShopData.AuthCode = authCode;                                   // authCode

            // Each second count is added to the current time and formatted; for example "3600"
            // gives now plus one hour.
            if (!string.IsNullOrEmpty(appkeyToDate))
                ShopData.AppKey = DateTime.Now.AddSeconds(DataConvert.ToDouble(appkeyToDate)).ToString(Resources2.StringTable.GetText2(5290));

            if (!string.IsNullOrEmpty(appsecretToDate))
                ShopData.AppSecret = DateTime.Now.AddSeconds(DataConvert.ToDouble(appsecretToDate)).ToString(Resources2.StringTable.GetText2(5290));


            ShopData.SystemId = 1;
            return ShopData;
        }


        private void _btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion


        #region ISortPresenterView member
        public ISortPresenter Presenter { get; set; }
        /// <summary>
        /// The text boxes are cleared and ShopData reset to null, so Save builds a brand-new
        /// ShopConfig.
        /// </summary>
        public bool ShowViewForAddShop()
        {
            _acountTextBox.Enabled = true;
            _acountTextBox.Text = "";
            AuthCodeTB.Text = "";
            _shopNameTextBox.Text = "";

            ShopData = null;

            this.ShowDialog();
            if (this.DialogResult == DialogResult.OK)
                return true;
            else
                return false;
        }

        /// <summary>
        /// The account box is disabled because the shop being edited keeps its account.
        /// </summary>
        public bool ShowViewForEditShop(ShopConfig p_ShopData)
        {
            _acountTextBox.Enabled = false;
            _acountTextBox.Text = p_ShopData.Acount;
            AuthCodeTB.Text = p_ShopData.AuthCode;
            _shopNameTextBox.Text = p_ShopData.ShopName;

            ShopData = p_ShopData;

            this.ShowDialog();
            if (this.DialogResult == DialogResult.OK)
                return true;
            else
                return false;
        }

        /// <summary>
        /// A null result is ignored; otherwise the errors are shown for ShopData, not for the
        /// argument.
        /// </summary>
        public void OnSaveFail(ShopConfig doSubmitExecuteResult)
        {
            if (doSubmitExecuteResult == null)
                return;

            ErrInfoShow.ShowError(ShopData);
        }

        /// <summary>
        /// Setting OK here is what makes the ShowView methods return true.
        /// </summary>
        public void OnSaveSuc()
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }



        /// <summary>
        /// Opens a modal browser window at a start address taken from the string table, using the
        /// supplied browser control.
        /// </summary>
        public void ShowAutoGetAPI(MyWebBrowser p_Wb)
        {
            string strOauthStartUrl = Resources2.StringTable.GetText2(102676);
            CusWebBrowserForm frmCwbf = new CusWebBrowserForm(p_Wb, string.Empty, strOauthStartUrl, false, new List<string>());
            frmCwbf.ShowDialog();
        }

        #endregion

        private void _homeLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ToolServer.RenrafenData.OpenLinkToRenrafen();  
        }

        private void _acountTextBox_EditValueChanged(object sender, EventArgs e)
        {
            string strTemp = _acountTextBox.Text.Trim();

            // The shop name follows the account while it is empty or differs by exactly one
            // trailing character, ignoring case. For example, shop "abc" and account "abcd"
            // (typed) or shop "abcd" and account "abc" (deleted) both copy the account across, but
            // once the names differ further the shop name stays as the user left it.
            if (_shopNameTextBox.Text.Trim().Length == 0 ||
                (strTemp.IndexOf(_shopNameTextBox.Text.Trim(), StringComparison.OrdinalIgnoreCase) == 0 &&
                _shopNameTextBox.Text.Trim().Length + 1 == strTemp.Length) ||
                (_shopNameTextBox.Text.Trim().IndexOf(strTemp, StringComparison.OrdinalIgnoreCase) == 0 &&
                _shopNameTextBox.Text.Trim().Length == strTemp.Length + 1)) 
            {
                _shopNameTextBox.Text = strTemp;
            }
        }

        private void _btnPasteAuthCode_Click(object sender, EventArgs e)
        {
            // The box is cleared first, so an empty clipboard leaves it empty.
            AuthCodeTB.Text = "";
            string sCP = null;
            // Any clipboard read failure is swallowed and treated like an empty clipboard, which
            // shows the message below.
            try
            {
                sCP = Clipboard.GetText();
            }
            catch
            {
            }
            if (!string.IsNullOrEmpty(sCP))
                AuthCodeTB.Text = sCP;
            else
                MessageBox.Show(Resources2.StringTable.GetText2(99824));
        }


        private void _btnOpenBowserAndGAuth_Click(object sender, EventArgs e)
        {
            Presenter.OnManualGetApp();
        }

        private void _applyAppLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Presenter.OnApplyApp();
        }

    }
}
