/*
 * Collects a shop account, a display name and an authorization input, and hands them to a
 * presenter for saving. The authorization box accepts either a pasted redirect address holding a
 * "code=" parameter or a ready access token. On save, BaseCheck turns a code into a token by
 * posting to the token endpoint in GetAcessToken, writes the token back into the box, and
 * remembers it with its refresh token in two fields. btnSave_Click then fills the shared
 * ViewEntity and calls Presenter.OnSave, and the presenter answers through OnSaveSuc or
 * OnSaveFail. ShowViewForAddShop and ShowViewForEditShop reset the controls and the entity before
 * each modal session.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using System.IO;
using System.Net;
using System.Text;

namespace Renrafen.ToolBox.Business.View.Shop
{
    /// <summary>
    /// 店铺添加视图
    /// </summary>
    partial class ShopMGJXDView : DevExpress.XtraEditors.XtraForm, IShopMGJXDView
    {
        private LabelControl lblAuthcodeInfo;
    
        #region 界面

        private SimpleButton btnCancel;
        private SimpleButton btnSave;

        public ShopMGJXDView()
        {
            InitializeComponent();
            this.Icon = Tool.ToolServer.ToolBoxIcon;

            // Keeps the dialog above other windows, including the browser windows this form opens
            // for authorization.
            this.TopMost = true; //始终处于最上层
        }

        #endregion

        #region 对齐

        /// <summary>
        /// Passes the entity the names of its Acount and ShopName properties together with the text
        /// boxes that edit them; a null entity is skipped, so ViewEntity can be cleared without
        /// error.
        /// </summary>
        private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }

            viewEntity.RelativePropertyToControl("Acount", txtAcount);
            viewEntity.RelativePropertyToControl("ShopName", txtShopName);
        }

        private ShopViewEntity _viewEntity = null;
        // Last token returned by a successful exchange, and the refresh token that came with it.
        private string _exchangedToken = null;
        private string _exchangedRefreshToken = string.Empty;
        private IShopMGJXDPresenter _presenter;
        private Controls.RenrafenLabel renrafenLabel6;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private System.Windows.Forms.TextBox txtAuthCode;
        private System.Windows.Forms.LinkLabel lnkGetAuthCodeHelp;
        private DevExpress.XtraEditors.SimpleButton btnGetAuthCode;
        private DevExpress.XtraEditors.SimpleButton btnPaste;
        private Controls.RenrafenLabel renrafenLabel4;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.TextEdit txtAcount;
        private DevExpress.XtraEditors.TextEdit txtShopName;
        private DevExpress.XtraEditors.LabelControl label1;

        /// <summary>
        /// Creates the entity lazily on first read and registers the controls with it; assigning
        /// null clears it, so the next read builds and registers a fresh one.
        /// </summary>
        private ShopViewEntity ViewEntity
        {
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
                _viewEntity = value;
                RegisterCtlToShopViewEntity(_viewEntity);
            }
        }

        /// <summary>
        /// Validates the account, turns the authorization input into a token through BaseCheck,
        /// fills ViewEntity and passes it to the presenter. Nothing is saved when the account is
        /// blank or BaseCheck fails.
        /// </summary>
        void btnSave_Click(object sender, EventArgs e)
        {

            string token = string.Empty;
            string userName = string.Empty;
            bool needOrder = false;
            DateTime expires_in = DateTime.MinValue;
            string refresh_token = string.Empty;
            DateTime re_expires_in = DateTime.MinValue;

            if (this.txtAcount.Text.Trim().Length <= 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先输入微选小店帐号");
                return;
            }

            // Must be read before BaseCheck, because a successful exchange overwrites the text box
            // with the token and the "code=" marker is then gone.
            bool isInputCode = this.txtAuthCode.Text.Trim().IndexOf("code=", StringComparison.OrdinalIgnoreCase) >= 0;
            

            bool retSuc = BaseCheck(out token, out userName, out needOrder, out expires_in, out refresh_token, out re_expires_in);
            if (!retSuc)
            {
                return;
            }
            // A second save after a successful exchange finds the exchanged token in the box with
            // no "code=" marker; matching it against _exchangedToken keeps it treated as exchanged
            // and restores its refresh token.
            if (!isInputCode && _exchangedToken != null && token == _exchangedToken)
            {
                isInputCode = true;
                refresh_token = _exchangedRefreshToken;
            }

            this.ViewEntity.ShopName = this.txtShopName.Text.Trim();
            this.ViewEntity.Acount = this.txtAcount.Text.Trim();
            this.ViewEntity.AuthCode = token;
            this.ViewEntity.RefreshCode = refresh_token;
            this.ViewEntity.AppKey = MGJAppInfo.MGJAppKey;
            // The account name, display name, token, refresh token, app key and a fixed system id
            // of 20 are always written to the entity, whichever path produced the token.
            this.ViewEntity.SysId = 20;

            // Expiry data exists only when a code was exchanged in this dialog. A pasted token
            // carries no refresh token or expiry times.
            if (isInputCode)
            {
                this.ViewEntity.Remark = refresh_token;
                this.ViewEntity.HasExpiryInfo = true;
            }
            else
            {
                this.ViewEntity.HasExpiryInfo = false;
            }

            this.Presenter.OnSave(this.ViewEntity);
        }

        /// <summary>
        /// Returns false and shows a message when the box is empty or the exchange yields no token.
        /// Text without "code=" is taken as the token itself and no request is made. Otherwise the
        /// code is exchanged, and on success the token replaces the box text and is stored in
        /// _exchangedToken and _exchangedRefreshToken.
        /// </summary>
        bool BaseCheck(out string token, out string userName, out bool needOrder, out DateTime expires_in, out string refresh_token, out DateTime re_expires_in)
        {
            bool ret = true;

            token = string.Empty;
            userName = string.Empty;
            needOrder = false;
            expires_in = DateTime.MinValue;
            refresh_token = string.Empty;
            // Every out value is set first, so the early returns below leave the caller with empty
            // strings, false and DateTime.MinValue.
            re_expires_in = default(DateTime);

            string inputToken = this.txtAuthCode.Text.Trim();

            if (string.IsNullOrEmpty(inputToken))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("还未完成店铺授权。请先获取并输入授权验证码（即执行界面上的第1，2步）");
                return false;
            }

            string code = string.Empty;
            int index = 0;
            if (inputToken.IndexOf("code=", StringComparison.OrdinalIgnoreCase) < 0)
            {
                token = inputToken;
                return ret;
            }

            // The match is case-insensitive, so "CODE=" is found as well as "code=".
            index = inputToken.IndexOf("code=", StringComparison.OrdinalIgnoreCase);

            
            // Skips the five characters of "code=" and cuts at the next "&". For
            // "...?code=AB12&state=x" this gives "AB12"; with no later "&" the rest of the text is
            // used.
            code = inputToken.Substring(index + 5);
            
            int n = code.IndexOf("&");
             if (n > 0)
             {
                 code= code.Substring(0, n);

             }

            DateTime stampExpryTime = DateTime.MinValue;
            string strJson = string.Empty;

            string plat = string.Empty;
            string merber_id = string.Empty;

            index = inputToken.IndexOf("state=", StringComparison.OrdinalIgnoreCase);
            if (index >= 0)
            {
                plat = inputToken.Substring(index+6);
                n = plat.IndexOf("&");
                if (n > 0)
                {
                    plat = plat.Substring(0, n);
                }
            }

           
            string errMsg=string.Empty;
            GetAcessToken(code, out userName, out token, out needOrder, out errMsg, out expires_in, out refresh_token, out  re_expires_in);

            // An empty token means the exchange failed. The box is cleared so the code is not sent
            // again.
            if (string.IsNullOrEmpty(token))
            {                
                this.txtAuthCode.Text = string.Empty;

                // needOrder is set by GetAcessToken when the response carries a statusCode other
                // than "0000000".
                if (needOrder)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("授权码错误");

                }
                else
                {

                    if (!string.IsNullOrEmpty(errMsg) && errMsg.IndexOf("请联系主账号添加权限") >= 0)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(errMsg + ",请查看帮助，并根据打开的帮助给该子帐号进行授权");

                        string helpUrl = Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig", "Suning", "SetChildAccountHelp");

                        Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(helpUrl);

                        return false;
                    }

                    // Reopens the authorization page in the default browser so a fresh code can be
                    // obtained.
                    DevExpress.XtraEditors.XtraMessageBox.Show("授权码不正确或已过期！" + Environment.NewLine + "请重新获取授权码");
                    //打开授权码页面

                    string url = GetRedirectUrl();

                    Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);


                }

                return false;
            }
            
            //把返回的token设置为当前text框里的值，以方便用户查看
            this.txtAuthCode.Text = token;
            _exchangedToken = token;
            _exchangedRefreshToken = refresh_token;
                      
            return ret;
        }

        
  

        /// <summary>
        /// 获取授权的ACCESS TOKEN
        /// </summary>               
        private void GetAcessToken(string code, out string userName, out string token, out bool needOrder, out string errMsg, out DateTime expires_in,  out string refresh_token, out DateTime re_expires_in)
        {
            userName = string.Empty;
            token = string.Empty;
            needOrder = false;
            errMsg = string.Empty;

            re_expires_in = DateTime.MinValue;
            expires_in = DateTime.MinValue;
            refresh_token = string.Empty;

            //ACCESS TOKEN接口
            string appKey = MGJAppInfo.MGJAppKey;
            string appSecret = MGJAppInfo.MGJAppSecret;

            string redirecturl = "http://2up.quarovo.com/gjxmgj.aspx";
            string url = "https://oauth.xiaodian.com/token";

            // The parameters are appended as a query string and later stripped of the endpoint
            // prefix, so the same pairs become the form-encoded POST body.
            url = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(url, "app_key", appKey);
            url = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(url, "app_secret", appSecret);

            url = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(url, "code", code);
            // Under the OAuth rules the redirect_uri sent here has to match the one GetRedirectUrl
            // put in the authorization request.
            url = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(url, "redirect_uri", redirecturl);

            url = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(url, "grant_type", "authorization_code");

            int requestTimes = 0;
            HttpWebRequest webRequest = null;
            System.Net.WebResponse response = null;
            System.IO.Stream stream = null;
            System.IO.StreamReader reader = null;

            // The outer loop repeats only while no response object was ever obtained, that is when
            // every GetResponse call threw. With requestTimes starting at 0, the test
            // "++requestTimes <= 3" allows at most four passes.
            do
            {
                webRequest = null;
                response = null;
                stream = null;
                reader = null;

                try
                {
                    string retStr = string.Empty;

                    //如果是API服务器方面抛出的异常，则多次重试
                    for (int ii = 1; ii <= 3; ii++)
                    {
                        // The body is encoded as ASCII, so the parameters must already be plain
                        // ASCII or URL-encoded for the request to carry them correctly.
                        byte[] soapBytes = Encoding.ASCII.GetBytes(url.Replace("https://oauth.xiaodian.com/token?", ""));

                        webRequest = (HttpWebRequest)WebRequest.Create("https://oauth.xiaodian.com/token");

                        webRequest.Method = "POST";

                        webRequest.ContentType = "application/x-www-form-urlencoded";
                        webRequest.ContentLength = soapBytes.Length;
                        // The request stream is written and closed before GetResponse, as
                        // HttpWebRequest requires once ContentLength is set.
                        using (var postStream = webRequest.GetRequestStream())
                        {
                            postStream.Write(soapBytes, 0, soapBytes.Length);
                        }


                        using (response = webRequest.GetResponse())
                        {
                            reader = new StreamReader(response.GetResponseStream(), System.Text.Encoding.GetEncoding("utf-8"));
                            retStr = reader.ReadToEnd();
                        }

                        if (!string.IsNullOrEmpty(retStr) && retStr.IndexOf("请稍等系统繁忙", StringComparison.Ordinal) < 0)
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                    }

                    if (!string.IsNullOrEmpty(retStr))
                    {
                        Newtonsoft.Json.Linq.JObject jsonObj = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(retStr);
                        Newtonsoft.Json.Linq.JValue jsonVal = null;

                        if (jsonObj["statusCode"] != null)
                        {
                            jsonVal = (Newtonsoft.Json.Linq.JValue)jsonObj["statusCode"];
                            // Any statusCode other than "0000000" sets needOrder and breaks out of
                            // the outer loop, so no token fields are read. A reply with no
                            // statusCode field goes on to the token fields.
                            if (DataConvert.ToString(jsonVal.Value) != "0000000")
                            {
                                needOrder = true;
                                break;
                            }
                        }


                      


                        // Each field is read only when present, so a missing field keeps the empty
                        // or MinValue default set at the top of the method.
                        if (jsonObj["access_token"] != null)
                        {
                            jsonVal = (Newtonsoft.Json.Linq.JValue)jsonObj["access_token"];
                            token = DataConvert.ToString(jsonVal.Value);
                        }

                        if (jsonObj["userId"] != null)
                        {
                            jsonVal = (Newtonsoft.Json.Linq.JValue)jsonObj["userId"];
                            userName = DataConvert.ToString(jsonVal.Value);
                        }

                        if (jsonObj["refresh_expires_in"] != null)
                        {
                            jsonVal = (Newtonsoft.Json.Linq.JValue)jsonObj["refresh_expires_in"];
                           // The expiry fields are handed to StampToDateTime as text; a value that
                           // is not an integer makes long.Parse throw, and the catch below logs
                           // it.
                           re_expires_in = StampToDateTime(DataConvert.ToString(jsonVal.Value));
                        }

                        if (jsonObj["access_expires_in"] != null)
                        {
                            jsonVal = (Newtonsoft.Json.Linq.JValue)jsonObj["access_expires_in"];
                            expires_in = StampToDateTime(DataConvert.ToString(jsonVal.Value));

                        }

                        if (jsonObj["refresh_token"] != null)
                        {
                            jsonVal = (Newtonsoft.Json.Linq.JValue)jsonObj["refresh_token"];
                            refresh_token = DataConvert.ToString(jsonVal.Value);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from the request or from JSON parsing are logged and swallowed,
                    // so the caller sees only an empty token.
                    Renrafen.CommonUtil.Log.WriteLog(ex);
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                        reader.Dispose();
                    }

                    if (stream != null)
                    {
                        stream.Close();
                        stream.Dispose();
                    }
                    if (response != null)
                    {
                        response.Close();
                    }
                }

            } while (response == null && ++requestTimes <= 3);
        }


        void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region IShopDialogView 成员

        public IShopMGJXDPresenter Presenter
        {
            get { return _presenter; }
            set { _presenter = value; }
        }

        /// <summary>
        /// 显示视图
        /// </summary>
        /// <returns></returns>
        public bool ShowViewForAddShop()
        {
            // Add mode: every field starts empty, the account is editable and ViewEntity is
            // cleared so that saving builds a new entity.
            this.txtAcount.Enabled = true;
            
            this.txtAcount.Text = String.Empty;
            this.txtShopName.Text = string.Empty;
            this.txtAuthCode.Text = string.Empty;
           

            this.ViewEntity = null;

            lblAuthcodeInfo.Visible = false;

            this.ShowDialog();

            // DialogResult is OK only when OnSaveSuc ran; closing with Cancel or the window's
            // close box returns false.
            if (DialogResult == DialogResult.OK)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 显示视图
        /// </summary>
        /// <returns></returns>
        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
            // Edit mode: the account cannot be changed, and the authorization box starts empty, so
            // every save needs a new code or token.
            this.txtAcount.Enabled = false;
            this.txtAcount.Text = viewEntity.Acount;
            this.txtShopName.Text = viewEntity.ShopName;
            this.txtAuthCode.Text = string.Empty;
            

            this.ViewEntity = viewEntity;

            // The red warning about an expired authorization code is shown only when the stored
            // entity has no AuthCode.
            if (string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                lblAuthcodeInfo.Visible = true;
            }
            else
            {
                lblAuthcodeInfo.Visible = false;
            }

            this.ShowDialog();

            if (DialogResult == DialogResult.OK)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns without showing anything when the presenter passes null; otherwise it shows the
        /// errors of the dialog's current ViewEntity.
        /// </summary>
        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return ;
            }

            ErrInfoShow.ShowError(ViewEntity);
            return;
        }

        public void OnSaveSuc()
        {
            
            // Setting DialogResult before Close is what makes ShowDialog in the two Show methods
            // return OK.
            this.DialogResult = DialogResult.OK;// 有的窗口叫sure，有的叫OK

            this.Close();
        }

        #endregion




        /// <summary>
        /// Mirrors the account into the shop name while the name is empty or differs from the
        /// account by exactly one character at the end. Typing "abcd" over name "abc" copies it,
        /// and deleting to "ab" from name "abc" copies too, while a name edited by hand is left
        /// alone.
        /// </summary>
        private void txtAcount_EditValueChanged(object sender, EventArgs e)
        {
            string account = this.txtAcount.Text.Trim();
            if (this.txtShopName.Text.Trim().Length <= 0
                || ((account.IndexOf(this.txtShopName.Text.Trim(), StringComparison.OrdinalIgnoreCase) == 0 && (this.txtShopName.Text.Trim().Length + 1 == account.Length)))
                   || this.txtShopName.Text.Trim().IndexOf(account, StringComparison.OrdinalIgnoreCase) == 0 && (this.txtShopName.Text.Trim().Length == account.Length + 1))
            {
                this.txtShopName.Text = account;
            }
        }

        private void lnkGetAuthCodeHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void btn_regist_Click(object sender, EventArgs e)
        {
            string url="http://www.quarovo.com/Reg.aspx";
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btn_getSecretBack_Click(object sender, EventArgs e)
        {
            string url = "http://www.quarovo.com/RegPsw.aspx";
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = "http://www.quarovo.com/help/3980.html";
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            string url = "http://open.weidian.com/index";
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// Clears the box first, then copies the clipboard text into it. A clipboard read that
        /// throws is ignored and treated like an empty clipboard, which shows a hint instead.
        /// </summary>
        private void btnPaste_Click(object sender, EventArgs e)
        {
            this.txtAuthCode.Text = "";
            string strText = null;
            try
            {
                strText = Clipboard.GetText();
            }
            catch { }

            if (!string.IsNullOrEmpty(strText))
            {
                this.txtAuthCode.Text = strText;
            }
            else
            {
                MessageBox.Show("剪切板中无数据。您需要先在网页中复制授权码，再单击本按钮");
            }
        }

        /// <summary>
        /// Builds the authorization request address from the app key and the fixed redirect
        /// address; the code later pasted into the dialog comes from the page this opens.
        /// </summary>
        public string GetRedirectUrl() {

            string redirecturl = "http://2up.quarovo.com/gjxmgj.aspx";
            string url = "https://oauth.xiaodian.com/authorize?response_type=code&app_key=" + MGJAppInfo.MGJAppKey + "&redirect_uri=" + redirecturl;

            return url;
        }

        private void btnGetAuthCode_Click(object sender, EventArgs e)
        {

            string url = GetRedirectUrl();

            

            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btnOrder_Click(object sender, EventArgs e)
        {            
            string url = "http://www.quarovo.com/services/Service.aspx?id=29";

            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void lnkGetAuthCodeHelp_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = "http://www.quarovo.com/help/4139.html";
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void groupBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }

        /// <summary>
        /// Treats the timestamp as whole seconds since 1970-01-01. Appending seven zeros multiplies
        /// by 10,000,000, the ticks per second, so "1700000000" becomes 17,000,000,000,000,000
        /// ticks, which is 1,700,000,000 seconds added to the local-time epoch.
        /// </summary>
        private DateTime StampToDateTime(string timeStamp)
        {
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dateTimeStart.Add(toNow);
        }


    }
}
