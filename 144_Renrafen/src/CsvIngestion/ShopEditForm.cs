/*
 * Windows form dialog that adds or edits one shop configuration and acts as the view for a
 * presenter that does the saving. The user enters an account and a shop name, then pastes into a
 * masked box either a plain key or an authorization result. On save, text containing "code=" is
 * exchanged over HTTP for tokens, and btnSave_Click copies the parsed JSON fields into the entity.
 * CurrentEntity creates the entity lazily and binds it to the two text boxes. The presenter
 * answers through OnSaveSuc, which sets DialogResult so the ShowView methods return true, or
 * through OnSaveFail.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.Service;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;
using ShopConfiguration;
using App.ShopEditing;
using App.ShopManagement;

namespace CsvIngestion
{
    /// <summary>
    /// 视图
    /// </summary>
    internal class ShopEditForm : DevExpress.XtraEditors.XtraForm, IShopEditView, IViewBase
    {
        /// <summary>
        /// Backing field for CurrentEntity; null means no entity exists yet, and the next read of
        /// CurrentEntity creates and binds a fresh one.
        /// </summary>
        private ShopConfig entity;

        /// <summary>
        /// Receives OnSave from btnSave_Click, so it must be assigned before the user can save.
        /// </summary>
        private PddShopContracts.ShopPresenter presenter;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ShopEditForm()
        {
            InitializeComponent();
            this.entity = null;
            this.Icon = ToolServer.ToolBoxIcon;

            // Keeps the dialog above other windows while it is open, including the browser windows
            // this form opens.
            this.TopMost = true;
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void BindControl(ShopConfig entity)
        {
            // A null entity is skipped, so the CurrentEntity setter can be given null to reset the
            // form.
            if (entity == null)
                return;

            entity.RelativePropertyToControl("Acount", this.TbUserCode);
            entity.RelativePropertyToControl("ShopName", this.TbShopName);
        }
        #region Property

        /// <summary>
        /// 当前编辑的实体
        /// </summary>
        private ShopConfig CurrentEntity
        {
            get 
            {
                // Lazy creation means a new shop gets its entity only on first access, which is
                // normally during save after ShowViewForAddShop has cleared it.
                if (this.entity == null)
                {
                    this.entity = new ShopConfig();
                    this.BindControl(this.entity);
                }

                return entity;
            }
            set 
            {
                // Assigning null also goes through BindControl, which returns early, leaving the
                // field null for the next getter call.
                this.entity = value;
                this.BindControl(this.entity);
            }
        }

        public PddShopContracts.ShopPresenter Presenter
        {
            get { return this.presenter; }
            set { this.presenter = value; }
        }
        #endregion
        #region 写Click事件

        /// <summary>
        /// 保存
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string appKey = string.Empty;
            string appSecret = string.Empty;
            bool isAuthError = false;
            DateTime accessTokenExpiredTime = DateTime.MinValue;
            string acountFromAccseTokenResp = string.Empty;
            string category = string.Empty;
            DateTime refreshTokenExpiredTime = DateTime.MinValue;

            if (this.TbUserCode .Text.Trim().Length<=0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("必须填写用户名");
                return;
            }
            // Input starting with the fixed prefix is stripped and decoded from base16 and written
            // back into the box, so the checks below see the decoded text.
            if (this.TBDemo.Text.Trim().StartsWith("pdd://&"))
            {
                this.TBDemo.Text = this.TBDemo.Text.Trim().Substring("pdd://&".Length);
                this.TBDemo.Text = Base16.FromBase16(this.TBDemo.Text.Trim());
            }

            // Computed after decoding, so a prefixed input whose decoded form contains "code="
            // still counts as needing authorization.
            bool isNeedAuth = this.TBDemo.Text.Trim().IndexOf("code=", StringComparison.OrdinalIgnoreCase) >= 0;

            // CheckInput either accepts the text as a plain key or exchanges the code for tokens;
            // it already shows its own message on failure, so only an early return is needed here.
            bool isOk = this.CheckInput(out appKey, out acountFromAccseTokenResp, out isAuthError, out accessTokenExpiredTime, out appSecret, out refreshTokenExpiredTime, out category);

            if (!isOk)
                return;

            this.CurrentEntity.ShopName = this.TbShopName.Text.Trim();
            this.CurrentEntity.Acount = this.TbUserCode.Text.Trim();
            this.CurrentEntity.AppKey = appKey;
            // Fixed system id written on every save, whether new or edited.
            this.CurrentEntity.SystemId = 26;
            this.CurrentEntity.SetCategory(category);

            if (isNeedAuth)
            {
                // The account returned with the token overrides the typed one only if the user
                // agrees; answering No cancels the whole save and nothing reaches the presenter.
                if (this.CurrentEntity.Acount != acountFromAccseTokenResp)
                {
                    if (DevExpress.XtraEditors.XtraMessageBox.Show("您上面输入的接口账号为：（" + acountFromAccseTokenResp + "）系统检测到您的接口账号可能为：（" + this.CurrentEntity.Acount
                              + "）。" + Environment.NewLine + "是否需要点击【是】系统会自动帮您换成正确的接口账号（即：" + acountFromAccseTokenResp, @"提示", System.Windows.Forms.MessageBoxButtons.YesNo)
                          == System.Windows.Forms.DialogResult.Yes)
                    {
                        this.TbUserCode.Text = acountFromAccseTokenResp;
                        this.CurrentEntity.Acount = acountFromAccseTokenResp;
                    }
                    else
                        return;
                }

                // In the code path the appSecret value holds the refresh token returned by
                // GetAccessToken.
                this.CurrentEntity.AppSecret = appSecret;
                this.CurrentEntity.SetEnabled(true);

            }
            else
            {
                // A plain key without an authorization code saves the shop as disabled.
                this.CurrentEntity.SetEnabled(false);
            }

            ShopConfig shopEntity = this.CurrentEntity;
            this.Presenter.OnSave(shopEntity);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Returns true either for input without "code=", where the whole trimmed text becomes
        /// appKey, or after a successful token exchange; empty input or an empty access token
        /// returns false after messaging the user.
        /// </summary>
        private bool CheckInput(out string appKey, out string acountFromAccseTokenResp, out bool isAuthError, out DateTime accessTokenExpiredTime, out string appSecret, out DateTime refreshTokenExpiredTime, out string category)
        {
            bool isOk = true;
            category = string.Empty;
            appKey = string.Empty;
            acountFromAccseTokenResp = string.Empty;
            isAuthError = false;
            accessTokenExpiredTime = DateTime.MinValue;
            appSecret = string.Empty;
            refreshTokenExpiredTime = DateTime.MinValue;

            string inputStr = this.TBDemo.Text.Trim();

            if (string.IsNullOrEmpty(inputStr))
            {
                XtraMessageBox.Show("请设置访问码");

                return false;
            }

            string authCode = string.Empty;

            if (inputStr.IndexOf("code=", StringComparison.OrdinalIgnoreCase) < 0)
            {
                appKey = inputStr;
                return isOk;
            }
            else
            {
                int pos=inputStr.IndexOf("code=", StringComparison.OrdinalIgnoreCase);
                // Takes everything after the first "code=", then cuts at the next "&". For example
                // "x?code=AB12&state=1" yields "AB12". An "&" at index 0 is not cut, since only
                // positions above zero are used.
                authCode = inputStr.Substring(pos + 5);

                int posSeperator=authCode.IndexOf("&");
                if(posSeperator> 0)
                    authCode=authCode.Substring(0,posSeperator);

            }

            string errorMessage = string.Empty;

            // The access token comes back through appKey and the refresh token through appSecret.
            this.GetAccessToken(authCode, out acountFromAccseTokenResp, out appKey, out isAuthError, out errorMessage, out accessTokenExpiredTime, out appSecret, out refreshTokenExpiredTime, out category);
            // An empty access token is the only failure signal; the box is cleared in both failure
            // branches so the user must paste again.
            if (string.IsNullOrEmpty(appKey))
            {
                if (isAuthError)
                {
                    this.TBDemo.Text = string.Empty;
                    XtraMessageBox.Show("请求访问码失败");
                    return false;
                }
                else
                {
                    this.TBDemo.Text = string.Empty;
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        // A message mentioning access_token opens the configured address for the
                        // callback page in the browser, with a built-in fallback when no
                        // configuration value exists.
                        if (!string.IsNullOrEmpty(errorMessage) && errorMessage.IndexOf("access_token") >= 0)
                        {
                            XtraMessageBox.Show(errorMessage + "\r\n您当前的拼多多应用的回调地址可能错了，请修改正确！");
                            string uri = AppConfig.GetConfig(RenrafenPath.Shopee, string.Concat(RenrafenPath.RenrafenHolidayYmsPath, @"/pdduri.aspx"), @"https://api.shopvendor.example/yms/pdduri.aspx");
                            UrlUtil.OpenUrlUseDefaultBrowser(uri);
                            return false;
                        }
                    }

                    XtraMessageBox.Show("解析填写的访问码失败,无法连接到授权服务器，请检您电脑是否可以连接到互联网" + Environment.NewLine + "注：如您已经确认可以连接到互联网，还是碰到此问题，请联系客服");

                    // Any other failure opens the authorization page so the user can fetch a new
                    // code.
                    string uri2 = this.BuildAuthorizeUrl();
                    UrlUtil.OpenUrlUseDefaultBrowser(uri2);

                    return false;
                }
           
            }

            return isOk;
        }


        /// <summary>
        /// 根据code得到访问token
        /// </summary>
        private void GetAccessToken(string code, out string acountFromAccseTokenResp, out string acccessToken, out bool isAuthError, out string errorMessage, out DateTime accessTokenExpiredTime, out string refreshToken, out DateTime refreshTokenExpiredTime, out string category)
        {
            category = string.Empty;
            acountFromAccseTokenResp = string.Empty;
            acccessToken = string.Empty;
            isAuthError = false;
            errorMessage = string.Empty;
            refreshTokenExpiredTime = DateTime.MinValue;
            accessTokenExpiredTime = DateTime.MinValue;
            refreshToken = string.Empty;
            var demo = "YOUR_CLIENT_ID";
            var demoSecret = PddAppInfo.ServiceUrl;

            string api="https://gw-api.pinduoduo.com/api/oauth/token";

            // Form body carrying client id, code, grant type and client secret, followed by a
            // suffix read from the string table.
            string param = "client_id=" + demo + "&code=" + code + "&grant_type=authorization_code&client_secret=" + demoSecret + Resources2.StringTable.GetText2(48534);

            int tryCnt = 0;
            bool retry;
            do
            {
                HttpWebRequest request = null;
                WebResponse webResp = null;
                Stream newStream = null;
                StreamReader streamReader = null;
                try
                {
                    string resp = string.Empty;
                    int requestCnt = 1;
                    // Inner loop sends up to three requests, waiting one second between them,
                    // while the response is empty or contains "is expired". An exception thrown by
                    // a request skips the remaining inner attempts and goes to the catch block.
                    while (requestCnt <= 3)
                    {
                        request = (HttpWebRequest)WebRequest.Create(api);
                        request.Method = "POST";
                        request.ContentType = "application/x-www-form-urlencoded";

                        byte[] bytes = Encoding.UTF8.GetBytes(param);
                        newStream = request.GetRequestStream();
                        newStream.Write(bytes, 0, bytes.Length);
                        newStream.Close();
                        newStream.Dispose();

                        // webResp keeps a reference after the using block; the outer loop uses it
                        // as the marker that some response was received.
                        using (WebResponse response = request.GetResponse())
                        {
                            webResp = response;
                            streamReader = new StreamReader(response.GetResponseStream(), System.Text.Encoding.GetEncoding("utf-8"));
                            resp = streamReader.ReadToEnd();
                        }
                        if (!string.IsNullOrEmpty(resp) && resp.IndexOf("is expired") < 0)
                        {
                            break;
                        }

                        requestCnt++;
                        System.Threading.Thread.Sleep(1000);
                    }

                    if (!string.IsNullOrEmpty(resp))
                    {
                        // The body is parsed before the error check, so a body that is not JSON
                        // throws and ends in the catch block with all outputs at their defaults.
                        JObject jsonObj = (JObject)JsonConvert.DeserializeObject(resp);
                        // A response containing the error marker from the string table sets
                        // isAuthError, is logged, and leaves the outer loop without reading any
                        // fields.
                        if (resp.IndexOf(Resources2.StringTable.GetText2(48646)) >= 0)
                        {
                            isAuthError = true;
                            Log.WriteLog(resp);
                            break;
                        }

                        JValue accessTokenValue = (JValue)jsonObj[Resources2.StringTable.GetText2(46650)];
                        if (accessTokenValue != null)
                            acccessToken = DataConvert.ToString(accessTokenValue.Value);

                        JValue accountValue = (JValue)jsonObj[Resources2.StringTable.GetText2(103900)];
                        if (accountValue != null)
                            acountFromAccseTokenResp = DataConvert.ToString(accountValue.Value);

                        JValue categoryValue = (JValue)jsonObj[Resources2.StringTable.GetText2(103924)];
                        if (categoryValue != null)
                            category = DataConvert.ToString(categoryValue.Value);

                        JValue refreshExpiredValue = (JValue)jsonObj[Resources2.StringTable.GetText2(101288)];
                        if (refreshExpiredValue != null)
                            refreshTokenExpiredTime = this.ConverIntDateTime(DataConvert.ToString(refreshExpiredValue.Value));

                        JValue expiresInValue = (JValue)jsonObj[Resources2.StringTable.GetText2(103944)];
                        if (expiresInValue != null)
                            accessTokenExpiredTime = DateTime.Now.AddSeconds(DataConvert.ToInt(expiresInValue.Value));

                        JValue refreshTokenValue = (JValue)jsonObj[Resources2.StringTable.GetText2(48700)];
                        if (refreshTokenValue != null)
                            refreshToken = DataConvert.ToString(refreshTokenValue.Value);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
                finally
                {
                    if (streamReader != null)
                    {
                        streamReader.Close();
                        streamReader.Dispose();
                    }
                    if (newStream != null)
                    {
                        newStream.Close();
                        newStream.Dispose();
                    }
                    if (webResp != null)
                    {
                        webResp.Close();
                    }
                }

                // The outer loop repeats only when no response was received at all. tryCnt goes 1,
                // 2, 3, 4, so there are at most four outer attempts, each with up to three inner
                // requests.
                retry = webResp == null && ++tryCnt <= 3;
            }
            while (retry);
        }

        /// <summary>
        /// Resets the fields and the entity for a new shop and blocks until the dialog closes; true
        /// only when OnSaveSuc set DialogResult to OK.
        /// </summary>
        public bool ShowViewForAddShop()
        {
            this.TbUserCode.Enabled = true;
            this.TbUserCode.Text = "";
            this.TbShopName.Text = "";
            this.CurrentEntity = null;

            this.LabHisTokenExpried.Visible = false;

            this.ShowDialog();

            if (this.DialogResult == DialogResult.OK)
                return true;
            else
                return false;
        }

        /// <summary>
        /// entity must not be null, since its fields are read before anything else. The account box
        /// is locked so the edited shop keeps its account.
        /// </summary>
        public bool ShowViewForEditShop(ShopConfig entity)
        {
            this.TbUserCode.Enabled = false;
            this.TbUserCode.Text = entity.Acount;
            this.TbShopName.Text = entity.ShopName;
            this.CurrentEntity = entity;

            // The warning label is shown only when the stored shop has no key.
            if (string.IsNullOrEmpty(entity.AppKey))
            {
               this.LabHisTokenExpried.Visible = true;
            }
            else
                this.LabHisTokenExpried.Visible = false;

            this.ShowDialog();

            if (this.DialogResult == DialogResult.OK)
                return true;
            else
                return false;
        }

        /// <summary>
        /// A null model shows nothing; otherwise the error display is given the form's current
        /// entity.
        /// </summary>
        public void OnSaveFail(ShopConfig model)
        {
            if (model == null)
                return;
            ErrInfoShow.ShowError(this.CurrentEntity);
        }

        public void OnSaveSuc()
        {
            // Setting OK before closing is what lets ShowViewForAddShop and ShowViewForEditShop
            // return true.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion

        /// <summary>
        /// Copies the account into the shop name while the name is empty or differs from the
        /// account by one trailing character. For example, account "abc" with name "ab" (prefix,
        /// length 2+1=3) or name "abcd" is replaced by "abc", so the name follows the account as it
        /// is typed or trimmed. &amp;&amp; binds tighter than ||, which groups each prefix test
        /// with its length test.
        /// </summary>
        private void tbContent_EditValueChanged(object sender, EventArgs e)
        {
            string txtBuyer = this.TbUserCode.Text.Trim();
            if (this.TbShopName.Text.Trim().Length <= 0
                || txtBuyer.IndexOf(this.TbShopName.Text.Trim(), StringComparison.OrdinalIgnoreCase) == 0
                && this.TbShopName.Text.Trim().Length + 1 == txtBuyer.Length
                || this.TbShopName.Text.Trim().IndexOf(txtBuyer, StringComparison.OrdinalIgnoreCase) == 0
                && this.TbShopName.Text.Trim().Length == txtBuyer.Length + 1
             )
            {
                this.TbShopName.Text = txtBuyer;
            }

        }

        private void piFcrOlFolder_Paint(object sender, PaintEventArgs e)
        {

        }

        private void linkLabel5_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The address comes from the string table.
            string url = Resources2.StringTable.GetText2(100102);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// Treats the text as milliseconds since 1970: appending "0000" multiplies it by 10,000 to
        /// get ticks of 100 ns. For example, "1500" becomes 15,000,000 ticks, 1.5 seconds after the
        /// epoch shifted to local time.
        /// </summary>
        private DateTime ConverIntDateTime(string d)
        {
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            long lTime = long.Parse(d + "0000");
            TimeSpan toNow = new TimeSpan(lTime);

            return startTime.Add(toNow);
        }

        private void btnPaste_Click(object sender, EventArgs e)
        {
            // The box is cleared first, so a failed or empty paste leaves it empty.
            this.TBDemo.Text = "";
            string str = null;
            try
            {
                // Clipboard errors are swallowed and end in the same empty-clipboard message.
                str = Clipboard.GetText();
            }
            catch
            {

            }

            if (!string.IsNullOrEmpty(str))
            {
                this.TBDemo.Text = str;

            }
            else
            {
                MessageBox.Show(@"剪切板没有内容，无须设置");

            }
        }

        /// <summary>
        /// Returns a fixed authorization address; nothing in it depends on form state.
        /// </summary>
        public string BuildAuthorizeUrl()
        {
            string appKey = "YOUR_CLIENT_ID";
            string uri = @"https://api.shopvendor.example/yms/pddauth.aspx?client_id=" + appKey + "&response_type=code&redirect_uri=https://cms.shopvendorapp.example/yms/pdduri&state=1212&view=web&enableMall=1";
            return uri;
        }

        private void btnGet_Click(object sender, EventArgs e)
        {
            string uri = this.BuildAuthorizeUrl();
            // Checked untrimmed, so an account of only spaces passes.
            if (string.IsNullOrEmpty(this.TbUserCode .Text))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请输入对应的店铺");
                return;
            }
            UrlUtil.OpenUrlUseDefaultBrowser(uri);
        }

        /// <summary>
        /// Releases the designer component container before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls, reads captions and fonts from the string table, and
        /// wires the button, link, paint and text-change handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.TbUserCode = new DevExpress.XtraEditors.TextEdit();
            this.TbShopName = new DevExpress.XtraEditors.TextEdit();
            this.labelShopNameHint = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.labelAccessCode = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.TBDemo = new System.Windows.Forms.TextBox();
            this.linkLabel5 = new System.Windows.Forms.LinkLabel();
            this.btnGet = new DevExpress.XtraEditors.SimpleButton();
            this.btnPaste = new DevExpress.XtraEditors.SimpleButton();
            this.labelShopName = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.labelUserCode = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.labelUserCodeHint = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.LabHisTokenExpried = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.TbUserCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TbShopName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // TbUserCode
            // 
            this.TbUserCode.Location = new System.Drawing.Point(92, 8);
            this.TbUserCode.Name = "TbUserCode";
            this.TbUserCode.Size = new System.Drawing.Size(215, 21);
            this.TbUserCode.TabIndex = 1;
            this.TbUserCode.EditValueChanged += new System.EventHandler(this.tbContent_EditValueChanged);
            // 
            // TbShopName
            // 
            this.TbShopName.Location = new System.Drawing.Point(92, 35);
            this.TbShopName.Name = "TbShopName";
            this.TbShopName.Size = new System.Drawing.Size(214, 21);
            this.TbShopName.TabIndex = 2;
            // 
            // labelShopNameHint
            // 
            this.labelShopNameHint.Location = new System.Drawing.Point(316, 40);
            this.labelShopNameHint.Name = "labelShopNameHint";
            this.labelShopNameHint.Size = new System.Drawing.Size(86, 14);
            this.labelShopNameHint.TabIndex = 5;
            this.labelShopNameHint.Text = Resources2.StringTable.GetText2(99228);
            // 
            // groupControl1
            // 
            this.groupControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControl1.Controls.Add(this.labelAccessCode);
            this.groupControl1.Controls.Add(this.TBDemo);
            this.groupControl1.Controls.Add(this.linkLabel5);
            this.groupControl1.Controls.Add(this.btnGet);
            this.groupControl1.Controls.Add(this.btnPaste);
            this.groupControl1.Controls.Add(this.labelShopName);
            this.groupControl1.Controls.Add(this.labelUserCode);
            this.groupControl1.Controls.Add(this.labelUserCodeHint);
            this.groupControl1.Controls.Add(this.pictureEdit1);
            this.groupControl1.Controls.Add(this.TbUserCode);
            this.groupControl1.Controls.Add(this.TbShopName);
            this.groupControl1.Controls.Add(this.labelShopNameHint);
            this.groupControl1.Location = new System.Drawing.Point(2, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(445, 255);
            this.groupControl1.TabIndex = 11;
            this.groupControl1.Paint += new System.Windows.Forms.PaintEventHandler(this.piFcrOlFolder_Paint);
            // 
            // labelAccessCode
            // 
            this.labelAccessCode.AutoSize = true;
            this.labelAccessCode.Location = new System.Drawing.Point(34, 78);
            this.labelAccessCode.Name = "labelAccessCode";
            this.labelAccessCode.ShowSuffix = true;
            this.labelAccessCode.Size = new System.Drawing.Size(50, 14);
            this.labelAccessCode.SuffixColor = System.Drawing.Color.Red;
            this.labelAccessCode.SuffixText = Resources2.StringTable.GetText2(98484);
            this.labelAccessCode.TabIndex = 84;
            this.labelAccessCode.Text = Resources2.StringTable.GetText2(100362);
            // 
            // TBDemo
            // 
            this.TBDemo.Location = new System.Drawing.Point(92, 75);
            this.TBDemo.Multiline = true;
            this.TBDemo.Name = "TBDemo";
            this.TBDemo.PasswordChar = '*';
            this.TBDemo.Size = new System.Drawing.Size(212, 120);
            this.TBDemo.TabIndex = 76;
            // 
            // linkLabel5
            // 
            this.linkLabel5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabel5.Font = new System.Drawing.Font(Resources2.StringTable.GetText2(86672), 9F, System.Drawing.FontStyle.Underline);
            this.linkLabel5.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.linkLabel5.Location = new System.Drawing.Point(313, 104);
            this.linkLabel5.Name = "linkLabel5";
            this.linkLabel5.Size = new System.Drawing.Size(114, 16);
            this.linkLabel5.TabIndex = 79;
            this.linkLabel5.TabStop = true;
            this.linkLabel5.Text = Resources2.StringTable.GetText2(100440);
            this.linkLabel5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel5_LinkClicked);
            // 
            // btnGet
            // 
            this.btnGet.Appearance.Options.UseTextOptions = true;
            this.btnGet.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btnGet.Location = new System.Drawing.Point(310, 78);
            this.btnGet.Name = "btnGet";
            this.btnGet.Size = new System.Drawing.Size(126, 23);
            this.btnGet.TabIndex = 78;
            this.btnGet.Text = Resources2.StringTable.GetText2(100490);
            this.btnGet.Click += new System.EventHandler(this.btnGet_Click);
            // 
            // btnPaste
            // 
            this.btnPaste.Appearance.Options.UseTextOptions = true;
            this.btnPaste.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btnPaste.Location = new System.Drawing.Point(310, 139);
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Size = new System.Drawing.Size(126, 23);
            this.btnPaste.TabIndex = 80;
            this.btnPaste.Text = Resources2.StringTable.GetText2(100516);
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // labelShopName
            // 
            this.labelShopName.AutoSize = true;
            this.labelShopName.Location = new System.Drawing.Point(22, 41);
            this.labelShopName.Name = "labelShopName";
            this.labelShopName.ShowSuffix = true;
            this.labelShopName.Size = new System.Drawing.Size(62, 14);
            this.labelShopName.SuffixColor = System.Drawing.Color.Red;
            this.labelShopName.SuffixText = Resources2.StringTable.GetText2(98484);
            this.labelShopName.TabIndex = 1;
            this.labelShopName.Text = Resources2.StringTable.GetText2(99214);
            // 
            // labelUserCode
            // 
            this.labelUserCode.AutoSize = true;
            this.labelUserCode.Location = new System.Drawing.Point(10, 10);
            this.labelUserCode.Name = "labelUserCode";
            this.labelUserCode.ShowSuffix = true;
            this.labelUserCode.Size = new System.Drawing.Size(74, 14);
            this.labelUserCode.SuffixColor = System.Drawing.Color.Red;
            this.labelUserCode.SuffixText = Resources2.StringTable.GetText2(98484);
            this.labelUserCode.TabIndex = 1;
            this.labelUserCode.Text = Resources2.StringTable.GetText2(104314);
            // 
            // labelUserCodeHint
            // 
            this.labelUserCodeHint.Location = new System.Drawing.Point(316, 10);
            this.labelUserCodeHint.Name = "labelUserCodeHint";
            this.labelUserCodeHint.Size = new System.Drawing.Size(103, 14);
            this.labelUserCodeHint.TabIndex = 54;
            this.labelUserCodeHint.Text = Resources2.StringTable.GetText2(104330);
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
            this.btnSave.Text = Resources2.StringTable.GetText2(98418);
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(371, 273);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = Resources2.StringTable.GetText2(52562);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // LabHisTokenExpried
            // 
            this.LabHisTokenExpried.Appearance.Font = new System.Drawing.Font(Resources2.StringTable.GetText2(86672), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabHisTokenExpried.Appearance.ForeColor = System.Drawing.Color.Red;
            this.LabHisTokenExpried.Appearance.Options.UseFont = true;
            this.LabHisTokenExpried.Appearance.Options.UseForeColor = true;
            this.LabHisTokenExpried.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.LabHisTokenExpried.Location = new System.Drawing.Point(39, 277);
            this.LabHisTokenExpried.Name = "LabHisTokenExpried";
            this.LabHisTokenExpried.Size = new System.Drawing.Size(197, 19);
            this.LabHisTokenExpried.TabIndex = 24;
            this.LabHisTokenExpried.Text = Resources2.StringTable.GetText2(100566);
            // 
            // ShopEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(451, 306);
            this.Controls.Add(this.LabHisTokenExpried);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShopEditForm";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Resources2.StringTable.GetText2(104382);
            ((System.ComponentModel.ISupportInitialize)(this.TbUserCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TbShopName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.TextEdit TbUserCode;
        private DevExpress.XtraEditors.TextEdit TbShopName;
        private DevExpress.XtraEditors.LabelControl labelShopNameHint;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private Renrafen.ToolBox.Controls.RenrafenLabel labelAccessCode;
        /// <summary>
        /// Multiline box masked with '*' that holds the pasted key or authorization result read by
        /// btnSave_Click and CheckInput.
        /// </summary>
        private System.Windows.Forms.TextBox TBDemo;
        private System.Windows.Forms.LinkLabel linkLabel5;
        private DevExpress.XtraEditors.SimpleButton btnGet;
        private DevExpress.XtraEditors.SimpleButton btnPaste;
        private Renrafen.ToolBox.Controls.RenrafenLabel labelShopName;
        private Renrafen.ToolBox.Controls.RenrafenLabel labelUserCode;
        private DevExpress.XtraEditors.LabelControl labelUserCodeHint;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        /// <summary>
        /// Red warning label shown only when editing a shop without a stored key.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl LabHisTokenExpried;
    }
}
