/*
 * A modal dialog collects a shop account, a display name and an OAuth authorization result, turns
 * them into a ShopViewEntity and passes it to the presenter to save. The user opens the authorize
 * page, copies either the redirected address containing "code=" or a bare access token, pastes it,
 * and clicks save. BaseCheck then uses the text as a token directly, or pulls out the code and has
 * GetAcessToken exchange it by a form POST for a token, refresh token and expiry times. Presenter
 * must be set before ShowViewForAddShop or ShowViewForEditShop, and the presenter reports back
 * through OnSaveSuc, which closes the dialog with OK, or OnSaveFail.
 */
using System;
using System.Data;
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business.Service.Cache;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.ToolBox.Tool;
using System.Threading;

namespace Renrafen.ToolBox.Business.View.Shop
{
    /// <summary>
    /// 网店配置窗口
    /// </summary>
    internal partial class ShopMGJView :DevExpress.XtraEditors.XtraForm , IView.Shop.IShopMGJView
    {
        /// <summary>
        /// Presenter that receives OnSave; it is only set through the Presenter property, so a save
        /// before it is assigned fails on the call.
        /// </summary>
        private Renrafen.ToolBox.Business.IPresenter.Shop.IShopMGJPresenter km;
        /// <summary>
        /// Backing field for ViewEntity; null means the next read creates and binds a fresh entity.
        /// </summary>
        private ShopViewEntity _viewEntity = null;
        // Last token returned by a successful exchange, and the refresh token that came with it.
        private string _exchangedToken = null;
        private string _exchangedRefreshToken = string.Empty;

        /// <summary>
        /// 初始化
        /// </summary>
        public ShopMGJView()
        {
            // Builds the controls first, so the icon and TopMost below apply to a fully
            // initialized form.
            InitializeComponent();            
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
            // Keeps the dialog above other windows, including the browser the auth buttons open.
            this.TopMost = true;
        }

        /// <summary>
        /// 将界面控件与viewEntity属性关联
        /// </summary>
        /// <param name="viewEntity"></param>
        private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
        {
            // Null is accepted because ShowViewForAddShop assigns null to clear the entity.
            if (viewEntity == null) return;
            viewEntity.RelativePropertyToControl("Acount", this.txtAcount);
            viewEntity.RelativePropertyToControl("ShopName", this.txtShopName);
        }
               
