/*
 * Runs a modal dialog that adds or edits one shop's account, name and authorization code, and
 * turns a pasted authorization result into an access token before saving. ShowViewForAddShop or
 * ShowViewForEditShop fills the fields, picks the current ShopConfig and blocks in ShowDialog
 * until OnSaveClick has filled that config and handed it to the presenter, whose OnSaveSuc closes
 * the dialog with OK. OnSaveClick relies on TryParseAuthCode, which either keeps the text as a
 * ready token or extracts a code and exchanges it over HTTP through RequestTokenByGet or
 * RequestTokenByPost, chosen by a stored user setting. The last exchange result is kept in fields
 * so that saving the same token again still counts as exchanged. The current ShopConfig is created
 * lazily and rebound to the text boxes whenever it is replaced.
 */
#pragma warning disable
namespace ShopAuthUi
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using ShopConfiguration;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Controls;

    /// <summary>
    /// The view half of a presenter pair: the presenter is assigned through Presenter, receives the
    /// filled config in OnSave, and answers through OnSaveSuc or OnSaveFail.
    /// </summary>
    internal class ShopEditForm : DevExpress.XtraEditors.XtraForm, Views.ShopEditQuaveZa.IShopEditQuaveZaView, IViewBase
    {
        public ShopEditForm() {
            // Runs before InitializeComponent; with null, BindControls returns at once, so no
            // control is touched before it exists.
            SetCurrentShop(null);
            this.components = null;
            this.InitializeComponent();
            base.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
            base.TopMost = true;
        }

        public void OnSaveSuc()
        {
            // Setting DialogResult before Close is what makes both Show methods return true;
            // Cancel closes without it, so they return false.
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        public void OnSaveFail(ShopConfig o)
        {
            // A null argument ends the call silently; otherwise the error shown is built from the
            // form's current shop, not from o.
            if (o == null)
            {
                return;
            }
            ErrInfoShow.ShowError(this.GetCurrentShop());
        }

        /// <summary>
        /// Add mode: unlocks and clears every field and drops the current shop, so the first
        /// GetCurrentShop call during save creates and binds a new ShopConfig.
        /// </summary>
        public bool ShowViewForAddShop()
        {
            this.txtAccount.Enabled = true;
            this.txtAccount.Text = string.Empty;
            this.txtShopName.Text = string.Empty;
            this.txtAuthCode.Text = string.Empty;
            this.SetCurrentShop(null);
            this.lblAuthMissing.Visible = false;
            // ShowDialog blocks until the form closes; the result is read only afterwards.
            base.ShowDialog();
            if (base.DialogResult == DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Edit mode binds o itself, so OnSaveClick writes the edits straight into the caller's
        /// object before the presenter saves, and o keeps them even if that save fails. o must not
        /// be null, since its members are read at once.
        /// </summary>
        public bool ShowViewForEditShop(ShopConfig o)
        {
            this.txtAccount.Enabled = false;
            this.txtAccount.Text = o.Acount;
            this.txtShopName.Text = o.ShopName;
            this.txtAuthCode.Text = o.AuthCode;
            this.SetCurrentShop(o);
            // The warning label shows for both a null and an empty stored code.
            if (string.IsNullOrEmpty(o.AuthCode))
            {
                this.lblAuthMissing.Visible = true;
            }
            else
            {
                this.lblAuthMissing.Visible = false;
            }
            base.ShowDialog();
            if (base.DialogResult == DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Links three properties, whose names come from the string table, to the three text boxes;
        /// null is skipped so the constructor and add mode can clear the shop.
        /// </summary>
        private void BindControls(ShopConfig o)
        {
            if (o == null)
            {
                return;
            }
            o.RelativePropertyToControl(Resources2.StringTable.GetText2(0x865A), this.txtAccount);
            o.RelativePropertyToControl(Resources2.StringTable.GetText2(0x867E), this.txtShopName);
            o.RelativePropertyToControl(Resources2.StringTable.GetText2(0x91C8), this.txtAuthCode);
        }

        /// <summary>
        /// The home, guide, tutorial, help and FAQ handlers each open one fixed URL from the string
        /// table in the default browser.
        /// </summary>
        private void OnHomeLinkClick(object sender, EventArgs e)
        {
            string str = Resources2.StringTable.GetText2(0x19E80);
            UrlUtil.OpenUrlUseDefaultBrowser(str);
        }

        /// <summary>
        /// Joins fixed table strings around the session token; the get-code button and the last
        /// fallback in TryParseAuthCode both open this URL.
        /// </summary>
        public string BuildTokenUrl()
        {
            return (Resources2.StringTable.GetText2(0x19F44) + App.Session.SessionState.GetSessionToken() + Resources2.StringTable.GetText2(0x19FD2) + Resources2.StringTable.GetText2(0x19EEC) + Resources2.StringTable.GetText2(0x1A00A));
        }

        private void OnGetAuthCodeClick(object sender, EventArgs e)
        {
            string url = this.BuildTokenUrl();
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// The box is cleared first, so a failed or empty clipboard read leaves it empty and shows
        /// a message instead of keeping the old code.
        /// </summary>
        private void OnPasteClick(object sender, EventArgs e)
        {
            this.txtAuthCode.Text = string.Empty;
            string text = null;
            try
            {
                // Clipboard.GetText can throw, for example when another process holds the
                // clipboard; the exception is swallowed and text stays null, which leads to the
                // message below.
                text = Clipboard.GetText();
            }
            catch
            {
            }
            if (!string.IsNullOrEmpty(text))
            {
                this.txtAuthCode.Text = text;
            }
            else
            {
                MessageBox.Show(Resources2.StringTable.GetText2(0x185F0));
            }
        }

        private void OnSaveClick(object sender, EventArgs e)
        {
            string empty = string.Empty;
            string str2 = string.Empty;
            bool flag = false;
            int num = 0;
            string str4 = string.Empty;
            int num2 = 0;
            // Only the trimmed account is required here; an empty name is not checked.
            if (this.txtAccount.Text.Trim().Length <= 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(Resources2.StringTable.GetText2(0x1A018));
            }
            else
            {
                // Records whether the typed text contained the exchange marker before
                // TryParseAuthCode runs, because a successful exchange replaces the box text with
                // the bare token.
                bool flag2 = this.txtAuthCode.Text.Trim().IndexOf(Resources2.StringTable.GetText2(0x18944), StringComparison.OrdinalIgnoreCase) >= 0;
                // TryParseAuthCode has already shown its own message on failure, so the save just
                // stops.
                if (!this.TryParseAuthCode(out empty, out str2, out flag, out num, out str4, out num2))
                {
                    return;
                }
                // Example: the first save exchanges a code for token T, and the box now shows T.
                // If the presenter fails and Save is clicked again, the text has no marker, but T
                // equals exchangedAuthCode, so it still counts as exchanged and the stored refresh
                // token is reused.
                if (!flag2 && this.exchangedAuthCode != null && empty == this.exchangedAuthCode)
                {
                    flag2 = true;
                    str4 = this.exchangedRefreshToken;
                }
                // In add mode this first call creates and binds a new ShopConfig; in edit mode it
                // returns the object passed in.
                this.GetCurrentShop().ShopName = this.txtShopName.Text.Trim();
                this.GetCurrentShop().Acount = this.txtAccount.Text.Trim();
                this.GetCurrentShop().AuthCode = empty;
                this.GetCurrentShop().SystemId = 0x16;
                // The tag receives the refresh token, which stays empty for a token typed
                // directly.
                this.GetCurrentShop().SetTag(str4);
                this.GetCurrentShop().AppKey = App.Session.SessionState.GetSessionToken();
                // Only a code that went through the exchange, or the token it was exchanged for,
                // stores a refresh token and enables the shop. A token pasted directly is saved,
                // but disabled.
                if (flag2)
                {
                    this.GetCurrentShop().SetRefreshToken(str4);
                    this.GetCurrentShop().SetEnabled(true);
                }
                else
                {
                    this.GetCurrentShop().SetEnabled(false);
                }
                // What happens next is up to the presenter, which reports back through OnSaveSuc
                // or OnSaveFail.
                this.Presenter.OnSave(this.GetCurrentShop());
            }
        }

        /// <summary>
        /// Returns true with authCode holding the token to store, or false after showing a message.
        /// Only authCode and refreshToken are read by the caller.
        /// </summary>
        private bool TryParseAuthCode(out string authCode, out string reserved, out bool authExpired, out int expiresIn, out string refreshToken, out int refreshExpiresIn)
        {
            bool flag = true;
            authCode = string.Empty;
            reserved = string.Empty;
            authExpired = false;
            expiresIn = 0;
            refreshToken = string.Empty;
            refreshExpiresIn = 0;
            string authText = this.txtAuthCode.Text.Trim();
            // Empty or whitespace-only text is rejected before any parsing.
            if (string.IsNullOrEmpty(authText))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(Resources2.StringTable.GetText2(0x93AE));
                return false;
            }
            string str = string.Empty;
            // Text without the marker is taken as a finished token, with no network call and no
            // refresh token.
            if (authText.IndexOf(Resources2.StringTable.GetText2(0x18944), StringComparison.OrdinalIgnoreCase) < 0)
            {
                authCode = authText;
                return flag;
            }
            int index = authText.IndexOf(Resources2.StringTable.GetText2(0x18944), StringComparison.OrdinalIgnoreCase);
            // Skips five characters from where the marker starts. Example: a marker found at index
            // 10 makes the code start at index 15.
            str = authText.Substring(index + 5);
            int num2 = str.IndexOf(Resources2.StringTable.GetText2(0x187B8));
            // Cuts at the first separator only when it lies past position 0; at position 0 the cut
            // would leave nothing, so the string is kept whole.
            if (num2 > 0)
            {
                str = str.Substring(0, num2);
            }
            string refreshExpiredMsg = string.Empty;
            // A stored user setting chooses between the GET and POST exchange. Both paths catch and
            // log their network and JSON errors, which leaves the access token empty.
            if (DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig(Resources2.StringTable.GetText2(0x6C0), Resources2.StringTable.GetText2(0x1A030), Resources2.StringTable.GetText2(0x1A03C), Resources2.StringTable.GetText2(0x5AB0))))
            {
                this.RequestTokenByGet(str, out reserved, out authCode, out authExpired, out refreshExpiredMsg, out expiresIn, out refreshToken, out refreshExpiresIn);
            }
            else
            {
                this.RequestTokenByPost(str, out reserved, out authCode, out authExpired, out refreshExpiredMsg, out expiresIn, out refreshToken, out refreshExpiresIn);
            }
            // After a failed exchange the same user setting is overwritten with another table
            // value, which the check above reads on the next save.
            if (string.IsNullOrEmpty(authCode))
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig(Resources2.StringTable.GetText2(0x6C0), Resources2.StringTable.GetText2(0x1A030), Resources2.StringTable.GetText2(0x1A03C), Resources2.StringTable.GetText2(0x5A4A));
            }
            if (string.IsNullOrEmpty(authCode))
            {
                // Each failure branch below clears the box, so the used code is not submitted
                // again, and opens a page where a new one can be obtained.
                if (authExpired)
                {
                    this.txtAuthCode.Text = string.Empty;
                    DevExpress.XtraEditors.XtraMessageBox.Show(Resources2.StringTable.GetText2(0x19C04));
                    string url = AppConfig.GetConfig(Resources2.StringTable.GetText2(0x6C0), Resources2.StringTable.GetText2(0x189AE), Resources2.StringTable.GetText2(0x19C2A));
                    UrlUtil.OpenUrlUseDefaultBrowser(url);
                }
                else
                {
                    this.txtAuthCode.Text = string.Empty;
                    // A returned error containing a given table string is shown with a suffix and
                    // opens a configured page; any other failure shows a generic message and
                    // reopens the token URL.
                    if (!string.IsNullOrEmpty(refreshExpiredMsg) && (!string.IsNullOrEmpty(refreshExpiredMsg) && (refreshExpiredMsg.IndexOf(Resources2.StringTable.GetText2(0x18962)) >= 0)))
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(refreshExpiredMsg + Resources2.StringTable.GetText2(0x1897A));
                        string str7 = AppConfig.GetConfig(Resources2.StringTable.GetText2(0x6C0), Resources2.StringTable.GetText2(0x189AE), Resources2.StringTable.GetText2(0x189BE));
                        UrlUtil.OpenUrlUseDefaultBrowser(str7);
                    }
                    else
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(Resources2.StringTable.GetText2(0x189E8) + Environment.NewLine + Resources2.StringTable.GetText2(0x18A02));
                        string str8 = this.BuildTokenUrl();
                        UrlUtil.OpenUrlUseDefaultBrowser(str8);
                    }
                }
                return false;
            }
            // On success the box shows the token instead of the pasted text, and the pair is
            // remembered for the comparison in OnSaveClick.
            this.txtAuthCode.Text = authCode;
            this.exchangedAuthCode = authCode;
            this.exchangedRefreshToken = refreshToken;
            return flag;
        }

        /// <summary>
        /// Builds the same parameter set as RequestTokenByGet: session token, session user, the
        /// code and two fixed pairs. It then posts it as an ASCII body to the base URL.
        /// </summary>
        private void RequestTokenByPost(string code, out string reserved, out string accessToken, out bool authExpired, out string errorMessage, out int expiresIn, out string refreshToken, out int refreshExpiresIn)
        {
            reserved = string.Empty;
            accessToken = string.Empty;
            authExpired = false;
            errorMessage = string.Empty;
            refreshExpiresIn = 0;
            expiresIn = 0;
            refreshToken = string.Empty;
            string appKey = App.Session.SessionState.GetSessionToken();
            string appSecret = App.Session.SessionState.GetSessionUser();
            string str7 = Resources2.StringTable.GetText2(0x19EEC);
            string url = Resources2.StringTable.GetText2(0x1A050);
            url = UrlUtil.AddParmToUrl(url, Resources2.StringTable.GetText2(0x1A09A), appKey);
            url = UrlUtil.AddParmToUrl(url, Resources2.StringTable.GetText2(0x1A0B0), appSecret);
            url = UrlUtil.AddParmToUrl(url, Resources2.StringTable.GetText2(0x24E0), code);
            url = UrlUtil.AddParmToUrl(url, Resources2.StringTable.GetText2(0x18ACE), str7);
            url = UrlUtil.AddParmToUrl(url, Resources2.StringTable.GetText2(0x18AEA), Resources2.StringTable.GetText2(0x18B02));
            int num = 0;
            while (true)
            {
                HttpWebRequest request = null;
                WebResponse response = null;
                Stream requestStream = null;
                StreamReader reader = null;
                try
                {
                    string str8 = string.Empty;
                    // Up to three requests per pass, stopping early once a body arrives that is
                    // non-empty and lacks a given table string, with a one-second sleep between
                    // tries.
                    for (int i = 1; i <= 3; i++)
                    {
                        // The body is the built URL with one table string removed from it.
                        byte[] bytes = Encoding.ASCII.GetBytes(url.Replace(Resources2.StringTable.GetText2(0x1A0CE), ""));
                        request = (HttpWebRequest) WebRequest.Create(Resources2.StringTable.GetText2(0x1A050));
                        request.Method = Resources2.StringTable.GetText2(0xBD9E);
                        request.ContentType = Resources2.StringTable.GetText2(0x187BE);
                        request.ContentLength = bytes.Length;
                        using (Stream stream2 = request.GetRequestStream())
                        {
                            stream2.Write(bytes, 0, bytes.Length);
                        }
                        // GetResponse throws a WebException on an error status; it is caught
                        // below, logged, and leaves the outputs at their defaults.
                        using (WebResponse response2 = request.GetResponse())
                        {
                            response = response2;
                            reader = new StreamReader(response2.GetResponseStream(), Encoding.GetEncoding(Resources2.StringTable.GetText2(0xBDCE)));
                            str8 = reader.ReadToEnd();
                        }
                        if (!string.IsNullOrEmpty(str8) && (str8.IndexOf(Resources2.StringTable.GetText2(0xBDDC)) < 0))
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(0x3e8);
                    }
                    // The last body is parsed even if it still contained the string that caused a
                    // retry.
                    if (!string.IsNullOrEmpty(str8))
                    {
                        // JSON that is not an object fails the cast; the exception is caught and
                        // logged, and the outputs keep whatever was set before it.
                        Newtonsoft.Json.Linq.JObject obj6 = (Newtonsoft.Json.Linq.JObject) Newtonsoft.Json.JsonConvert.DeserializeObject(str8);
                        Newtonsoft.Json.Linq.JValue item = (Newtonsoft.Json.Linq.JValue) obj6[Resources2.StringTable.GetText2(0xB63A)];
                        if (item != null)
                        {
                            accessToken = DataConvert.ToString(item.Value);
                        }
                        item = (Newtonsoft.Json.Linq.JValue) obj6[Resources2.StringTable.GetText2(0x19608)];
                        if (item != null)
                        {
                            expiresIn = DataConvert.ToInt(item.Value);
                        }
                        item = (Newtonsoft.Json.Linq.JValue) obj6[Resources2.StringTable.GetText2(0xBE3C)];
                        if (item != null)
                        {
                            refreshToken = DataConvert.ToString(item.Value);
                        }
                    }
                }
                catch (Exception exception)
                {
                    Renrafen.CommonUtil.Log.WriteLog(exception);
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                        reader.Dispose();
                    }
                    if (requestStream != null)
                    {
                        requestStream.Close();
                        requestStream.Dispose();
                    }
                    if (response != null)
                    {
                        response.Close();
                    }
                }
                // response is reset at the top of each pass, so a pass repeats only when an
                // exception came before any response in it. Since num goes 1, 2, 3, 4, there are
                // at most four passes.
                if (((response != null) || (++num > 3)))
                {
                    break;
                }
            }
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Copies the account into the shop name while the name is empty or differs from the
        /// account by one character added or removed at the end, compared case-insensitively.
        /// Example: name "shop" and account "shop1" gives name "shop1"; name "abc" and account
        /// "xyz" is left alone.
        /// </summary>
        private void OnAccountChanged(object sender, EventArgs e)
        {
            string text = this.txtAccount.Text.Trim();
            if ((this.txtShopName.Text.Trim().Length == 0) || ((text.IndexOf(this.txtShopName.Text.Trim(), StringComparison.OrdinalIgnoreCase) == 0) && ((this.txtShopName.Text.Trim().Length + 1) == text.Length)) || ((this.txtShopName.Text.Trim().IndexOf(text, StringComparison.OrdinalIgnoreCase) == 0) && (this.txtShopName.Text.Trim().Length == (text.Length + 1))))
            {
                this.txtShopName.Text = text;
            }
        }

        private void OnHelpLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = Resources2.StringTable.GetText2(0x1A11A);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void OnGuideClick(object sender, EventArgs e)
        {
            string url = Resources2.StringTable.GetText2(0x18BF6);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void OnTutorialClick(object sender, EventArgs e)
        {
            string url = Resources2.StringTable.GetText2(0x18C3C);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void OnFaqLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string str = Resources2.StringTable.GetText2(0x1A16C);
            UrlUtil.OpenUrlUseDefaultBrowser(str);
        }

        /// <summary>
        /// Same parameters as the POST variant, but against another base URL in a single GET with
        /// no retry, decoded as UTF-8.
        /// </summary>
        private void RequestTokenByGet(string code, out string reserved, out string accessToken, out bool authExpired, out string errorMessage, out int expiresIn, out string refreshToken, out int refreshExpiresIn)
        {
            reserved = string.Empty;
            accessToken = string.Empty;
            authExpired = false;
            errorMessage = string.Empty;
            refreshExpiresIn = 0;
            expiresIn = 0;
            refreshToken = string.Empty;
            string appKey = App.Session.SessionState.GetSessionToken();
            string appSecret = App.Session.SessionState.GetSessionUser();
            string str7 = Resources2.StringTable.GetText2(0x19EEC);
            string url = Resources2.StringTable.GetText2(0x1A1D8);
            url = UrlUtil.AddParmToUrl(url, Resources2.StringTable.GetText2(0x1A09A), appKey);
            url = UrlUtil.AddParmToUrl(url, Resources2.StringTable.GetText2(0x1A0B0), appSecret);
            url = UrlUtil.AddParmToUrl(url, Resources2.StringTable.GetText2(0x24E0), code);
            url = UrlUtil.AddParmToUrl(url, Resources2.StringTable.GetText2(0x18ACE), str7);
            url = UrlUtil.AddParmToUrl(url, Resources2.StringTable.GetText2(0x18AEA), Resources2.StringTable.GetText2(0x18B02));
            string str8 = "";
            string str9 = url;
            try
            {
                byte[] bytes = new WebClient().DownloadData(str9);
                str8 = Encoding.UTF8.GetString(bytes);
                if (!string.IsNullOrEmpty(str8))
                {
                    Newtonsoft.Json.Linq.JObject obj4 = (Newtonsoft.Json.Linq.JObject) Newtonsoft.Json.JsonConvert.DeserializeObject(str8);
                    Newtonsoft.Json.Linq.JValue item = (Newtonsoft.Json.Linq.JValue) obj4[Resources2.StringTable.GetText2(0xB63A)];
                    if (item != null)
                    {
                        accessToken = DataConvert.ToString(item.Value);
                    }
                    item = (Newtonsoft.Json.Linq.JValue) obj4[Resources2.StringTable.GetText2(0x19608)];
                    if (item != null)
                    {
                        expiresIn = DataConvert.ToInt(item.Value);
                    }
                    item = (Newtonsoft.Json.Linq.JValue) obj4[Resources2.StringTable.GetText2(0xBE3C)];
                    if (item != null)
                    {
                        refreshToken = DataConvert.ToString(item.Value);
                    }
                }
            }
            catch (Exception exception)
            {
                // Clears any values parsed before the failure, so a token from a half-read reply
                // is never returned.
                accessToken = string.Empty;
                expiresIn = 0;
                refreshToken = string.Empty;
                Renrafen.CommonUtil.Log.WriteLog(exception);
            }
        }

        /// <summary>
        /// The standard designer dispose: components is released only on an explicit dispose.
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
        /// Builds the layout and wires the save, paste, get-code, cancel, help-link and
        /// account-change handlers; the code box is multiline and masked with '*'.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSave = new SimpleButton();
            this.lblAccountHint = new LabelControl();
            this.btnPaste = new SimpleButton();
            this.txtAuthCode = new TextBox();
            this.btnGetAuthCode = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.groupMain = new GroupControl();
            this.lnkHelp = new LinkLabel();
            this.lblAuthCode = new RenrafenLabel();
            this.picSeparator = new PictureEdit();
            this.lblAccount = new RenrafenLabel();
            this.lblShopName = new RenrafenLabel();
            this.txtAccount = new TextEdit();
            this.txtShopName = new TextEdit();
            this.lblShopNameHint = new LabelControl();
            this.lblAuthMissing = new LabelControl();
            ((ISupportInitialize) this.groupMain).BeginInit();
            this.groupMain.SuspendLayout();
            ((ISupportInitialize) this.picSeparator.Properties).BeginInit();
            ((ISupportInitialize) this.txtAccount.Properties).BeginInit();
            ((ISupportInitialize) this.txtShopName.Properties).BeginInit();
            base.SuspendLayout();
            this.btnSave.Location = new Point(277, 289);
            this.btnSave.Name = Resources2.StringTable.GetText2(0x176F6);
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = Resources2.StringTable.GetText2(0x18072);
            this.btnSave.Click += new EventHandler(this.OnSaveClick);
            this.lblAccountHint.Location = new Point(309, 16);
            this.lblAccountHint.Name = Resources2.StringTable.GetText2(0x171B8);
            this.lblAccountHint.Size = new Size(84, 14);
            this.lblAccountHint.TabIndex = 54;
            this.lblAccountHint.Text = Resources2.StringTable.GetText2(0x1A256);
            this.btnPaste.Appearance.Options.UseTextOptions = true;
            this.btnPaste.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btnPaste.Location = new Point(305, 140);
            this.btnPaste.Name = Resources2.StringTable.GetText2(0xCCBE);
            this.btnPaste.Size = new Size(125, 23);
            this.btnPaste.TabIndex = 7;
            this.btnPaste.Text = Resources2.StringTable.GetText2(0x188A4);
            this.btnPaste.Click += new EventHandler(this.OnPasteClick);
            this.txtAuthCode.Location = new Point(84, 76);
            this.txtAuthCode.Multiline = true;
            this.txtAuthCode.Name = Resources2.StringTable.GetText2(0x18816);
            this.txtAuthCode.PasswordChar = '*';
            this.txtAuthCode.Size = new Size(215, 120);
            this.txtAuthCode.TabIndex = 3;
            this.btnGetAuthCode.Location = new Point(305, 78);
            this.btnGetAuthCode.Name = Resources2.StringTable.GetText2(0x1886A);
            this.btnGetAuthCode.Size = new Size(125, 23);
            this.btnGetAuthCode.TabIndex = 5;
            this.btnGetAuthCode.Text = Resources2.StringTable.GetText2(0x1888A);
            this.btnGetAuthCode.Click += new EventHandler(this.OnGetAuthCodeClick);
            this.btnCancel.Location = new Point(363, 288);
            this.btnCancel.Name = Resources2.StringTable.GetText2(0xCD3C);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = Resources2.StringTable.GetText2(0xCD52);
            this.btnCancel.Click += new EventHandler(this.OnCancelClick);
            this.groupMain.Appearance.Options.UseTextOptions = true;
            this.groupMain.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.groupMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupMain.Controls.Add(this.txtAuthCode);
            this.groupMain.Controls.Add(this.lnkHelp);
            this.groupMain.Controls.Add(this.lblAuthCode);
            this.groupMain.Controls.Add(this.btnGetAuthCode);
            this.groupMain.Controls.Add(this.btnPaste);
            this.groupMain.Controls.Add(this.lblAccountHint);
            this.groupMain.Controls.Add(this.picSeparator);
            this.groupMain.Controls.Add(this.lblAccount);
            this.groupMain.Controls.Add(this.lblShopName);
            this.groupMain.Controls.Add(this.txtAccount);
            this.groupMain.Controls.Add(this.txtShopName);
            this.groupMain.Controls.Add(this.lblShopNameHint);
            this.groupMain.Location = new Point(0, 0);
            this.groupMain.Name = Resources2.StringTable.GetText2(0x161C2);
            this.groupMain.Size = new Size(438, 261);
            this.groupMain.TabIndex = 14;
            this.lnkHelp.Cursor = Cursors.Hand;
            this.lnkHelp.Font = new Font(Resources2.StringTable.GetText2(0x15290), 9f, FontStyle.Underline);
            this.lnkHelp.LinkBehavior = LinkBehavior.AlwaysUnderline;
            this.lnkHelp.Location = new Point(306, 108);
            this.lnkHelp.Name = Resources2.StringTable.GetText2(0x18830);
            this.lnkHelp.Size = new Size(111, 16);
            this.lnkHelp.TabIndex = 6;
            this.lnkHelp.TabStop = true;
            this.lnkHelp.Text = Resources2.StringTable.GetText2(0x18858);
            this.lnkHelp.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OnHelpLinkClicked);
            this.lblAuthCode.AutoSize = true;
            this.lblAuthCode.Location = new Point(32, 79);
            this.lblAuthCode.Name = Resources2.StringTable.GetText2(0x18324);
            this.lblAuthCode.ShowSuffix = true;
            this.lblAuthCode.Size = new Size(50, 14);
            this.lblAuthCode.SuffixColor = Color.Red;
            this.lblAuthCode.SuffixText = Resources2.StringTable.GetText2(0x180B4);
            this.lblAuthCode.TabIndex = 11;
            this.lblAuthCode.Text = Resources2.StringTable.GetText2(0x1880A);
            this.picSeparator.Dock = DockStyle.Bottom;
            this.picSeparator.Location = new Point(0, 260);
            this.picSeparator.Name = Resources2.StringTable.GetText2(0x158FA);
            this.picSeparator.Properties.ShowMenu = false;
            this.picSeparator.Size = new Size(438, 1);
            this.picSeparator.TabIndex = 17;
            this.lblAccount.AutoSize = true;
            this.lblAccount.Location = new Point(20, 18);
            this.lblAccount.Name = Resources2.StringTable.GetText2(0x1809C);
            this.lblAccount.ShowSuffix = true;
            this.lblAccount.Size = new Size(62, 14);
            this.lblAccount.SuffixColor = Color.Red;
            this.lblAccount.SuffixText = Resources2.StringTable.GetText2(0x180B4);
            this.lblAccount.TabIndex = 1;
            this.lblAccount.Text = Resources2.StringTable.GetText2(0x1A268);
            this.lblShopName.AutoSize = true;
            this.lblShopName.Location = new Point(21, 47);
            this.lblShopName.Name = Resources2.StringTable.GetText2(0x180D2);
            this.lblShopName.ShowSuffix = true;
            this.lblShopName.Size = new Size(62, 14);
            this.lblShopName.SuffixColor = Color.Red;
            this.lblShopName.SuffixText = Resources2.StringTable.GetText2(0x180B4);
            this.lblShopName.TabIndex = 2;
            this.lblShopName.Text = Resources2.StringTable.GetText2(0x1838E);
            this.txtAccount.Location = new Point(85, 14);
            this.txtAccount.Name = Resources2.StringTable.GetText2(0x18100);
            this.txtAccount.Size = new Size(215, 21);
            this.txtAccount.TabIndex = 1;
            this.txtAccount.EditValueChanged += new EventHandler(this.OnAccountChanged);
            this.txtShopName.Location = new Point(85, 44);
            this.txtShopName.Name = Resources2.StringTable.GetText2(0x18116);
            this.txtShopName.Size = new Size(214, 21);
            this.txtShopName.TabIndex = 2;
            this.lblShopNameHint.Location = new Point(309, 46);
            this.lblShopNameHint.Name = Resources2.StringTable.GetText2(0xCE18);
            this.lblShopNameHint.Size = new Size(86, 14);
            this.lblShopNameHint.TabIndex = 5;
            this.lblShopNameHint.Text = Resources2.StringTable.GetText2(0x1839C);
            this.lblAuthMissing.Appearance.Font = new Font(Resources2.StringTable.GetText2(0x15290), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblAuthMissing.Appearance.ForeColor = Color.Red;
            this.lblAuthMissing.Appearance.Options.UseFont = true;
            this.lblAuthMissing.Appearance.Options.UseForeColor = true;
            this.lblAuthMissing.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblAuthMissing.Location = new Point(23, 292);
            this.lblAuthMissing.Name = Resources2.StringTable.GetText2(0x1846E);
            this.lblAuthMissing.Size = new Size(197, 19);
            this.lblAuthMissing.TabIndex = 23;
            this.lblAuthMissing.Text = Resources2.StringTable.GetText2(0x188D6);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(442, 319);
            base.Controls.Add(this.lblAuthMissing);
            base.Controls.Add(this.btnSave);
            base.Controls.Add(this.groupMain);
            base.Controls.Add(this.btnCancel);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = Resources2.StringTable.GetText2(0x1A276);
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Resources2.StringTable.GetText2(0x1A292);
            ((ISupportInitialize) this.groupMain).EndInit();
            this.groupMain.ResumeLayout(false);
            this.groupMain.PerformLayout();
            ((ISupportInitialize) this.picSeparator.Properties).EndInit();
            ((ISupportInitialize) this.txtAccount.Properties).EndInit();
            ((ISupportInitialize) this.txtShopName.Properties).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Must be set before Save is clicked, because OnSaveClick calls it with no null check.
        /// </summary>
        public Presenters.ShopEditQuaveZa.IShopEditQuaveZaPresenter Presenter
        {
            get { return this.presenter; }
            set { this.presenter = value; }
        }

        private Presenters.ShopEditQuaveZa.IShopEditQuaveZaPresenter presenter;
        private IContainer components;
        private SimpleButton btnSave;
        private LabelControl lblAccountHint;
        private SimpleButton btnPaste;
        private TextBox txtAuthCode;
        private SimpleButton btnGetAuthCode;
        private SimpleButton btnCancel;
        private RenrafenLabel lblAuthCode;
        private GroupControl groupMain;
        private PictureEdit picSeparator;
        private LinkLabel lnkHelp;
        private RenrafenLabel lblAccount;
        private RenrafenLabel lblShopName;
        private TextEdit txtAccount;
        private TextEdit txtShopName;
        private LabelControl lblShopNameHint;
        private LabelControl lblAuthMissing;
        
        
        /// <summary>
        /// Null until SetCurrentShop supplies a shop or GetCurrentShop creates one.
        /// </summary>
        private ShopConfig currentShop;
        // Last access token returned by a successful exchange, and the refresh token that came
        // with it.
        private string exchangedAuthCode;
        private string exchangedRefreshToken = string.Empty;

        
        /// <summary>
        /// Creates and binds a new ShopConfig on first use, so later calls during one save all
        /// write to the same object.
        /// </summary>
        private ShopConfig GetCurrentShop()
        {
            if (this.currentShop == null)
            {
                this.currentShop = new ShopConfig();
                this.BindControls(this.currentShop);
            }
            return this.currentShop;
        }

        
        
        /// <summary>
        /// Replaces the shop and rebinds it; null leaves the controls unbound until GetCurrentShop
        /// creates a new one.
        /// </summary>
        private void SetCurrentShop(ShopConfig o)
        {
            this.currentShop = o;
            this.BindControls(this.currentShop);
        }
    }
}
