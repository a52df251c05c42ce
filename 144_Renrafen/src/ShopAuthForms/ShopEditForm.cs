/*
 * Edits one shop's account, nickname and authorization in a modal dialog and hands the filled
 * ShopConfig to a presenter. A caller opens it through ShowViewForAddShop or ShowViewForEditShop,
 * which reset the fields and the edited ShopConfig. On Save, OnSaveClick checks the account and
 * turns the session box text into an auth code through GetAuthCodeBySession, then fills the
 * ShopConfig and calls the presenter's OnSave. The presenter reports back through OnSaveSuc or
 * OnSaveFail. Text that carries a marker is exchanged for a code by HTTP POSTs in TestShopType,
 * while any other text is taken as the code itself.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Resources2;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using MgjCredentials;
using MgjXdShopEditContracts;
using ShopEdit.MgjXd;
using ShopConfiguration;
using App.Startup;
using App.ShopManagement;

namespace ShopAuthForms
{
    internal partial class ShopEditForm : DevExpress.XtraEditors.XtraForm, IShopEditView    
    {
        /// <summary>
        /// The ShopConfig being edited. It is null until a caller supplies one or GetEditingShop
        /// creates one, so reads go through GetEditingShop.
        /// </summary>
        ShopConfig editingShop = null;
        // Last code returned by a successful exchange, and the shop name that came with it.
        string exchangedAuthCode = null;
        string exchangedShopName = string.Empty;
        /// <summary>
        /// Creates and binds a fresh ShopConfig on first use, so an add dialog, which sets null,
        /// gets its object at the first Save. Later calls return that same instance.
        /// </summary>
        ShopConfig GetEditingShop()
        {
            if (editingShop == null) 
            {
                editingShop = new ShopConfig();
                BindShop(editingShop);
            }
            return editingShop;
        }

        /// <summary>
        /// Replaces the edited shop and binds it. With null, BindShop returns at once and
        /// GetEditingShop creates the object later.
        /// </summary>
        void SetEditingShop(ShopConfig o)
        {
            editingShop = o;
            BindShop(editingShop);
        }

        public ShopEditForm()
        {
            StartupHook.Initialize();

            editingShop = null;
            components = null;

            InitializeComponent();

            this.Icon = ToolServer.ToolBoxIcon;

            // TopMost keeps the dialog above other windows, including browser pages opened from
            // its buttons and link.
            this.TopMost = true;
        }

        /// <summary>
        /// Links two ShopConfig properties, named by table entries, to the account and nickname
        /// editors. A null shop is skipped.
        /// </summary>
        private void BindShop(ShopConfig o)
        {
            if (o == null) return;

            o.RelativePropertyToControl(StringTable.GetText2(34394), accountEdit);
            o.RelativePropertyToControl(StringTable.GetText2(34430), nicknameEdit1);
        }

        void OnSaveClick(object obj, EventArgs e)
        {
            string authCode = string.Empty;                    
            string session = string.Empty;
            string nickD = string.Empty;
            bool winExp = false;
            DateTime expTime = DateTime.MinValue;
            string shopName = string.Empty;
            DateTime authTime = DateTime.MinValue;

            // The account is required, and whitespace alone counts as empty. Nothing below runs in
            // that case.
            if (accountEdit.Text.Trim().Length <= 0)
            {
                XtraMessageBox.Show(StringTable.GetText2(102054));
                return;                                
            }

            // This is checked on the raw text before GetAuthCodeBySession runs, because a
            // successful exchange replaces txtSession with the bare code and the marker is gone
            // afterwards.
            bool isUit = txtSession.Text.Trim().IndexOf(StringTable.GetText2(100676), StringComparison.OrdinalIgnoreCase) >= 0;

            bool isGetAuthCode = GetAuthCodeBySession(out authCode, out session, out winExp, out expTime, out shopName, out authTime);
            if(!isGetAuthCode) return;
            // Example: a first Save exchanges marked text for code X and the save then fails,
            // leaving X in the box. A second Save sees no marker, so GetAuthCodeBySession returns
            // X as is and isUit starts false. X equals exchangedAuthCode, so isUit becomes true
            // and the stored shop name comes back.
            if (!isUit && exchangedAuthCode != null && authCode == exchangedAuthCode)
            {
                isUit = true;
                shopName = exchangedShopName;
            }

            // Every GetEditingShop call returns the same object, so these assignments all land on
            // one ShopConfig.
            GetEditingShop().ShopName = nicknameEdit1.Text.Trim();
            GetEditingShop().Acount = accountEdit.Text.Trim();
            GetEditingShop().AuthCode = authCode;
            GetEditingShop().SetTag(shopName);
            GetEditingShop().AppKey = MgjAppCredentials.GetAuthAppKey();
            GetEditingShop().SystemId = 20;

            // Only input that contained the marker, or the code it was exchanged for, marks the
            // shop enabled; any other code typed or pasted on its own saves the shop disabled.
            if (isUit)
            {
                GetEditingShop().SetRemark(shopName);
                GetEditingShop().SetEnabled(true);
            }
            else
            {
                GetEditingShop().SetEnabled(false);
            }

            // The cast throws InvalidCastException unless Presenter also implements IShopEditor.
            ShopConfig o = GetEditingShop();

            ((IShopEditor)Presenter).OnSave(o);
        }

        /// <summary>
        /// Shows a message and returns false when no usable code results. Otherwise it returns true
        /// with authCode filled. Of its outputs, OnSaveClick uses only authCode and shopName.
        /// </summary>
        bool GetAuthCodeBySession(out string authCode, out string session, out bool winExp, out DateTime expTime, out string shopName, out DateTime authTime)
        {
            bool rd = true;

            authCode = string.Empty;
            session = string.Empty;
            winExp = false;
            expTime = DateTime.MinValue;
            shopName = string.Empty;
            authTime = DateTime.MinValue;

            string session2 = txtSession.Text.Trim();

            if (string.IsNullOrEmpty(session2))
            {
                XtraMessageBox.Show(StringTable.GetText2(37806));
                return false;
            }

            string tmpSessionDesc = string.Empty;
            // The exchange input starts five characters past where the marker begins. It is cut at
            // the first terminator only when that terminator lies past index 0.
            if (session2.IndexOf(StringTable.GetText2(100676), StringComparison.OrdinalIgnoreCase) >= 0)
            {
                int subIndex = session2.IndexOf(StringTable.GetText2(100676), StringComparison.OrdinalIgnoreCase);
                tmpSessionDesc = session2.Substring(subIndex + 5);
                
                int subOf2 = tmpSessionDesc.IndexOf(StringTable.GetText2(100280));
                if (subOf2 > 0)
                {
                    tmpSessionDesc = tmpSessionDesc.Substring(0, subOf2);
                }
            }
            else
            {
                // Text without the marker is used verbatim as the code, with no network call and
                // no check.
                authCode = session2;
                return rd;
            }

            DateTime testExpDate = DateTime.MinValue;
            string testWinExp = string.Empty;
            string testNickD = string.Empty;
            string testSession = string.Empty;

            if (session2.IndexOf(StringTable.GetText2(100690), StringComparison.OrdinalIgnoreCase) >= 0)
            {
                int subIndex = session2.IndexOf(StringTable.GetText2(100690), StringComparison.OrdinalIgnoreCase);
                testSession = session2.Substring(subIndex + 6);
                
                int subOf2 = testSession.IndexOf(StringTable.GetText2(100280));
                if (subOf2 > 0)
                {
                    testSession = testSession.Substring(0, subOf2);
                }
            }

            string orignalError = string.Empty;
            TestShopType(tmpSessionDesc, out session, out authCode, out winExp, out orignalError, out expTime, out shopName, out authTime);

            // An empty code means the exchange failed. Both failure paths clear the box, so the
            // user must paste fresh input before saving again.
            if (string.IsNullOrEmpty(authCode))
            {
                // winExp is set when the response's status field held an unexpected value.
                if (winExp)
                {
                    txtSession.Text = string.Empty;
                    XtraMessageBox.Show(StringTable.GetText2(37792));
                    return false;
                }
                else
                {
                    txtSession.Text = string.Empty;

                    if (!string.IsNullOrEmpty(orignalError))
                    {
                        if (!string.IsNullOrEmpty(orignalError) && orignalError.IndexOf(StringTable.GetText2(100706)) >= 0)
                        {
                            XtraMessageBox.Show(orignalError + StringTable.GetText2(100730));

                            string url2 = AppConfig.GetConfig(StringTable.GetText2(1728), StringTable.GetText2(100782), StringTable.GetText2(100798));

                            UrlUtil.OpenUrlUseDefaultBrowser(url2);

                            return false;
                        }
                    }

                    // A general failure opens the authorization page from BuildAuthUrl so the user
                    // can authorize again.
                    XtraMessageBox.Show(StringTable.GetText2(100840) + Environment.NewLine + StringTable.GetText2(100866));
                    
                    string url22 = BuildAuthUrl();

                    UrlUtil.OpenUrlUseDefaultBrowser(url22);
                    
                    return false;
                }
            }
            else
            {
                // On success, the box shows the bare code, and the code and shop name are kept for
                // OnSaveClick's second-Save check.
                txtSession.Text = authCode;
                exchangedAuthCode = authCode;
                exchangedShopName = shopName;
            }

            return rd;

        }

        /// <summary>
        /// Exchanges an authorization code for a session, code, times and shop name. All outputs
        /// start empty or MinValue and stay so on failure. An outer loop of up to four rounds
        /// (tryCnt 0 to 3) wraps up to three POSTs per round, so at most twelve requests are sent.
        /// </summary>
        void TestShopType(string code, out string session, out string authCode, out bool winExp, out string orignalError, out DateTime expTime, out string shopName, out DateTime authTime)
        {
            session = string.Empty;
            authCode = string.Empty;
            winExp = false;
            orignalError = string.Empty;
            authTime = DateTime.MinValue;
            expTime = DateTime.MinValue;
            shopName = string.Empty;

            string appkey = MgjAppCredentials.GetAuthAppKey();
            string secrect = MgjAppCredentials.GetAuthAppSecret();
            string method = StringTable.GetText2(100886);
            string url = StringTable.GetText2(102078);

            url = UrlUtil.AddParmToUrl(url, StringTable.GetText2(101028), appkey);
            url = UrlUtil.AddParmToUrl(url, StringTable.GetText2(101046), secrect);
            url = UrlUtil.AddParmToUrl(url, StringTable.GetText2(9440), code);
            url = UrlUtil.AddParmToUrl(url, StringTable.GetText2(101070), method);            
            url = UrlUtil.AddParmToUrl(url, StringTable.GetText2(101098), StringTable.GetText2(101122));

            int tryCnt = 0;
            do
            {
                HttpWebRequest req = null;
                WebResponse res = null;
                Stream sm = null;
                StreamReader rd = null;

                try
                {

#region
                    
                    string str = string.Empty;

                    // A reply counts as final when it is non-empty and lacks a given text.
                    // Otherwise the loop sleeps one second and posts again, so three unusable
                    // replies cost about three seconds.
                    for (int ii = 1; ii <= 3; ii++)
                    {
                        byte[] dt = System.Text.ASCIIEncoding.ASCII.GetBytes(url.Replace(StringTable.GetText2(102146), ""));

                        req = (HttpWebRequest)WebRequest.Create(StringTable.GetText2(102078));
                        req.Method = StringTable.GetText2(48542);
                        req.ContentType = StringTable.GetText2(100286);
                        req.ContentLength = dt.Length;
                        using (Stream stream2 = req.GetRequestStream())
                        {
                            stream2.Write(dt, 0, dt.Length);
                        }

                        // res is set before the body is read. This lets the outer loop know a
                        // response arrived even if reading then throws.
                        using (var ddd = req.GetResponse())
                        {
                            res = ddd;

                            rd = new StreamReader(ddd.GetResponseStream(), Encoding.GetEncoding(StringTable.GetText2(48590)));
                            str = rd.ReadToEnd();
                        }

                        if (!string.IsNullOrEmpty(str) && str.IndexOf(StringTable.GetText2(48604)) < 0) break;
                        System.Threading.Thread.Sleep(1000);
                    }

                    // A reply that is not a JSON object makes the JObject cast throw. The catch
                    // below only logs it.
                    if (!string.IsNullOrEmpty(str))
                    {
                        JObject obj = (JObject)JsonConvert.DeserializeObject(str);

                        JValue val = (JValue)obj[StringTable.GetText2(101230)];

                        if (val != null)
                        {
                            // A status field present with any other value sets winExp. The break
                            // leaves the whole do loop, and the finally block still runs.
                            if (DataConvert.ToString(val.Value) != StringTable.GetText2(101254))
                            {
                                winExp = true;
                                break;
                            }                
                        }

                        // Each field is optional, and a missing one leaves its output at its
                        // initial value.
                        JValue val2 = (JValue)obj[StringTable.GetText2(46650)];

                        if (val2 != null)
                        {
                            authCode = DataConvert.ToString(val2.Value);
                        }

                        JValue val3 = (JValue)obj[StringTable.GetText2(101272)];

                        if (val3 != null)
                        {
                            session = DataConvert.ToString(val3.Value);
                        }

                        JValue val4 = (JValue)obj[StringTable.GetText2(101288)];

                        if (val4 != null)
                        {
                            // ParseUnixTime can throw on non-numeric text. Fields read before that
                            // point keep their values, because the catch only logs.
                            authTime = ParseUnixTime(DataConvert.ToString(val4.Value));
                        }

                        JValue val5 = (JValue)obj[StringTable.GetText2(101328)];

                        if (val5 != null)
                        {
                            expTime = ParseUnixTime(DataConvert.ToString(val5.Value));
                        }

                        JValue val6 = (JValue)obj[StringTable.GetText2(48700)];

                        if (val6 != null)
                        {
                            shopName = DataConvert.ToString(val6.Value);
                        }
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
                finally
                {
                    if (rd != null)
                    {
                        rd.Close();
                        rd.Dispose();
                    }
                    if (sm != null)
                    {
                        sm.Close();
                        sm.Dispose();
                    }
                    if (res != null) res.Close();
                }

                // Once any response arrived in this round, the outer loop stops even if its
                // content gave no code. Only rounds where every request failed are retried.
                if (res != null) break;
                tryCnt++;
            }
            while (tryCnt <= 3);

        }

        /// <summary>
        /// Closes without setting DialogResult. A modal form closed this way yields Cancel, so
        /// ShowViewForAddShop and ShowViewForEditShop return false.
        /// </summary>
        void OnCancelClick(object o, EventArgs aa)
        {
            base.Close();
        }

        public IShopPresenter Presenter { get; set; }

        /// <summary>
        /// Resets every field, enables the account, hides the notice and blocks in ShowDialog. It
        /// returns true only after OnSaveSuc has set DialogResult to OK.
        /// </summary>
        public bool ShowViewForAddShop()
        {
            accountEdit.Enabled = true;
            accountEdit.Text = "";
            nicknameEdit1.Text = "";
            txtSession.Text = "";

            SetEditingShop( null);
            
            labelNotice.Visible = false;

            this.ShowDialog();
            if (this.DialogResult == DialogResult.OK)
            {                
                return true;
            }

            return false;
        }

        public bool ShowViewForEditShop(ShopConfig o)
        {
            // The account cannot change while editing. The red notice shows only when the shop has
            // no stored auth code.
            accountEdit.Enabled = false;
            accountEdit.Text = o.Acount;
            nicknameEdit1.Text = o.ShopName;
            txtSession.Text = "";

            SetEditingShop( o);

            if (string.IsNullOrEmpty(o.AuthCode))
            {
                labelNotice.Visible = true;
            }
            else
            {
                labelNotice.Visible = false;
            }

            this.ShowDialog();
            if (this.DialogResult == DialogResult.OK)
            {                
                return true;
            }

            return false;
        }

        public void OnSaveFail(ShopConfig o)
        {
            // A null argument shows nothing. Otherwise the error shown is for the form's own
            // editing shop, not the argument.
            if (o == null) return;

            ErrInfoShow.ShowError( GetEditingShop());
        }

        public void OnSaveSuc()
        {
            // DialogResult is set before Close so that the waiting ShowDialog caller sees OK.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            base.Close();
        }

        /// <summary>
        /// The nickname follows the account while it is empty or differs from it by one trailing
        /// character. Example: account "shop1" and nickname "shop" gives nickname "shop1".
        /// Backspacing the account to "shop" then gives "shop" again. Once the nickname is edited
        /// differently, it stops following. &amp;&amp; binds tighter than ||, so there are three
        /// alternative conditions.
        /// </summary>
        void OnAccountChanged(object o, EventArgs aa)
        {
            string s1 = accountEdit.Text.Trim();
            if (nicknameEdit1.Text.Trim().Length <= 0
                ||
                s1.IndexOf(nicknameEdit1.Text.Trim(), StringComparison.OrdinalIgnoreCase) == 0
                && nicknameEdit1.Text.Trim().Length + 1 == s1.Length
                ||
                nicknameEdit1.Text.Trim().IndexOf(s1, StringComparison.OrdinalIgnoreCase) == 0 &&
                nicknameEdit1.Text.Trim().Length == s1.Length + 1)
            {
                nicknameEdit1.Text = s1;
            }
        }

        void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

        }

        void OnOpenPage1Click(object o, EventArgs aa)
        {
            string url = StringTable.GetText2(101366);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        void OnOpenPage2Click(object o, EventArgs aa)
        {
            string url = StringTable.GetText2(101436);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        void OnOpenPageLinkClicked(object o, LinkLabelLinkClickedEventArgs aa)
        {
            string url = StringTable.GetText2(101512);
            UrlUtil.OpenUrlUseDefaultBrowser(url);            
        }

        void OnOpenPage3Click(object o, EventArgs aa)
        {
            string url = StringTable.GetText2(101594);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        void OnPasteSessionClick(object o, EventArgs aa)
        {
            // The box is cleared first, so a failed paste leaves it empty rather than holding
            // stale text.
            txtSession.Text = "";

            string text = null;
            try
            {
                // Clipboard.GetText can throw ExternalException when another process holds the
                // clipboard. That is swallowed and treated as an empty clipboard.
                text = Clipboard.GetText();
            }
            catch
            {
            }

            if (!string.IsNullOrEmpty(text))
            {
                txtSession.Text = text;
            }
            else
            {
                MessageBox.Show(StringTable.GetText2(99824));
            }             
        }

        /// <summary>
        /// Joins a fixed prefix, the app key, a fixed separator and the same table text that
        /// TestShopType sends as its method parameter.
        /// </summary>
        public string BuildAuthUrl()
        {
            string url = StringTable.GetText2(100886);
            string url2 = StringTable.GetText2(102216) + MgjAppCredentials.GetAuthAppKey() + StringTable.GetText2(26110) + url;
            return url2;
        }

        /// <summary>
        /// Opens the authorization page so the user can obtain input to paste into the session box.
        /// </summary>
        void OnGetSessionClick(object o, EventArgs aa)
        {
            string url = BuildAuthUrl();
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        void OnOpenPage4Click(object o, EventArgs aa)
        {
            string url = StringTable.GetText2(101786);
            UrlUtil.OpenUrlUseDefaultBrowser(url);           
        }

        /// <summary>
        /// Wired to the link beside the session box. It opens a fixed help page.
        /// </summary>
        void OnSessionHelpLinkClicked(object o, LinkLabelLinkClickedEventArgs aa)
        {
            string url = StringTable.GetText2(101894);
            UrlUtil.OpenUrlUseDefaultBrowser(url);            
        }

        void OnGroupPaint(object o, PaintEventArgs aa)
        {

        }

        /// <summary>
        /// Appends fixed table text to the field and parses the result as a long. It treats that as
        /// a tick count (100 ns units) added to the epoch converted to local time. Text that is not
        /// numeric throws FormatException.
        /// </summary>
        DateTime ParseUnixTime(string a)
        {
            DateTime time = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            long lTime = long.Parse(a + StringTable.GetText2(101254));
            TimeSpan toNow = new TimeSpan(lTime);
            return time.Add(toNow);
        }
    }
}