        /// <summary>
        /// Every entity this form uses, whether created lazily or assigned, is passed to
        /// RegisterCtlToShopViewEntity so the account and shop name controls are associated with
        /// it.
        /// </summary>
        private ShopViewEntity ViewEntity
        {
            get
            {
                // Lazy creation: after ShowViewForAddShop sets null, the first save builds a new
                // entity here.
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
        /// Validates the account, resolves the auth text into a token via BaseCheck, fills the
        /// entity and hands it to the presenter; any failed step returns without calling OnSave.
        /// </summary>
        private void  btnSave_Click(object sender, EventArgs e)
        {
            string token = string.Empty;
            string userName = string.Empty;
            string refresh_token = string.Empty;
            bool needOrder = false;
            DateTime expires_in = DateTime.MinValue;
            DateTime re_expires_in = DateTime.MinValue;
            
            if (txtAcount.Text.Trim().Length <= 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先输入蘑菇街网店帐号");
                return;
            }
            // Measured before BaseCheck, because a successful exchange overwrites the text box
            // with the token and the code would no longer be visible.
            bool hasCode = (this.txtAuthCode.Text.Trim().IndexOf("code=", StringComparison.OrdinalIgnoreCase) >= 0);


            bool btRet = BaseCheck(out token, out userName, out needOrder, out expires_in, out refresh_token, out re_expires_in);            
            if (btRet == false) return;
            // On a second save the box holds the token from the earlier exchange; matching it
            // against _exchangedToken treats it as the exchanged result, so the refresh token from
            // that exchange is still stored.
            if (!hasCode && _exchangedToken != null && token == _exchangedToken)
            {
                hasCode = true;
                refresh_token = _exchangedRefreshToken;
            }

            // The shop name and account are re-read from the trimmed text boxes rather than
            // relying on the control association alone.
            this.ViewEntity.ShopName = txtShopName.Text.Trim();
            this.ViewEntity.Acount = txtAcount.Text.Trim();
            this.ViewEntity.AuthCode = token;
            this.ViewEntity.RefreshCode =refresh_token;
            this.ViewEntity.AppKey = MGJAppInfo.MGJAppKey;
            this.ViewEntity.SysId = 20;

            // Only a code exchange (or the token it gave) yields a refresh token and expiry data.
            // A pasted token keeps HasExpiryInfo false.
            if (hasCode)
            {// 授权码为 授权码并且填写了账户信息
                this.ViewEntity.Remark = refresh_token;
                this.ViewEntity.HasExpiryInfo = true;
            }
            else
            {
                this.ViewEntity.HasExpiryInfo = false;
            }
           

            // OnSave's outcome arrives asynchronously to this method through OnSaveSuc or
            // OnSaveFail.
            ShopViewEntity te = this.ViewEntity;
            this.Presenter.OnSave(te);                
        }


        /// <summary>
        /// Returns false after already showing a message to the user; on true, token holds either
        /// the pasted token or one newly exchanged, and every other out value keeps its default
        /// unless an exchange ran.
        /// </summary>
        private bool BaseCheck(out string token, out string userName, out bool needOrder,out DateTime expires_in, out string refresh_token, out DateTime re_expires_in)
        {
            bool ret = true;

            token = string.Empty;
            userName = string.Empty;
            needOrder = false;
            expires_in = DateTime.MinValue;
            refresh_token = string.Empty;
            re_expires_in = DateTime.MinValue;

            // An empty box means neither step 1 nor step 2 was done, so the user is told to do
            // them first.
            string authCode = this.txtAuthCode.Text.Trim();
            if (string.IsNullOrEmpty(authCode))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("还未完成店铺授权。请先获取并输入授权验证码（即执行界面上的第1，2步）");
                return false;
            }

            string code = string.Empty;
            // Text without "code=" is taken as a finished access token and no request is made.
            if (authCode.IndexOf("code=", StringComparison.OrdinalIgnoreCase) < 0)
            { 
                // 不是授权码，返回也是访问token
                token = authCode;
                return ret;
            }
            int pos = authCode.IndexOf("code=", StringComparison.OrdinalIgnoreCase);

            // The five characters skipped are "code=" itself; for "...?code=ab12&state=x" this
            // yields "ab12" after the '&' cut below.
            code = authCode.Substring(pos + 5);
            // A code with no following '&' is kept as the whole rest of the text.
            int ampPos = code.IndexOf("&");
            if (ampPos > 0)
            {
                code = code.Substring(0,ampPos);
            }

            DateTime time = DateTime.MinValue;
            string  remark = string.Empty;
            string  state = string.Empty; 
            // The state value is extracted the same way, six characters past "state=", and cut at
            // the next '&'.
            pos = authCode.IndexOf("state=", StringComparison.OrdinalIgnoreCase);
            if (pos >= 0)
            {
                state = authCode.Substring(pos + 6);
                ampPos = state.IndexOf("&");
                if (ampPos > 0)
                {
                    state = state.Substring(0, ampPos);
                }
            }
            string errMsg = string.Empty;
            // 获取access_token
            GetAcessToken(code, out userName, out token,out needOrder, out errMsg,out expires_in,out refresh_token,out re_expires_in);
            // An empty token means the exchange failed; the box is cleared in both branches so the
            // used code is not submitted again.
            if (string.IsNullOrEmpty(token))
            {
                // needOrder is set by GetAcessToken when the response had a non-success
                // statusCode.
                if (needOrder)
                {
                    this.txtAuthCode.Text = string.Empty;
                    DevExpress.XtraEditors.XtraMessageBox.Show("授权码错误");
                    return false;
                }
                else
                {
                    // Otherwise no usable response was read; the user is shown an expiry message
                    // and the authorize page is reopened so a new code can be fetched.
                    this.txtAuthCode.Text = string.Empty;
                    if (!string.IsNullOrEmpty(errMsg))
                    {
                        if (!string.IsNullOrEmpty(errMsg) && errMsg.IndexOf("请联系主账号添加权限") >= 0)
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show(errMsg + ",请查看帮助，并根据打开的帮助给该子帐号进行授权");
                            string url = AppConfig.GetConfig("AppConfig", "Suning", "SetChildAccountHelp");
                            UrlUtil.OpenUrlUseDefaultBrowser(url);
                            return false;
                        }
                    }
                    DevExpress.XtraEditors.XtraMessageBox.Show("授权码不正确或已过期！" + Environment.NewLine + "请重新获取授权码");
                    string redirectUrl = GetRedirectUrl();
                    UrlUtil.OpenUrlUseDefaultBrowser(redirectUrl);
                    return false;
                }
            }
            // Replacing the code with the token means a second save after a failed OnSave sends
            // the token back. A used code is not exchanged again; the save reuses this
            // exchange's refresh token.
            this.txtAuthCode.Text = token;
            // Stored so btnSave_Click can recognize the token on a later save and restore the
            // refresh token.
            _exchangedToken = token;
            _exchangedRefreshToken = refresh_token;

            return ret;
        }
        /// <summary>
        /// 授权 访问令牌
        /// </summary>
        /// <param name="code">授权码</param>
        /// <param name="userName"></param>
        /// <param name="token"></param>
        /// <param name="needOrder"></param>
        /// <param name="errMsg"></param>
        /// <param name="expires_in"></param>
        /// <param name="refresh_token"></param>
        /// <param name="re_expires_in"></param>
        private void GetAcessToken(string code, out string userName, out string token, out bool needOrder, out string errMsg, out DateTime expires_in,out string refresh_token,out DateTime re_expires_in)
        {
            // All outputs start at empty or DateTime.MinValue, which is what the caller sees for
            // any field the response leaves out or when every attempt fails.
            userName = string.Empty;
            token = string.Empty;
            needOrder = false;
            errMsg = string.Empty;
            re_expires_in = DateTime.MinValue;

            expires_in= DateTime.MinValue;
            refresh_token = string.Empty;

            string appKey = MGJAppInfo.MGJAppKey;
            string appSecret = MGJAppInfo.MGJAppSecret;
            string redirectUri = "http://2up.toolvendor.example/gjxmgj.aspx"; 
            
            string requestUrl = "https://oauth.mogujie.com/token";

            // Parameters are built as a query string only to be reused as the POST body below.
            requestUrl = UrlUtil.AddParmToUrl(requestUrl, "app_key", appKey);
            requestUrl = UrlUtil.AddParmToUrl(requestUrl, "app_secret", appSecret);
            requestUrl = UrlUtil.AddParmToUrl(requestUrl, "code", code);
            requestUrl = UrlUtil.AddParmToUrl(requestUrl, "redirect_uri", redirectUri);
            requestUrl = UrlUtil.AddParmToUrl(requestUrl, "grant_type", "authorization_code");

            // Two retry levels: the inner loop retries up to three times on an empty or "busy"
            // reply, and the outer do-while repeats the whole attempt only when no response object
            // was obtained.
            int tryTimes = 0;
            HttpWebRequest myHttpWebRequest = null;
            WebResponse myWebResponse = null; ;
            Stream receiveStream = null;
            StreamReader readStream = null;
            bool retry;
            do
            {
                myHttpWebRequest = null;
                myWebResponse = null;
                receiveStream = null;
                readStream = null;
                try
                {
                    string jsonData = string.Empty;
                    int i = 1;
                    // Each pass sends a new request, waits one second after a rejected reply, and
                    // leaves on the first reply that is non-empty and not the busy message.
                    while (i <= 3)
                    {
                        // Stripping the endpoint and '?' leaves
                        // "app_key=...&...&grant_type=authorization_code", sent as form-encoded
                        // ASCII bytes.
                        string tempurl = requestUrl.Replace("https://oauth.mogujie.com/token?", "");
                        byte[] data = System.Text.Encoding.ASCII.GetBytes(tempurl);

                        // Prepare web request...
                        myHttpWebRequest = (HttpWebRequest)WebRequest.Create("https://oauth.mogujie.com/token");
                        myHttpWebRequest.Method = "POST";
                        myHttpWebRequest.ContentType = "application/x-www-form-urlencoded";
                        myHttpWebRequest.ContentLength = data.Length;
                        Stream newStream = myHttpWebRequest.GetRequestStream();
                        // Send the data.
                        newStream.Write(data, 0, data.Length);
                        newStream.Close();


                        myWebResponse = myHttpWebRequest.GetResponse();
                        receiveStream = myWebResponse.GetResponseStream();
                        readStream = new StreamReader(receiveStream, Encoding.GetEncoding("utf-8"));
                        jsonData = readStream.ReadToEnd();
                        myWebResponse.Close();

                        if (!string.IsNullOrEmpty(jsonData) && jsonData.IndexOf("请稍等系统繁忙") < 0)
                        {
                            break;
                        }
                        else
                        {
                            i++;
                            Thread.Sleep(1000);
                        }
                    }

                    if (!string.IsNullOrEmpty(jsonData))
                    {
                        // Parsing assumes a JSON object; a non-object reply throws and is logged
                        // by the catch, leaving token empty.
                        JObject json = (JObject)JsonConvert.DeserializeObject(jsonData);
                        JValue v = (JValue)json["statusCode"];
                        if (v != null)
                        {
                            // Any status other than success stops parsing and returns at once; the
                            // finally still runs and, since a response exists, no outer retry
                            // follows.
                            if (DataConvert.ToString(v.Value) != "0000000") //0000000：正常响应；1010000：请求错误（请带上code重试）；1020000：服务器错误（自动重试3次）；1990000：其他，请联系客服
                            {
                                needOrder = true;
                                return;
                            }
                        }
                        // Missing fields are skipped, so only fields present in the reply
                        // overwrite the defaults.
                        v = (JValue)json["access_token"];
                        if (v != null)
                            token = DataConvert.ToString(v.Value);

                        v = (JValue)json["userId"];
                        if (v != null)
                            userName = DataConvert.ToString(v.Value);
                      

                        //refresh_expires_in
                        v = (JValue)json["refresh_expires_in"];
                        // The expiry fields are Unix seconds converted by StampToDateTime; a
                        // non-numeric value throws and is caught below.
                        if (v != null)
                            re_expires_in = StampToDateTime(DataConvert.ToString(v.Value));

                        //access_expires_in
                        v = (JValue)json["access_expires_in"];
                        if (v != null)
                            expires_in = StampToDateTime(DataConvert.ToString(v.Value));

                        //refresh_token
                        v = (JValue)json["refresh_token"];
                        if (v != null)
                            refresh_token = DataConvert.ToString(v.Value);
                    }
                }
                catch (Exception ex)
                {
                    // Network and parse errors are only logged; the caller detects failure by the
                    // empty token.
                    Log.WriteLog(ex);
                }
                finally
                {
                    // Closes whatever the last inner pass opened, whether the try finished,
                    // returned or threw.
                    if (readStream != null)
                    {
                        readStream.Close();
                        readStream.Dispose();
                    }

                    if (receiveStream != null)
                    {
                        receiveStream.Close();
                        receiveStream.Dispose();
                    }

                    if (myWebResponse != null)
                    {
                        myWebResponse.Close();
                    }
                }
                // Example: if every GetResponse throws, tryTimes goes 1, 2, 3, 4, giving four
                // outer passes in total before giving up.
                retry = myWebResponse == null && ++tryTimes <= 3;
            } while (retry);

        }

