/*
 * Dialog for adding or editing one shop's account, display name and access token, serving as the
 * view half of a presenter pair. The Show methods fill the fields and block in ShowDialog.
 * Meanwhile the user opens the authorize page in a browser and pastes back what it yields.
 * btnSave_Click then runs BaseCheck, which either takes the pasted text as a ready token or cuts
 * the code out of it and exchanges it through GetAcessToken or GetAcessTokenFromRENRAFEN. The
 * token, refresh token and flags are written into the control-bound ShopViewEntity and passed to
 * Presenter.OnSave, whose success callback OnSaveSuc closes the dialog with OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Service.Cache;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Business.View.Shop
{
	/// <summary>
	/// 有赞店铺配置VIEW类
	/// </summary>
	internal class ShopQuaveZaView: DevExpress.XtraEditors.XtraForm,Renrafen.ToolBox.Business.IView.Shop.IShopQuaveZaView, Renrafen.ToolBox.Common.IViewBase
	{
        private DevExpress.XtraEditors.SimpleButton btnSave;
		private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnPaste;
		private System.Windows.Forms.TextBox txtAuthCode;
        private DevExpress.XtraEditors.SimpleButton btnGetAuthCode;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel3;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private System.Windows.Forms.LinkLabel lnkGetAuthCodeHelp;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel1;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel2;
        private DevExpress.XtraEditors.TextEdit txtAcount;
        private DevExpress.XtraEditors.TextEdit txtShopName;
        private DevExpress.XtraEditors.LabelControl label1;
        DevExpress.XtraEditors.LabelControl lblAuthcodeInfo;
        private System.ComponentModel.IContainer components = null;

        #region 构造
        /// <summary>
        /// 构造
        /// </summary>
		public ShopQuaveZaView()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
            // Keeps the dialog above other windows, including the browser that the buttons open
            // while the user is fetching a code.
            this.TopMost = true;
		}
        #endregion

        #region IShopAddModiView 成员
        /// <summary>
        /// 保存成功
        /// </summary>
        public void OnSaveSuc()
        {
            // Setting DialogResult before Close is what makes the ShowDialog call in
            // ShowViewForAddShop or ShowViewForEditShop return true; no other code in this form
            // sets OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 保存失败
        /// </summary>
        /// <param name="viewEntity"></param>
        public void OnSaveFail(Renrafen.ToolBox.ViewEntity.ShopViewEntity viewEntity)
        {
            // Nothing is shown when the presenter passes back null.
            if (viewEntity != null)
            {//返回实体类不为空
                ErrInfoShow.ShowError(this.ViewEntity);
            }
        }

        /// <summary>
        /// 展示视图-添加店铺
        /// </summary>
        /// <returns></returns>
        public bool ShowViewForAddShop()
        {
            // The account box is editable only when adding. Clearing ViewEntity means the next
            // access to it creates a fresh entity bound to these controls, so nothing from an
            // earlier edit leaks into the new shop.
            this.txtAcount.Enabled = true;
            this.txtAcount.Text = "";
            this.txtShopName.Text = "";
            this.txtAuthCode.Text = "";
            this.ViewEntity = null;
            lblAuthcodeInfo.Visible = false;
            // Blocks until the dialog closes; closing through Cancel or the title bar leaves
            // DialogResult other than OK, so the method returns false.
            this.ShowDialog();
            if (this.DialogResult == DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 展示视图-修改店铺
        /// </summary>
        /// <param name="viewEntity">店铺实体类</param>
        /// <returns></returns>
        public bool ShowViewForEditShop(Renrafen.ToolBox.ViewEntity.ShopViewEntity viewEntity)
        {
            // viewEntity must not be null, since its members are read at once. The account is
            // locked, and the passed entity becomes the one that btnSave_Click fills, so a save
            // updates it in place rather than a copy.
            this.txtAcount.Enabled = false;
            this.txtAcount.Text = viewEntity.Acount;
            this.txtShopName.Text = viewEntity.ShopName;
            this.txtAuthCode.Text = viewEntity.AuthCode;
            this.ViewEntity = viewEntity;
            // An empty stored token shows the red notice, outside the group box, that the code has
            // expired and must be fetched again.
            if (string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                lblAuthcodeInfo.Visible = true;
            }
            else
            {
                lblAuthcodeInfo.Visible = false;
            }
            this.ShowDialog();
            if (this.DialogResult == DialogResult.OK)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region IView 成员

        /// <summary>
        /// Set by the presenter side; btnSave_Click calls it without a null check, so it must be
        /// assigned before the user can press Save.
        /// </summary>
        IShopQuaveZaPresenter presenter;
        /// <summary>
        /// Presenter
        /// </summary>
        public IShopQuaveZaPresenter Presenter
        {
            get { return presenter; }
            set { presenter = value; }
        }

        #endregion

        #region 属性
        /// <summary>
        /// Backing field for ViewEntity; null means no entity exists yet, not an empty one.
        /// </summary>
        Renrafen.ToolBox.ViewEntity.ShopViewEntity _viewEntity = null;
        // Last token returned by a successful exchange, and the refresh token that came with it.
        string _exchangedToken = null;
        /// <summary>
        /// Both stay unset until BaseCheck completes a code exchange, and they persist across Save
        /// clicks for as long as this form instance lives.
        /// </summary>
        string _exchangedRefreshToken = string.Empty;
        /// <summary>
        /// 将实例中的数据绑定到控件上
        /// </summary>
        /// <param name="viewEntity"></param>
        private void RegisterCtlToShopViewEntity(Renrafen.ToolBox.ViewEntity.ShopViewEntity viewEntity)
        {
            // Binds the Acount, ShopName and AuthCode properties to their text controls. Null is
            // skipped, so setting ViewEntity to null leaves the controls unbound until the getter
            // next creates an entity.
            if (viewEntity != null)
            {
                viewEntity.RelativePropertyToControl("Acount", this.txtAcount);
                viewEntity.RelativePropertyToControl("ShopName", this.txtShopName);
                viewEntity.RelativePropertyToControl("AuthCode", this.txtAuthCode);
            }
        }

        /// <summary>
        /// 实体类
        /// </summary>
        private Renrafen.ToolBox.ViewEntity.ShopViewEntity ViewEntity
        {
            get
            {
                // Lazily creates and binds an entity, so callers never see null even after
                // ShowViewForAddShop cleared it.
                if (_viewEntity == null)
                {
                    _viewEntity = new Renrafen.ToolBox.ViewEntity.ShopViewEntity();
                    this.RegisterCtlToShopViewEntity(_viewEntity);
                }
                return _viewEntity;
            }
            set
            {
                // The setter rebinds the controls to the new entity; with null it binds nothing
                // and the getter will create a new one.
                _viewEntity = value;
                this.RegisterCtlToShopViewEntity(_viewEntity);
            }
        }
        #endregion

        #region 事件
        private void btnOrder_Click(object sender, EventArgs e)
        {
            // Opens a fixed service page in the default browser.
            string url = "http://www.toolsite.example/services/Service.aspx?id=35";
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
        //分享页面的地址
        const string shareUrl = "http://auth.toolsite.example/gjxyz.aspx";
        /// <summary>
        /// 获取授权页
        /// </summary>
        /// <returns></returns>
        public string GetRedirectUrl()
        {
            // Builds the authorize request with the app key as client_id, a fixed state value and
            // shareUrl as redirect_uri. The same shareUrl is sent again as redirect_uri in both
            // exchange methods, because OAuth requires the redirect given at exchange to match the
            // one used here.
            string url =
                    "https://open.youzan.com/oauth/authorize?response_type=code&client_id="
                    + QuaveZaAppInfo.QuaveZaAppKey + "&state=gjxyz&redirect_uri=" + shareUrl + "&fs=1";

            return url;
        }


        /// <summary>
        /// 取授权码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGetAuthCode_Click(object sender, EventArgs e)
        {
            // Only opens the page; the code reaches this form when the user copies it and presses
            // Paste.
            string m = GetRedirectUrl();
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(m);
        }

        /// <summary>
        /// 粘贴授权码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPaste_Click(object sender, EventArgs e)
        {
            // The box is cleared first, so a failed or empty clipboard read leaves it empty rather
            // than holding the previous text.
            this.txtAuthCode.Text = "";
            string strTemp = null;
            try
            {
                // Clipboard access can throw; any exception is swallowed and treated like an empty
                // clipboard, which then shows the hint message below.
                strTemp = Clipboard.GetText();
            }
            catch
            {
                // ignored
            }

            if (!string.IsNullOrEmpty(strTemp))
            {
                this.txtAuthCode.Text = strTemp;
            }
            else
            {
                MessageBox.Show("剪切板中无数据。您需要先在网页中复制授权码，再单击本按钮");
            }
        }


        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string token = string.Empty;
            string userName = string.Empty;
            bool needOrder = false;//还没有订购，请先订购
            int expires_in = 0;
            string refresh_token = string.Empty;
            int re_expires_in = 0;
            // An account is required; without one nothing else is checked or saved.
            if (this.txtAcount.Text.Trim().Length <= 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先输入有赞网店帐号");
            }
            else
            {
                //获得用户昵称，并验证码合法性。取得token 字符串

                bool bOld = false;
                // Whether the text held a code must be decided before BaseCheck runs, because a
                // successful exchange replaces the textbox content with the bare token.
                if (this.txtAuthCode.Text.Trim().IndexOf("code=", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    bOld = true;
                }

                // On false BaseCheck has already shown its own message, so the handler just
                // returns.
                bool bl = this.BaseCheck(out token, out userName, out needOrder, out expires_in, out refresh_token, out re_expires_in);
                if (!bl) return;
                // A second Save in the same dialog, for example after the presenter rejected the
                // first, finds the bare token in the box. BaseCheck's direct-token path returns no
                // refresh token. Matching against _exchangedToken restores the refresh token that
                // came with it and treats the save as an exchange again.
                if (!bOld && _exchangedToken != null && token == _exchangedToken)
                {
                    bOld = true;
                    refresh_token = _exchangedRefreshToken;
                }

                // These writes go to the entity bound to the controls; SysId and AppKey are fixed
                // values, not user input.
                this.ViewEntity.ShopName = this.txtShopName.Text.Trim();
                this.ViewEntity.Acount = this.txtAcount.Text.Trim();
                this.ViewEntity.AuthCode = token;
                this.ViewEntity.SysId = 22;
                this.ViewEntity.RefreshCode = refresh_token;
                this.ViewEntity.AppKey = QuaveZaAppInfo.QuaveZaAppKey;
                // Only tokens obtained by code exchange carry a refresh token, so only they are
                // flagged HasExpiryInfo and also copy the refresh token into Remark. A pasted bare
                // token is saved with HasExpiryInfo false and an empty RefreshCode.
                if (bOld)
                {
                    this.ViewEntity.Remark = refresh_token;
                    this.ViewEntity.HasExpiryInfo = true;
                }
                else
                {
                    this.ViewEntity.HasExpiryInfo = false;
                }
                Renrafen.ToolBox.ViewEntity.ShopViewEntity shop = this.ViewEntity;

                // The presenter decides the outcome and reports back through OnSaveSuc or
                // OnSaveFail; the form stays open until then.
                this.Presenter.OnSave(shop);
            }
        }

        /// <summary>
        /// 基本验证
        /// </summary>
        /// <param name="token"></param>
        /// <param name="userName"></param>
        /// <param name="needOrder"></param>
        /// <param name="expires_in"></param>
        /// <returns></returns>
        private bool BaseCheck(out string token, out string userName, out bool needOrder, out int expires_in, out string refresh_token, out int re_expires_in)
        {
            // All out values start empty so every return path leaves them defined. bl is never set
            // to false, so the final returns report success, and each failure returns false
            // directly after showing its message.
            bool bl = true;
            token = string.Empty;
            userName = string.Empty;
            needOrder = false;
            expires_in = 0;
            refresh_token = string.Empty;
            re_expires_in = 0;
            //获得用户昵称，并验证码合法性。取得token 字符串
            string m_code = this.txtAuthCode.Text.Trim();
            // Empty or whitespace-only input stops here with a prompt to run steps 1 and 2 first.
            if (string.IsNullOrEmpty(m_code))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("还未完成店铺授权。请先获取并输入授权验证码（即执行界面上的第1，2步）");
                return false;
            }

            string m_codetxt = string.Empty;
            //根据授权码，取有赞token
            if (m_code.IndexOf("code=", StringComparison.OrdinalIgnoreCase) < 0)
            {
                //直接是token字符串,不用接口获取token
                token = m_code;
                // Text without "code=" is taken as an already issued token and returned with no
                // network call, leaving refresh_token empty.
                return bl;
            }

            else
            {
                // The code runs from just after "code=" (5 characters) to the next "&". For
                // "…?code=ab12&state=gjxyz" this yields "ab12"; with no "&" the rest of the text
                // is kept.
                int qp_index = m_code.IndexOf("code=", StringComparison.OrdinalIgnoreCase);
                m_codetxt = m_code.Substring(qp_index + 5);
                int fg_index_code = m_codetxt.IndexOf("&");
                if (fg_index_code > 0)
                {
                    m_codetxt = m_codetxt.Substring(0, fg_index_code);
                }

                DateTime collectDate = DateTime.MinValue;
                string strCollectDate = string.Empty;
                string AccountInfo = string.Empty;

                qp_index = m_code.IndexOf("state=", StringComparison.OrdinalIgnoreCase);
                if (qp_index >= 0)
                {
                    AccountInfo = m_code.Substring(qp_index + 6);
                    fg_index_code = AccountInfo.IndexOf("&");
                    if (fg_index_code > 0)
                    {
                        AccountInfo = AccountInfo.Substring(0, fg_index_code);
                    }
                }

                string errMsg = string.Empty;

                // A per-user config flag chooses the exchange route, and it defaults to false.
                // When "Authcode" is true the code goes through GetAcessTokenFromRENRAFEN;
                // otherwise it goes straight to the token endpoint through GetAcessToken.
                bool HasShopExpiryTime = Renrafen.CommonUtil.DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "QuaveZa", "Authcode", "false"));
                if (HasShopExpiryTime)
                {
                    GetAcessTokenFromRENRAFEN(m_codetxt, out userName, out token, out needOrder, out errMsg, out expires_in, out refresh_token, out re_expires_in);
                }
                else
                {
                    GetAcessToken(m_codetxt, out userName, out token, out needOrder, out errMsg, out expires_in, out refresh_token, out re_expires_in);
                }
                // Once the flag is set to true, nothing in this form sets it back, so later
                // dialogs keep using GetAcessTokenFromRENRAFEN.
                if (string.IsNullOrEmpty(token))
                {
                    //获取授权码失败后，下次改用另一种方式获取token
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "QuaveZa", "Authcode", "true");
                }

                if (string.IsNullOrEmpty(token))
                {
                    //是否未订购应用
                    if (needOrder)
                    {
                        //还没有订购，请先订购
                        this.txtAuthCode.Text = string.Empty;
                        DevExpress.XtraEditors.XtraMessageBox.Show("授权码获取失败,请重新获取授权码！");
                        string url = Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig", "Suning", "OrderUrl");
                        Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
                    }
                    else
                    {
                        // The used code is cleared so the next Save cannot resend it; an
                        // authorization code is single-use.
                        this.txtAuthCode.Text = string.Empty;
                        if (!string.IsNullOrEmpty(errMsg))
                        {
                            if (!string.IsNullOrEmpty(errMsg))
                            {
                                if (errMsg.IndexOf("请联系主账号添加权限") >= 0)
                                {
                                    DevExpress.XtraEditors.XtraMessageBox.Show(errMsg + ",请查看帮助，并根据打开的帮助给该子帐号进行授权");
                                    string url = Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig", "Suning", "SetChildAccountHelp");
                                    Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
                                    return false;
                                }
                            }
                        }
                        // Any other failure is reported as an invalid or expired code, and the
                        // authorize page is reopened so the user can fetch a new one.
                        DevExpress.XtraEditors.XtraMessageBox.Show("授权码不正确或已过期！" + Environment.NewLine + "请重新获取授权码");
                        string url1 = GetRedirectUrl();
                        Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url1);
                    }
                    return false;
                }

                else
                {
                    // The box now holds the token instead of the code, so a retried Save takes the
                    // direct-token path. The cached pair lets btnSave_Click recover the refresh
                    // token on that path.
                    txtAuthCode.Text = token;
                    _exchangedToken = token;
                    _exchangedRefreshToken = refresh_token;
                }
            }
            return bl;
        }

        /// <summary>
        /// 根据授权码取有赞token
        /// </summary>
        /// <param name="code"></param>
        /// <param name="userName"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        private void GetAcessToken(string code, out string userName, out string token, out bool needOrder, out string errMsg, out int expires_in, out string refresh_token, out int re_expires_in)
        {
            // Out values start empty; any failure below only logs, leaving token empty, which
            // BaseCheck treats as a failed exchange.
            userName = string.Empty;
            token = string.Empty;
            needOrder = false;
            errMsg = string.Empty;
            re_expires_in = 0;
            expires_in = 0;
            refresh_token = string.Empty;
            string app_key = QuaveZaAppInfo.QuaveZaAppKey;
            string app_secret = QuaveZaAppInfo.QuaveZaAppSecret;
            string redirect_uri = shareUrl;
            // The parameters are first assembled as a query string on the endpoint URL; the POST
            // body is cut from it below.
            string u = "https://open.youzan.com/oauth/token";
            u = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(u, "client_id", app_key);
            u = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(u, "client_secret", app_secret);
            u = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(u, "code", code);
            u = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(u, "redirect_uri", redirect_uri);
            u = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(u, "grant_type", "authorization_code");

            int tryCount = 0;
            HttpWebRequest request = null;
            WebResponse response = null;
            System.IO.Stream rs = null;
            System.IO.StreamReader reader = null;
            // Each outer round resets the locals. The loop repeats only while response is still
            // null, meaning no reply was received this round. tryCount becomes 1, 2 and 3 on the
            // retry checks and 4 stops it, so there are at most four rounds.
            do
            {
                request = null;
                response = null;
                rs = null;
                reader = null;
                try
                {
                    string retString = string.Empty;

                    {
                        // Up to three POSTs per round. A non-empty reply without the busy marker
                        // ends the loop; otherwise it waits one second and sends again. After the
                        // third try, whatever was last read is parsed.
                        for (int i = 1; i <= 3; i++)
                        {
                            //有赞官方推荐用POST获取AccessToken
                            byte[] data = Encoding.ASCII.GetBytes(u.Replace("https://open.youzan.com/oauth/token?", ""));
                            request = (HttpWebRequest)WebRequest.Create("https://open.youzan.com/oauth/token");
                            request.Method = "POST";
                            request.ContentType = "application/x-www-form-urlencoded";
                            // ContentLength is set before the request stream is opened, as
                            // HttpWebRequest expects for a body of known size.
                            request.ContentLength = data.Length;
                            using (System.IO.Stream newStream = request.GetRequestStream())
                            {
                                newStream.Write(data, 0, data.Length);
                            }

                            // An HTTP error status makes GetResponse throw a WebException. It is
                            // caught and logged below, and whether another round follows depends
                            // on whether response was assigned earlier.
                            WebResponse wrs = request.GetResponse();
                            using (response = wrs)
                            {
                                reader = new System.IO.StreamReader(wrs.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                                retString = reader.ReadToEnd();
                            }
                            if (!string.IsNullOrEmpty(retString) && retString.IndexOf("请稍等系统繁忙") < 0)
                            {
                                break;
                            }
                            else
                            {
                                System.Threading.Thread.Sleep(1000);
                            }
                        }

                    }
                    if (!string.IsNullOrEmpty(retString))
                    {
                        // Only access_token, expires_in and refresh_token are read, and a missing
                        // key leaves its default. A reply that is not a JSON object throws, is
                        // logged, and leaves token empty.
                        JObject jo = (JObject)JsonConvert.DeserializeObject(retString);
                        JValue jv = (JValue)jo["access_token"];
                        if (jv != null)
                        {
                            token = Renrafen.CommonUtil.DataConvert.ToString(jv.Value);
                        }
                        JValue jv1 = (JValue)jo["expires_in"];
                        if (jv1 != null)
                        {
                            expires_in = Renrafen.CommonUtil.DataConvert.ToInt(jv1.Value);
                        }
                        JValue jv2 = (JValue)jo["refresh_token"];
                        if (jv2 != null)
                        {
                            refresh_token = Renrafen.CommonUtil.DataConvert.ToString(jv2.Value);
                        }
                    }
                }
                catch (Exception res)
                {
                    Log.WriteLog(res);
                }
                finally
                {
                    // Cleanup runs on every round, success or failure; response has already been
                    // disposed by the using block, and closing it again here is harmless.
                    if (reader != null)
                    {
                        reader.Close();
                        reader.Dispose();
                    }
                    if (rs != null)
                    {
                        rs.Close();
                        rs.Dispose();
                    }
                    if (response != null)
                        response.Close();
                }
            } while (response == null && (tryCount = tryCount + 1) <= 3);
        }
        #endregion

        #region 关闭
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion

        private void txtAcount_EditValueChanged(object sender, EventArgs e)
        {
            string acount = this.txtAcount.Text.Trim();
            // The shop name follows the account while it is empty or differs from the account by
            // one character at the end. For example, with account "abc" and name "ab", "abc"
            // starts with "ab" and 2 + 1 = 3, so the name becomes "abc". Deleting from account
            // "abc" to "ab" matches the second case the same way. A name the user typed
            // differently stops the mirroring. && binds tighter than ||.
            if (this.txtShopName.Text.Trim().Length <= 0
                || acount.IndexOf(this.txtShopName.Text.Trim(), StringComparison.OrdinalIgnoreCase) == 0
                && this.txtShopName.Text.Trim().Length + 1 == acount.Length
                ||
                this.txtShopName.Text.Trim().IndexOf(acount, StringComparison.OrdinalIgnoreCase) == 0
                && this.txtShopName.Text.Trim().Length == acount.Length + 1)
            {
                this.txtShopName.Text = acount;
            }
        }


        /// <summary>
        /// Opens a fixed help page in the default browser.
        /// </summary>
        private void lnkGetAuthCodeHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = "http://www.toolsite.example/help/3990.html";
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btn_regist_Click(object sender, EventArgs e)
        {
            //用系统默认浏览器打开注册页面
            string url = "http://www.toolsite.example/Reg.aspx";
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btn_getSecretBack_Click(object sender, EventArgs e)
        {
            //用系统默认浏览器打开找回密码页面
            string url = "http://www.toolsite.example/RegPsw.aspx";
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //用系统默认浏览器打开如何获取授权码帮助页面
            string url = "http://www.toolsite.example/services/Service.aspx?id=31";
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// Performs the same exchange as GetAcessToken, but as a single GET to a handler, with
        /// every parameter in the query string. There is no retry; any exception is logged and
        /// leaves token empty. The reply is read for the same three keys.
        /// </summary>
        private void GetAcessTokenFromRENRAFEN(string code, out string userName, out string token, out bool needOrder, out string errMsg, out int expires_in, out string refresh_token, out int re_expires_in)
        {
            userName = string.Empty;
            token = string.Empty;
            needOrder = false;
            errMsg = string.Empty;
            re_expires_in = 0;
            expires_in = 0;
            refresh_token = string.Empty;
            string app_key = QuaveZaAppInfo.QuaveZaAppKey;
            string app_secret = QuaveZaAppInfo.QuaveZaAppSecret;
            string redirect_uri = shareUrl;
            string u = "http://api.toolsite.example/Handlers/DefaultYZClientHandler.ashx";
            u = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(u, "client_id", app_key);
            u = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(u, "client_secret", app_secret);
            u = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(u, "code", code);
            u = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(u, "redirect_uri", redirect_uri);
            u = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(u, "grant_type", "authorization_code");

            string strHotIPJson = "";
            strHotIPJson = u;
            try
            {
                System.Net.WebClient MyWebClient = new System.Net.WebClient();
                Byte[] pageData = MyWebClient.DownloadData(strHotIPJson);
                // The reply bytes are decoded as UTF-8 regardless of any charset the server
                // declares.
                strHotIPJson = Encoding.UTF8.GetString(pageData);
                if (!string.IsNullOrEmpty(strHotIPJson))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(strHotIPJson);
                    JValue jv = (JValue)jo["access_token"];
                    if (jv != null)
                    {
                        token = Renrafen.CommonUtil.DataConvert.ToString(jv.Value);
                    }
                    JValue jv1 = (JValue)jo["expires_in"];
                    if (jv1 != null)
                    {
                        expires_in = Renrafen.CommonUtil.DataConvert.ToInt(jv1.Value);
                    }
                    JValue jv2 = (JValue)jo["refresh_token"];
                    if (jv2 != null)
                    {
                        refresh_token = Renrafen.CommonUtil.DataConvert.ToString(jv2.Value);
                    }

                }
            }
            catch (Exception res)
            {
                Log.WriteLog(res);
            }

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only non-null when the designer added container-owned components; the
            // controls themselves are disposed by the base form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout: creates the controls and places the inputs inside groupBox1. It wires
        /// the Save, Cancel, get-code, paste, help-link and account-changed handlers. The red
        /// expired-code label sits outside the group, beside the buttons, and starts visible until
        /// a Show method sets it.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnPaste = new DevExpress.XtraEditors.SimpleButton();
            this.txtAuthCode = new System.Windows.Forms.TextBox();
            this.btnGetAuthCode = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.lnkGetAuthCodeHelp = new System.Windows.Forms.LinkLabel();
            this.renrafenLabel3 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.renrafenLabel1 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel2 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtAcount = new DevExpress.XtraEditors.TextEdit();
            this.txtShopName = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.lblAuthcodeInfo = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(277, 289);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(309, 16);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(84, 14);
            this.labelControl1.TabIndex = 54;
            this.labelControl1.Text = "输入有赞店帐号";
            // 
            // btnPaste
            // 
            this.btnPaste.Appearance.Options.UseTextOptions = true;
            this.btnPaste.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btnPaste.Location = new System.Drawing.Point(305, 140);
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Size = new System.Drawing.Size(125, 23);
            this.btnPaste.TabIndex = 7;
            this.btnPaste.Text = "2. 粘贴授权码";
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // txtAuthCode
            // 
            this.txtAuthCode.Location = new System.Drawing.Point(84, 76);
            this.txtAuthCode.Multiline = true;
            this.txtAuthCode.Name = "txtAuthCode";
            this.txtAuthCode.PasswordChar = '*';
            this.txtAuthCode.Size = new System.Drawing.Size(215, 120);
            this.txtAuthCode.TabIndex = 3;
            // 
            // btnGetAuthCode
            // 
            this.btnGetAuthCode.Location = new System.Drawing.Point(305, 78);
            this.btnGetAuthCode.Name = "btnGetAuthCode";
            this.btnGetAuthCode.Size = new System.Drawing.Size(125, 23);
            this.btnGetAuthCode.TabIndex = 5;
            this.btnGetAuthCode.Text = "1. 获取并复制授权码";
            this.btnGetAuthCode.Click += new System.EventHandler(this.btnGetAuthCode_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(363, 288);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Appearance.Options.UseTextOptions = true;
            this.groupBox1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.groupBox1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupBox1.Controls.Add(this.txtAuthCode);
            this.groupBox1.Controls.Add(this.lnkGetAuthCodeHelp);
            this.groupBox1.Controls.Add(this.renrafenLabel3);
            this.groupBox1.Controls.Add(this.btnGetAuthCode);
            this.groupBox1.Controls.Add(this.btnPaste);
            this.groupBox1.Controls.Add(this.labelControl1);
            this.groupBox1.Controls.Add(this.pictureEdit1);
            this.groupBox1.Controls.Add(this.renrafenLabel1);
            this.groupBox1.Controls.Add(this.renrafenLabel2);
            this.groupBox1.Controls.Add(this.txtAcount);
            this.groupBox1.Controls.Add(this.txtShopName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(438, 261);
            this.groupBox1.TabIndex = 14;
            // 
            // lnkGetAuthCodeHelp
            // 
            this.lnkGetAuthCodeHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkGetAuthCodeHelp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            this.lnkGetAuthCodeHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lnkGetAuthCodeHelp.Location = new System.Drawing.Point(306, 108);
            this.lnkGetAuthCodeHelp.Name = "lnkGetAuthCodeHelp";
            this.lnkGetAuthCodeHelp.Size = new System.Drawing.Size(111, 16);
            this.lnkGetAuthCodeHelp.TabIndex = 6;
            this.lnkGetAuthCodeHelp.TabStop = true;
            this.lnkGetAuthCodeHelp.Text = "获取授权码帮助";
            this.lnkGetAuthCodeHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkGetAuthCodeHelp_LinkClicked);
            // 
            // renrafenLabel3
            // 
            this.renrafenLabel3.AutoSize = true;
            this.renrafenLabel3.Location = new System.Drawing.Point(32, 79);
            this.renrafenLabel3.Name = "renrafenLabel3";
            this.renrafenLabel3.ShowSuffix = true;
            this.renrafenLabel3.Size = new System.Drawing.Size(50, 14);
            this.renrafenLabel3.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel3.SuffixText = "*";
            this.renrafenLabel3.TabIndex = 11;
            this.renrafenLabel3.Text = "授权码*";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 260);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(438, 1);
            this.pictureEdit1.TabIndex = 17;
            // 
            // renrafenLabel1
            // 
            this.renrafenLabel1.AutoSize = true;
            this.renrafenLabel1.Location = new System.Drawing.Point(20, 18);
            this.renrafenLabel1.Name = "renrafenLabel1";
            this.renrafenLabel1.ShowSuffix = true;
            this.renrafenLabel1.Size = new System.Drawing.Size(62, 14);
            this.renrafenLabel1.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel1.SuffixText = "*";
            this.renrafenLabel1.TabIndex = 1;
            this.renrafenLabel1.Text = "有赞账号*";
            // 
            // renrafenLabel2
            // 
            this.renrafenLabel2.AutoSize = true;
            this.renrafenLabel2.Location = new System.Drawing.Point(21, 47);
            this.renrafenLabel2.Name = "renrafenLabel2";
            this.renrafenLabel2.ShowSuffix = true;
            this.renrafenLabel2.Size = new System.Drawing.Size(62, 14);
            this.renrafenLabel2.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel2.SuffixText = "*";
            this.renrafenLabel2.TabIndex = 2;
            this.renrafenLabel2.Text = "网店名称*";
            // 
            // txtAcount
            // 
            this.txtAcount.Location = new System.Drawing.Point(85, 14);
            this.txtAcount.Name = "txtAcount";
            this.txtAcount.Size = new System.Drawing.Size(215, 21);
            this.txtAcount.TabIndex = 1;
            this.txtAcount.EditValueChanged += new System.EventHandler(this.txtAcount_EditValueChanged);
            // 
            // txtShopName
            // 
            this.txtShopName.Location = new System.Drawing.Point(85, 44);
            this.txtShopName.Name = "txtShopName";
            this.txtShopName.Size = new System.Drawing.Size(214, 21);
            this.txtShopName.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(309, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 14);
            this.label1.TabIndex = 5;
            this.label1.Text = "不多于30个字符";
            // 
            // lblAuthcodeInfo
            // 
            this.lblAuthcodeInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAuthcodeInfo.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblAuthcodeInfo.Appearance.Options.UseFont = true;
            this.lblAuthcodeInfo.Appearance.Options.UseForeColor = true;
            this.lblAuthcodeInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblAuthcodeInfo.Location = new System.Drawing.Point(23, 292);
            this.lblAuthcodeInfo.Name = "lblAuthcodeInfo";
            this.lblAuthcodeInfo.Size = new System.Drawing.Size(197, 19);
            this.lblAuthcodeInfo.TabIndex = 23;
            this.lblAuthcodeInfo.Text = "授权码已过期，请重新获取授权码！";
            // 
            // ShopQuaveZaView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 319);
            this.Controls.Add(this.lblAuthcodeInfo);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShopQuaveZaView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "有赞店铺配置";
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
