/*
 * Shows a modal dialog for adding or editing a shop's login account and shop name.
 * ShowViewForAddShop or ShowViewForEditShop fills the text boxes and the bound ShopConfig, then
 * blocks in ShowDialog. The Save button copies the trimmed text into that ShopConfig and hands it
 * to the presenter's OnSave. The presenter answers with OnSaveSuc, which makes the Show method
 * return true, or OnSaveFail, which shows errors for the form's entity.
 */
using System;
using ShopConfiguration;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Views.ShopEditJingdong;
using App.ShopManagement;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Resources2;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using System.Drawing;


namespace JingdongShopEditor
{
	/// <summary>
	/// Dialog that gathers a login account and shop name into a ShopConfig and hands it to the
	/// presenter; the presenter answers through OnSaveSuc or OnSaveFail.
	/// </summary>
	internal class ShopEditForm : XtraForm, IShopEditJingdongView, IViewBase
	{
		/// <summary>
		/// Null until GetViewEntity creates a ShopConfig or the edit path passes one in.
		/// </summary>
		private ShopConfig viewEntity;
		private System.ComponentModel.IContainer components;
		private SimpleButton btnAdd;
		private SimpleButton btnCancel;
		private GroupControl gcMain;
		private LabelControl labelControl12;
		private Label lblUserNmPrompt;
		private PictureEdit peMain;
		private RenrafenLabel renrafenLabel1;
		private RenrafenLabel renrafenLabel2;
		private TextEdit txtShopAccount;
		private TextEdit txtShopName;
		private LabelControl labelControl2;
		private Label Label1;

		public ShopEditForm()
		{
			viewEntity = null;
			components = null;
			InitializeComponent();
			base.Icon = ToolServer.ToolBoxIcon;
		}

		private void BindEntity(ShopConfig entity)
		{
			// A null entity is left unbound, so after SetViewEntity(null) the new ShopConfig is
			// bound later by GetViewEntity.
			if (entity == null)
			{
				return;
			}
			entity.RelativePropertyToControl(StringTable.GetText2(34394), txtShopAccount);
			entity.RelativePropertyToControl(StringTable.GetText2(34430), txtShopName);
		}

		/// <summary>
		/// Creates and binds the entity lazily, so adding a shop gets a fresh ShopConfig on the
		/// first save after SetViewEntity(null).
		/// </summary>
		private ShopConfig GetViewEntity()
		{
			if (viewEntity == null)
			{
				viewEntity = new ShopConfig();
				BindEntity(viewEntity);
			}
			return viewEntity;
		}

		private void SetViewEntity(ShopConfig o)
		{
			viewEntity = o;
			BindEntity(viewEntity);
		}

		private void SaveClick(object sender, EventArgs e)
		{
			// Presenter must be set and must also implement IShopEditor, or the cast on the next
			// line throws.
			ShopConfig entity = CollectEntity();
			((IShopEditor)Presenter).OnSave(entity);
		}

		/// <summary>
		/// Values are trimmed before saving, so input of only spaces reaches the presenter as an
		/// empty string.
		/// </summary>
		private ShopConfig CollectEntity()
		{
			GetViewEntity().ShopName = txtShopName.Text.Trim();
			GetViewEntity().Acount = txtShopAccount.Text.Trim();
			// SystemId is set to 9 on every save, whether adding or editing.
			GetViewEntity().SystemId = 9;
			// This is the same instance as viewEntity, so when editing, the caller's ShopConfig is
			// changed in place before the presenter accepts or rejects it.
			return GetViewEntity();
		}

		private void CloseClick(object sender, EventArgs e)
		{
			Close();
		}

		public IShopEditPresenter Presenter
		{
			get;
			set;
		}

		public bool ShowViewForAddShop()
		{
			txtShopAccount.Enabled = true;
			txtShopAccount.Text = "";
			txtShopName.Text = "";
			// Clearing the entity makes the first save create a new ShopConfig instead of reusing
			// the last one edited.
			SetViewEntity(null);
			// Only OnSaveSuc sets DialogResult to OK, so closing through Cancel makes this return
			// false.
			ShowDialog();
			if (base.DialogResult == DialogResult.OK)
			{
				return true;
			}
			return false;
		}

