/*
 * A modal dialog for adding or editing a shop's account, shop name, app key, app secret and
 * AwsSecret, which hands the result to a presenter to save. Callers open it through
 * ShowViewForAddShop or ShowViewForEditShop; each fills the text boxes, sets the current
 * ShopConfig and blocks on ShowDialog, returning true only if the dialog closed with OK. Save
 * builds the config from the trimmed text and passes it to Presenter.OnSave. The presenter answers
 * through OnSaveSuc, which closes with OK, or OnSaveFail, which shows an error and keeps the
 * dialog open. Presenter must be set before Save or the manual link is clicked.
 */
using DevExpress.LookAndFeel;
using DevExpress.UserSkins;using DevExpress.XtraEditors;using Renrafen.ToolBox.Common;using Renrafen.ToolBox.Controls;using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.Tool;using System;using System.Collections.Generic;using System.Runtime.CompilerServices;using System.ComponentModel;
using System.Drawing;using System.Windows.Forms;

using ShopConfiguration;using Resources2;using App.ShopManagement;using App.ApiGetting;using Views.ApiGetter;
namespace ShopSettings {
	class ShopEditForm : XtraForm, IApiGetterView, IViewBase {
		/// <summary>
		/// The config being edited; it is null at the start of an add and is created on first use
		/// by GetCurrentShop.
		/// </summary>
		private ShopConfig shop;
		private IContainer components;
		private LabelControl appSecretHintLabel;
		private SimpleButton saveButton;
		private TextEdit appSecretTextEdit;
		private TextEdit appKeyTextEdit;
		private RenrafenLabel appSecretLabel;
		private GroupControl mainGroupControl;
		private RenrafenLabel appKeyLabel;
		private LinkLabel manualGetApiLinkLabel;
		private RenrafenLabel accountLabel;
		private RenrafenLabel shopNameLabel;
		private TextEdit accountTextEdit;
		private TextEdit shopNameTextEdit;
		private LabelControl shopNameHintLabel;
		private SimpleButton cancelButton;
		private TextEdit awsSecretTextEdit;
		private RenrafenLabel awsSecretLabel;
		private LabelControl awsSecretHintLabel;
		private PictureEdit separatorPictureEdit;
		private LabelControl manualGetApiHintLabel;
		private LinkLabel vendorLinkLabel;
		public IApiGetterPresenter Presenter { get; set; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ShopEditForm() {
			shop = null;
			components = null;
			// InitializeComponent must run first because it creates every control the other
			// methods use; the icon it loads is then replaced by ToolServer.ToolBoxIcon.
			InitializeComponent();
			this.Icon = ToolServer.ToolBoxIcon;
		}
		/// <summary>
		/// Links five config properties, named by StringTable strings, to their text boxes; a null
		/// config is skipped, as happens when an add begins.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BindPropertiesToControls(ShopConfig o) {
			if (o == null) {
				return;
			}
			o.RelativePropertyToControl(StringTable.GetText2(34394), accountTextEdit);
			o.RelativePropertyToControl(StringTable.GetText2(25868), appKeyTextEdit);
			o.RelativePropertyToControl(StringTable.GetText2(25884), appSecretTextEdit);
			o.RelativePropertyToControl(StringTable.GetText2(34430), shopNameTextEdit);
			o.RelativePropertyToControl(StringTable.GetText2(25906), awsSecretTextEdit);
		}
		/// <summary>
		/// In add mode the first call after Save creates a new config and binds it, so later calls
		/// reuse that same instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private ShopConfig GetCurrentShop() {
			if (shop == null) {
				shop = new ShopConfig();
				BindPropertiesToControls(shop);
			}
			return shop;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetCurrentShop(ShopConfig o) {
			shop = o;
			BindPropertiesToControls(shop);
		}
		/// <summary>
		/// Each assignment goes through GetCurrentShop, so in add mode the first one creates the
		/// shop; input is trimmed, so " abc " is stored as "abc".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private ShopConfig CollectShopFromControls() {
			GetCurrentShop().ShopName = shopNameTextEdit.Text.Trim();
			GetCurrentShop().Acount = accountTextEdit.Text.Trim();
			GetCurrentShop().AppKey = appKeyTextEdit.Text.Trim();
			GetCurrentShop().AppSecret = appSecretTextEdit.Text.Trim();
			GetCurrentShop().AwsSecret = awsSecretTextEdit.Text.Trim();
			// Every shop saved from this form gets SystemId 5, whether added or edited.
			GetCurrentShop().SystemId = 5;
			return GetCurrentShop();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Boolean ShowViewForAddShop() {
			// Add mode: the account is editable, the boxes are cleared, and the shop is reset so a
			// config left from an earlier open is not reused.
			accountTextEdit.Enabled = true;
			accountTextEdit.Text = "";
			appKeyTextEdit.Text = "";
			appSecretTextEdit.Text = "";
			awsSecretTextEdit.Text = "";
			shopNameTextEdit.Text = "";
			SetCurrentShop(null);
			this.ShowDialog();
			if (this.DialogResult == DialogResult.OK) {
				return true;
			}
			return false;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Boolean ShowViewForEditShop(ShopConfig o) {
			// Edit mode locks the account; o must not be null because its properties are read
			// here, and Save later updates o in place.
			accountTextEdit.Enabled = false;
			accountTextEdit.Text = o.Acount;
			appKeyTextEdit.Text = o.AppKey;
			appSecretTextEdit.Text = o.AppSecret;
			awsSecretTextEdit.Text = o.AwsSecret;
			shopNameTextEdit.Text = o.ShopName;
			SetCurrentShop(o);
			this.ShowDialog();
			if (this.DialogResult == DialogResult.OK) {
				return true;
			}
			return false;
		}
		/// <summary>
		/// A null argument is ignored; otherwise the error is shown for the form's current shop,
		/// not for o.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnSaveFail(ShopConfig o) {
			if (o == null) {
				return;
			}
			ErrInfoShow.ShowError(GetCurrentShop());
		}
		/// <summary>
		/// Setting DialogResult before Close is what makes the ShowView methods return true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnSaveSuc() {
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ShowAutoGetAPI(MyWebBrowser o) {
			var w = new CusWebBrowserForm(o, "", StringTable.GetText2(98752), false, new List<String>());
			w.ShowDialog();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void saveButton_Click(Object o, EventArgs aa) {
			var a = CollectShopFromControls();
			Presenter.OnSave(a);
		}
		/// <summary>
		/// Closing a modal form without setting DialogResult leaves it as Cancel, so the ShowView
		/// methods return false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cancelButton_Click(Object o, EventArgs aa) {
			this.Close();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void manualGetApiLinkLabel_LinkClicked(Object o, LinkLabelLinkClickedEventArgs aa) {
			Presenter.OnManualGetApi();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void vendorLinkLabel_LinkClicked(Object o, LinkLabelLinkClickedEventArgs aa) {
			ToolServer.RenrafenData.OpenLinkToRenrafen();
		}
		/// <summary>
		/// The components container is disposed only on an explicit dispose, not from a finalizer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(Boolean disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ShopEditForm));
			appSecretHintLabel = new LabelControl();
			saveButton = new SimpleButton();
			appSecretTextEdit = new TextEdit();
			appKeyTextEdit = new TextEdit();
			appSecretLabel = new RenrafenLabel();
			mainGroupControl = new GroupControl();
			vendorLinkLabel = new LinkLabel();
			manualGetApiHintLabel = new LabelControl();
			separatorPictureEdit = new PictureEdit();
			awsSecretHintLabel = new LabelControl();
			awsSecretTextEdit = new TextEdit();
			awsSecretLabel = new RenrafenLabel();
			appKeyLabel = new RenrafenLabel();
			manualGetApiLinkLabel = new LinkLabel();
			accountLabel = new RenrafenLabel();
			shopNameLabel = new RenrafenLabel();
			accountTextEdit = new TextEdit();
			shopNameTextEdit = new TextEdit();
			shopNameHintLabel = new LabelControl();
			cancelButton = new SimpleButton();
			((ISupportInitialize)appSecretTextEdit.Properties).BeginInit();
			((ISupportInitialize)appKeyTextEdit.Properties).BeginInit();
			((ISupportInitialize)mainGroupControl).BeginInit();
			mainGroupControl.SuspendLayout();
			((ISupportInitialize)separatorPictureEdit.Properties).BeginInit();
			((ISupportInitialize)awsSecretTextEdit.Properties).BeginInit();
			((ISupportInitialize)accountTextEdit.Properties).BeginInit();
			((ISupportInitialize)shopNameTextEdit.Properties).BeginInit();
			this.SuspendLayout();
			// appSecretHintLabel
			appSecretHintLabel.Location = new Point(311, 179);
			appSecretHintLabel.Name = StringTable.GetText2(85828);
			appSecretHintLabel.Size = new Size(96, 14);
			appSecretHintLabel.TabIndex = 16;
			appSecretHintLabel.Text = StringTable.GetText2(98772);
			// saveButton
			saveButton.Location = new Point(261, 239);
			saveButton.Name = StringTable.GetText2(95990);
			saveButton.Size = new Size(75, 23);
			saveButton.TabIndex = 15;
			saveButton.Text = StringTable.GetText2(98418);
			saveButton.Click += new EventHandler(saveButton_Click);
			// appSecretTextEdit
			appSecretTextEdit.Location = new Point(100, 176);
			appSecretTextEdit.Name = StringTable.GetText2(98792);
			appSecretTextEdit.Properties.PasswordChar = '*';
			appSecretTextEdit.Size = new Size(209, 21);
			appSecretTextEdit.TabIndex = 14;
			// appKeyTextEdit
			appKeyTextEdit.Location = new Point(100, 117);
			appKeyTextEdit.Name = StringTable.GetText2(98820);
			appKeyTextEdit.Size = new Size(209, 21);
			appKeyTextEdit.TabIndex = 13;
			// appSecretLabel
			appSecretLabel.AutoSize = true;
			appSecretLabel.Location = new Point(55, 178);
			appSecretLabel.Name = StringTable.GetText2(98842);
			appSecretLabel.ShowSuffix = true;
			appSecretLabel.Size = new Size(38, 14);
			appSecretLabel.SuffixColor = Color.Red;
			appSecretLabel.SuffixText = StringTable.GetText2(98484);
			appSecretLabel.TabIndex = 12;
			appSecretLabel.Text = StringTable.GetText2(98866);
			// mainGroupControl
			mainGroupControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			mainGroupControl.Controls.Add(vendorLinkLabel);
			mainGroupControl.Controls.Add(manualGetApiHintLabel);
			mainGroupControl.Controls.Add(separatorPictureEdit);
			mainGroupControl.Controls.Add(awsSecretHintLabel);
			mainGroupControl.Controls.Add(awsSecretTextEdit);
			mainGroupControl.Controls.Add(awsSecretLabel);
			mainGroupControl.Controls.Add(appSecretHintLabel);
			mainGroupControl.Controls.Add(appSecretTextEdit);
			mainGroupControl.Controls.Add(appKeyTextEdit);
			mainGroupControl.Controls.Add(appSecretLabel);
			mainGroupControl.Controls.Add(appKeyLabel);
			mainGroupControl.Controls.Add(manualGetApiLinkLabel);
			mainGroupControl.Controls.Add(accountLabel);
			mainGroupControl.Controls.Add(shopNameLabel);
			mainGroupControl.Controls.Add(accountTextEdit);
			mainGroupControl.Controls.Add(shopNameTextEdit);
			mainGroupControl.Controls.Add(shopNameHintLabel);
			mainGroupControl.Location = new Point(2, 0);
			mainGroupControl.Name = StringTable.GetText2(90562);
			mainGroupControl.Size = new Size(438, 233);
			mainGroupControl.TabIndex = 14;
			// vendorLinkLabel
			vendorLinkLabel.AutoSize = true;
			vendorLinkLabel.Cursor = Cursors.Hand;
			vendorLinkLabel.LinkBehavior = LinkBehavior.AlwaysUnderline;
			vendorLinkLabel.Location = new Point(97, 204);
			vendorLinkLabel.Name = StringTable.GetText2(98876);
			vendorLinkLabel.Size = new Size(151, 14);
			vendorLinkLabel.TabIndex = 23;
			vendorLinkLabel.TabStop = true;
			vendorLinkLabel.Text = StringTable.GetText2(98906);
			vendorLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(vendorLinkLabel_LinkClicked);
			// manualGetApiHintLabel
			manualGetApiHintLabel.AutoSizeMode = LabelAutoSizeMode.Vertical;
			manualGetApiHintLabel.Location = new Point(194, 78);
			manualGetApiHintLabel.Name = StringTable.GetText2(85678);
			manualGetApiHintLabel.Size = new Size(239, 28);
			manualGetApiHintLabel.TabIndex = 22;
			manualGetApiHintLabel.Text = StringTable.GetText2(98934);
			// separatorPictureEdit
			separatorPictureEdit.Dock = DockStyle.Bottom;
			separatorPictureEdit.Location = new Point(0, 232);
			separatorPictureEdit.Name = StringTable.GetText2(88314);
			separatorPictureEdit.Properties.ShowMenu = false;
			separatorPictureEdit.Size = new Size(438, 1);
			separatorPictureEdit.TabIndex = 20;
			// awsSecretHintLabel
			awsSecretHintLabel.Location = new Point(311, 150);
			awsSecretHintLabel.Name = StringTable.GetText2(52650);
			awsSecretHintLabel.Size = new Size(123, 14);
			awsSecretHintLabel.TabIndex = 19;
			awsSecretHintLabel.Text = StringTable.GetText2(99010);
			// awsSecretTextEdit
			awsSecretTextEdit.Location = new Point(100, 147);
			awsSecretTextEdit.Name = StringTable.GetText2(99036);
			awsSecretTextEdit.Size = new Size(209, 21);
			awsSecretTextEdit.TabIndex = 18;
			// awsSecretLabel
			awsSecretLabel.AutoSize = true;
			awsSecretLabel.Location = new Point(6, 150);
			awsSecretLabel.Name = StringTable.GetText2(99064);
			awsSecretLabel.ShowSuffix = true;
			awsSecretLabel.Size = new Size(89, 14);
			awsSecretLabel.SuffixColor = Color.Red;
			awsSecretLabel.SuffixText = StringTable.GetText2(98484);
			awsSecretLabel.TabIndex = 17;
			awsSecretLabel.Text = StringTable.GetText2(99088);
			// appKeyLabel
			appKeyLabel.AutoSize = true;
			appKeyLabel.Location = new Point(29, 120);
			appKeyLabel.Name = StringTable.GetText2(99108);
			appKeyLabel.ShowSuffix = true;
			appKeyLabel.Size = new Size(62, 14);
			appKeyLabel.SuffixColor = Color.Red;
			appKeyLabel.SuffixText = StringTable.GetText2(98484);
			appKeyLabel.TabIndex = 11;
			appKeyLabel.Text = StringTable.GetText2(99132);
			// manualGetApiLinkLabel
			manualGetApiLinkLabel.AutoSize = true;
			manualGetApiLinkLabel.LinkBehavior = LinkBehavior.HoverUnderline;
			manualGetApiLinkLabel.Location = new Point(97, 78);
			manualGetApiLinkLabel.Name = StringTable.GetText2(99146);
			manualGetApiLinkLabel.Size = new Size(91, 14);
			manualGetApiLinkLabel.TabIndex = 10;
			manualGetApiLinkLabel.TabStop = true;
			manualGetApiLinkLabel.Text = StringTable.GetText2(99180);
			manualGetApiLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(manualGetApiLinkLabel_LinkClicked);
			// accountLabel
			accountLabel.AutoSize = true;
			accountLabel.Location = new Point(18, 14);
			accountLabel.Name = StringTable.GetText2(98460);
			accountLabel.ShowSuffix = true;
			accountLabel.Size = new Size(74, 14);
			accountLabel.SuffixColor = Color.Red;
			accountLabel.SuffixText = StringTable.GetText2(98484);
			accountLabel.TabIndex = 1;
			accountLabel.Text = StringTable.GetText2(99198);
			// shopNameLabel
			shopNameLabel.AutoSize = true;
			shopNameLabel.Location = new Point(29, 43);
			shopNameLabel.Name = StringTable.GetText2(98514);
			shopNameLabel.ShowSuffix = true;
			shopNameLabel.Size = new Size(62, 14);
			shopNameLabel.SuffixColor = Color.Red;
			shopNameLabel.SuffixText = StringTable.GetText2(98484);
			shopNameLabel.TabIndex = 2;
			shopNameLabel.Text = StringTable.GetText2(99214);
			// accountTextEdit
			accountTextEdit.Location = new Point(100, 11);
			accountTextEdit.Name = StringTable.GetText2(98560);
			accountTextEdit.Size = new Size(209, 21);
			accountTextEdit.TabIndex = 3;
			// shopNameTextEdit
			shopNameTextEdit.Location = new Point(100, 40);
			shopNameTextEdit.Name = StringTable.GetText2(98582);
			shopNameTextEdit.Size = new Size(209, 21);
			shopNameTextEdit.TabIndex = 4;
			// shopNameHintLabel
			shopNameHintLabel.Location = new Point(315, 43);
			shopNameHintLabel.Name = StringTable.GetText2(52760);
			shopNameHintLabel.Size = new Size(86, 14);
			shopNameHintLabel.TabIndex = 5;
			shopNameHintLabel.Text = StringTable.GetText2(99228);
			// cancelButton
			cancelButton.Location = new Point(347, 238);
			cancelButton.Name = StringTable.GetText2(52540);
			cancelButton.Size = new Size(75, 23);
			cancelButton.TabIndex = 16;
			cancelButton.Text = StringTable.GetText2(52562);
			cancelButton.Click += new EventHandler(cancelButton_Click);
			// ShopEditForm
			this.AutoScaleDimensions = new SizeF(6f, 12f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(444, 272);
			this.Controls.Add(saveButton);
			this.Controls.Add(mainGroupControl);
			this.Controls.Add(cancelButton);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Icon = (Icon)resources.GetObject(StringTable.GetText2(52846));
			this.MaximizeBox = false;
			this.MaximumSize = new Size(450, 300);
			this.MinimizeBox = false;
			this.MinimumSize = new Size(450, 300);
			this.Name = StringTable.GetText2(99248);
			this.Padding = new Padding(3);
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = StringTable.GetText2(99280);
			((ISupportInitialize)appSecretTextEdit.Properties).EndInit();
			((ISupportInitialize)appKeyTextEdit.Properties).EndInit();
			((ISupportInitialize)mainGroupControl).EndInit();
			mainGroupControl.ResumeLayout(false);
			mainGroupControl.PerformLayout();
			((ISupportInitialize)separatorPictureEdit.Properties).EndInit();
			((ISupportInitialize)awsSecretTextEdit.Properties).EndInit();
			((ISupportInitialize)accountTextEdit.Properties).EndInit();
			((ISupportInitialize)shopNameTextEdit.Properties).EndInit();
			this.ResumeLayout(false);
		}
	}
}
