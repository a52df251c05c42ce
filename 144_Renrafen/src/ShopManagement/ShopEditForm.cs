/*
 * Dialog for adding or editing a shop account's configuration: the presenter opens it through
 * ShowViewForAddShop or ShowViewForEditShop, which fill the text boxes, bind a ShopConfig to them
 * and then block in ShowDialog. On confirm, btnConfirm_Click checks the nick and turns the
 * auth-code box into a code via TryResolveAuthCode. For link-style input, that method posts to a
 * remote endpoint through RequestAccessToken and parses its JSON reply. btnConfirm_Click then
 * writes the name, account, code, refresh token and enable state onto the current ShopConfig and
 * hands it to the presenter's OnSave. OnSaveSuc closes the dialog with OK so the Show methods
 * return true, while OnSaveFail shows the error for the current shop; the other handlers open help
 * or authorization pages, or paste the clipboard into the auth-code box.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using App.ShopManagement;
using MgjCredentials;
using ShopEdit.Mgj;

namespace ShopManagement
{
    partial class ShopEditForm : DevExpress.XtraEditors.XtraForm, IShopEditView
    {
        // Last code returned by a successful exchange, and the refresh token that came with it.
        private string exchangedAuthCode = null;
        private string exchangedRefreshToken = string.Empty;

        /// <summary>
        /// Runs the startup hook before InitializeComponent and starts with no bound shop, so the
        /// first GetCurrentShop call creates one; the dialog stays on top of other windows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShopEditForm() 
        {
            App.Startup.StartupHook.Initialize();
            shopConfig = null;
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            this.TopMost = true;
        }

        #region 快速初始化

        /// <summary>
        /// Ties two ShopConfig properties, named by string-table entries, to the nick and shop name
        /// boxes; a null shop binds nothing, which is how SetCurrentShop(null) leaves the boxes
        /// unbound until GetCurrentShop creates a fresh config.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BindControls(ShopConfiguration.ShopConfig shop)
        {
            if (shop == null)
            {
                return;
            }
            shop.RelativePropertyToControl(Resources2.StringTable.GetText2(34394), tbEcNick);
            shop.RelativePropertyToControl(Resources2.StringTable.GetText2(34430), tbShopName);
        }

        #endregion

        #region 交互接口


        /// <summary>
        /// Lazily creates and binds the config on first use, so later calls return the same
        /// instance; btnConfirm_Click relies on this when it sets fields through repeated calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ShopConfiguration.ShopConfig GetCurrentShop()
        {
            if (shopConfig == null)
            {
                shopConfig = new ShopConfiguration.ShopConfig();
                BindControls(shopConfig);
            }
            return shopConfig;
        }

        /// <summary>
        /// Replaces the current config and rebinds; passing null, as add mode does, defers creation
        /// to the next GetCurrentShop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetCurrentShop(ShopConfiguration.ShopConfig shop)
        {
            shopConfig = shop;
            BindControls(shopConfig);
        }

        #endregion

        #region 界面按钮事件

        /// <summary>
        /// Validates input, resolves the auth code and hands the result to the presenter; every
        /// early return happens before GetCurrentShop is touched, so the config stays unchanged and
        /// the dialog stays open.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            string appKey = string.Empty;
            string accessToken = string.Empty;
            bool isSub = false;
            DateTime accessTokenExpireTime = DateTime.MinValue;
            string accessTokenRefreshToken = string.Empty;
            DateTime authJSONExpireTime = DateTime.MinValue;

            // A blank nick stops here before any network request is made.
            if (tbEcNick.Text.Trim().Length <= 0)
            {
                XtraMessageBox.Show(Resources2.StringTable.GetText2(100650));
                return;
            }


            // Checked before resolving, because TryResolveAuthCode rewrites the text box with the
            // resolved code. Only link-style input, or the code it was exchanged for, turns on
            // automatic authorization below.
            bool isZiShouQuanEx = tbAuthCode.Text.Trim().IndexOf(Resources2.StringTable.GetText2(100676), StringComparison.OrdinalIgnoreCase) >= 0;
            // Out values arrive by position: accessToken receives the resolved code, appKey the
            // token value, isSub the expired flag, and the rest the two times and the refresh
            // token from the reply. On false the helper has already shown a message.
            bool v = TryResolveAuthCode(out accessToken, out appKey, out isSub, out accessTokenExpireTime, out accessTokenRefreshToken, out authJSONExpireTime);
            if (v == false)
            {
                return;
            }
            // Plain input equal to the code from an earlier exchange in this form also counts as
            // automatic authorization, and it takes the refresh token remembered from that
            // exchange instead of the empty one that plain input yields. Example: a link is
            // confirmed and exchanged for code C, then saving fails; the box now holds C, so the
            // next confirm takes this branch.
            if (!isZiShouQuanEx && exchangedAuthCode != null && accessToken == exchangedAuthCode)
            {
                isZiShouQuanEx = true;
                accessTokenRefreshToken = exchangedRefreshToken;
            }

            GetCurrentShop().ShopName = (tbShopName.Text.Trim());
            GetCurrentShop().Acount = (tbEcNick.Text.Trim());
            GetCurrentShop().AuthCode = (accessToken);
            GetCurrentShop().SetTag(accessTokenRefreshToken);
            // The app key comes from the credentials class, not from the reply, and the system id
            // is a fixed value.
            GetCurrentShop().AppKey = (MgjAppCredentials.GetAppKey());
            GetCurrentShop().SystemId = (20);
            // Only automatically authorized shops get an auto-auth token and are enabled; a pasted
            // code saves the shop disabled.
            if (isZiShouQuanEx)
            {
                GetCurrentShop().SetAutoAuthToken(accessTokenRefreshToken);
                GetCurrentShop().SetEnabled(true);
            }
            else
            {
                GetCurrentShop().SetEnabled(false);
            }

            // Saving is left to the presenter; the dialog closes only when OnSaveSuc runs.
            ShopConfiguration.ShopConfig shop = (GetCurrentShop());
            ((IShopEditor)Presenter).OnSave(shop);
        }

        /// <summary>
        /// Returns true with a code to save, or false after showing a message. Input without the
        /// link marker comes back unchanged and makes no request, while link input is exchanged
        /// remotely; if that fails, the box is cleared and a browser page may open.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool TryResolveAuthCode(out string authCode, out string appKey, out bool isExpired, out DateTime expireTime, out string refreshToken, out DateTime tokenExpireTime)
        {
            bool rc = true;
            authCode = string.Empty;
            appKey = string.Empty;
            isExpired = false;
            expireTime = DateTime.MinValue;
            refreshToken = string.Empty;
            tokenExpireTime = DateTime.MinValue;
            string t = tbAuthCode.Text.Trim();
            if (string.IsNullOrEmpty(t))
            {
                XtraMessageBox.Show(Resources2.StringTable.GetText2(37806));
                return false;
            }
            string url = string.Empty;
            // Without the marker, the trimmed text itself is the code.
            if (t.IndexOf(Resources2.StringTable.GetText2(100676), StringComparison.OrdinalIgnoreCase) < 0)
            {
                authCode = t;
                return rc;
            }
            int idx = t.IndexOf(Resources2.StringTable.GetText2(100676), StringComparison.OrdinalIgnoreCase);
            // Takes the text a fixed count of characters past the marker's start and cuts it at
            // the first delimiter; a delimiter at position 0 is kept, because only idx2 > 0 trims.
            url = t.Substring(idx + 5);
            int idx2 = url.IndexOf(Resources2.StringTable.GetText2(100280));
            if (idx2 > 0)
            {
                url = url.Substring(0, idx2);
            }
            string subAccessToken = string.Empty;
            idx = t.IndexOf(Resources2.StringTable.GetText2(100690), StringComparison.OrdinalIgnoreCase);
            if (idx >= 0)
            {
                subAccessToken = t.Substring(idx + 6);
                idx2 = subAccessToken.IndexOf(Resources2.StringTable.GetText2(100280));
                if (idx2 > 0)
                {
                    subAccessToken = subAccessToken.Substring(0, idx2);
                }
            }
            string errTip = string.Empty;
            // The extracted piece is sent as the code parameter. An empty authCode afterwards
            // means the exchange gave nothing usable, whether from expiry, a failed request or a
            // reply without the code field.
            RequestAccessToken(url, out appKey, out authCode, out isExpired, out errTip, out expireTime, out refreshToken, out tokenExpireTime);
            if (string.IsNullOrEmpty(authCode))
            {
                // Expiry read from the reply asks the user for a new link instead of opening the
                // authorization page.
                if (isExpired)
                {
                    tbAuthCode.Text = (string.Empty);
                    XtraMessageBox.Show(Resources2.StringTable.GetText2(37792));
                    return false;
                }
                else
                {
                    tbAuthCode.Text = (string.Empty);
                    if (string.IsNullOrEmpty(errTip) == false)
                    {
                        // A tip containing the marker text gets its own message and a help page
                        // whose address comes from app config, with a default. Any other failure
                        // falls through to the generic message and opens the authorization page
                        // from BuildAuthUrl.
                        if (string.IsNullOrEmpty(errTip) == false && errTip.IndexOf(Resources2.StringTable.GetText2(100706)) >= 0)
                        {
                            XtraMessageBox.Show(errTip + Resources2.StringTable.GetText2(100730));
                            var helpUrl = AppConfig.GetConfig(Resources2.StringTable.GetText2(1728), Resources2.StringTable.GetText2(100782), Resources2.StringTable.GetText2(100798));
                            UrlUtil.OpenUrlUseDefaultBrowser(helpUrl);
                            return false;
                        }
                    }
                    XtraMessageBox.Show(Resources2.StringTable.GetText2(100840) + Environment.NewLine + Resources2.StringTable.GetText2(100866));
                    var authUrl = BuildAuthUrl();
                    UrlUtil.OpenUrlUseDefaultBrowser(authUrl);
                    return false;
                }
            }
            else
            {
                // Puts the resolved code back in the box, so a second confirm treats it as plain
                // input, makes no new request and reuses this exchange's refresh token.
                tbAuthCode.Text = (authCode);
                exchangedAuthCode = authCode;
                exchangedRefreshToken = refreshToken;
                return rc;
            }

        }

        /// <summary>
        /// Exchanges the code with the remote service and fills the outs from its JSON reply. Every
        /// out starts empty or MinValue, and exceptions are logged rather than thrown, so to the
        /// caller a failure shows up only as an empty authCode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RequestAccessToken(string code, out string tokenValue, out string authCode, out bool isExpired, out string errorTip, out DateTime expireTime, out string refreshToken, out DateTime tokenExpireTime)
        {
            tokenValue = string.Empty;
            authCode = string.Empty;
            isExpired = false;
            errorTip = string.Empty;
            tokenExpireTime = DateTime.MinValue;
            expireTime = DateTime.MinValue;
            refreshToken = string.Empty;
            // The query carries the app key, system id, code, machine code and one fixed pair,
            // built onto the base address.
            string appKey = MgjAppCredentials.GetAppKey();
            string sysId = MgjAppCredentials.GetSystemId();
            string machineCode = Resources2.StringTable.GetText2(100886);
            string url = Resources2.StringTable.GetText2(100962);
            url = UrlUtil.AddParmToUrl(url, Resources2.StringTable.GetText2(101028), appKey);
            url = UrlUtil.AddParmToUrl(url, Resources2.StringTable.GetText2(101046), sysId);
            url = UrlUtil.AddParmToUrl(url, Resources2.StringTable.GetText2(9440), code);
            url = UrlUtil.AddParmToUrl(url, Resources2.StringTable.GetText2(101070), machineCode);
            url = UrlUtil.AddParmToUrl(url, Resources2.StringTable.GetText2(101098), Resources2.StringTable.GetText2(101122));

            // rTryNum drives the outer retry, which repeats only while no response object was
            // obtained, that is, when the request threw before GetResponse returned: at most four
            // passes (the first, then rTryNum 1, 2 and 3).
            int rTryNum = 0;
            System.Net.HttpWebRequest rq = null;
            System.Net.WebResponse rp = null;
            System.IO.Stream oStreamWriter = null;
            System.IO.StreamReader oStreamReader = null;

            do
            {
                rq = null;
                rp = null;
                oStreamWriter = null;
                oStreamReader = null;
                try
                {
                    string json = string.Empty;
                    // Inner retry: up to three posts, stopping at the first non-empty reply that
                    // lacks the marker text and pausing one second otherwise. After the third try,
                    // the last reply is parsed even if it still holds the marker.
                    for (int tryNum = 1; tryNum <= 3; tryNum++)
                    {
                        // The built URL, with one string-table substring removed, becomes the
                        // ASCII body posted to the base address.
                        byte[] paramBytes = System.Text.Encoding.ASCII.GetBytes(url.Replace(Resources2.StringTable.GetText2(101162), ""));
                        rq = System.Net.WebRequest.Create(Resources2.StringTable.GetText2(100962)) as System.Net.HttpWebRequest;
                        rq.Method = Resources2.StringTable.GetText2(48542);
                        rq.ContentType = Resources2.StringTable.GetText2(100286);
                        rq.ContentLength = paramBytes.Length;

                        using (var paramStream = rq.GetRequestStream())
                        {
                            paramStream.Write(paramBytes, 0, paramBytes.Length);
                        }
                        using (var rspStream = rq.GetResponse())
                        {
                            // rp is set once a response arrives, which ends the outer loop even if
                            // reading or parsing fails later.
                            rp = rspStream;
                            oStreamReader = new System.IO.StreamReader(rspStream.GetResponseStream(), System.Text.Encoding.GetEncoding(Resources2.StringTable.GetText2(48590)));
                            json = oStreamReader.ReadToEnd();
                        }
                        if (string.IsNullOrEmpty(json) == false && json.IndexOf(Resources2.StringTable.GetText2(48604)) < 0)
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);

                    }

                    if (string.IsNullOrEmpty(json) == false)
                    {
                        // A reply that is not a JSON object, or a field that is not a scalar,
                        // throws on the cast and lands in the catch, leaving the outs as they were
                        // at that point.
                        JObject j = (JObject)JsonConvert.DeserializeObject(json);

                        // If the expiry field is present with any value other than the expected
                        // one, isExpired is set and break leaves the do-while at once, so no code,
                        // token or times are read.
                        JValue oExpireDateJV = (JValue)j[Resources2.StringTable.GetText2(101230)];
                        if (oExpireDateJV != null)
                        {
                            if (Renrafen.CommonUtil.DataConvert.ToString(oExpireDateJV.Value) != Resources2.StringTable.GetText2(101254))
                            {
                                isExpired = true; break;
                            }
                        }


                        JValue errTip = (JValue)j[Resources2.StringTable.GetText2(46650)];
                        if (errTip != null)
                        {
                            // The value under this key becomes the returned authCode.
                            authCode = Renrafen.CommonUtil.DataConvert.ToString(errTip.Value);
                        }

                        JValue accessToken = (JValue)j[Resources2.StringTable.GetText2(101272)];
                        if (accessToken != null)
                        {
                            // tokenValue is what btnConfirm_Click finally receives as appKey.
                            tokenValue = Renrafen.CommonUtil.DataConvert.ToString(accessToken.Value);
                        }


                        JValue jTaobaoAccessTokenExpireTime = (JValue)j[Resources2.StringTable.GetText2(101288)];
                        if (jTaobaoAccessTokenExpireTime != null)
                        {
                            // Both times go through FromUnixTime; a non-numeric value throws there
                            // and is caught below, so the fields after it stay unset.
                            tokenExpireTime = FromUnixTime(Renrafen.CommonUtil.DataConvert.ToString(jTaobaoAccessTokenExpireTime.Value));
                        }

                        JValue jExpireTime = (JValue)j[Resources2.StringTable.GetText2(101328)];
                        if (jExpireTime != null)
                        {
                            expireTime = FromUnixTime(Renrafen.CommonUtil.DataConvert.ToString(jExpireTime.Value));
                        }

                        JValue jRefreshToken = (JValue)j[Resources2.StringTable.GetText2(48700)];
                        if (jRefreshToken != null)
                        {
                            refreshToken = Renrafen.CommonUtil.DataConvert.ToString(jRefreshToken.Value);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logged and swallowed; if rp is still null, the loop tries again.
                    Log.WriteLog(ex);
                }
                finally
                {
                    // Closes this pass's reader and response before the loop condition decides
                    // whether to retry.
                    if (oStreamReader != null)
                    {
                        oStreamReader.Close();
                        oStreamReader.Dispose();
                    }
                    if (oStreamWriter != null)
                    {
                        oStreamWriter.Close();
                        oStreamWriter.Dispose();
                    }
                    if (rp != null)
                    {
                        rp.Close();
                    }
                }

            } while (rp == null && ++rTryNum <= 3);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing without setting DialogResult makes the Show methods return false.
            this.Close();
        }
        #endregion

        #region IShopEditView 成员
        public IShopEditPresenter Presenter { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Add mode clears all boxes, lets the nick be typed and drops the bound config so confirm
        /// creates a new one. It then blocks until the dialog closes and returns true only when
        /// OnSaveSuc set OK.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ShowViewForAddShop()
        {
            tbEcNick.Enabled = (true);
            tbEcNick.Text = ("");
            tbShopName.Text = ("");
            tbAuthCode.Text = ("");
            SetCurrentShop(null);

            lblNewUserTip.Visible = false;
            this.ShowDialog();
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Edit mode locks the nick and shows it from the shop. The auth box starts empty, so every
        /// confirm needs a code entered again, and the new-user tip appears only when the shop has
        /// no saved code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ShowViewForEditShop(ShopConfiguration.ShopConfig shop)
        {
            tbEcNick.Enabled = (false);
            tbEcNick.Text = (shop.Acount);
            tbShopName.Text = (shop.ShopName);
            tbAuthCode.Text = ("");
            SetCurrentShop(shop);
            if (string.IsNullOrEmpty(shop.AuthCode))
            {
                this.lblNewUserTip.Visible = true;
            }
            else
            {
                this.lblNewUserTip.Visible = false;
            }
            this.ShowDialog();
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A null shop is ignored; otherwise the error shown is for the form's current config, not
        /// for the argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnSaveFail(ShopConfiguration.ShopConfig shop)
        {
            if (shop == null)
                return;
            ErrInfoShow.ShowError(GetCurrentShop());
        }

        /// <summary>
        /// Setting OK before Close is what makes ShowViewForAddShop and ShowViewForEditShop return
        /// true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnSaveSuc()
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #endregion

        /// <summary>
        /// Keeps the shop name following the nick when the name is empty, or when the two differ by
        /// one trailing character, compared case-insensitively. Example: with the name "ab", typing
        /// the nick "abc" matches (the nick starts with the name and is one longer), so the name
        /// becomes "abc". With the name "shop" and the nick "abc", neither case holds, so the name
        /// stays.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tbEcNick_EditValueChanged(object sender, EventArgs e)
        {
            string shopName = tbEcNick.Text.Trim();
            if ((tbShopName.Text.Trim().Length > 0 && (shopName.IndexOf(tbShopName.Text.Trim(), StringComparison.OrdinalIgnoreCase) != 0 || tbShopName.Text.Trim().Length + 1 != shopName.Length) && (tbShopName.Text.Trim().IndexOf(shopName, StringComparison.OrdinalIgnoreCase) != 0 || tbShopName.Text.Trim().Length != shopName.Length + 1)) == false)
            {
                tbShopName.Text = shopName;
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void linkTip_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        /// <summary>
        /// Opens a fixed help address from the string table in the default browser; the other help
        /// handlers work the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnHelp1_Click(object sender, EventArgs e)
        {
            string url = Resources2.StringTable.GetText2(101366);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnHelp2_Click(object sender, EventArgs e)
        {
            string url = Resources2.StringTable.GetText2(101436);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void linkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = Resources2.StringTable.GetText2(101512);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnHelp3_Click(object sender, EventArgs e)
        {
            string url = Resources2.StringTable.GetText2(101594);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// Replaces the box with the clipboard text. A failed clipboard read is swallowed and
        /// treated like an empty clipboard, which shows a message and leaves the box empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnQuickAuth_Click(object sender, EventArgs e)
        {
            tbAuthCode.Text = ("");
            string text = null;
            try
            {
                text = Clipboard.GetText();
            }
            catch
            {
            }
            if (string.IsNullOrEmpty(text) == false)
            {
                tbAuthCode.Text = (text);
            }
            else
            {
                MessageBox.Show(Resources2.StringTable.GetText2(99824));
            }
        }

        /// <summary>
        /// Concatenates a string-table prefix, the app key, a separator and the machine code; used
        /// by the get-auth-code button and when an exchange fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string BuildAuthUrl()
        {
            string machineCode = Resources2.StringTable.GetText2(100886);
            string url =
                Resources2.StringTable.GetText2(101656) + MgjAppCredentials.GetAppKey() + Resources2.StringTable.GetText2(26110)
                 + machineCode;
            return url;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnGetAuthCode_Click(object sender, EventArgs e)
        {
            string url = BuildAuthUrl();
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnHelp4_Click(object sender, EventArgs e)
        {
            string url = Resources2.StringTable.GetText2(101786);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void linkHowToGetAuthCode_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = Resources2.StringTable.GetText2(101894);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void gcMain_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Parses the input joined with a string-table suffix as a long and adds that many ticks to
        /// 1970-01-01 converted to local time; non-numeric input makes long.Parse throw to the
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DateTime FromUnixTime(string seconds)
        {
            return System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)).Add(new TimeSpan(long.Parse(seconds + Resources2.StringTable.GetText2(101254))));
        }

    }
}
