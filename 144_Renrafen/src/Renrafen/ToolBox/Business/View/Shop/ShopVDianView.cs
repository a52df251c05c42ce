/*
 * Dialog for adding or editing a vdian shop entry: the user gives an account, a shop name and, in
 * the auth box, either a bare access token or a pasted redirect URL that carries code=. On save,
 * BaseCheck checks the input, and for a URL GetAcessToken posts the code to the vdian OAuth
 * access_token endpoint and reads the token, openid and refresh token from the JSON reply.
 * btnSave_Click copies the results into the ShopViewEntity and passes it to Presenter.OnSave; the
 * dialog closes only through OnSaveSuc or Cancel. The _exchanged* fields live across clicks, so a
 * second save after a failed one reuses the last exchange instead of spending the code again.
 * Presenter must be assigned before Save is clicked, because btnSave_Click calls it without a null
 * check.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Business.IPresenter;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IView;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Business.Service;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.ViewEntity;
using vdian;
using System.Net;
using System.IO;
using Renrafen.CommonUtil;
using Newtonsoft.Json.Linq;
using security.common;
using security;
using Newtonsoft.Json;
using Renrafen.ToolBox.Tool;
using System.Threading;

namespace Renrafen.ToolBox.Business.View.Shop
{
    /// <summary>
    /// 微店
    /// </summary>
    internal class ShopVDianView : XtraForm, IShopVDianView
    {
        /// <summary>
        /// Controls built by InitializeComponent; txtAcount and txtShopName are bound to the
        /// entity, and txtAuthCode is a multiline box masked with '*' that holds either a token or
        /// a pasted URL.
        /// </summary>
        private RenrafenLabel renrafenLabel1;
        private RenrafenLabel renrafenLabel2;
        private GroupControl groupBox1;
        private RenrafenLabel renrafenLabel3;
        private SimpleButton btnSave;
        private SimpleButton btnCancel;
        private PictureEdit pictureEdit1;
        private LabelControl lblAuthcodeInfo;
        private SimpleButton btnPaste;
        private Label label3;
        private LinkLabel lnkGetAuthCodeHelp;
        private SimpleButton btnGetAuthCode;
        private Label label4;
        private Label label2;
        private SimpleButton btnOrderWDSC;
        private RenrafenLabel renrafenLabel6;
        private TextBox txtAuthCode;
        private RenrafenLabel renrafenLabel5;
        private RenrafenLabel renrafenLabel4;
        private LabelControl labelControl1;
        private TextEdit txtAcount;
        private TextEdit txtShopName;
        private LabelControl label1;

        /// <summary>
        /// Backing field for the Presenter property; it stays null until a caller assigns it.
        /// </summary>
        private IShopVDianPresenter kt;

        /// <summary>
        /// 视图数据对象
        /// </summary>
        private ShopViewEntity _viewEntity = null;
        // Last token returned by a successful exchange, with the openid and refresh token that
        // came with it.
        private string _exchangedToken = null;
        /// <summary>
        /// Stays 0 until an exchange succeeds; it then holds the openid from the reply as converted
        /// by DataConvert.ToInt.
        /// </summary>
        private int _exchangedUserId = 0;
        private string _exchangedRefreshToken = string.Empty;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// 将控件注册到视图对象
        /// </summary>
        /// <param name="viewEntity"></param>
        private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
        {
            // ShowViewForAddShop assigns null through the setter, so there is nothing to bind yet;
            // the getter binds the fresh entity it creates later.
            if (viewEntity == null)
                return;
            //将账号和店铺名称控件与ViewEntity的对应属性绑定到一起
            viewEntity.RelativePropertyToControl("Acount", this.txtAcount);
            viewEntity.RelativePropertyToControl("ShopName", this.txtShopName);

        }
        /// <summary>
        /// 视图挂接的数据对象
        /// </summary>
        private ShopViewEntity ViewEntity
        {
            get
            {
                // Created lazily and bound before the first return, so every read through this
                // getter gets an entity wired to the account and name boxes.
                if (_viewEntity == null)
                {
                    _viewEntity = new ShopViewEntity();
                    RegisterCtlToShopViewEntity(_viewEntity);
                }
                return _viewEntity;
            }
            set
            {
                // Assigning null (add mode) drops the old entity, so the next read builds a new
                // one instead of changing the entity from an earlier edit.
                _viewEntity = value;
                RegisterCtlToShopViewEntity(_viewEntity);
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ShopVDianView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            this.TopMost = true;
            // The help link starts hidden, so the help URL constant further down is reachable only
            // if this is changed.
            lnkGetAuthCodeHelp.Visible = false;
        }

        //1.1.2	保存按钮事件
        private void btnSave_Click(object sender, EventArgs e)
        {
            string token = string.Empty;
            string refreshToken = string.Empty;
            bool needOrder = false;
            int expires_in = 0;
            string dt = string.Empty;
            int userId = 0;
            // The account is checked before BaseCheck, so no token exchange is attempted without
            // one.
            if (txtAcount.Text.Trim().Length <= 0)
            {
                XtraMessageBox.Show("请先输入微店网店帐号");
                return;
            }


            //用户手输入code
            bool isTyping = txtAuthCode.Text.Trim().IndexOf("code=", StringComparison.OrdinalIgnoreCase) >= 0;
            // Of the outputs, only token, userId and dt are used below; on false, BaseCheck has
            // already shown its message.
            bool baseCheckSuccess = BaseCheck(out token, out userId, out needOrder, out expires_in, out dt);
            if (!baseCheckSuccess)
            {
                return;
            }
            // Example: the first save with a URL exchanges it for token T and puts T in the box;
            // if the presenter rejects the save and the user clicks again, BaseCheck returns T
            // unchanged, T equals _exchangedToken, and the openid and refresh token from the first
            // exchange are restored here.
            if (!isTyping && _exchangedToken != null && token == _exchangedToken)
            {
                isTyping = true;
                userId = _exchangedUserId;
                dt = _exchangedRefreshToken;
            }


            this.ViewEntity.ShopName = this.txtShopName.Text.Trim();
            this.ViewEntity.Acount = this.txtAcount.Text.Trim();
            this.ViewEntity.AuthCode = token;


            // SysId is set to 18 on every save from this dialog, whatever the input.
            this.ViewEntity.SysId = 18;
            // Holds the refresh token from the exchange, or the empty string when a bare token was
            // entered.
            this.ViewEntity.RefreshCode = dt;

            this.ViewEntity.AppKey = VDianAppInfo.VDAppKey;
            // This is the openid returned by the exchange. It is 0 when a token was pasted on its
            // own.
            this.ViewEntity.ShopKey = DataConvert.ToString(userId);


            // Only the URL path (or the token it gave) comes with token data from the exchange. A
            // token typed directly is saved with HasExpiryInfo false.
            if (isTyping)
            {
                // In the exchange case the refresh token is also stored in Remark.
                this.ViewEntity.Remark = dt;
                this.ViewEntity.HasExpiryInfo = true;
            }
            else
            {
                this.ViewEntity.HasExpiryInfo = false;
            }
            ShopViewEntity viewEntity = this.ViewEntity;
            // The dialog stays open after this call unless OnSaveSuc runs; OnSaveFail only shows
            // the errors.
            Presenter.OnSave(viewEntity);

        }


        /// <summary>
        /// 基础检查，检测控件数据合法性
        /// </summary>
        private bool BaseCheck(out string token, out int userId, out bool needOrder, out int expires_in, out string refresh_token)
        {
            // Every out value is reset first, so each early return hands back empty or zero
            // defaults.
            token = string.Empty;
            userId = 0;
            needOrder = false;
            expires_in = 0;
            refresh_token = string.Empty;
            string inputAuthCode = txtAuthCode.Text.Trim();
            if (string.IsNullOrEmpty(inputAuthCode))
            {
                XtraMessageBox.Show("还未完成店铺授权。请先获取并输入授权验证码（即执行界面上的第1，2步）");
                return false;
            }
            string code = string.Empty;
            // Without "code=" the whole trimmed text is taken as the token with no network call,
            // so userId stays 0 and refresh_token stays empty.
            if (inputAuthCode.IndexOf("code=", StringComparison.OrdinalIgnoreCase) < 0)
            {
                token = inputAuthCode;
                return true;
            }
            else//用户输入的URL
            {
                int pos = inputAuthCode.IndexOf("code=", StringComparison.OrdinalIgnoreCase);
                // Adding 5 skips "code=". Example: "…?code=abc123&state=s" gives "abc123&state=s",
                // and the cut at '&' leaves "abc123"; if '&' comes straight after "code=", pos2 is
                // 0 and the rest is kept whole.
                code = inputAuthCode.Substring(pos + 5);
                int pos2 = code.IndexOf("&");
                if (pos2 > 0)
                {
                    code = code.Substring(0, pos2);
                }


                DateTime dtExpiry = DateTime.MinValue;
                string strAppkey = string.Empty;
                string strAppSecret = string.Empty;
                string strRevUrl = string.Empty;
                // The state= value is cut out the same way, with 6 for the length of "state="; the
                // result is not used outside this block.
                pos = inputAuthCode.IndexOf("state=", StringComparison.OrdinalIgnoreCase);
                if (pos >= 0)
                {
                    strRevUrl = inputAuthCode.Substring(pos + 6);
                    pos2 = strRevUrl.IndexOf("&");
                    if (pos2 > 0)
                    {
                        strRevUrl = strRevUrl.Substring(0, pos2);
                    }
                }

                string errMsg = string.Empty;
                GetAcessToken(code, out userId, out token, out needOrder, out errMsg, out expires_in, out refresh_token);

                // An empty token means the exchange failed, either with an error status (needOrder
                // true) or with no usable reply; both branches clear the box so that a fresh code
                // has to be fetched.
                if (string.IsNullOrEmpty(token))
                {
                    if (needOrder)
                    {
                        txtAuthCode.Text = string.Empty;
                        if (!string.IsNullOrEmpty(errMsg))
                        {
                            XtraMessageBox.Show(errMsg);
                        }
                        else
                        {
                            XtraMessageBox.Show("授权码获取失败,请重新获取授权码！");
                        }

                        // The error-status branch opens the order page read from the configuration
                        // section named here.
                        string url = AppConfig.GetConfig("AppConfig", "Suning", "OrderUrl");//订购地址
                        UrlUtil.OpenUrlUseDefaultBrowser(url);
                    }
                    else
                    {
                        txtAuthCode.Text = string.Empty;
                        if (!string.IsNullOrEmpty(errMsg))
                        {
                            // A status_reason that contains this phrase gets its own prompt and
                            // help page and returns early, skipping the generic message below.
                            if (!string.IsNullOrEmpty(errMsg) && errMsg.IndexOf("请联系主账号添加权限") >= 0)
                            {
                                XtraMessageBox.Show(errMsg + ",请查看帮助，并根据打开的帮助给该子帐号进行授权");
                                string childAccountUrl = AppConfig.GetConfig("AppConfig", "Suning", "SetChildAccountHelp");
                                 UrlUtil.OpenUrlUseDefaultBrowser(childAccountUrl);
                                 return false;
                            }
                        }

                        // Any other failure, including an exception or an empty reply, ends with
                        // the generic invalid-or-expired message and opens the authorization page.
                        XtraMessageBox.Show("授权码不正确或已过期！" + Environment.NewLine + "请重新获取授权码");
                        string url = string.Format("http://auth.vendor.example/wdsc.aspx");
                        UrlUtil.OpenUrlUseDefaultBrowser(url);
                    }
                    return false;
                }
                else
                {
                    // The box now holds the token instead of the pasted URL. A second save
                    // therefore takes the direct-token path, skips the exchange and reuses what
                    // it returned.
                    txtAuthCode.Text = token;
                    _exchangedToken = token;
                    _exchangedUserId = userId;
                    _exchangedRefreshToken = refresh_token;
                    return true;
                }

            }
        }


        /// <summary>
        /// Sends the authorization code with the app key and secret as a form POST and fills the
        /// outs from the JSON reply. Failures never throw to the caller; they only leave token
        /// empty, and needOrder and errMsg are set only when the reply has a positive status_code.
        /// </summary>
        private void GetAcessToken(string code, out int userId, out string token, out bool needOrder, out string errMsg, out int expires_in, out string refresh_token)
        {
            userId = 0;
            token = string.Empty;
            needOrder = false;
            errMsg = string.Empty;
            expires_in = 0;
            refresh_token = string.Empty;
            //--------获取Token 开始
            string appKey = VDianAppInfo.VDAppKey; ;
            string appSecret = VDianAppInfo.VDAppSecret;
            string url = "https://api.vdian.com/oauth2/access_token";
            // The parameters are added to a URL first only so that the query part can be reused as
            // the POST body below.
            url = UrlUtil.AddParmToUrl(url, "appkey", appKey);
            url = UrlUtil.AddParmToUrl(url, "secret", appSecret);
            url = UrlUtil.AddParmToUrl(url, "code", code);
            url = UrlUtil.AddParmToUrl(url, "grant_type", "authorization_code");

            int retryCount = 0;
            HttpWebRequest req = null;
            WebResponse rsp = null;
            Stream reqStream = null;
            StreamReader sr = null;
            do
            {
                req = null;
                rsp = null;
                reqStream = null;
                sr = null;
                try
                {
                    string jjj = string.Empty;

                    // Up to three posts in each pass of the outer loop; an exception in any post
                    // ends the inner loop and the rest of the pass at once.
                    for (int i = 1; i <= 3; i++)
                    {
                        // Removing the endpoint and '?' from the built URL leaves the
                        // appkey=…&secret=…&code=…&grant_type=… string sent as the form body.
                        byte[] bs = Encoding.ASCII.GetBytes(url.Replace("https://api.vdian.com/oauth2/access_token?", ""));
                        req = (HttpWebRequest)WebRequest.Create("https://api.vdian.com/oauth2/access_token/");
                        req.Method = "POST";
                        req.ContentType = "application/x-www-form-urlencoded";
                        req.ContentLength = bs.Length;

                        using (Stream reqStream2 = req.GetRequestStream())
                        {
                            reqStream2.Write(bs, 0, bs.Length);
                        }

                        using (WebResponse wr = req.GetResponse())
                        {
                            // rsp is kept only as a flag that some response arrived in this pass;
                            // the do-while condition reads it.
                            rsp = wr;

                            // 获得返回内容
                            sr = new StreamReader(wr.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                            jjj = sr.ReadToEnd();
                        }

                        // An empty reply or one with the busy text leads to another post after a
                        // one-second pause.
                        if (!string.IsNullOrEmpty(jjj) && jjj.IndexOf("请稍等系统繁忙") < 0)
                        {
                            break;
                        }
                        Thread.Sleep(1000);
                    }

                    if (!string.IsNullOrEmpty(jjj))
                    {
                        // The reply is expected as
                        // {"status":{"status_code","status_reason"},"result":{"access_token","openid","expire_in","refresh_token"}};
                        // a missing "status" or "result" object makes the chained indexer throw,
                        // and that is caught and logged below.
                        JObject key = (JObject) JsonConvert.DeserializeObject(jjj);
                        JValue stateCode = (JValue) key["status"]["status_code"];
                        if (stateCode != null)
                        {
                            // A positive status_code means an error: the reason is copied,
                            // needOrder is set, and this break leaves the outer do-while, not just
                            // the if.
                            if (DataConvert.ToInt(stateCode.Value) > 0)
                            {

                                JValue jv5 = (JValue) key["status"]["status_reason"];
                                if (jv5 != null && !string.IsNullOrEmpty(DataConvert.ToString(jv5.Value)))
                                {
                                    errMsg = DataConvert.ToString(jv5.Value);
                                }
                                needOrder = true;
                                break;
                            }
                        }
                        JValue jv = (JValue) key["result"]["access_token"];
                        if (jv != null)
                        {
                            token = DataConvert.ToString(jv.Value);
                        }

                        JValue openid = (JValue) key["result"]["openid"];
                        if (openid != null)
                        {
                            userId = DataConvert.ToInt(openid.Value);
                        }

                        JValue expire = (JValue) key["result"]["expire_in"];
                        if (expire != null)
                        {
                            expires_in = DataConvert.ToInt(expire.Value);
                        }

                        JValue refreshToken = (JValue) key["result"]["refresh_token"];
                        if (refreshToken != null)
                        {
                            refresh_token = DataConvert.ToString(refreshToken.Value);
                        }
                    }
                }

                catch (Exception ex)
                {
                    // The exception is logged and swallowed; the caller sees only an empty token.
                    Log.WriteLog(ex);
                }

                finally
                {
                    if (sr != null)
                    {
                        sr.Close();
                        sr.Dispose();
                    }
                    if (reqStream != null)
                    {
                        reqStream.Close();
                        reqStream.Dispose();
                    }
                    if (rsp != null)
                    {
                        rsp.Close();
                    }
                }
            } while (rsp == null && string.IsNullOrEmpty(token) && ((retryCount = retryCount + 1) <= 3));
            //--------获取Token 结束


        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing a modal form this way leaves DialogResult as Cancel, so ShowViewForAddShop
            // or ShowViewForEditShop returns false.
            Close();
        }

        #region IShopVDianView 成员

        /// <summary>
        /// 设置或获取视图挂接的Presenter对象
        /// </summary>    
        public IShopVDianPresenter Presenter
        {
            // The view calls this presenter in btnSave_Click; the presenter is expected to report
            // back through OnSaveSuc or OnSaveFail.
            get { return this.kt; }
            set { this.kt = value; }
        }

        /// <summary>
        /// 显示增加店铺视图
        /// </summary>
        /// <returns></returns>
        public bool ShowViewForAddShop()
        {
            // Clears all inputs and drops any earlier entity, so a dialog reused after an edit
            // starts empty.
            this.txtAcount.Enabled = true;
            this.txtAcount.Text = "";
            this.txtShopName.Text = "";
            this.txtAuthCode.Text = "";
            this.ViewEntity = null;
            this.lblAuthcodeInfo.Visible = false;

            // ShowDialog blocks until the form closes; only OnSaveSuc sets DialogResult to OK.
            ShowDialog();
            if (this.DialogResult == DialogResult.OK)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 显示编辑店铺视图
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <returns></returns>
        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
            // In edit mode the account is locked and the given entity is bound to the boxes, so
            // saving changes that same object.
            this.txtAcount.Enabled = false;
            this.txtAcount.Text = viewEntity.Acount;
            this.txtShopName.Text = viewEntity.ShopName;
            // The auth box is cleared even when the shop already has a token, so BaseCheck rejects
            // the save until a token or URL is entered again.
            this.txtAuthCode.Text = "";
            this.ViewEntity = viewEntity;
            // The red expired-code warning is shown only when the stored entity has no AuthCode.
            if (string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                this.lblAuthcodeInfo.Visible = true;
            }
            else
            {
                this.lblAuthcodeInfo.Visible = false;
            }

            ShowDialog();
            if (this.DialogResult == DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 保存失败的通知接口
        /// </summary>
        /// <param name="viewEntity"></param>
        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
                return;
            // Only null is checked on the argument; the errors shown come from the view's own
            // entity.
            ErrInfoShow.ShowError(this.ViewEntity);
        }

        /// <summary>
        /// 保存成功的通知接口
        /// </summary>
        public void OnSaveSuc()
        {
            // Setting OK before Close makes the pending ShowViewForAddShop or ShowViewForEditShop
            // call return true.
            this.DialogResult = DialogResult.OK;
            Close();
        }


        #endregion


        /// <summary>
        /// 当表示微店账号登录名的textbox值更改的时候，自动更新表示微店网点名称的textbox.比如，如果网店名称为空、登录名为abc,则微店网店名称自动变更为abc
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtAcount_EditValueChanged(object sender, EventArgs e)
        {


            // The shop name follows the account when the name is empty or when one of the two is
            // the other plus exactly one character, compared case-insensitively. Example: typing
            // "a" into an empty name gives name "a"; typing "b" makes the account "ab", and since
            // "a" is its prefix and one shorter, the name becomes "ab". Deleting a character is
            // followed the same way. A name such as "shop" with account "abc" is left alone.
            string acount = this.txtAcount.Text.Trim();

            //如果acount=abc1，当前微店网店名称为：abc。则将微店网店名称更改为abc1 -- 此判断是为了防止当先添加小号，在添加同一登录名的大号的时候，更改大号登录名时自动更改微店网店名称(原先的大号名称是小号名称加上1)
                //如果微店网店名称=abc1，账号名称=abc。则将微店网店名称更改为abc
            if (this.txtShopName.Text.Trim().Length == 0
                || (this.txtShopName.Text.Trim().Length > 0
                && acount.IndexOf(this.txtShopName.Text.Trim(), StringComparison.OrdinalIgnoreCase) == 0
                && this.txtShopName.Text.Trim().Length + 1 == acount.Length)
                || (this.txtShopName.Text.Trim().IndexOf(acount, StringComparison.OrdinalIgnoreCase) == 0
                && this.txtShopName.Text.Trim().Length == acount.Length + 1)
                )
            {
                this.txtShopName.Text = acount;
            }

        }

        private void btn_regist_Click(object sender, EventArgs e)
        {
            string url = "http://www.vendor.example/Reg.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(url);

        }

        private void btn_getSecretBack_Click(object sender, EventArgs e)
        {
            string url = "http://www.vendor.example/RegPsw.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = "http://www.vendor.example/help/3980.html";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            string url = "http://open.weidian.com/index";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        //粘贴授权码
        private void btnPaste_Click(object sender, EventArgs e)
        {
            // The box is cleared first, so an empty or unreadable clipboard leaves it blank; a
            // clipboard exception is swallowed and handled like an empty clipboard.
            txtAuthCode.Text = "";
            string clipboardText = null;
            try
            {
                clipboardText = System.Windows.Forms.Clipboard.GetText();
            }
            catch { }

            if (!string.IsNullOrEmpty(clipboardText))
            {
                txtAuthCode.Text = clipboardText;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("剪切板中无数据。您需要先在网页中复制授权码，再单击本按钮");
            }
        }

        //获取授权码
        private void btnGetAuthCode_Click(object sender, EventArgs e)
        {
            // This page is also opened by BaseCheck after a failed exchange.
            string url = "http://auth.vendor.example/wdsc.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        //订购微店上货助手
        private void btnOrder_Click(object sender, EventArgs e)
        {
            string url = "https://fuwu.open.weidian.com/detail.do?app_key=YOUR_APP_KEY&spider_token=95df&spider=service_market.fw_pc_index._.23";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }


        /// <summary>
        /// Used only by lnkGetAuthCodeHelp_LinkClicked_1.
        /// </summary>
        private const string strWDSCHelpUrl="http://www.vendor.example/help/3989.html";//微店上货助手帮助地址

        //查看获取微店授权码的帮助
        private void lnkGetAuthCodeHelp_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string strUrl = strWDSCHelpUrl;
            UrlUtil.OpenUrlUseDefaultBrowser(strUrl);
        }

        private void groupBox1_Paint(object sender, PaintEventArgs e)
        {

        }
        

        /// <summary>
        /// Appends to a fixed string the minutes elapsed since midnight of
        /// ToolServer.Taobao.TaobaoTime. TotalMinutes is a double, so seconds show as a fraction:
        /// 09:30:00 gives "570" and 09:30:30 gives "570.5".
        /// </summary>
        private static string GetSszgpassword()
        {
            string s = "YOUR_PASSWORD_PREFIX";
            
            string newTimeStr = ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd")+" 00:00:00";
            DateTime newTime = DateTime.Parse(newTimeStr);
            TimeSpan span = ToolServer.Taobao.TaobaoTime.Subtract(newTime);
            s +=  span.TotalMinutes;
            return s;
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer's components container; the controls themselves are disposed by
            // the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShopVDianView));
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.btnPaste = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new System.Windows.Forms.Label();
            this.lnkGetAuthCodeHelp = new System.Windows.Forms.LinkLabel();
            this.btnGetAuthCode = new DevExpress.XtraEditors.SimpleButton();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnOrderWDSC = new DevExpress.XtraEditors.SimpleButton();
            this.renrafenLabel6 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtAuthCode = new System.Windows.Forms.TextBox();
            this.renrafenLabel5 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel4 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtAcount = new DevExpress.XtraEditors.TextEdit();
            this.txtShopName = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lblAuthcodeInfo = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupBox1.Controls.Add(this.btnPaste);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lnkGetAuthCodeHelp);
            this.groupBox1.Controls.Add(this.btnGetAuthCode);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btnOrderWDSC);
            this.groupBox1.Controls.Add(this.renrafenLabel6);
            this.groupBox1.Controls.Add(this.txtAuthCode);
            this.groupBox1.Controls.Add(this.renrafenLabel5);
            this.groupBox1.Controls.Add(this.renrafenLabel4);
            this.groupBox1.Controls.Add(this.labelControl1);
            this.groupBox1.Controls.Add(this.txtAcount);
            this.groupBox1.Controls.Add(this.txtShopName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.pictureEdit1);
            this.groupBox1.Location = new System.Drawing.Point(2, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(445, 255);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBox1_Paint);
            // 
            // btnPaste
            // 
            this.btnPaste.Location = new System.Drawing.Point(190, 214);
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Size = new System.Drawing.Size(108, 23);
            this.btnPaste.TabIndex = 125;
            this.btnPaste.Text = "粘贴授权码";
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(82, 218);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(102, 14);
            this.label3.TabIndex = 126;
            this.label3.Text = "3.复制后，请单击";
            // 
            // lnkGetAuthCodeHelp
            // 
            this.lnkGetAuthCodeHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkGetAuthCodeHelp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            this.lnkGetAuthCodeHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lnkGetAuthCodeHelp.Location = new System.Drawing.Point(305, 185);
            this.lnkGetAuthCodeHelp.Name = "lnkGetAuthCodeHelp";
            this.lnkGetAuthCodeHelp.Size = new System.Drawing.Size(125, 16);
            this.lnkGetAuthCodeHelp.TabIndex = 122;
            this.lnkGetAuthCodeHelp.TabStop = true;
            this.lnkGetAuthCodeHelp.Text = "获取授权码帮助";
            // 
            // btnGetAuthCode
            // 
            this.btnGetAuthCode.Location = new System.Drawing.Point(308, 159);
            this.btnGetAuthCode.Name = "btnGetAuthCode";
            this.btnGetAuthCode.Size = new System.Drawing.Size(108, 23);
            this.btnGetAuthCode.TabIndex = 121;
            this.btnGetAuthCode.Text = "获取并复制授权码";
            this.btnGetAuthCode.Click += new System.EventHandler(this.btnGetAuthCode_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(305, 84);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(102, 14);
            this.label4.TabIndex = 123;
            this.label4.Text = "1.首次配置，请先";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(305, 141);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 14);
            this.label2.TabIndex = 124;
            this.label2.Text = "2.已订购用户，请";
            // 
            // btnOrderWDSC
            // 
            this.btnOrderWDSC.Location = new System.Drawing.Point(308, 106);
            this.btnOrderWDSC.Name = "btnOrderWDSC";
            this.btnOrderWDSC.Size = new System.Drawing.Size(108, 23);
            this.btnOrderWDSC.TabIndex = 120;
            this.btnOrderWDSC.Text = "订购微店上货助理";
            this.btnOrderWDSC.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // renrafenLabel6
            // 
            this.renrafenLabel6.AutoSize = true;
            this.renrafenLabel6.Location = new System.Drawing.Point(26, 88);
            this.renrafenLabel6.Name = "renrafenLabel6";
            this.renrafenLabel6.ShowSuffix = true;
            this.renrafenLabel6.Size = new System.Drawing.Size(50, 14);
            this.renrafenLabel6.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel6.SuffixText = "*";
            this.renrafenLabel6.TabIndex = 119;
            this.renrafenLabel6.Text = "授权码*";
            // 
            // txtAuthCode
            // 
            this.txtAuthCode.Location = new System.Drawing.Point(84, 85);
            this.txtAuthCode.Multiline = true;
            this.txtAuthCode.Name = "txtAuthCode";
            this.txtAuthCode.PasswordChar = '*';
            this.txtAuthCode.Size = new System.Drawing.Size(212, 120);
            this.txtAuthCode.TabIndex = 118;
            // 
            // renrafenLabel5
            // 
            this.renrafenLabel5.AutoSize = true;
            this.renrafenLabel5.Location = new System.Drawing.Point(14, 51);
            this.renrafenLabel5.Name = "renrafenLabel5";
            this.renrafenLabel5.ShowSuffix = true;
            this.renrafenLabel5.Size = new System.Drawing.Size(62, 14);
            this.renrafenLabel5.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel5.SuffixText = "*";
            this.renrafenLabel5.TabIndex = 112;
            this.renrafenLabel5.Text = "网店名称*";
            // 
            // renrafenLabel4
            // 
            this.renrafenLabel4.AutoSize = true;
            this.renrafenLabel4.Location = new System.Drawing.Point(14, 20);
            this.renrafenLabel4.Name = "renrafenLabel4";
            this.renrafenLabel4.ShowSuffix = true;
            this.renrafenLabel4.Size = new System.Drawing.Size(62, 14);
            this.renrafenLabel4.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel4.SuffixText = "*";
            this.renrafenLabel4.TabIndex = 113;
            this.renrafenLabel4.Text = "微店账号*";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(308, 20);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(72, 14);
            this.labelControl1.TabIndex = 117;
            this.labelControl1.Text = "输入微店帐号";
            // 
            // txtAcount
            // 
            this.txtAcount.Location = new System.Drawing.Point(84, 18);
            this.txtAcount.Name = "txtAcount";
            this.txtAcount.Size = new System.Drawing.Size(215, 21);
            this.txtAcount.TabIndex = 114;
            this.txtAcount.EditValueChanged += new System.EventHandler(this.txtAcount_EditValueChanged);
            // 
            // txtShopName
            // 
            this.txtShopName.Location = new System.Drawing.Point(84, 45);
            this.txtShopName.Name = "txtShopName";
            this.txtShopName.Size = new System.Drawing.Size(214, 21);
            this.txtShopName.TabIndex = 115;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(308, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 14);
            this.label1.TabIndex = 116;
            this.label1.Text = "不多于30个字符";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 255);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.PictureAlignment = System.Drawing.ContentAlignment.BottomCenter;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(445, 0);
            this.pictureEdit1.TabIndex = 17;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(285, 274);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(371, 273);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblAuthcodeInfo
            // 
            this.lblAuthcodeInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblAuthcodeInfo.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblAuthcodeInfo.Appearance.Options.UseFont = true;
            this.lblAuthcodeInfo.Appearance.Options.UseForeColor = true;
            this.lblAuthcodeInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblAuthcodeInfo.Location = new System.Drawing.Point(12, 274);
            this.lblAuthcodeInfo.Name = "lblAuthcodeInfo";
            this.lblAuthcodeInfo.Size = new System.Drawing.Size(197, 19);
            this.lblAuthcodeInfo.TabIndex = 24;
            this.lblAuthcodeInfo.Text = "授权码已过期，请重新获取授权码！";
            // 
            // ShopVDianView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(451, 306);
            this.Controls.Add(this.lblAuthcodeInfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShopVDianView";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "微店配置";
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
