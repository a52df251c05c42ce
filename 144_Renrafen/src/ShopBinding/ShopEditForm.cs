/*
 * Lets the user enter a shop account, a shop name and a session key, checks the key against a
 * remote authorization service, and then passes the filled shop record to a presenter to be saved.
 * ShowViewForAddShop or ShowViewForEditShop sets up the fields and opens the modal dialog.
 * btnSave_Click checks the input and calls CheckSid, which signs the request with GetSecretKey and
 * sends it through PostAuthRequest, GetAuthorized and DoHttpsPost. The JSON reply is read into
 * ApiResponse and then ShopCredential. The ShopInfo record and _credential are shared across these
 * steps, and the dialog ends with OK only through OnSaveSuc.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using ShopConfiguration;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;
using Views.ShopEditJinGua;
namespace ShopBinding
{
    /// <summary>
    /// 添加或修改店铺授权信息
    /// </summary>
    internal class ShopEditForm : DevExpress.XtraEditors.XtraForm, IShopEditJinGuaView
    {
        #region 公共成员
        /// <summary>
        /// 实例化Presenter
        /// </summary>
        public IShopEditJinGuaPresenter Presenter { get; set; }

        /// <summary>
        /// Backing field for ShopInfo. Null means there is no record yet, and the getter creates
        /// and binds one on the first read.
        /// </summary>
        private ShopConfig _ShopInfo = null;

        /// <summary>
        /// Set only by a successful CheckSid in btnSave_Click, and read right after it to fill the
        /// auth code and the remark.
        /// </summary>
        private ShopCredential _credential;

        /// <summary>
        /// Read from the string table in the constructor. It goes into both the signed parameters
        /// and the POST body.
        /// </summary>
        private readonly string _appKey;

        /// <summary>
        /// HMAC key for GetSecretKey. Only the signature made from it is sent, never the key
        /// itself.
        /// </summary>
        private readonly string _appSecret;

        /// <summary>
        /// 店铺信息
        /// </summary>
        private ShopConfig ShopInfo
        {
            get
            {
                // ShowViewForAddShop resets ShopInfo to null, so the first read in btnSave_Click
                // builds a fresh ShopConfig and binds it to the text boxes.
                if (_ShopInfo == null)
                {
                    _ShopInfo = new ShopConfig();
                    BindShopToControls(_ShopInfo);
                }
                return _ShopInfo;
            }
            set
            {
                _ShopInfo = value;
                // In edit mode this rebinds the account and name boxes to the given record.
                // Setting null binds nothing, because BindShopToControls returns at once on null.
                BindShopToControls(_ShopInfo);
            }
        }
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        public ShopEditForm()
        {
            // Both keys are readonly, so they stay fixed for the life of the form.
            this._appKey = Resources2.StringTable.GetText2(99664);
            this._appSecret = Resources2.StringTable.GetText2(99684);
            InitializeComponent();     
            this.Icon = ToolServer.ToolBoxIcon;
        }

        #region 界面值绑定到模型
        /// <summary>
        /// 绑定数据初始化
        /// </summary>
        private void BindShopToControls(ShopConfig entShop)
        {
            if (entShop == null)
                return;
            // Ties two record properties, whose names come from the string table, to the account
            // and name text boxes through RelativePropertyToControl.
            entShop.RelativePropertyToControl(Resources2.StringTable.GetText2(34394), txtSenderId);
            entShop.RelativePropertyToControl(Resources2.StringTable.GetText2(34430), txtSenderName);
        }
        #endregion

        #region 保存店铺授权
        /// <summary>
        /// 保存店铺授权信息
        /// </summary>
        /// <param name="o"></param>
        /// <param name="aa"></param>
        private void btnSave_Click(object o, EventArgs aa)
        {
            // The checks run in the order account, name, session key. The first empty field shows
            // its message and stops, so no network call is made until all three are filled.
            if (txtSenderId.Text.Trim().Length <= 0)
            {
                XtraMessageBox.Show(Resources2.StringTable.GetText2(99730));
                return;
            }
            if (string.IsNullOrEmpty(txtSenderName.Text.Trim()))
            {
                XtraMessageBox.Show(Resources2.StringTable.GetText2(99754));
                return;
            }

            string sSessionKey = txtSid.Text.Trim();
            if (string.IsNullOrEmpty(sSessionKey))
            {
                XtraMessageBox.Show(Resources2.StringTable.GetText2(37806));
                return;
            }
            //检测连通性
            try
            {
                // CheckSid throws on any reply that is not a success. The message is shown,
                // nothing is saved, and _credential keeps its earlier value.
                _credential = CheckSid(sSessionKey);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
                return;
            }

            // In add mode ShopInfo is a fresh record. In edit mode it is the object passed to
            // ShowViewForEditShop, and that object is changed in place.
            ShopInfo.ShopName = txtSenderName.Text.Trim();
            ShopInfo.Acount = txtSenderId.Text.Trim();
            ShopInfo.AuthCode = _credential.GetAuthCode();
            ShopInfo.SystemId = 43;
            ShopInfo.SetRemark(_credential.GetShopToken());
            ShopInfo.SetEnabled(true);
            // The form stays open after this call. It closes with OK only when OnSaveSuc runs.
            Presenter.OnSave(ShopInfo);
        }
        #endregion
        #region 验证sid
        private ShopCredential CheckSid(string sessionKey)
        {
            // GetSecretKey sorts these entries before signing, so their order here does not change
            // the signature.
            Dictionary<string, string> dictSessionPara = new Dictionary<string, string>
            {
                { Resources2.StringTable.GetText2(99778), _appKey },
                { Resources2.StringTable.GetText2(9440), sessionKey },
            };
            // With an empty digest prefix, the HMAC input is just the sorted key+value strings.
            string authorizedText = GetSecretKey(string.Empty, dictSessionPara, _appSecret);
            // If the POST fails, GetAuthorized logs the error and returns a fixed string-table
            // text instead of throwing. That text then goes through the parsing below.
            string result = this.PostAuthRequest(sessionKey, authorizedText);

            ApiResponse authorized = JsonConvert.DeserializeObject<ApiResponse>(result);
            if (authorized != null && authorized.IsSuccess())
            {
                // The data field holds a second JSON document as a string, so it is parsed again
                // into ShopCredential.
                return JsonConvert.DeserializeObject<ShopCredential>(authorized.GetData());
            }
            else
            {
                // Built from two string-table fragments plus the service's code and message. It is
                // logged and then thrown so that btnSave_Click can show it.
                string resule = Resources2.StringTable.GetText2(99794) + authorized.GetCode() + Resources2.StringTable.GetText2(99806) + authorized.GetMessage();//得到解析sessionKey失败
                Log.WriteLog(resule);
                throw new Exception(resule);
            }
        }

        #endregion

        #region 关闭窗口
        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="o"></param>
        /// <param name="aa"></param>
        private void btnClose_Click(object o, EventArgs aa)
        {
            this.Close();
        }
        #endregion

        #region 打开窗口单项显示进行添加
        /// <summary>
        /// 添加窗口（单项显示）
        /// </summary>
        public bool ShowViewForAddShop()
        {

            #region 显示页面的默认值 
            // Add mode makes the account editable, clears all three boxes and resets ShopInfo, so
            // a new record is created on save.
            this.txtSenderId.Enabled = true;
            this.txtSenderId.Text = String.Empty;
            this.txtSid.Text = string.Empty;
            this.txtSenderName.Text = String.Empty;
            ShopInfo = null;

            
            this.lableTips.Visible = false;
            #endregion
            // ShowDialog blocks until the form closes. DialogResult is OK only when OnSaveSuc has
            // run, so closing with btnClose or the title bar returns false.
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
        #endregion

        #region 打开窗口单项显示进行修改
        /// <summary>
        /// 修改窗口（单项显示）
        /// </summary>
        /// <param name="entShop">店铺对象</param>
        public bool ShowViewForEditShop(ShopConfig entShop)
        {
            #region  显示页面的默认值
            // Edit mode locks the account and leaves txtSid as it is. The account is set before
            // the name, so whatever txtSenderId_EditValueChanged writes into the name box is
            // replaced by the next assignment.
            this.txtSenderId.Enabled = false;

            this.txtSenderId.Text = entShop.Acount;
            this.txtSenderName.Text = entShop.ShopName;
            ShopInfo = entShop;

            // The red tip shows only when the record has no auth code yet.
            if (string.IsNullOrEmpty(entShop.AuthCode))
                this.lableTips.Visible = true;
            else
                this.lableTips.Visible = false;
            #endregion
            this.ShowDialog();
            if (this.DialogResult == DialogResult.OK)
            {
                return true;
            }
            else return false;
        }
        #endregion

        #region 授权失败
        /// <summary>
        /// 授权失败
        /// </summary>
        /// <param name="entShop"></param>
        public void OnSaveFail(ShopConfig entShop)
        {
            // A null argument is ignored. Otherwise the error shown is for the form's own
            // ShopInfo, not for the argument.
            if (entShop == null)
                return;

            ErrInfoShow.ShowError(ShopInfo);
        }
        #endregion

        #region 授权成功
        /// <summary>
        /// 授权成功
        /// </summary>
        public void OnSaveSuc()
        {
            // DialogResult is set before Close, and that is what makes the waiting ShowViewFor…
            // method return true.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #endregion

        private void txtSenderId_EditValueChanged(object sender, EventArgs e)
        {
            // Example of the name following the account: with name "shop", typing the account
            // "shop1" gives id.IndexOf(name)==0 and 4+1==5, so keepName is false and the name
            // becomes "shop1". Deleting back from id "shop1" to "shop" with name "shop1" gives the
            // same result through the third clause. With name "abc" and id "abcde", the lengths
            // differ by two, so the name is kept. An empty name always follows the account.
            string id = this.txtSenderId.Text.Trim();
            string name = this.txtSenderName.Text.Trim();
            //店铺名称为空或与账号只差一个字符时，店铺名称跟随账号
            bool keepName = name.Length > 0
                && (id.IndexOf(name, StringComparison.OrdinalIgnoreCase) != 0 || name.Length + 1 != id.Length)
                && (name.IndexOf(id, StringComparison.OrdinalIgnoreCase) != 0 || name.Length != id.Length + 1);
            if (!keepName)
            {
                this.txtSenderName.Text = id;
            }
        }

        private void btnClipboard_Click(object sender, EventArgs e)
        {
            // The box is cleared first, so a failed or empty clipboard read leaves it empty.
            // Clipboard exceptions are swallowed and Value stays null.
            txtSid.Text = "";
            string Value = null;
            try
            {
                Value = System.Windows.Forms.Clipboard.GetText();
            }
            catch
            { }
            if (!string.IsNullOrEmpty(Value))
            {
                txtSid.Text = Value;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(Resources2.StringTable.GetText2(99824));
            }
        }

        private void btncopyurl_Click(object sender, EventArgs e)
        {
            // The address comes from the string table and opens in the default browser.
            string URL = Resources2.StringTable.GetText2(99884);
            UrlUtil.OpenUrlUseDefaultBrowser(URL);
        }

        private void linkLabelKid_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens another address from the string table in the default browser.
            string URL = Resources2.StringTable.GetText2(100102);
            UrlUtil.OpenUrlUseDefaultBrowser(URL);
        }

        private void groupMain_Paint(object sender, PaintEventArgs e)
        {

        }

        #region PostAuthRequest
        /// <summary>
        /// 提交sessionKey及签名
        /// </summary>
        /// <param name="sessionKey"></param>
        /// <param name="sign"></param>
        /// <returns></returns>
        private string PostAuthRequest(string sessionKey, string sign)
        {
            // The POST body carries the session key, the app key and the HMAC signature from
            // GetSecretKey.
            Dictionary<string, string> args = new Dictionary<string, string>
            {
                { Resources2.StringTable.GetText2(9440), sessionKey },
                { Resources2.StringTable.GetText2(26334), _appKey },
                { Resources2.StringTable.GetText2(56862), sign },
            };
            // The base URL and the path are both string-table entries, joined in GetAuthorized.
            return GetAuthorized(Resources2.StringTable.GetText2(100184), Resources2.StringTable.GetText2(100236), args);
        }
        #endregion

        #region GetAuthorized
        /// <summary>
        /// 授权的结果
        /// </summary>
        /// <param name="baseUrl"></param>
        /// <param name="path"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private string GetAuthorized(string baseUrl, string path, Dictionary<string, string> args)
        {
            StringBuilder query = new StringBuilder();
            foreach (KeyValuePair<string, string> arg in args)
            {
                // Each pair is written as key, a string-table separator, the value, then a
                // string-table terminator, in the dictionary's enumeration order.
                query.Append(arg.Key + Resources2.StringTable.GetText2(31380) + arg.Value + Resources2.StringTable.GetText2(100280));
            }
            try
            {
                // The timeout is 50000 ms, which is 50 seconds.
                return DoHttpsPost(baseUrl + path, 50000, query.ToString());
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
                // Any exception, timeouts included, is logged and replaced by a fixed string, so
                // callers never see the network error itself.
                return Resources2.StringTable.GetText2(34010);
            }
        }

        #region DoHttpsPost
        /// <summary>
        /// 以post方式提交到服务器
        /// </summary>
        /// <param name="url"></param>
        /// <param name="timeOutMillSenconds"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private string DoHttpsPost(string url, int timeOutMillSenconds, string parameters)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
            request.Timeout = timeOutMillSenconds;
            // ContentLength is set from the UTF-8 byte count, not the character count. "店" is one
            // character but three bytes.
            byte[] bs = Encoding.UTF8.GetBytes(parameters);
            request.ContentLength = bs.Length;
            using (Stream strReqStream = request.GetRequestStream())
            {
                strReqStream.Write(bs, 0, bs.Length);
            }
            // GetResponse throws WebException for error status codes and timeouts, and
            // GetAuthorized catches it.
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            string html = string.Empty;
            using (Stream streamReceive = response.GetResponseStream())
            {
                // The body is always decoded as UTF-8, whatever charset the response declares.
                StreamReader streamReader = new StreamReader(streamReceive, Encoding.UTF8);
                html = streamReader.ReadToEnd();
            }

            return html;
        }
        #endregion

        #region GetSecretKey
        /// <summary>
        /// 生成密钥
        /// </summary>
        /// <param name="digestPrefix"></param>
        /// <param name="dictionary"></param>
        /// <param name="appSecret"></param>
        /// <returns></returns>
        private string GetSecretKey(string digestPrefix, Dictionary<string, string> dictionary, string appSecret)
        {
            // A null prefix is treated as empty.
            digestPrefix = digestPrefix == null ? "" : digestPrefix;
            byte[] secret = Encoding.GetEncoding("utf-8").GetBytes(appSecret);
            List<string> keys = new List<string>();
            foreach (KeyValuePair<string, string> pair in dictionary)
            {
                // Each entry becomes its key followed directly by its value. The entries are
                // sorted with the default string comparer and joined without a separator, so
                // {"b":"2","a":"1"} gives "a1b2".
                keys.Add(pair.Key + pair.Value);
            }
            keys.Sort();
            string param = string.Join(string.Empty, keys.ToArray());

            // HMAC-SHA1 keyed by the UTF-8 bytes of appSecret over prefix plus the joined
            // parameters. Hash holds the same 20 bytes that ComputeHash returns.
            HMACSHA1 hmacsha1 = new HMACSHA1(secret);
            hmacsha1.ComputeHash(Encoding.GetEncoding("utf-8").GetBytes(digestPrefix + param));
            byte[] hash = hmacsha1.Hash;

            // BitConverter.ToString renders the 20 bytes as hex pairs joined by hyphens, such as
            // "0A-1B-…". A string-table entry is removed from that text and the result is
            // upper-cased to form the signature.
            return BitConverter.ToString(hash).Replace(Resources2.StringTable.GetText2(100356), string.Empty).ToUpper();
        }
        #endregion

        #endregion

        #region 窗体设计
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only the designer's components container is disposed here, and then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtSenderId = new DevExpress.XtraEditors.TextEdit();
            this.txtSenderName = new DevExpress.XtraEditors.TextEdit();
            this.lblShopNameHint = new DevExpress.XtraEditors.LabelControl();
            this.groupMain = new DevExpress.XtraEditors.GroupControl();
            this.lblSid = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtSid = new System.Windows.Forms.TextBox();
            this.linkLabelKid = new System.Windows.Forms.LinkLabel();
            this.btncopyurl = new DevExpress.XtraEditors.SimpleButton();
            this.btnClipboard = new DevExpress.XtraEditors.SimpleButton();
            this.lblSenderName = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblSenderId = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblAccountHint = new DevExpress.XtraEditors.LabelControl();
            this.picBottom = new DevExpress.XtraEditors.PictureEdit();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.lableTips = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupMain)).BeginInit();
            this.groupMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBottom.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtSenderId
            // 
            this.txtSenderId.Location = new System.Drawing.Point(92, 8);
            this.txtSenderId.Name = Resources2.StringTable.GetText2(98560);
            this.txtSenderId.Size = new System.Drawing.Size(215, 21);
            this.txtSenderId.TabIndex = 1;
            this.txtSenderId.EditValueChanged += new System.EventHandler(this.txtSenderId_EditValueChanged);
            // 
            // txtSenderName
            // 
            this.txtSenderName.Location = new System.Drawing.Point(92, 35);
            this.txtSenderName.Name = Resources2.StringTable.GetText2(98582);
            this.txtSenderName.Size = new System.Drawing.Size(214, 21);
            this.txtSenderName.TabIndex = 2;
            // 
            // lblShopNameHint
            // 
            this.lblShopNameHint.Location = new System.Drawing.Point(316, 40);
            this.lblShopNameHint.Name = Resources2.StringTable.GetText2(52760);
            this.lblShopNameHint.Size = new System.Drawing.Size(86, 14);
            this.lblShopNameHint.TabIndex = 5;
            this.lblShopNameHint.Text = Resources2.StringTable.GetText2(99228);
            // 
            // groupMain
            // 
            this.groupMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupMain.Controls.Add(this.lblSid);
            this.groupMain.Controls.Add(this.txtSid);
            this.groupMain.Controls.Add(this.linkLabelKid);
            this.groupMain.Controls.Add(this.btncopyurl);
            this.groupMain.Controls.Add(this.btnClipboard);
            this.groupMain.Controls.Add(this.lblSenderName);
            this.groupMain.Controls.Add(this.lblSenderId);
            this.groupMain.Controls.Add(this.lblAccountHint);
            this.groupMain.Controls.Add(this.picBottom);
            this.groupMain.Controls.Add(this.txtSenderId);
            this.groupMain.Controls.Add(this.txtSenderName);
            this.groupMain.Controls.Add(this.lblShopNameHint);
            this.groupMain.Location = new System.Drawing.Point(2, 0);
            this.groupMain.Name = Resources2.StringTable.GetText2(90562);
            this.groupMain.Size = new System.Drawing.Size(445, 255);
            this.groupMain.TabIndex = 11;
            this.groupMain.Paint += new System.Windows.Forms.PaintEventHandler(this.groupMain_Paint);
            // 
            // lblSid
            // 
            this.lblSid.AutoSize = true;
            this.lblSid.Location = new System.Drawing.Point(34, 78);
            this.lblSid.Name = Resources2.StringTable.GetText2(99324);
            this.lblSid.ShowSuffix = true;
            this.lblSid.Size = new System.Drawing.Size(50, 14);
            this.lblSid.SuffixColor = System.Drawing.Color.Red;
            this.lblSid.SuffixText = Resources2.StringTable.GetText2(98484);
            this.lblSid.TabIndex = 84;
            this.lblSid.Text = Resources2.StringTable.GetText2(100362);
            // 
            // txtSid
            // 
            this.txtSid.Location = new System.Drawing.Point(92, 75);
            this.txtSid.Multiline = true;
            this.txtSid.Name = Resources2.StringTable.GetText2(100374);
            this.txtSid.PasswordChar = '*';
            this.txtSid.Size = new System.Drawing.Size(212, 120);
            this.txtSid.TabIndex = 76;
            // 
            // linkLabelKid
            // 
            this.linkLabelKid.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabelKid.Font = new System.Drawing.Font(Resources2.StringTable.GetText2(86672), 9F, System.Drawing.FontStyle.Underline);
            this.linkLabelKid.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.linkLabelKid.Location = new System.Drawing.Point(313, 104);
            this.linkLabelKid.Name = Resources2.StringTable.GetText2(100400);
            this.linkLabelKid.Size = new System.Drawing.Size(114, 16);
            this.linkLabelKid.TabIndex = 79;
            this.linkLabelKid.TabStop = true;
            this.linkLabelKid.Text = Resources2.StringTable.GetText2(100440);
            this.linkLabelKid.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelKid_LinkClicked);
            // 
            // btncopyurl
            // 
            this.btncopyurl.Appearance.Options.UseTextOptions = true;
            this.btncopyurl.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btncopyurl.Location = new System.Drawing.Point(310, 78);
            this.btncopyurl.Name = Resources2.StringTable.GetText2(100458);
            this.btncopyurl.Size = new System.Drawing.Size(126, 23);
            this.btncopyurl.TabIndex = 78;
            this.btncopyurl.Text = Resources2.StringTable.GetText2(100490);
            this.btncopyurl.Click += new System.EventHandler(this.btncopyurl_Click);
            // 
            // btnClipboard
            // 
            this.btnClipboard.Appearance.Options.UseTextOptions = true;
            this.btnClipboard.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btnClipboard.Location = new System.Drawing.Point(310, 139);
            this.btnClipboard.Name = Resources2.StringTable.GetText2(52414);
            this.btnClipboard.Size = new System.Drawing.Size(126, 23);
            this.btnClipboard.TabIndex = 80;
            this.btnClipboard.Text = Resources2.StringTable.GetText2(100516);
            this.btnClipboard.Click += new System.EventHandler(this.btnClipboard_Click);
            // 
            // lblSenderName
            // 
            this.lblSenderName.AutoSize = true;
            this.lblSenderName.Location = new System.Drawing.Point(22, 41);
            this.lblSenderName.Name = Resources2.StringTable.GetText2(99064);
            this.lblSenderName.ShowSuffix = true;
            this.lblSenderName.Size = new System.Drawing.Size(62, 14);
            this.lblSenderName.SuffixColor = System.Drawing.Color.Red;
            this.lblSenderName.SuffixText = Resources2.StringTable.GetText2(98484);
            this.lblSenderName.TabIndex = 1;
            this.lblSenderName.Text = Resources2.StringTable.GetText2(99214);
            // 
            // lblSenderId
            // 
            this.lblSenderId.AutoSize = true;
            this.lblSenderId.Location = new System.Drawing.Point(22, 10);
            this.lblSenderId.Name = Resources2.StringTable.GetText2(98842);
            this.lblSenderId.ShowSuffix = true;
            this.lblSenderId.Size = new System.Drawing.Size(62, 14);
            this.lblSenderId.SuffixColor = System.Drawing.Color.Red;
            this.lblSenderId.SuffixText = Resources2.StringTable.GetText2(98484);
            this.lblSenderId.TabIndex = 1;
            this.lblSenderId.Text = Resources2.StringTable.GetText2(100536);
            // 
            // lblAccountHint
            // 
            this.lblAccountHint.Location = new System.Drawing.Point(316, 10);
            this.lblAccountHint.Name = Resources2.StringTable.GetText2(94648);
            this.lblAccountHint.Size = new System.Drawing.Size(72, 14);
            this.lblAccountHint.TabIndex = 54;
            this.lblAccountHint.Text = Resources2.StringTable.GetText2(100550);
            // 
            // picBottom
            // 
            this.picBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.picBottom.Location = new System.Drawing.Point(0, 255);
            this.picBottom.Name = Resources2.StringTable.GetText2(88314);
            this.picBottom.Properties.PictureAlignment = System.Drawing.ContentAlignment.BottomCenter;
            this.picBottom.Properties.ShowMenu = false;
            this.picBottom.Size = new System.Drawing.Size(445, 0);
            this.picBottom.TabIndex = 17;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(285, 274);
            this.btnSave.Name = Resources2.StringTable.GetText2(95990);
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = Resources2.StringTable.GetText2(98418);
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(371, 273);
            this.btnClose.Name = Resources2.StringTable.GetText2(52540);
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = Resources2.StringTable.GetText2(52562);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lableTips
            // 
            this.lableTips.Appearance.Font = new System.Drawing.Font(Resources2.StringTable.GetText2(86672), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lableTips.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lableTips.Appearance.Options.UseFont = true;
            this.lableTips.Appearance.Options.UseForeColor = true;
            this.lableTips.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lableTips.Location = new System.Drawing.Point(39, 277);
            this.lableTips.Name = Resources2.StringTable.GetText2(99438);
            this.lableTips.Size = new System.Drawing.Size(197, 19);
            this.lableTips.TabIndex = 24;
            this.lableTips.Text = Resources2.StringTable.GetText2(100566);
            // 
            // ShopEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(451, 306);
            this.Controls.Add(this.lableTips);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = Resources2.StringTable.GetText2(100602);
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Resources2.StringTable.GetText2(100634);
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupMain)).EndInit();
            this.groupMain.ResumeLayout(false);
            this.groupMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBottom.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.TextEdit txtSenderId;
        private DevExpress.XtraEditors.TextEdit txtSenderName;
        private DevExpress.XtraEditors.LabelControl lblShopNameHint;
        private DevExpress.XtraEditors.GroupControl groupMain;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.PictureEdit picBottom;
        private DevExpress.XtraEditors.LabelControl lblAccountHint;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblSenderId;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblSenderName;
        private System.Windows.Forms.TextBox txtSid;
        private System.Windows.Forms.LinkLabel linkLabelKid;
        private DevExpress.XtraEditors.SimpleButton btncopyurl;
        private DevExpress.XtraEditors.SimpleButton btnClipboard;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblSid;
        private DevExpress.XtraEditors.LabelControl lableTips;
        #endregion

        /// <summary>
        /// 接口返回结果
        /// </summary>
        private class ApiResponse
        {
            /// <summary>
            /// These private fields are filled by Json.NET only because of JsonProperty. They match
            /// the reply's success, code, message and data keys by name, case-insensitively.
            /// </summary>
            [JsonProperty]
            private bool success;
            [JsonProperty]
            private int code;
            [JsonProperty]
            private string message;
            [JsonProperty]
            private string data;

            public bool IsSuccess() { return success; }
            public void SetSuccess(bool value) { success = value; }
            public int GetCode() { return code; }
            public void SetCode(int value) { code = value; }
            public string GetMessage() { return message; }
            public void SetMessage(string value) { message = value; }
            /// <summary>
            /// data is raw JSON text, which CheckSid parses a second time.
            /// </summary>
            public string GetData() { return data; }
            public void SetData(string value) { data = value; }
        }

        /// <summary>
        /// 店铺授权凭证
        /// </summary>
        private class ShopCredential
        {
            /// <summary>
            /// Json.NET fills the private fields only where JsonProperty is set, which here is
            /// authCode and shopToken, plus appKey through the public AppKey property. The other
            /// fields keep their defaults of 0, null or DateTime.MinValue.
            /// </summary>
            private int shopId;
            private int sysId;
            private string appKey;
            private string sessionToken;
            private string requestId;
            [JsonProperty]
            private string authCode;
            private DateTime issuedAt;
            [JsonProperty]
            private string shopToken;
            private DateTime expiresAt;
            private DateTime updatedAt;

            public int GetShopId() { return shopId; }
            public void SetShopId(int value) { shopId = value; }
            public int GetSysId() { return sysId; }
            public void SetSysId(int value) { sysId = value; }

            public string AppKey
            {
                get { return appKey; }
                set { appKey = value; }
            }

            public string GetSessionToken() { return sessionToken; }
            public void SetSessionToken(string value) { sessionToken = value; }
            public string GetRequestId() { return requestId; }
            public void SetRequestId(string value) { requestId = value; }
            public string GetAuthCode() { return authCode; }
            public void SetAuthCode(string value) { authCode = value; }
            public DateTime GetIssuedAt() { return issuedAt; }
            public void SetIssuedAt(DateTime value) { issuedAt = value; }
            public string GetShopToken() { return shopToken; }
            public void SetShopToken(string value) { shopToken = value; }
            public DateTime GetExpiresAt() { return expiresAt; }
            public void SetExpiresAt(DateTime value) { expiresAt = value; }
            public DateTime GetUpdatedAt() { return updatedAt; }
            public void SetUpdatedAt(DateTime value) { updatedAt = value; }
        }
    }
}
