/*
 * Shows a modal dialog for adding or editing a shop account, and turns whatever is pasted into the
 * remark box into an auth code. The presenter opens the form through ShowViewForAddShop or
 * ShowViewForEditShop, which bind a ShopConfig to the account and shop text boxes. OK fills that
 * config and hands it to Presenter.OnSave, and OnSaveSuc closes the form with DialogResult.OK, the
 * only result the Show methods report as true. Text that contains a marker is treated as a cookie:
 * GetAuthFromText cuts it out, and GetAuthByCookie posts it to a web service whose JSON reply
 * yields the code, refresh time and sub-account.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Threading;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;

using App.Endpoints;
using Resources2;
using ShopConfiguration;
using Views.ShopEdit;

using DevExpress.XtraEditors;

namespace VDianShopEditor
{
    /// <summary>
    /// 编辑公用对话框
    /// </summary>
    internal partial class ShopEditForm : DevExpress.XtraEditors.XtraForm, IShopEditView
    {
        /// <summary>
        /// Account the controls are bound to. It is the caller's object when editing, and it stays
        /// null in add mode until GetCurrentAccount creates one.
        /// </summary>
        private ShopConfig _currentShop;
        // Last code returned by a successful exchange, with the refresh time and sub-account that
        // came with it.
        private string _exchangedAuthCode;
        private int _exchangedRefreshTime;
        private string _exchangedSubAcount = string.Empty;

        /// <summary>
        /// ShopEditForm
        /// </summary>
        public ShopEditForm()
        {
            _currentShop = null;
            this.InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            // Keeps the dialog above other windows, including the browser windows that the buttons
            // open.
            this.TopMost = true;
        }

        /// <summary>
        /// Binds the account and shop text boxes to two properties of the config, so each edit is
        /// written into that object. A null config leaves the controls unbound.
        /// </summary>
        private void RelatePropToCtrl(ShopConfig o)
        {
            if (o == null)
                return;
            o.RelativePropertyToControl(StringTable.GetText2(34394), this.userText);
            o.RelativePropertyToControl(StringTable.GetText2(34430), this.shopText);
        }

        /// <summary>
        /// Creates an empty config on first use, which happens in add mode after
        /// SetCurrentAccount(null), and binds it before returning it. Every later call returns the
        /// same object.
        /// </summary>
        private ShopConfig GetCurrentAccount()
        {
            if (_currentShop == null)
            {
                _currentShop = new ShopConfig();
                RelatePropToCtrl(_currentShop);
            }
            return _currentShop;
        }

        private void SetCurrentAccount(ShopConfig o)
        {
            _currentShop = o;
            RelatePropToCtrl(_currentShop);
        }

        /// <summary>
        /// Checks that an account is entered, gets a code from the remark box, writes the account,
        /// shop name, code and fixed settings into the bound config, and passes it to the
        /// presenter. The form stays open until OnSaveSuc is called.
        /// </summary>
        private void okButton_Click(object o, EventArgs a)
        {
            string authCode = string.Empty;
            string accessToken = string.Empty;
            bool bNotHasAuth = false;
            int refreshTime2 = 0;
            string sysSubAcountText = string.Empty;
            int provId = 0;
            if (userText.Text.Trim().Length <= 0)
            {
                XtraMessageBox.Show(StringTable.GetText2(105452));
                return;
            }
            // True when the box still holds marker text, which is the same test GetAuthFromText
            // uses to choose the cookie exchange. It is computed before that call, because a
            // successful exchange replaces the box text with the bare code.
            bool isPenguin = remarkMentText.Text.Trim().IndexOf(StringTable.GetText2(100676), StringComparison.OrdinalIgnoreCase) >= 0;
            bool getAuthSucc = this.GetAuthFromText(out authCode, out refreshTime2, out bNotHasAuth, out provId, out sysSubAcountText);
            // Any failure has already shown its own message, so nothing is saved and the dialog
            // stays open.
            if (!getAuthSucc)
                return;
            // A bare code that matches the last exchanged code counts as exchanged, and takes back
            // that exchange's refresh time and sub-account. Without this step they would stay at 0
            // and empty.
            if (!isPenguin && _exchangedAuthCode != null && authCode == _exchangedAuthCode)
            {
                isPenguin = true;
                refreshTime2 = _exchangedRefreshTime;
                sysSubAcountText = _exchangedSubAcount;
            }
            this.GetCurrentAccount().ShopName = shopText.Text.Trim();
            this.GetCurrentAccount().Acount = userText.Text.Trim();
            this.GetCurrentAccount().AuthCode = authCode;
            this.GetCurrentAccount().SystemId = 18;
            this.GetCurrentAccount().SetTag(sysSubAcountText);
            this.GetCurrentAccount().AppKey = EndpointSelector.GetHostName();

            // The refresh time returned by the service is stored as text in the category; it is 0
            // for a code pasted on its own.
            this.GetCurrentAccount().SetCategory(DataConvert.ToString(refreshTime2));
            // The sub-account is stored as the second access token, and the account is enabled
            // only when the code came from an exchange. A code typed or pasted on its own is saved
            // disabled.
            if (isPenguin)
            {
                this.GetCurrentAccount().SetAccessToken2(sysSubAcountText);
                this.GetCurrentAccount().SetEnabled(true);
            }
            else
                this.GetCurrentAccount().SetEnabled(false);
            ShopConfig o2 = this.GetCurrentAccount();
            Presenter.OnSave(o2);
        }

        /// <summary>
        /// Returns false after showing a message when the box is empty or the exchange fails. Text
        /// without the marker is returned unchanged as the code, with every other output at its
        /// default and no request sent.
        /// </summary>
        private bool GetAuthFromText(out string authCode, out int refreshTime, out bool notHasAuth, out int provId, out string subAcount)
        {
            bool bRet = true;
            authCode = string.Empty;
            refreshTime = 0;
            notHasAuth = false;
            provId = 0;
            subAcount = String.Empty;
            string oauthText = this.remarkMentText.Text.Trim();
            if (string.IsNullOrEmpty(oauthText))
            {
                XtraMessageBox.Show(StringTable.GetText2(37806));
                return false;
            }
            string tbCookieSource = String.Empty;
            if (oauthText.IndexOf(StringTable.GetText2(100676), StringComparison.OrdinalIgnoreCase) < 0)
            {
                authCode = oauthText;
                return bRet;
            }

            int n = oauthText.IndexOf(StringTable.GetText2(100676), StringComparison.OrdinalIgnoreCase);
            // Takes the text starting five characters after the marker's start. If a terminator
            // follows at a position above 0, the cookie is cut there, otherwise it runs to the
            // end.
            tbCookieSource = oauthText.Substring(n + 5);
            int n2 = tbCookieSource.IndexOf(StringTable.GetText2(100280));
            if (n2 > 0)
            {
                tbCookieSource = tbCookieSource.Substring(0, n2);
            }

            DateTime refreshTime2 = DateTime.MinValue;
            string authYi38CodeTemp = string.Empty;
            string yi38AccountTemp = string.Empty;
            string yiAccount = string.Empty;
            // Finds the second marker and cuts the text after it the same way, skipping six
            // characters. The value found here is not passed on.
            n = oauthText.IndexOf(StringTable.GetText2(100690), StringComparison.OrdinalIgnoreCase);
            if (n >= 0)
            {
                yiAccount = oauthText.Substring(n + 6);
                n2 = yiAccount.IndexOf(StringTable.GetText2(100280));
                if (n2 > 0)
                {
                    yiAccount = yiAccount.Substring(0, n2);
                }
            }
            string resourceInfo = string.Empty;
            GetAuthByCookie(tbCookieSource, out refreshTime, out authCode, out notHasAuth, out resourceInfo, out provId, out subAcount);
            if (String.IsNullOrEmpty(authCode))
            {
                // The service reported an error code. Its message is shown when it sent one,
                // otherwise a default text, and then a configured page opens in the browser.
                if (notHasAuth)
                {
                    this.remarkMentText.Text = string.Empty;

                    if (!string.IsNullOrEmpty(resourceInfo))
                        XtraMessageBox.Show(resourceInfo);
                    else
                        XtraMessageBox.Show(StringTable.GetText2(105476));

                    string cfg = AppConfig.GetConfig(StringTable.GetText2(1728), StringTable.GetText2(100782), StringTable.GetText2(105514));
                    UrlUtil.OpenUrlUseDefaultBrowser(cfg);
                }
                else
                {
                    this.remarkMentText.Text = string.Empty;

                    // There was no code and no service error, for example because the request
                    // failed or returned nothing. A message that contains a certain text gets its
                    // own page. Every other case opens the same page that the browser button
                    // opens.
                    if (!string.IsNullOrEmpty(resourceInfo) && resourceInfo.IndexOf(StringTable.GetText2(100706)) >= 0)
                    {
                        XtraMessageBox.Show(resourceInfo + StringTable.GetText2(100730));
                        string cfg2 = AppConfig.GetConfig(StringTable.GetText2(1728), StringTable.GetText2(100782), StringTable.GetText2(100798));
                        UrlUtil.OpenUrlUseDefaultBrowser(cfg2);
                        return false;
                    }

                    XtraMessageBox.Show(StringTable.GetText2(100840) + Environment.NewLine + StringTable.GetText2(100866));
                    string s = ToolServer.ConfigData.GetUserConfig(StringTable.GetText2(1728), StringTable.GetText2(40056), StringTable.GetText2(40072), StringTable.GetText2(23594));
                    string url = GetSysConfigUrl(DataConvert.ToInt(s));
                    UrlUtil.OpenUrlUseDefaultBrowser(url);
                }

                return false;
            }
            // On success the box is replaced with the code. A later OK then takes the direct path
            // above and sends no request, and reuses what this exchange returned.
            this.remarkMentText.Text = authCode;
            _exchangedAuthCode = authCode;
            _exchangedRefreshTime = refreshTime;
            _exchangedSubAcount = subAcount;
            return bRet;
        }

        /// <summary>
        /// Posts the cookie with the endpoint's host name and path to the service and parses the
        /// reply. It makes up to three attempts, one second apart, until a reply is non-empty and
        /// lacks a given text. An outer loop repeats the whole thing, up to four passes in all, but
        /// only while no response was ever received and no code was found.
        /// </summary>
        private void GetAuthByCookie(string cookie, out int refreshTime, out string authCode, out bool notHasAuth, out string resourceInfo, out int provId, out string subAcount)
        {
            refreshTime = 0;
            authCode = string.Empty;
            notHasAuth = false;
            resourceInfo = string.Empty;
            provId = 0;
            subAcount = string.Empty;
            string hostName = EndpointSelector.GetHostName();
            string hostPath = EndpointSelector.GetHostPath();
            string postData = StringTable.GetText2(105534);
            // Builds the form body by adding four parameters to a base string. The cookie is added
            // as one of these parameters.
            postData = UrlUtil.AddParmToUrl(postData, StringTable.GetText2(26334), hostName);
            postData = UrlUtil.AddParmToUrl(postData, StringTable.GetText2(105620), hostPath);
            postData = UrlUtil.AddParmToUrl(postData, StringTable.GetText2(9440), cookie);
            postData = UrlUtil.AddParmToUrl(postData, StringTable.GetText2(101098), StringTable.GetText2(101122));
            int retryCount = 0;
            HttpWebRequest request = null;
            WebResponse response = null;
            StreamReader reader = null;
            do
            {
                request = null;
                response = null;
                reader = null;
                try
                {
                    string result = string.Empty;
                    for (int tryTimes = 1; tryTimes <= 3; tryTimes++)
                    {
                        byte[] data = Encoding.ASCII.GetBytes(postData.Replace(StringTable.GetText2(105636), ""));
                        request = (HttpWebRequest)WebRequest.Create(StringTable.GetText2(105724));
                        request.Method = StringTable.GetText2(48542);
                        request.ContentType = StringTable.GetText2(100286);
                        request.ContentLength = data.Length;
                        using (Stream requestStream = request.GetRequestStream())
                        {
                            requestStream.Write(data, 0, data.Length);
                        }
                        using (WebResponse webResponse = request.GetResponse())
                        {
                            response = webResponse;
                            reader = new StreamReader(webResponse.GetResponseStream(), Encoding.GetEncoding(StringTable.GetText2(48590)));
                            result = reader.ReadToEnd();
                        }
                        // A non-empty reply without the given text is accepted. Otherwise the
                        // request is retried after one second. Once the third attempt is used,
                        // whatever came back is parsed anyway.
                        if (!string.IsNullOrEmpty(result) && result.IndexOf(StringTable.GetText2(48604)) < 0)
                            break;
                        Thread.Sleep(1000);
                    }

                    if (!string.IsNullOrEmpty(result))
                    {
                        JObject json = (JObject)JsonConvert.DeserializeObject(result);
                        JValue errCode = (JValue)json[StringTable.GetText2(105840)][StringTable.GetText2(105856)];
                        // A positive error code stops all retries, marks notHasAuth and keeps the
                        // service message. A missing or zero error code falls through to reading
                        // the data section.
                        if (errCode != null && DataConvert.ToInt(errCode.Value) > 0)
                        {
                            JValue errMsg = (JValue)json[StringTable.GetText2(105840)][StringTable.GetText2(105882)];
                            if (errMsg != null && !string.IsNullOrEmpty(DataConvert.ToString(errMsg.Value)))
                                resourceInfo = DataConvert.ToString(errMsg.Value);
                            notHasAuth = true;
                            break;
                        }
                        // Each field is read only if present, so a missing field keeps its default
                        // of empty or 0. A missing section makes the indexer throw; the exception
                        // is logged and the values read so far are kept.
                        JValue authValue = (JValue)json[StringTable.GetText2(105912)][StringTable.GetText2(46650)];
                        if (authValue != null)
                            authCode = DataConvert.ToString(authValue.Value);
                        JValue refreshValue = (JValue)json[StringTable.GetText2(105912)][StringTable.GetText2(105928)];
                        if (refreshValue != null)
                            refreshTime = DataConvert.ToInt(refreshValue.Value);
                        JValue provValue = (JValue)json[StringTable.GetText2(105912)][StringTable.GetText2(105944)];
                        if (provValue != null)
                            provId = DataConvert.ToInt(provValue.Value);
                        JValue subAcountValue = (JValue)json[StringTable.GetText2(105912)][StringTable.GetText2(48700)];
                        if (subAcountValue != null)
                            subAcount = DataConvert.ToString(subAcountValue.Value);
                    }
                }
                catch (Exception ex)
                {
                    // Failures are only logged. Because response is then still null and no code
                    // was found, the outer loop tries again.
                    Log.WriteLog(ex);
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                        reader.Dispose();
                    }
                    if (response != null)
                    {
                        response.Close();
                    }
                }
            } while (response == null && string.IsNullOrEmpty(authCode) && ++retryCount <= 3);
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region IShopEditView 成员

        public ShopEdit.VDian.IShopEditPresenter Presenter
        {
            get;
            set;
        }

        /// <summary>
        /// Clears the inputs and unbinds any previous account, so OK creates a fresh config. The
        /// count note is hidden and the dialog is shown directly.
        /// </summary>
        public bool ShowViewForAddShop()
        {
            this.userText.Enabled = true;
            this.userText.Text = "";
            this.shopText.Text = "";
            this.remarkMentText.Text = "";
            this.SetCurrentAccount(null);
            this.countNote.Visible = false;
            this.ShowDialog();
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Binds the caller's config itself, so a save writes into that object. The account box is
        /// locked, and the count note shows only when no code is stored yet.
        /// </summary>
        public bool ShowViewForEditShop(ShopConfig o)
        {
            this.userText.Enabled = false;
            this.userText.Text = o.Acount;
            this.shopText.Text = o.ShopName;
            this.remarkMentText.Text = "";
            this.SetCurrentAccount(o);
            if (string.IsNullOrEmpty(o.AuthCode))
            {
                this.countNote.Visible = true;
            }
            else
            {
                this.countNote.Visible = false;
            }
            // Unlike adding, editing can be called off the UI thread, so the dialog is shown
            // through the shared invoke label.
            ShowDialogInMainThread();

            if (this.DialogResult == DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        private void ShowDialogInMainThread()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                ShowDialogHandler o = new ShowDialogHandler(ShowDialogCore);
                ToolServer.InvokeLabel.Invoke(o);
            }
            else
            {
                ShowDialogCore();
            }
        }

        private void ShowDialogCore()
        {
            this.ShowDialog();
        }

        /// <summary>
        /// Shows the error of the bound account rather than of the passed config, and does nothing
        /// when that config is null. The dialog stays open.
        /// </summary>
        public void OnSaveFail(ShopConfig o)
        {
            if (o == null)
                return;
            Renrafen.ToolBox.Common.ErrInfoShow.ShowError(this.GetCurrentAccount());
        }

        public void OnSaveSuc()
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        #endregion

        /// <summary>
        /// Makes the shop name follow the account while the user types one character at a time.
        /// Example: with shop "abc", typing "abcd" gives shop "abcd", and deleting back to "ab"
        /// from shop "abc" gives "ab". A shop name edited to something else, such as "xyz", stops
        /// following.
        /// </summary>
        private void userText_EditValueChanged(object sender, EventArgs e)
        {
            string str = userText.Text.Trim();
            if (shopText.Text.Trim().Length > 0)
            {
                if ((str.IndexOf(shopText.Text.Trim(), StringComparison.OrdinalIgnoreCase) == 0 && shopText.Text.Trim().Length+1 == str.Length) ||
                    (shopText.Text.Trim().IndexOf(str, StringComparison.OrdinalIgnoreCase) == 0 && shopText.Text.Trim().Length == str.Length+1))
                {
                    shopText.Text = str;
                }
            }
            else
            {
                shopText.Text = str;
            }
        }

        /// <summary>
        /// The box is cleared before reading, and any exception from reading the clipboard is
        /// swallowed. An empty clipboard therefore ends with an empty box and a message.
        /// </summary>
        private void pasteFromClipboardButton_Click(object sender, EventArgs e)
        {
            remarkMentText.Text = "";
            string clipText = null;
            try { clipText = Clipboard.GetText(); }
            catch { }
            if (!string.IsNullOrEmpty(clipText))
            {
                remarkMentText.Text = clipText;
            }
            else
                System.Windows.Forms.MessageBox.Show(StringTable.GetText2(99824)); 
        }

        /// <summary>
        /// Maps the user's setting 0, 1 or 2 to one of three system config entries. Any other value
        /// returns an empty string.
        /// </summary>
        public string GetSysConfigUrl(int n)
        {
            string strKeyName = string.Empty;
            if (n == 0)
                strKeyName = DataConvert.ToString(ToolServer.ConfigData.GetSysConfig(StringTable.GetText2(1728), StringTable.GetText2(105966), StringTable.GetText2(105984), ""));
            else if (n == 1)
                strKeyName = DataConvert.ToString(ToolServer.ConfigData.GetSysConfig(StringTable.GetText2(1728), StringTable.GetText2(105966), StringTable.GetText2(106000), ""));
            else if (n == 2)
                strKeyName = DataConvert.ToString(ToolServer.ConfigData.GetSysConfig(StringTable.GetText2(1728), StringTable.GetText2(105966), StringTable.GetText2(106016), ""));

            return strKeyName;
        }

        /// <summary>
        /// Opens the page chosen by the user's stored setting, the same one a failed exchange
        /// opens.
        /// </summary>
        private void getCookieFromIEButton_Click(object sender, EventArgs e)
        {
            string s = ToolServer.ConfigData.GetUserConfig(StringTable.GetText2(1728), StringTable.GetText2(40056), StringTable.GetText2(40072), StringTable.GetText2(23594));
            string url = GetSysConfigUrl(DataConvert.ToInt(s));
            UrlUtil.OpenUrlUseDefaultBrowser(url); 
        }

        private void linkLabel5_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = StringTable.GetText2(100102);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void pictureBox15_Paint(object sender, PaintEventArgs e)
        {
        }

        public delegate void ShowDialogHandler();
    }
}