		public bool ShowViewForEditShop(ShopConfig o)
		{
			// The account is locked when editing, so only the shop name can change on an existing
			// record.
			txtShopAccount.Enabled = false;
			txtShopAccount.Text = o.Acount;
			txtShopName.Text = o.ShopName;
			SetViewEntity(o);
			ShowDialog();
			if (base.DialogResult == DialogResult.OK)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Errors are shown for the form's own entity, not for data; a null data shows nothing.
		/// </summary>
		public void OnSaveFail(ShopConfig data)
		{
			if (data == null)
			{
				return;
			}
			ErrInfoShow.ShowError(GetViewEntity());
		}

		/// <summary>
		/// Setting DialogResult to OK makes the ShowView methods return true once ShowDialog
		/// returns.
		/// </summary>
		public void OnSaveSuc()
		{
			base.DialogResult = DialogResult.OK;
			Close();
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
		/// Builds the layout and wires the Save button to SaveClick and the Cancel button to
		/// CloseClick.
		/// </summary>
		private void InitializeComponent()
		{
			btnAdd = new SimpleButton();
			btnCancel = new SimpleButton();
			gcMain = new GroupControl();
			labelControl12 = new LabelControl();
			lblUserNmPrompt = new Label();
			peMain = new PictureEdit();
			txtShopAccount = new TextEdit();
			txtShopName = new TextEdit();
			labelControl2 = new LabelControl();
			renrafenLabel1 = new RenrafenLabel();
			renrafenLabel2 = new RenrafenLabel();
			Label1 = new Label();
			((System.ComponentModel.ISupportInitialize)gcMain).BeginInit();
			((Control)gcMain).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)peMain.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)txtShopAccount.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)txtShopName.Properties).BeginInit();
			SuspendLayout();
			((Control)btnAdd).Location = new Point(343, 239);
			((Control)btnAdd).Name = "evHMl90RZP5P3e60hE2";
			((Control)btnAdd).Size = new Size(75, 23);
			((Control)btnAdd).TabIndex = 16;
			((Control)btnAdd).Text = "保存(&S)";
			btnAdd.Click += SaveClick;
			((Control)btnCancel).Location = new Point(257, 240);
			((Control)btnCancel).Name = "d0Fmt3oJXtwieCGUAlJ";
			((Control)btnCancel).Size = new Size(75, 23);
			((Control)btnCancel).TabIndex = 15;
			((Control)btnCancel).Text = "取消(&Q)";
			btnCancel.Click += CloseClick;
			gcMain.BorderStyle = BorderStyles.NoBorder;
			((Control)gcMain).Controls.Add((Control)(object)Label1);
			((Control)gcMain).Controls.Add((Control)(object)labelControl12);
			((Control)gcMain).Controls.Add((Control)(object)lblUserNmPrompt);
			((Control)gcMain).Controls.Add((Control)(object)peMain);
			((Control)gcMain).Controls.Add((Control)(object)renrafenLabel1);
			((Control)gcMain).Controls.Add((Control)(object)renrafenLabel2);
			((Control)gcMain).Controls.Add((Control)(object)txtShopAccount);
			((Control)gcMain).Controls.Add((Control)(object)txtShopName);
			((Control)gcMain).Controls.Add((Control)(object)labelControl2);
			((Control)gcMain).Location = new Point(-2, 0);
			((Control)gcMain).Name = "CygaOYvZHy7qRg8jBOx";
			((Control)gcMain).Size = new Size(438, 233);
			((Control)gcMain).TabIndex = 14;
			((Control)labelControl12).Location = new Point(313, 94);
			((Control)labelControl12).Name = "RTybW3ZXf5vNHXRDIs7";
			((Control)labelControl12).Size = new Size(108, 14);
			((Control)labelControl12).TabIndex = 54;
			((Control)labelControl12).Text = "获取商铺名称";
			lblUserNmPrompt.AutoSize = true;
			lblUserNmPrompt.ForeColor = Color.Black;
			lblUserNmPrompt.Location = new Point(86, 204);
			((Control)lblUserNmPrompt).Name = "Miq0RuB8BA2qqAFYgBX";
			((Control)lblUserNmPrompt).Size = new Size(0, 14);
			((Control)lblUserNmPrompt).TabIndex = 41;
			((Control)peMain).Dock = DockStyle.Bottom;
			((Control)peMain).Location = new Point(0, 232);
			((Control)peMain).Name = "aU5prLMN42IEDGGfNCs";
			peMain.Properties.ShowMenu = false;
			((Control)peMain).Size = new Size(438, 1);
			((Control)peMain).TabIndex = 17;
			((Control)txtShopAccount).Location = new Point(85, 91);
			((Control)txtShopAccount).Name = "K6Mtn8QoGh2NTTeEbh4";
			((Control)txtShopAccount).Size = new Size(222, 21);
			((Control)txtShopAccount).TabIndex = 3;
			((Control)txtShopName).Location = new Point(86, 121);
			((Control)txtShopName).Name = "pfJhHfQkOYRm3kBfW0E";
			((Control)txtShopName).Size = new Size(221, 21);
			((Control)txtShopName).TabIndex = 4;
			((Control)labelControl2).Location = new Point(313, 124);
			((Control)labelControl2).Name = "TVipZMQ0pZAW6vKktRK";
			((Control)labelControl2).Size = new Size(108, 14);
			((Control)labelControl2).TabIndex = 5;
			((Control)labelControl2).Text = "获取商铺名称";
			((Control)renrafenLabel1).Location = new Point(13, 94);
			((Control)renrafenLabel1).Name = "dKA8BxHuDhNw1BVRFB7";
			renrafenLabel1.ShowSuffix = true;
			((Control)renrafenLabel1).Size = new Size(62, 14);
			renrafenLabel1.SuffixColor = Color.Red;
			renrafenLabel1.SuffixText = "*";
			((Control)renrafenLabel1).TabIndex = 1;
			((Control)renrafenLabel1).Text = "登录账号";
			((Control)renrafenLabel2).Location = new Point(14, 124);
			((Control)renrafenLabel2).Name = "KgVGJf3ijIk5yTww2IS";
			renrafenLabel2.ShowSuffix = true;
			((Control)renrafenLabel2).Size = new Size(61, 14);
			renrafenLabel2.SuffixColor = Color.Red;
			renrafenLabel2.SuffixText = "*";
			((Control)renrafenLabel2).TabIndex = 2;
			((Control)renrafenLabel2).Text = "商店名称";
			Label1.AutoSize = true;
			Label1.ForeColor = Color.Black;
			Label1.Location = new Point(14, 61);
			((Control)Label1).Name = "fAK02HKRrpR9cIa858S";
			((Control)Label1).Size = new Size(211, 14);
			((Control)Label1).TabIndex = 55;
			((Control)Label1).Text = "淘宝/拼多多/阿里巴巴/京东/当当/快手";
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			((Form)this).ClientSize = new Size(434, 262);
			((Control)this).Controls.Add((Control)(object)btnAdd);
			((Control)this).Controls.Add((Control)(object)btnCancel);
			((Control)this).Controls.Add((Control)(object)gcMain);
			((Form)this).FormBorderStyle = FormBorderStyle.FixedSingle;
			((Form)this).MaximizeBox = false;
			((Form)this).MinimizeBox = false;
			((Control)this).Name = "KkpuT3RCpLpHQ8rEUMw";
			base.StartPosition = FormStartPosition.CenterScreen;
			Text = "新增商铺";
			((System.ComponentModel.ISupportInitialize)gcMain).EndInit();
			((Control)gcMain).ResumeLayout(false);
			((Control)gcMain).PerformLayout();
			((System.ComponentModel.ISupportInitialize)peMain.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)txtShopAccount.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)txtShopName.Properties).EndInit();
			((Form)this).ResumeLayout(false);
		}
	}
}
