/*
 * A DevExpress dialog for adding or editing one shop account: it gathers an account, a display
 * name and pasted authorization text, then hands a filled ShopConfig to the presenter. The add and
 * edit entry points reset the fields, pick the ShopConfig to work on and block in ShowDialog. They
 * return true only if the presenter's OnSaveSuc callback sets DialogResult to OK. The isManualApp
 * flag, set by the get-app flow, decides how BuildShopConfig decodes the authorization text.
 * Presenter must be assigned before Save or Get App is clicked, and on save it is cast to
 * IShopEditor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Web;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ShopApiView;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Engine;
using ShopConfiguration;
using Presenters.AppGet;
using App.ShopManagement;

namespace App.ShopAccounts.Ui
{
	internal class ShopEditForm : XtraForm, IShopApiView, IViewBase
	{
		private ShopConfig shopConfig = null;
		private SimpleButton btnCancel;

		private SimpleButton btnSave;

		private GroupControl groupMain;

		private LabelControl lblAccountHint;

		private SimpleButton btnPaste;

		private TextBox txtAuthCode;

		private SimpleButton btnGetApp;

		private Label lblInfo;

		private PictureEdit picSeparator;

		private RenrafenLabel lblAuthCode;

		private LinkLabel linkAccountHelp;

		private RenrafenLabel lblAccount;

		private RenrafenLabel lblShopName;

		private TextEdit txtAccount;

		private TextEdit txtShopName;

		private LabelControl lblShopNameHint;

		private LabelControl lblWarning;

		/// <summary>
		/// Set by OnGetAppClick from the presenter and reset on every show; it selects the decoding
		/// branch in BuildShopConfig.
		/// </summary>
		private bool isManualApp = false;

		private SimpleButton btnAuthorize;

		/// <summary>
		/// Appended to the base address in OnAuthorizeClick.
		/// </summary>
		private string authorizePath = "/sso/jst_authorize.php";

		private string oauthUrl = "https://oauth.jd.com/oauth/authorize?client_id=YOUR_CLIENT_ID&redirect_uri=http://callback.example&response_type=code&state={0}";

		private Label lblAuthorizeHint;

		private Label lblGetAppHint;

		private IContainer components = null;

		private PictureBox picAd;
		private IAppGetPresenter presenter;

		public IAppGetPresenter Presenter
		{
			get
			{
				return presenter;
			}
			set
			{
				presenter = value;
			}
		}

		public ShopEditForm()
		{
			InitializeComponent();
			base.Icon = ToolServer.ToolBoxIcon;
			string imageLocation = ToolServer.ConfigData.GetSysConfig("buysoftdecode", "", "", "");
			picAd.ImageLocation = imageLocation;
			base.TopMost = true;
		}

		private void BindControls(ShopConfig config)
		{
			if (config == null)
			{
				return;
			}
			config.RelativePropertyToControl("Acount", txtAccount);
			config.RelativePropertyToControl("ShopName", txtShopName);
			config.RelativePropertyToControl("AuthCode", txtAuthCode);
		}

		/// <summary>
		/// Lazily creates and binds a fresh config, so after ShowViewForAddShop clears it, the
		/// first save builds a new object.
		/// </summary>
		private ShopConfig GetCurrentShop()
		{
			if (shopConfig == null)
			{
				shopConfig = new ShopConfig();
				BindControls(shopConfig);
			}
			return shopConfig;
		}

		private void SetCurrentShop(ShopConfig config)
		{
			shopConfig = config;
			BindControls(shopConfig);
		}

		public bool ShowViewForAddShop()
		{
			txtAccount.Enabled = true;
			txtAccount.Text = "";
			txtAuthCode.Text = "";
			txtShopName.Text = "";
			SetCurrentShop(null);
			isManualApp = false;
			base.ShowDialog();
			if (base.DialogResult != System.Windows.Forms.DialogResult.OK)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// The passed config becomes the working object, so BuildShopConfig writes into the
		/// caller's instance directly. The account box is locked and the authorization text always
		/// starts empty.
		/// </summary>
		public bool ShowViewForEditShop(ShopConfig config)
		{
			txtAccount.Enabled = false;
			txtAccount.Text = config.Acount;
			txtAuthCode.Text = "";
			txtShopName.Text = config.ShopName;
			SetCurrentShop(config);
			isManualApp = false;
			base.ShowDialog();
			if (base.DialogResult != System.Windows.Forms.DialogResult.OK)
			{
				return false;
			}
			return true;
		}

		public void OnSaveFail(ShopConfig config)
		{
			if (config == null)
			{
				return;
			}
			// Only the null check uses the argument; the error shown is for the form's working
			// shop.
			ErrInfoShow.ShowError(GetCurrentShop());
		}

		public void OnSaveSuc()
		{
			base.DialogResult = System.Windows.Forms.DialogResult.OK;
			base.Close();
		}

		public void ShowAutoGetAPI(MyWebBrowser browser)
		{
			CusWebBrowserForm browserForm = new CusWebBrowserForm(browser, "", "", false, new List<string>());
			browserForm.ShowDialog();
		}

		private void OnAccountChanged(object sender, EventArgs e)
		{
			string account = txtAccount.Text.Trim();
			bool keepShopName;
			// Replaces the shop name with the account unless the user has typed their own. The
			// name is empty, or it differs by one trailing character either way from the account
			// as the user types or deletes. For example, account "abc" with name "ab" or "abcd"
			// gives keepShopName false, so the name becomes "abc"; with name "My Shop" the name is
			// kept.
			if (txtShopName.Text.Trim().Length > 0 && (account.IndexOf(txtShopName.Text.Trim(), StringComparison.OrdinalIgnoreCase) != 0 || txtShopName.Text.Trim().Length + 1 != account.Length))
			{
				keepShopName = txtShopName.Text.Trim().IndexOf(account, StringComparison.OrdinalIgnoreCase) != 0 || txtShopName.Text.Trim().Length != account.Length + 1;
			}
			else
			{
				keepShopName = false;
			}
			if (!keepShopName)
			{
				txtShopName.Text = account;
			}
		}

		private void OnPasteClick(object sender, EventArgs e)
		{
			txtAuthCode.Text = "";
			string clipboardText = null;
			// Clipboard failures are swallowed and treated like an empty clipboard.
			try
			{
				clipboardText = Clipboard.GetText();
			}
			catch
			{
			}
			if (!string.IsNullOrEmpty(clipboardText))
			{
				txtAuthCode.Text = clipboardText;
			}
			else
			{
				MessageBox.Show("");
			}
		}

		private void OnGetAppClick(object sender, EventArgs e)
		{
			string account = txtAccount.Text;
			if (string.IsNullOrEmpty(account))
			{
				DevExpress.XtraEditors.XtraMessageBox.Show("");
				return;
			}
			// The presenter's result switches BuildShopConfig to the prefixed decoding branch.
			isManualApp = Presenter.OnManualGetApp(account);
		}

		private void OnAccountHelpLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string url = "https://account.example/web/index.php?c=declare&a=account";
			UrlUtil.OpenUrlUseDefaultBrowser(url);
		}

		private void OnSaveClick(object sender, EventArgs e)
		{
			ShopConfig config = this.BuildShopConfig();
			((IShopEditor)Presenter).OnSave(config);
		}

		private void OnCancelClick(object sender, EventArgs e)
		{
			base.Close();
		}

		private ShopConfig BuildShopConfig()
		{
			// UrlEncode leaves letters and digits unchanged, so hex text reaches Hex2Byte intact.
			string authText = txtAuthCode.Text.Trim();
			authText = HttpUtility.UrlEncode(authText);
			try
			{
				if (isManualApp)
				{
					// Text after the fixed prefix is hex decoded to UTF-8 and split on commas;
					// only an exact two-part result sets AuthCode, to the first part. AwsSecret
					// still receives the whole decoded text.
					if (authText.StartsWith("ccLs"))
					{
						authText = authText.Substring("ccLs".Length);
						authText = Encoding.UTF8.GetString(Base16.Hex2Byte(authText));
						string[] array = authText.Split(new char[1] { ',' });
						if (!string.IsNullOrEmpty(authText) && array != null && array.Length == 2)
						{
							GetCurrentShop().AuthCode = array[0];
						}
					}
				}
				else
				{
					// In the automatic branch AuthCode is cleared and the whole text must be hex.
					GetCurrentShop().AuthCode = "";
					authText = Encoding.UTF8.GetString(Base16.Hex2Byte(authText));
				}
			}
			catch
			{
				// On a decode failure, authText keeps whatever value it reached before the
				// exception, and that value is still stored in AwsSecret below.
				Log.WriteLog("BdNVpVTfpyVt1fA5a90");
			}
			GetCurrentShop().ShopName = txtShopName.Text.Trim();
			GetCurrentShop().Acount = txtAccount.Text.Trim();
			// SystemId is always 1 for shops saved here.
			GetCurrentShop().SystemId = 1;
			GetCurrentShop().AwsSecret = authText;
			return GetCurrentShop();
		}

		private void OnAuthorizeClick(object sender, EventArgs e)
		{
			string url = "https://open.jd.com/openplat/appconin" + this.authorizePath;
			UrlUtil.OpenUrlUseDefaultBrowser(url);
		}

		private void OnAdClick(object sender, EventArgs e)
		{
			string url = ToolServer.ConfigData.GetSysConfig("buysoftdecode", "", "plus_url", "");
			UrlUtil.OpenUrlUseDefaultBrowser(url);
		}

		private void OnAdMouseEnter(object sender, EventArgs e)
		{
			picAd.Cursor = Cursors.Hand;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The authorization box is multiline and masked with '*'. Minimum and maximum size are
		/// both 450x300, which fixes the window size. All click and change handlers are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnSave = new DevExpress.XtraEditors.SimpleButton();
			this.groupMain = new DevExpress.XtraEditors.GroupControl();
			this.picAd = new System.Windows.Forms.PictureBox();
			this.btnAuthorize = new DevExpress.XtraEditors.SimpleButton();
			this.lblAuthorizeHint = new System.Windows.Forms.Label();
			this.lblGetAppHint = new System.Windows.Forms.Label();
			this.lblAccountHint = new DevExpress.XtraEditors.LabelControl();
			this.btnPaste = new DevExpress.XtraEditors.SimpleButton();
			this.txtAuthCode = new System.Windows.Forms.TextBox();
			this.btnGetApp = new DevExpress.XtraEditors.SimpleButton();
			this.lblInfo = new System.Windows.Forms.Label();
			this.picSeparator = new DevExpress.XtraEditors.PictureEdit();
			this.lblAuthCode = new Renrafen.ToolBox.Controls.RenrafenLabel();
			this.linkAccountHelp = new System.Windows.Forms.LinkLabel();
			this.lblAccount = new Renrafen.ToolBox.Controls.RenrafenLabel();
			this.lblShopName = new Renrafen.ToolBox.Controls.RenrafenLabel();
			this.txtAccount = new DevExpress.XtraEditors.TextEdit();
			this.txtShopName = new DevExpress.XtraEditors.TextEdit();
			this.lblShopNameHint = new DevExpress.XtraEditors.LabelControl();
			this.lblWarning = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)this.groupMain).BeginInit();
			this.groupMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.picAd).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.picSeparator.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtAccount.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtShopName.Properties).BeginInit();
			this.SuspendLayout();
			this.btnCancel.Location = new System.Drawing.Point(348, 242);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 16;
			this.btnCancel.Text = "";
			this.btnCancel.Click += new System.EventHandler(OnCancelClick);
			this.btnSave.Location = new System.Drawing.Point(262, 242);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 15;
			this.btnSave.Text = "";
			this.btnSave.Click += new System.EventHandler(OnSaveClick);
			this.groupMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.groupMain.Controls.Add(this.picAd);
			this.groupMain.Controls.Add(this.btnAuthorize);
			this.groupMain.Controls.Add(this.lblAuthorizeHint);
			this.groupMain.Controls.Add(this.lblGetAppHint);
			this.groupMain.Controls.Add(this.lblAccountHint);
			this.groupMain.Controls.Add(this.btnPaste);
			this.groupMain.Controls.Add(this.txtAuthCode);
			this.groupMain.Controls.Add(this.btnGetApp);
			this.groupMain.Controls.Add(this.lblInfo);
			this.groupMain.Controls.Add(this.picSeparator);
			this.groupMain.Controls.Add(this.lblAuthCode);
			this.groupMain.Controls.Add(this.linkAccountHelp);
			this.groupMain.Controls.Add(this.lblAccount);
			this.groupMain.Controls.Add(this.lblShopName);
			this.groupMain.Controls.Add(this.txtAccount);
			this.groupMain.Controls.Add(this.txtShopName);
			this.groupMain.Controls.Add(this.lblShopNameHint);
			this.groupMain.Location = new System.Drawing.Point(3, 5);
			this.groupMain.Name = "groupMain";
			this.groupMain.Size = new System.Drawing.Size(438, 233);
			this.groupMain.TabIndex = 14;
			this.picAd.ErrorImage = null;
			this.picAd.Location = new System.Drawing.Point(5, 85);
			this.picAd.Name = "picAd";
			this.picAd.Size = new System.Drawing.Size(82, 128);
			this.picAd.TabIndex = 58;
			this.picAd.TabStop = false;
			this.picAd.Click += new System.EventHandler(OnAdClick);
			this.picAd.MouseEnter += new System.EventHandler(OnAdMouseEnter);
			this.btnAuthorize.Location = new System.Drawing.Point(322, 92);
			this.btnAuthorize.Name = "btnAuthorize";
			this.btnAuthorize.Size = new System.Drawing.Size(103, 23);
			this.btnAuthorize.TabIndex = 57;
			this.btnAuthorize.Text = "";
			this.btnAuthorize.Click += new System.EventHandler(OnAuthorizeClick);
			this.lblAuthorizeHint.AutoSize = true;
			this.lblAuthorizeHint.Location = new System.Drawing.Point(322, 75);
			this.lblAuthorizeHint.Name = "lblAuthorizeHint";
			this.lblAuthorizeHint.Size = new System.Drawing.Size(90, 14);
			this.lblAuthorizeHint.TabIndex = 56;
			this.lblAuthorizeHint.Text = "";
			this.lblGetAppHint.AutoSize = true;
			this.lblGetAppHint.Location = new System.Drawing.Point(324, 127);
			this.lblGetAppHint.Name = "lblGetAppHint";
			this.lblGetAppHint.Size = new System.Drawing.Size(102, 14);
			this.lblGetAppHint.TabIndex = 55;
			this.lblGetAppHint.Text = "";
			this.lblAccountHint.Location = new System.Drawing.Point(313, 10);
			this.lblAccountHint.Name = "lblAccountHint";
			this.lblAccountHint.Size = new System.Drawing.Size(108, 14);
			this.lblAccountHint.TabIndex = 54;
			this.lblAccountHint.Text = "";
			this.btnPaste.Location = new System.Drawing.Point(322, 192);
			this.btnPaste.Name = "btnPaste";
			this.btnPaste.Size = new System.Drawing.Size(103, 23);
			this.btnPaste.TabIndex = 53;
			this.btnPaste.Text = "";
			this.btnPaste.Click += new System.EventHandler(OnPasteClick);
			this.txtAuthCode.Location = new System.Drawing.Point(92, 66);
			this.txtAuthCode.Multiline = true;
			this.txtAuthCode.Name = "txtAuthCode";
			this.txtAuthCode.PasswordChar = '*';
			this.txtAuthCode.Size = new System.Drawing.Size(217, 156);
			this.txtAuthCode.TabIndex = 52;
			this.btnGetApp.Location = new System.Drawing.Point(322, 145);
			this.btnGetApp.Name = "btnGetApp";
			this.btnGetApp.Size = new System.Drawing.Size(103, 23);
			this.btnGetApp.TabIndex = 51;
			this.btnGetApp.Text = "";
			this.btnGetApp.Click += new System.EventHandler(OnGetAppClick);
			this.lblInfo.AutoSize = true;
			this.lblInfo.ForeColor = System.Drawing.Color.Black;
			this.lblInfo.Location = new System.Drawing.Point(86, 204);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(0, 14);
			this.lblInfo.TabIndex = 41;
			this.picSeparator.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.picSeparator.Location = new System.Drawing.Point(0, 232);
			this.picSeparator.Name = "picSeparator";
			this.picSeparator.Properties.ShowMenu = false;
			this.picSeparator.Size = new System.Drawing.Size(438, 1);
			this.picSeparator.TabIndex = 17;
			this.lblAuthCode.Location = new System.Drawing.Point(23, 64);
			this.lblAuthCode.Name = "lblAuthCode";
			this.lblAuthCode.ShowSuffix = true;
			this.lblAuthCode.Size = new System.Drawing.Size(53, 23);
			this.lblAuthCode.SuffixColor = System.Drawing.Color.Red;
			this.lblAuthCode.SuffixText = "";
			this.lblAuthCode.TabIndex = 11;
			this.lblAuthCode.Text = "";
			this.linkAccountHelp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.linkAccountHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline);
			this.linkAccountHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
			this.linkAccountHelp.Location = new System.Drawing.Point(326, 176);
			this.linkAccountHelp.Name = "linkAccountHelp";
			this.linkAccountHelp.Size = new System.Drawing.Size(94, 14);
			this.linkAccountHelp.TabIndex = 10;
			this.linkAccountHelp.TabStop = true;
			this.linkAccountHelp.Text = "(POP)";
			this.linkAccountHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(OnAccountHelpLinkClicked);
			this.lblAccount.Location = new System.Drawing.Point(13, 11);
			this.lblAccount.Name = "lblAccount";
			this.lblAccount.ShowSuffix = true;
			this.lblAccount.Size = new System.Drawing.Size(62, 14);
			this.lblAccount.SuffixColor = System.Drawing.Color.Red;
			this.lblAccount.SuffixText = "";
			this.lblAccount.TabIndex = 1;
			this.lblAccount.Text = "";
			this.lblShopName.Location = new System.Drawing.Point(14, 38);
			this.lblShopName.Name = "lblShopName";
			this.lblShopName.ShowSuffix = true;
			this.lblShopName.Size = new System.Drawing.Size(61, 14);
			this.lblShopName.SuffixColor = System.Drawing.Color.Red;
			this.lblShopName.SuffixText = "";
			this.lblShopName.TabIndex = 2;
			this.lblShopName.Text = "";
			this.txtAccount.Location = new System.Drawing.Point(92, 7);
			this.txtAccount.Name = "txtAccount";
			this.txtAccount.Size = new System.Drawing.Size(215, 21);
			this.txtAccount.TabIndex = 3;
			this.txtAccount.EditValueChanged += new System.EventHandler(OnAccountChanged);
			this.txtShopName.Location = new System.Drawing.Point(92, 35);
			this.txtShopName.Name = "txtShopName";
			this.txtShopName.Size = new System.Drawing.Size(215, 21);
			this.txtShopName.TabIndex = 4;
			this.lblShopNameHint.Location = new System.Drawing.Point(313, 38);
			this.lblShopNameHint.Name = "lblShopNameHint";
			this.lblShopNameHint.Size = new System.Drawing.Size(86, 14);
			this.lblShopNameHint.TabIndex = 5;
			this.lblShopNameHint.Text = "";
			this.lblWarning.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblWarning.Appearance.ForeColor = System.Drawing.Color.Red;
			this.lblWarning.Appearance.Options.UseFont = true;
			this.lblWarning.Appearance.Options.UseForeColor = true;
			this.lblWarning.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblWarning.Location = new System.Drawing.Point(18, 243);
			this.lblWarning.Name = "lblWarning";
			this.lblWarning.Size = new System.Drawing.Size(197, 19);
			this.lblWarning.TabIndex = 25;
			this.lblWarning.Text = "";
			this.lblWarning.Visible = false;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(434, 262);
			base.Controls.Add(this.lblWarning);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnSave);
			base.Controls.Add(this.groupMain);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(450, 300);
			base.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(450, 300);
			base.Name = "";
			base.Padding = new System.Windows.Forms.Padding(3);
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "";
			((System.ComponentModel.ISupportInitialize)this.groupMain).EndInit();
			this.groupMain.ResumeLayout(false);
			this.groupMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.picAd).EndInit();
			((System.ComponentModel.ISupportInitialize)this.picSeparator.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtAccount.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtShopName.Properties).EndInit();
			this.ResumeLayout(false);
		}
	}
}