        #region 关闭，保存
        //取消
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without setting DialogResult, so ShowViewForAddShop and ShowViewForEditShop
            // return false.
            this.Close();
        }
        #endregion

        #region IShopView Members

        /// <summary>
        /// Must be assigned before either ShowView method, since btnSave_Click calls OnSave on it.
        /// </summary>
        public Renrafen.ToolBox.Business.IPresenter.Shop.IShopMGJPresenter Presenter
        {
            get { return  km; }
            set { km = value; }
        }

        /// <summary>
        /// Resets all inputs and drops any earlier entity so the new shop starts from a fresh
        /// ViewEntity.
        /// </summary>
        public bool ShowViewForAddShop()
        {
            this.txtAcount.Enabled = true;
            this.txtAcount.Text = "";
            this.txtShopName .Text = "";
            this.txtAuthCode.Text = "";

            this.ViewEntity = null;
            this.lblAuthcodeInfo.Visible = false;
            // Blocks until the dialog closes; only OnSaveSuc sets DialogResult to OK.
            ShowDialog();
            if (DialogResult == DialogResult.OK)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// The account cannot be changed while editing, and the auth box starts empty, so BaseCheck
        /// requires a fresh code or token before any edit can be saved.
        /// </summary>
        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
            this.txtAcount.Enabled = false ;
            this.txtAcount.Text = viewEntity.Acount;
            this.txtShopName.Text = viewEntity.ShopName;
            this.txtAuthCode.Text = "";

            this.ViewEntity = viewEntity;
            // The warning label is shown only when the stored entity has no access token.
            if (string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                this.lblAuthcodeInfo.Visible = true;
            }
            else
            {
                this.lblAuthcodeInfo.Visible = false;
            }
            ShowDialog();
            if (DialogResult == DialogResult.OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The argument only gates the call; the errors shown come from this form's own ViewEntity.
        /// </summary>
        public void OnSaveFail(Renrafen.ToolBox.ViewEntity.ShopViewEntity viewEntity)
        {
            if (viewEntity == null) return;
            ErrInfoShow.ShowError(this.ViewEntity);
        }

        /// <summary>
        /// Setting OK before Close is what makes the ShowView method that opened the dialog return
        /// true.
        /// </summary>
        public void OnSaveSuc()
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion

        /// <summary>
        /// Keeps the shop name following the account while the user types, until the name is edited
        /// by hand.
        /// </summary>
        private void txtAcount_EditValueChanged(object sender, EventArgs e)
        {
            string ac = this.txtAcount.Text.Trim();
            // Copies when the name is empty or differs from the account by one trailing character:
            // account "abcd" with name "abc" updates it, and so does account "ab" with name "abc"
            // after a backspace.
            if (this.txtShopName.Text.Trim().Length == 0
                || (ac.IndexOf(this.txtShopName.Text.Trim(), StringComparison.OrdinalIgnoreCase) == 0 && this.txtShopName.Text.Trim().Length + 1 == ac.Length)
                || (this.txtShopName.Text.Trim().IndexOf(ac, StringComparison.OrdinalIgnoreCase) == 0 && this.txtShopName.Text.Trim().Length == ac.Length + 1)
                )
            {
                this.txtShopName.Text = ac;
            }
        }

        private void lnkGetAuthCodeHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {                      
        }

        #region 第1 2 3 按钮   其他按钮
        /// <summary>
        /// 获取注册地址
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_regist_Click(object sender, EventArgs e)
        {

            // Opens the registration page in the default browser.
            string url = "http://www.toolvendor.example/Reg.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// 取回密码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_getSecretBack_Click(object sender, EventArgs e)
        {

            // Opens the password recovery page in the default browser.
            string url = "http://www.toolvendor.example/RegPsw.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// 卖家订阅
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens a help page in the default browser.
            string url = "http://www.toolvendor.example/help/3980.html";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// 打开微店开放平台
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            // Opens an external platform page in the default browser.
            string url = "http://open.weidian.com/index";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// 粘贴
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPaste_Click(object sender, EventArgs e)
        {
            // Cleared first so a failed or empty paste leaves the box empty rather than holding
            // older text.
            this.txtAuthCode.Text = "";
            string pasteText = null;
            try
            {
                // Clipboard access can throw, for example when another process holds it; any
                // failure is treated as an empty clipboard.
                pasteText = Clipboard.GetText();
            }
            catch
            {
            }

            if (!string.IsNullOrEmpty(pasteText))
            {
                this.txtAuthCode.Text = pasteText;
            }
            else
            {
                MessageBox.Show("剪切板中无数据。您需要先在网页中复制授权码，再单击本按钮");
                return;
            }
        }
        /// <summary>
        ///拼接跳转地址
        /// </summary>
        /// <returns></returns>
        public string GetRedirectUrl()
        {
            // Must be the same redirect address that GetAcessToken sends, as the token exchange
            // uses the code issued for it.
            string redirectUrl = "http://2up.toolvendor.example/gjxmgj.aspx";
            // Asks the authorize endpoint for a code response for this app key; the user is then
            // sent to the redirect address, from which the "code=" text is copied.
            string url = "https://oauth.mogujie.com/authorize?response_type=code&app_key="+MGJAppInfo.MGJAppKey+"&redirect_uri="+redirectUrl+"";
            return url;
        }

        /// <summary>
        /// 获取授权代码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGetAuthCode_Click(object sender, EventArgs e)
        {
            // Step 1: opens the authorize page; the user copies the resulting text, and step 2
            // pastes it.
            string url = GetRedirectUrl();
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
        /// <summary>
        /// 购买授权
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOrder_Click(object sender, EventArgs e)
        {
            // Opens a service page in the default browser.
            string url = "http://www.toolvendor.example/services/Service.aspx?id=29";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
        /// <summary>
        /// 第2步说明
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkGetAuthCodeHelp_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the help page for the authorization steps.
            string url = "http://www.toolvendor.example/help/4139.html";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
        #endregion

        private void groupBox1_Paint(object sender, PaintEventArgs e)
        {

        }
        #region 时间戳转换
        /// <summary>  
        /// 时间戳转为C#格式时间  
        /// </summary>  
        /// <param name="timeStamp">Unix时间戳格式</param>  
        /// <returns>C#格式时间</returns>  
        private DateTime StampToDateTime(string timeStamp)
        {
            // The Unix epoch expressed in local time, so results come out as local times.
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)); // 当地时区
            // Appending seven zeros multiplies seconds by 10,000,000, converting them to
            // 100-nanosecond ticks: "1500000000" becomes 15,000,000,000,000,000 ticks, that is
            // 1,500,000,000 seconds.
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            // Adds that span to the local epoch; a value with a fraction or non-digit characters
            // makes long.Parse throw instead.
            return dateTimeStart.Add(toNow);
        }   
        #endregion
    }
}
