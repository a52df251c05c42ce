/*
 * A modal dialog for adding or editing one shop entry: an account, an alias and an authorization
 * token. The dialog keeps one ShopConfig in _ShopInfo, created on first use or supplied by the
 * caller, and binds three of its properties to the three input boxes by name. The two ShowView
 * methods reset or fill the boxes, swap in the config, show the form modally and return true only
 * when DialogResult is OK. OnSaveSuc sets that result and closes the form. OnSaveFail reports the
 * error and, for some position codes, opens a help page in the browser.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using CommonUtil = Renrafen.CommonUtil;

namespace ShopEditing
{
    internal partial class ShopEditForm : DevExpress.XtraEditors.XtraForm, ShopEdit.Paipai.IShopEditView, IViewBase
    {
        /// <summary>
        /// Backing field for ShopInfo; null means a new config is made and bound on the next read.
        /// </summary>
        ShopConfiguration.ShopConfig _ShopInfo = null;

        string _GetTokenUrl;
        string _FormGetTokenUrl;

        /// <summary>
        /// 初始化 ShopEditForm 的新实例。
        /// </summary>
        public ShopEditForm()
        {
            InitializeComponent();
            this._GetTokenUrl = Resources2.StringTable.GetText2(51936);
            this._FormGetTokenUrl = Resources2.StringTable.GetText2(51702);

            // Runs after InitializeComponent, so this icon replaces the one the designer loads
            // from resources.
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Binds the config's properties, looked up by string-table names, to the account, alias
        /// and token boxes. A null config is skipped.
        /// </summary>
        private void _MapperRelativeObject(ShopConfiguration.ShopConfig o)
        {
            if (o == null)
            {
                return;
            }

            o.RelativePropertyToControl(Resources2.StringTable.GetText2(34394), this.textEdit_Acount);
            o.RelativePropertyToControl(Resources2.StringTable.GetText2(34430), this.textEdit_ShopName);
            o.RelativePropertyToControl(Resources2.StringTable.GetText2(37320), this.textEdit1);
        }

        /// <summary>
        /// Lazily creates an empty config and binds it, so callers never get null.
        /// </summary>
        private ShopConfiguration.ShopConfig ShopInfo
        {
            get
            {
                if (this._ShopInfo == null)
                {
                    this._ShopInfo = new ShopConfiguration.ShopConfig();
                    this._MapperRelativeObject(this._ShopInfo);
                }
                return _ShopInfo;
            }
        }

        /// <summary>
        /// Unlike the getter, this binds the given object at once; passing null leaves the next
        /// ShopInfo read to make a fresh one.
        /// </summary>
        private void SetShopInfo(ShopConfiguration.ShopConfig o)
        {
            this._ShopInfo = o;
            this._MapperRelativeObject(this._ShopInfo);
        }

        #region View 接口实现

        #region 属性及方法

        /// <summary>
        /// 获取或设置 Presenter
        /// </summary>
        public ShopEdit.Paipai.IShopEditPresenter Presenter { get; set; }

        /// <summary>
        /// 在查看界面新建模式下显示查看界面
        /// </summary>
        /// <returns>显示成功返回true；否则返回false</returns>
        public Boolean ShowViewForAddShop()
        {
            // Add mode: the account is editable, all boxes are cleared and the old config is
            // dropped, so no edit state carries over.
            this.textEdit_Acount.Enabled = true;

            this.textEdit_Acount.Text = "";
            this.textEdit_ShopName.Text = "";
            this.textEdit1.Text = "";

            this.SetShopInfo(null);

            this.labelMainTips.Visible = false;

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

        /// <summary>
        /// 在查看界面修改模式下显示查看界面
        /// </summary>
        /// <param name="o">要编辑的对象</param>
        /// <returns>显示成功返回true；否则返回false</returns>
        public Boolean ShowViewForEditShop(ShopConfiguration.ShopConfig o)
        {
            // Edit mode keeps the account fixed and takes field values from o. o must not be null.
            this.textEdit_Acount.Enabled = false;

            this.textEdit_Acount.Text = o.Acount;
            this.textEdit_ShopName.Text = o.ShopName;
            this.textEdit1.Text = o.AuthCode;

            this.SetShopInfo(o);

            // The re-authorization tip is shown only when the stored token is null or empty.
            if (string.IsNullOrEmpty(o.AuthCode))
            {
                this.labelMainTips.Visible = true;
            }
            else
            {
                this.labelMainTips.Visible = false;
            }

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

        /// <summary>
        /// 保存操作失败的界面交互
        /// </summary>
        /// <param name="o">所操作的目标对象</param>
        public void OnSaveFail(ShopConfiguration.ShopConfig o)
        {
            if (o == null)
            {
                return;
            }

            // The error is read from the form's own ShopInfo, not from o; o only gates the early
            // return.
            ErrInfoShow.ShowError(this.ShopInfo);

            // Position codes 1008, 8195 and 1267 open the token-help URL read in the constructor.
            // Code 1001 opens the string-table URL with the service token appended.
            if (this.ShopInfo.GetPosition() == 1008
                || this.ShopInfo.GetPosition() == 8195
                || this.ShopInfo.GetPosition() == 1267)
            {
                CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(_GetTokenUrl);
            }
            else if (this.ShopInfo.GetPosition() == 1001)
            {
                string url = Resources2.StringTable.GetText2(51504) + ServiceSettings.LoginTokenProvider.GetServiceToken();
                CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
            }

            // Reset so the position of this failure is not left on the shared config.
            this.ShopInfo.SetPosition(0);
        }

        /// <summary>
        /// 保存操作成功的界面交互
        /// </summary>
        public void OnSaveSuc()
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion

        #endregion

        private ShopConfiguration.ShopConfig CollectShopInfo()
        {
            this.ShopInfo.ShopName = this.textEdit_ShopName.Text.Trim();
            this.ShopInfo.Acount = this.textEdit_Acount.Text.Trim();
            this.ShopInfo.AuthCode = this.textEdit1.Text.Trim();
            this.ShopInfo.SystemId = 2;
            this.ShopInfo.SetPosition(0);

            return this.ShopInfo;
        }



        private void btnOK_Click(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(Resources2.StringTable.GetText2(103112));
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Setting Text re-raises this event, but on that pass the text is already half-width, so
        /// the comparison stops a second assignment.
        /// </summary>
        private void textEdit_Acount_EditValueChanged(object sender, EventArgs e)
        {
            string input = this.textEdit_Acount.Text;

            string output = this.ToHalfWidth(input);

            if (output != this.textEdit_Acount.Text)
            {
                this.textEdit_Acount.Text = output;
            }

            // The alias follows the account while it is empty or differs by exactly one trailing
            // character. Examples: account "abc" with alias "ab" (one char typed) gives alias
            // "abc"; account "abc" with alias "abcd" (one char deleted) gives "abc"; alias "shop"
            // is kept.
            if (this.textEdit_ShopName.Text.Trim().Length == 0
                || (output.IndexOf(this.textEdit_ShopName.Text.Trim(), StringComparison.OrdinalIgnoreCase) == 0
                && this.textEdit_ShopName.Text.Trim().Length + 1 == output.Length)
                || (this.textEdit_ShopName.Text.Trim().IndexOf(output, StringComparison.OrdinalIgnoreCase) == 0
                && this.textEdit_ShopName.Text.Trim().Length == output.Length + 1))
            {
                this.textEdit_ShopName.Text = output;
            }
        }

        /// <summary>
        /// Maps full-width ASCII forms and the ideographic space to their ASCII equivalents, e.g.
        /// 'Ａ' (65313) becomes 65313-65248=65, 'A'. Other chars are kept; empty input gives an
        /// empty string.
        /// </summary>
        private string ToHalfWidth(string input)
        {
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == 12288)
                {
                    //全角空格为12288，半角空格为32   
                    c[i] = (char)32;
                    continue;
                }

                // The bounds are exclusive, so only 65281 to 65374 are shifted.
                if (c[i] > 65280 && c[i] < 65375)
                    //其他字符半角(33-126)与全角(65281-65374)的对应关系是：均相差65248           
                    c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }

        private void btnPaste_Click(object sender, EventArgs e)
        {
            string dtByClipboard = null;

            // Clipboard access can throw, for example when another process holds the clipboard.
            // The error is swallowed and handled like an empty clipboard.
            try
            {
                dtByClipboard = Clipboard.GetText();
            }
            catch
            {
            }

            // An empty or unreadable clipboard leaves the token box unchanged and shows a message
            // instead.
            if (!string.IsNullOrEmpty(dtByClipboard))
            {
                this.textEdit1.Text = dtByClipboard;
            }
            else
            {
                MessageBox.Show(Resources2.StringTable.GetText2(103184));
            }
        }

        private void btnGetFRBToken_Click(object sender, EventArgs e)
        {
            // Same URL as the position-1001 branch of OnSaveFail: a string-table prefix plus the
            // current service token.
            string url = Resources2.StringTable.GetText2(51504) + ServiceSettings.LoginTokenProvider.GetServiceToken();
            CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void lklHowGetToken_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A configured URL is used if present, else a string-table default.
            string fxbSecretInConfig = CommonUtil.AppConfig.GetConfig(Resources2.StringTable.GetText2(1728), Resources2.StringTable.GetText2(8778), Resources2.StringTable.GetText2(103230));
            if (string.IsNullOrEmpty(fxbSecretInConfig))
            {
                fxbSecretInConfig = Resources2.StringTable.GetText2(52282);
            }

            // The parameter is removed before it is added with the user's Sequence, so a URL that
            // already carries it does not end up with two copies.
            fxbSecretInConfig = CommonUtil.UrlUtil.RemoveParmFromUrl(fxbSecretInConfig, Resources2.StringTable.GetText2(23764));

            fxbSecretInConfig = CommonUtil.UrlUtil.AddParmToUrl(fxbSecretInConfig, Resources2.StringTable.GetText2(23764), CurrentLoginUser.Sequence);

            CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(fxbSecretInConfig);
        }

        private void bntMessage_Click(object sender, EventArgs e)
        {
            MessageBox.Show(Resources2.StringTable.GetText2(103262) + Environment.NewLine + Resources2.StringTable.GetText2(103318));
        }

    }
}
