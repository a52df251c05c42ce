/*
 * Runs a modal dialog that configures a JinGua shop account: it collects the account, the shop
 * name and an authorization code, then exchanges the code for an access token and hands the result
 * to a presenter to store. The presenter opens it through ShowViewForAddShop or
 * ShowViewForEditShop, which fill the controls and block in ShowDialog. On save, btnSave_Click
 * validates the input and calls GetAcessToken, which signs the request with GetSign and posts it
 * through GetAccessTokenImple, RequestData and FormPost. The JSON reply is parsed twice, first as
 * Response and then its ResultMsg as ShopToken. The token is copied into ViewEntity for
 * Presenter.OnSave, and the presenter answers through OnSaveSuc or OnSaveFail.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using System;
using Renrafen.ToolBox.Controls;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Renrafen.CommonUtil;
namespace Renrafen.ToolBox.Business.View.Shop
{
    internal class ShopJinGuaView : DevExpress.XtraEditors.XtraForm, IShopJinGuaView
    {

        /// <summary>
        /// Holds the token from the latest successful GetAcessToken call, and each save attempt
        /// that gets past validation replaces it.
        /// </summary>
        private ShopToken _shopToken;
        /// <summary>
        /// Shape of the JSON text carried in Response.ResultMsg; of its members, btnSave_Click
        /// reads only AccessToken and RefreshToken.
        /// </summary>
        private class ShopToken
        {
            public int ID { get; set; }
            public int UserID { get; set; }
            public string AppKey { get; set; }
            public string AppName { get; set; }
            public string Code { get; set; }
            public string AccessToken { get; set; }
            public DateTime ExpiresTime { get; set; }

            public string RefreshToken { get; set; }
            public DateTime CreateTime { get; set; }
            public DateTime LastUseTime { get; set; }
        }

        /// <summary>
        /// Outer JSON envelope of the token reply: when Result is true, ResultMsg holds ShopToken
        /// JSON, and otherwise Code and ErrorMsg describe the failure.
        /// </summary>
        private class Response
        {
            public bool Result { get; set; }
            public int Code { get; set; }
            public string ErrorMsg { get; set; }
            public string ResultMsg { get; set; }
        }
        string _name;
        private IShopJinGuaPresenter _presenter;
        public IShopJinGuaPresenter Presenter
        {
            get { return _presenter; }
            set { _presenter = value; }
        }

        #region 属性

        private ShopViewEntity _viewEntity = null;

        /// <summary>
        /// appKey is sent both in the signed text and in the POST body, while appSecret is used
        /// only as the HMAC key in GetSign and is not posted.
        /// </summary>
        private readonly string appKey = "YOUR_APP_KEY";
        private readonly string appSecret = "YOUR_APP_SECRET";


        /// <summary>
        /// Binds the entity properties "Acount" and "ShopName" to the two edit controls; a null
        /// entity is skipped, so no binding exists until the ViewEntity getter creates one.
        /// </summary>
        private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
                return;

            viewEntity.RelativePropertyToControl("Acount", txtAcount);

            viewEntity.RelativePropertyToControl("ShopName", txtShopName);
        }

        /// <summary>
        /// The getter creates and binds an entity on first read, and the setter binds whatever it
        /// receives, so assigning null makes the next read start a fresh entity.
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

        #endregion
        public ShopJinGuaView()
        {
            InitializeComponent();


            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Checks run in order (account, shop name, auth code, token fetch), and each failure shows
        /// a message and returns before ViewEntity is touched.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (txtAcount.Text.Trim().Length <= 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先输入金瓜商城帐号");
                return;
            }

            string shopName = txtShopName.Text.Trim();
            if (string.IsNullOrEmpty(shopName))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先输入微店网店名称");
                return;
            }

            string authCode = txtAuthCode.Text.Trim();
            if (string.IsNullOrEmpty(authCode))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("还未完成店铺授权。请先获取并输入授权验证码（即执行界面上的第1，2步）");
                return;
            }

            try
            {
                // Any exception from the HTTP call, the JSON parsing or a rejected reply ends up
                // here and aborts the save.
                _shopToken = GetAcessToken(authCode);
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("获取授权信息失败：" + ex.Message);
                return;
            }

            // In the add flow this read of ViewEntity creates the new entity. AuthCode receives
            // the access token rather than the pasted code, and Remark keeps the refresh token.
            ViewEntity.ShopName = txtShopName.Text.Trim();
            ViewEntity.Acount = txtAcount.Text.Trim();
            ViewEntity.AuthCode = _shopToken.AccessToken;
            ViewEntity.SysId = (int)E_SysTemFlag.WWJGSC;
            ViewEntity.Remark = _shopToken.RefreshToken;
            ViewEntity.HasExpiryInfo = true;
            // Presenter must already be assigned; it reports back through OnSaveSuc or OnSaveFail.
            Presenter.OnSave(this.ViewEntity);
        }

        /// <summary>
        /// Signs appKey and code with an empty path, posts them, and returns the parsed token only
        /// when the envelope's Result is true; otherwise it logs the code and message and throws.
        /// </summary>
        private ShopToken GetAcessToken(string code)
        {
            Dictionary<string, string> valuesList = new Dictionary<string, string>
                {
                    { "appKey", appKey},
                    { "code", code}
                };
            // The key names are part of the signed text in GetSign, so renaming "appKey" or "code"
            // here changes the signature.
            string sign = GetSign("", valuesList, appSecret);//签名
            string accesInfo = GetAccessTokenImple(code, sign);
            Response resp = Newtonsoft.Json.JsonConvert.DeserializeObject<Response>(accesInfo);
            string errMsg;
            if (resp != null && resp.Result)
            {
                // ResultMsg is itself a JSON string, so it is deserialized a second time into
                // ShopToken.
                return Newtonsoft.Json.JsonConvert.DeserializeObject<ShopToken>(resp.ResultMsg);
            }
            else
            {
                errMsg = "错误码：" + resp.Code + ", 错误信息：" + resp.ErrorMsg;
                Renrafen.CommonUtil.Log.WriteLog(errMsg);
                throw new Exception(errMsg);
            }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region IShopView 成员

        /// <summary>
        /// Clears every field, enables the account box and resets ViewEntity so the next read
        /// builds a new entity. ShowDialog blocks, and the method returns true only when OnSaveSuc
        /// has set DialogResult.OK; closing through btnCancel yields false.
        /// </summary>
        public bool ShowViewForAddShop()
        {            
            txtAcount.Enabled = true;
            txtAcount.Text = "";
            txtAuthCode.Text = "";
            txtShopName.Text = "";

            ViewEntity = null;
            lblAuthcodeInfo.Visible = false;

            this.ShowDialog();
            if (this.DialogResult == DialogResult.OK)
                return true;
            else
                return false;
        }

        /// <summary>
        /// The account cannot be changed while editing. The red notice is shown when the stored
        /// AuthCode, which holds the access token saved by btnSave_Click, is empty.
        /// </summary>
        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
            txtAcount.Enabled = false;
            txtAcount.Text = viewEntity.Acount;                        
            txtShopName.Text = viewEntity.ShopName;

            ViewEntity = viewEntity;

            if (string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                lblAuthcodeInfo.Visible = true;
            } else
            {
                lblAuthcodeInfo.Visible = false;
            }

            this.ShowDialog();
            if (this.DialogResult == DialogResult.OK)
                return true;
            else
                return false;
        }

        /// <summary>
        /// A null argument is ignored; otherwise the errors shown are taken from this form's
        /// ViewEntity, not from the argument.
        /// </summary>
        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
                return;

            ErrInfoShow.ShowError(this.ViewEntity);
        }

        public void OnSaveSuc()
        {
            // Setting OK before Close is what makes ShowViewForAddShop or ShowViewForEditShop
            // return true.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #endregion


        /// <summary>
        /// Copies the account into the shop name while the shop name is empty or differs from the
        /// account by exactly one trailing character, compared without case. For example, account
        /// "abcd" with name "abc" gives "abcd", account "ab" with name "abc" gives "ab", and name
        /// "shop" with account "abcd" stays unchanged.
        /// </summary>
        private void txtAcount_EditValueChanged(object sender, EventArgs e)
        {
            string account = txtAcount.Text.Trim();
            if(txtShopName.Text.Trim().Length <= 0
                ||
                account.IndexOf(txtShopName.Text.Trim(), StringComparison.OrdinalIgnoreCase) == 0 && txtShopName.Text.Trim().Length + 1 == account.Length
                ||
                txtShopName.Text.Trim().IndexOf(account, StringComparison.OrdinalIgnoreCase) == 0 && txtShopName.Text.Trim().Length == account.Length + 1)
            {
                txtShopName.Text = account;
            }

        }

        private void lnkGetAuthCodeHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void btnPaste_Click(object sender, EventArgs e)
        {
            // Cleared first so the box ends up empty when the clipboard is empty or cannot be
            // read; exceptions from Clipboard.GetText are swallowed.
            txtAuthCode.Text = "";
            string richContent = null;
            try
            {
                richContent = Clipboard.GetText();
            }
            catch { }

            if (!string.IsNullOrEmpty(richContent))
            {
                txtAuthCode.Text = richContent;
            }
            else
            {
                MessageBox.Show("剪切板中无数据。您需要先在网页中复制授权码，再单击本按钮");
            }
        }

        /// <summary>
        /// Step 1: opens the authorization page in the default browser with the app key and a
        /// redirect address; the user copies the code shown there and pastes it with btnPaste (step
        /// 2).
        /// </summary>
        private void btnGetAuthCode_Click(object sender, EventArgs e)
        {
            string authSit = "https://192.168.3.235:181/w/userauthor?appkey=YOUR_APP_KEY&redirect_url=http://localhost:32430/home/displaycode";

            UrlUtil.OpenUrlUseDefaultBrowser(authSit);
        }

        private void lnkGetAuthCodeHelp_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string authSit = "http://www.help-center.example/help/3989.html";

            UrlUtil.OpenUrlUseDefaultBrowser(authSit);
        }

        private void groupBox1_Paint(object sender, PaintEventArgs e)
        {

        }

        //获取accesstoken
        /// <summary>
        /// 获取accesstoken
        /// </summary>
        /// <param name="code">授权码</param>
        /// <param name="sign">签名</param>
        /// <returns>返回字符串</returns>
        private string GetAccessTokenImple(string code, string sign)
        {
            // The body field names are "code", "appkey" and "sign"; RequestData joins them in
            // dictionary enumeration order.
            Dictionary<string, string> paramsDic = new Dictionary<string, string>
                {
                    {"code", code},
                    { "appkey", appKey},
                    {"sign", sign}
                };
            //返回授权信息
            string accessTokenStr = RequestData("http://192.168.3.235:185", "/user/GetTokenByCode", paramsDic);
            return accessTokenStr;
        }

        /// <summary>
        /// 请求数据 
        /// </summary>
        /// <param name="webUrl">站点地址</param>
        /// <param name="apiName">接口路径</param>
        /// <param name="postParams">post数据参数</param>
        /// <returns>返回的字符串，失败时为"-1"</returns>
        private string RequestData(string webUrl, string apiName, Dictionary<string, string> postParams)
        {
            // Builds "key=value&" for each pair, values as given, keeping a trailing '&'; for
            // example {code=X, appkey=K, sign=S} becomes "code=X&appkey=K&sign=S&".
            StringBuilder requestSb = new StringBuilder();
            foreach (KeyValuePair<string, string> pair in postParams)
            {
                requestSb.Append(pair.Key + "=" + pair.Value + "&");
            }

            try
            {
                // The timeout is 50000 ms. Failures are logged and turned into the string "-1"
                // instead of being rethrown.
                return FormPost(webUrl + apiName, 50000, requestSb.ToString());
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
                return "-1";
            }

        }

        /// <summary>
        /// 实现模拟form表单的post方式发送请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="timeout"></param>
        /// <param name="postParams"></param>
        /// <returns></returns>
        private string FormPost(string url, int timeout, string postParams)
        {
            // Sets ContentLength to the UTF-8 byte count before writing the body, then reads the
            // whole response as UTF-8; a WebException from GetResponse, including error status
            // codes, propagates to RequestData.
            HttpWebRequest http = (HttpWebRequest)HttpWebRequest.Create(url);
            http.Method = "POST";
            http.ContentType = "application/x-www-form-urlencoded";
            http.Timeout = timeout;
            byte[] bytes = Encoding.UTF8.GetBytes(postParams);
            http.ContentLength = bytes.Length;
            using (Stream outputStream = http.GetRequestStream())
            {
                outputStream.Write(bytes, 0, bytes.Length);
            }
            HttpWebResponse httpWebResponse = (HttpWebResponse)http.GetResponse();
            string responseContent = string.Empty;
            using (Stream responseStream = httpWebResponse.GetResponseStream())
            {
                StreamReader sr = new StreamReader(responseStream, Encoding.UTF8);
                responseContent = sr.ReadToEnd();
            }
            return responseContent;
        }

        /// <summary>
        /// 获取签名值
        /// </summary>
        /// <param name="path">uri绝对路径</param>
        /// <param name="paramsDic">参数字典</param>
        /// <param name="appSecret">appSecret</param>
        /// <returns>返参-签名</returns>
        private string GetSign(string path, Dictionary<string, string> paramsDic, string appSecret)
        {
            // Each pair becomes key and value joined with no separator. These strings are sorted
            // with the default string comparer, concatenated, prefixed with path and hashed with
            // HMAC-SHA1 keyed by the UTF-8 secret. For {appKey=K, code=C} the hashed text is
            // "appKeyKcodeC".
            path = path ?? string.Empty;

            byte[] baseSecretBuffer = Encoding.UTF8.GetBytes(appSecret);
            List<string> sourceList = new List<string>();
            foreach (KeyValuePair<string, string> param in paramsDic)
            {
                sourceList.Add(param.Key + param.Value);
            }
            sourceList.Sort();
            string sortedPrimitive = string.Join(string.Empty, sourceList.ToArray());
            HMACSHA1 hmac = new HMACSHA1(baseSecretBuffer);
            hmac.ComputeHash(Encoding.UTF8.GetBytes(path + sortedPrimitive));
            byte[] signature = hmac.Hash;
            // BitConverter gives dash-separated byte pairs, so removing the dashes and uppercasing
            // yields 40 hex characters for the 20-byte SHA-1 hash.
            return BitConverter.ToString(signature).Replace("-", string.Empty).ToUpper();
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.TextEdit txtAcount;
        private DevExpress.XtraEditors.TextEdit txtShopName;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private RenrafenLabel renrafenLabel4;
        private RenrafenLabel renrafenLabel5;
        private System.Windows.Forms.TextBox txtAuthCode;
        private System.Windows.Forms.LinkLabel lnkGetAuthCodeHelp;
        private DevExpress.XtraEditors.SimpleButton btnGetAuthCode;
        private DevExpress.XtraEditors.SimpleButton btnPaste;
        private RenrafenLabel renrafenLabel6;
        private DevExpress.XtraEditors.LabelControl lblAuthcodeInfo;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls and wires the handlers for the account box, both numbered step
        /// buttons, Save, Cancel and lnkGetAuthCodeHelp_LinkClicked_1; txtAuthCode masks its text
        /// with '*'.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtAcount = new DevExpress.XtraEditors.TextEdit();
            this.txtShopName = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.renrafenLabel6 = new RenrafenLabel();
            this.txtAuthCode = new System.Windows.Forms.TextBox();
            this.lnkGetAuthCodeHelp = new System.Windows.Forms.LinkLabel();
            this.btnGetAuthCode = new DevExpress.XtraEditors.SimpleButton();
            this.btnPaste = new DevExpress.XtraEditors.SimpleButton();
            this.renrafenLabel5 = new RenrafenLabel();
            this.renrafenLabel4 = new RenrafenLabel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lblAuthcodeInfo = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtAcount
            // 
            this.txtAcount.Location = new System.Drawing.Point(92, 8);
            this.txtAcount.Name = "txtAcount";
            this.txtAcount.Size = new System.Drawing.Size(215, 21);
            this.txtAcount.TabIndex = 1;
            this.txtAcount.EditValueChanged += new System.EventHandler(this.txtAcount_EditValueChanged);
            // 
            // txtShopName
            // 
            this.txtShopName.Location = new System.Drawing.Point(92, 35);
            this.txtShopName.Name = "txtShopName";
            this.txtShopName.Size = new System.Drawing.Size(214, 21);
            this.txtShopName.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(316, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 14);
            this.label1.TabIndex = 5;
            this.label1.Text = "不多于30个字符";
            // 
            // groupBox1
            // 
            this.groupBox1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupBox1.Controls.Add(this.renrafenLabel6);
            this.groupBox1.Controls.Add(this.txtAuthCode);
            this.groupBox1.Controls.Add(this.lnkGetAuthCodeHelp);
            this.groupBox1.Controls.Add(this.btnGetAuthCode);
            this.groupBox1.Controls.Add(this.btnPaste);
            this.groupBox1.Controls.Add(this.renrafenLabel5);
            this.groupBox1.Controls.Add(this.renrafenLabel4);
            this.groupBox1.Controls.Add(this.labelControl1);
            this.groupBox1.Controls.Add(this.pictureEdit1);
            this.groupBox1.Controls.Add(this.txtAcount);
            this.groupBox1.Controls.Add(this.txtShopName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(2, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(445, 255);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBox1_Paint);
            // 
            // renrafenLabel6
            // 
            this.renrafenLabel6.AutoSize = true;
            this.renrafenLabel6.Location = new System.Drawing.Point(34, 78);
            this.renrafenLabel6.Name = "renrafenLabel6";
            this.renrafenLabel6.ShowSuffix = true;
            this.renrafenLabel6.Size = new System.Drawing.Size(50, 14);
            this.renrafenLabel6.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel6.SuffixText = "*";
            this.renrafenLabel6.TabIndex = 84;
            this.renrafenLabel6.Text = "授权码*";
            // 
            // txtAuthCode
            // 
            this.txtAuthCode.Location = new System.Drawing.Point(92, 75);
            this.txtAuthCode.Multiline = true;
            this.txtAuthCode.Name = "txtAuthCode";
            this.txtAuthCode.PasswordChar = '*';
            this.txtAuthCode.Size = new System.Drawing.Size(212, 120);
            this.txtAuthCode.TabIndex = 76;
            // 
            // lnkGetAuthCodeHelp
            // 
            this.lnkGetAuthCodeHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkGetAuthCodeHelp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            this.lnkGetAuthCodeHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lnkGetAuthCodeHelp.Location = new System.Drawing.Point(313, 104);
            this.lnkGetAuthCodeHelp.Name = "lnkGetAuthCodeHelp";
            this.lnkGetAuthCodeHelp.Size = new System.Drawing.Size(114, 16);
            this.lnkGetAuthCodeHelp.TabIndex = 79;
            this.lnkGetAuthCodeHelp.TabStop = true;
            this.lnkGetAuthCodeHelp.Text = "获取授权码帮助";
            this.lnkGetAuthCodeHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkGetAuthCodeHelp_LinkClicked_1);
            // 
            // btnGetAuthCode
            // 
            this.btnGetAuthCode.Appearance.Options.UseTextOptions = true;
            this.btnGetAuthCode.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btnGetAuthCode.Location = new System.Drawing.Point(310, 78);
            this.btnGetAuthCode.Name = "btnGetAuthCode";
            this.btnGetAuthCode.Size = new System.Drawing.Size(126, 23);
            this.btnGetAuthCode.TabIndex = 78;
            this.btnGetAuthCode.Text = "1. 获取并复制授权码";
            this.btnGetAuthCode.Click += new System.EventHandler(this.btnGetAuthCode_Click);
            // 
            // btnPaste
            // 
            this.btnPaste.Appearance.Options.UseTextOptions = true;
            this.btnPaste.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btnPaste.Location = new System.Drawing.Point(310, 139);
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Size = new System.Drawing.Size(126, 23);
            this.btnPaste.TabIndex = 80;
            this.btnPaste.Text = "2. 粘贴授权码";
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // renrafenLabel5
            // 
            this.renrafenLabel5.AutoSize = true;
            this.renrafenLabel5.Location = new System.Drawing.Point(22, 41);
            this.renrafenLabel5.Name = "renrafenLabel5";
            this.renrafenLabel5.ShowSuffix = true;
            this.renrafenLabel5.Size = new System.Drawing.Size(62, 14);
            this.renrafenLabel5.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel5.SuffixText = "*";
            this.renrafenLabel5.TabIndex = 1;
            this.renrafenLabel5.Text = "网店名称*";
            // 
            // renrafenLabel4
            // 
            this.renrafenLabel4.AutoSize = true;
            this.renrafenLabel4.Location = new System.Drawing.Point(22, 10);
            this.renrafenLabel4.Name = "renrafenLabel4";
            this.renrafenLabel4.ShowSuffix = true;
            this.renrafenLabel4.Size = new System.Drawing.Size(62, 14);
            this.renrafenLabel4.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel4.SuffixText = "*";
            this.renrafenLabel4.TabIndex = 1;
            this.renrafenLabel4.Text = "金瓜账号*";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(316, 10);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(72, 14);
            this.labelControl1.TabIndex = 54;
            this.labelControl1.Text = "输入金瓜帐号";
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
            this.lblAuthcodeInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAuthcodeInfo.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblAuthcodeInfo.Appearance.Options.UseFont = true;
            this.lblAuthcodeInfo.Appearance.Options.UseForeColor = true;
            this.lblAuthcodeInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblAuthcodeInfo.Location = new System.Drawing.Point(39, 277);
            this.lblAuthcodeInfo.Name = "lblAuthcodeInfo";
            this.lblAuthcodeInfo.Size = new System.Drawing.Size(197, 19);
            this.lblAuthcodeInfo.TabIndex = 24;
            this.lblAuthcodeInfo.Text = "授权码已过期，请重新获取授权码！";
            // 
            // ShopJinGuaView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(451, 306);
            this.Controls.Add(this.lblAuthcodeInfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShopJinGuaView";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "金瓜商城配置";
            ((System.ComponentModel.ISupportInitialize)(this.txtAcount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }

}
