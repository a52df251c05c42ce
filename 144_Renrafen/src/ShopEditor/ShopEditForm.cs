/*
 * Modal dialog for adding or editing one ShopConfig; a presenter does the actual saving. Callers
 * open it with ShowViewForAddShop or ShowViewForEditShop, which reset the text boxes and
 * CurrentShop and then block in ShowDialog. They return true only if the dialog closed with
 * DialogResult.OK. Save checks the account, copies both text fields into CurrentShop and passes it
 * to the presenter's OnSave. The presenter then calls OnSaveSuc, which closes with OK, or
 * OnSaveFail, which leaves the dialog open. Each assignment to CurrentShop re-binds the two text
 * boxes to the new object.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using App.ShopManagement;
using Resources2;
using ShopConfiguration;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Views.ShopEditHuiM;

namespace ShopEditor
{
	internal class ShopEditForm : XtraForm, IShopEditHuiMView
	{
		public ShopEditForm()
		{
			this.currentShop = null;
			this.components = null;
			this.InitializeComponent();
			base.Icon = ToolServer.ToolBoxIcon;
		}

        /// <summary>
        /// Binds two of the shop's properties, looked up by string-table keys, to the account and
        /// shop-name text boxes; a null shop leaves the controls unbound.
        /// </summary>
        private void BindControls( ShopConfig shop ) {
            if ( shop == null ) {
                return;
            }
            shop.RelativePropertyToControl( StringTable.GetText2( 34394 ), this.txtAccount );
            shop.RelativePropertyToControl( StringTable.GetText2( 34430 ), this.txtShopName );

        }

		/// <summary>
		/// Reading never returns null: an empty ShopConfig is created and bound on first read, so
		/// setting it to null only defers creation to the next read.
		/// </summary>
		private ShopConfig CurrentShop
		{
			get
			{
				if (this.currentShop == null)
				{
					this.currentShop = new ShopConfig();
					this.BindControls(this.currentShop);
				}
				return this.currentShop;
			}
			set
			{
				this.currentShop = value;
				this.BindControls(this.currentShop);
			}
		}

        private void OnSaveClick( object sender, EventArgs e ) {
			// An empty or whitespace-only account stops the save with a message; the shop name is
			// not checked.
			if ( this.txtAccount.Text.Trim().Length <= 0 ) {
                XtraMessageBox.Show( StringTable.GetText2( 105452 ) );
                return;
            }
			this.CurrentShop.ShopName = this.txtShopName.Text.Trim();
			this.CurrentShop.Acount = this.txtAccount.Text.Trim();
			// Every save clears AuthCode and sets SystemId to 30, whatever values the shop held
			// before.
			this.CurrentShop.AuthCode = string.Empty;
			this.CurrentShop.SystemId = 30;
			ShopConfig shop = this.CurrentShop;
			((IShopEditor)this.Presenter).OnSave(shop);
		}

        private void OnCancelClick( object sender, EventArgs e ) {
			base.Close();
		}

		public IShopEditHuiMPresenter Presenter
		{
			get
			{
				return this.presenter;
			}
			set
			{
                this.presenter = value;
			}
		}

        public bool ShowViewForAddShop() {
			this.txtAccount.Enabled = true;
			this.txtAccount.Text = "";
			this.txtShopName.Text = "";
			// Null makes the next CurrentShop read build a fresh ShopConfig, so an add never
			// reuses the shop from an earlier edit.
			this.CurrentShop = null;
            this.lblAuthWarning.Visible = false;
			DialogResult dialogResult = base.ShowDialog();
			bool result;
			if (dialogResult == DialogResult.OK)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool ShowViewForEditShop(ShopConfig shop)
		{
			// The account is locked while editing, so only the shop name can change.
			this.txtAccount.Enabled = false;
			this.txtAccount.Text = shop.Acount;
			this.txtShopName.Text = shop.ShopName;
			this.CurrentShop = shop;
			// The warning label shows only when the shop has no auth code.
			if (string.IsNullOrEmpty(shop.AuthCode))
			{
				this.lblAuthWarning.Visible = true;
			}
			else
			{
				this.lblAuthWarning.Visible = false;
			}
			DialogResult dialogResult = base.ShowDialog();
			bool result;
			if (dialogResult == DialogResult.OK)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

        /// <summary>
        /// Makes the shop name follow the account while it is typed, ignoring case. The name is
        /// replaced when it is empty or differs from the account by one trailing character. For
        /// example, name "abc" is replaced when the account becomes "abcd" (one character added) or
        /// "ab" (one removed). A name edited to anything else stops being overwritten.
        /// </summary>
        private void OnAccountChanged( object sender, EventArgs e ) {
			string text = this.txtAccount.Text.Trim();
			if (this.txtShopName.Text.Trim().Length <= 0 || ((text.IndexOf(this.txtShopName.Text.Trim(), StringComparison.OrdinalIgnoreCase) == 0 && this.txtShopName.Text.Trim().Length + 1 == text.Length) || (this.txtShopName.Text.Trim().IndexOf(text, StringComparison.OrdinalIgnoreCase) == 0 && this.txtShopName.Text.Trim().Length == text.Length + 1)))
			{
				this.txtShopName.Text = text;
			}
		}

		public void OnSaveFail(ShopConfig shop)
		{
			if (shop == null)
			{
				return;
			}
			ErrInfoShow.ShowError(this.CurrentShop);
		}

		/// <summary>
		/// Setting OK before closing makes the pending ShowDialog in ShowViewForAddShop or
		/// ShowViewForEditShop return true.
		/// </summary>
		public void OnSaveSuc()
		{
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(VDianShopEditor.ShopEditForm));
			this.txtAccount = new TextEdit();
			this.txtShopName = new TextEdit();
			this.groupMain = new GroupControl();
			this.lblShopName = new RenrafenLabel();
			this.lblAccount = new RenrafenLabel();
			this.lblAccountHint = new LabelControl();
			this.picBottom = new PictureEdit();
			this.btnSave = new SimpleButton();
			this.btnCancel = new SimpleButton();
			this.lblAuthWarning = new LabelControl();
			this.lblShopNameHint = new LabelControl();
			((ISupportInitialize)this.txtAccount.Properties).BeginInit();
			((ISupportInitialize)this.txtShopName.Properties).BeginInit();
			((ISupportInitialize)this.groupMain).BeginInit();
			this.groupMain.SuspendLayout();
			((ISupportInitialize)this.picBottom.Properties).BeginInit();
			base.SuspendLayout();
			this.txtAccount.Location = new Point(92, 79);
			this.txtAccount.Name = StringTable.GetText2( 98560 );
			this.txtAccount.Size = new Size(215, 21);
			this.txtAccount.TabIndex = 1;
            this.txtAccount.EditValueChanged += this.OnAccountChanged;
			this.txtShopName.Location = new Point(92, 135);
			this.txtShopName.Name = StringTable.GetText2( 98582 );
			this.txtShopName.Size = new Size(214, 21);
			this.txtShopName.TabIndex = 2;
			this.groupMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.groupMain.Controls.Add(this.lblShopName);
			this.groupMain.Controls.Add(this.lblAccount);
			this.groupMain.Controls.Add(this.lblAccountHint);
			this.groupMain.Controls.Add(this.picBottom);
			this.groupMain.Controls.Add(this.txtAccount);
			this.groupMain.Controls.Add(this.txtShopName);
			this.groupMain.Controls.Add(this.lblShopNameHint);
			this.groupMain.Location = new Point(2, 0);
			this.groupMain.Name = StringTable.GetText2( 90562 );
			this.groupMain.Size = new Size(445, 255);
			this.groupMain.TabIndex = 11;
			this.lblShopName.AutoSize = true;
			this.lblShopName.Location = new Point(22, 141);
			this.lblShopName.Name = StringTable.GetText2( 99064 );
			this.lblShopName.ShowSuffix = true;
			this.lblShopName.Size = new Size(62, 14);
			this.lblShopName.SuffixColor = Color.Red;
			this.lblShopName.SuffixText = StringTable.GetText2( 98484 );
			this.lblShopName.TabIndex = 1;
			this.lblShopName.Text = StringTable.GetText2( 107590 );
			this.lblAccount.AutoSize = true;
			this.lblAccount.Location = new Point(22, 81);
			this.lblAccount.Name = StringTable.GetText2( 98842 );
			this.lblAccount.ShowSuffix = true;
			this.lblAccount.Size = new Size(62, 14);
			this.lblAccount.SuffixColor = Color.Red;
			this.lblAccount.SuffixText = StringTable.GetText2( 98484 );
			this.lblAccount.TabIndex = 1;
			this.lblAccount.Text = StringTable.GetText2( 107604 );
			this.lblAccountHint.Location = new Point(316, 81);
			this.lblAccountHint.Name = StringTable.GetText2( 94648 );
			this.lblAccountHint.Size = new Size(72, 14);
			this.lblAccountHint.TabIndex = 54;
			this.lblAccountHint.Text = StringTable.GetText2( 106054 );
			this.picBottom.Dock = DockStyle.Bottom;
			this.picBottom.Location = new Point(0, 255);
			this.picBottom.Name = StringTable.GetText2( 88314 );
			this.picBottom.Properties.PictureAlignment = ContentAlignment.BottomCenter;
			this.picBottom.Properties.ShowMenu = false;
			this.picBottom.Size = new Size(445, 0);
			this.picBottom.TabIndex = 17;
			this.btnSave.Location = new Point(285, 274);
			this.btnSave.Name = StringTable.GetText2( 95990 );
			this.btnSave.Size = new Size(75, 23);
			this.btnSave.TabIndex = 8;
			this.btnSave.Text = StringTable.GetText2( 98418 );
            this.btnSave.Click += this.OnSaveClick;
			this.btnCancel.Location = new Point(371, 273);
			this.btnCancel.Name = StringTable.GetText2( 52540 );
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = StringTable.GetText2( 52562 );
            this.btnCancel.Click += this.OnCancelClick;
			this.lblAuthWarning.Appearance.Font = new Font(StringTable.GetText2( 86672 ), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblAuthWarning.Appearance.ForeColor = Color.Red;
			this.lblAuthWarning.Appearance.Options.UseFont = true;
			this.lblAuthWarning.Appearance.Options.UseForeColor = true;
			this.lblAuthWarning.AutoSizeMode = LabelAutoSizeMode.Horizontal;
			this.lblAuthWarning.Location = new Point(39, 277);
			this.lblAuthWarning.Name = StringTable.GetText2( 99438 );
			this.lblAuthWarning.Size = new Size(197, 19);
			this.lblAuthWarning.TabIndex = 24;
			this.lblShopNameHint.Location = new Point(316, 140);
			this.lblShopNameHint.Name = StringTable.GetText2( 52760 );
			this.lblShopNameHint.Size = new Size(72, 14);
			this.lblShopNameHint.TabIndex = 5;
			this.lblShopNameHint.Text = StringTable.GetText2( 107618 );
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(451, 306);
			base.Controls.Add(this.lblAuthWarning);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnSave);
			base.Controls.Add(this.groupMain);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.Icon = (Icon)resources.GetObject(StringTable.GetText2( 52846 ));
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = StringTable.GetText2( 106070 );
			base.Padding = new Padding(3);
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = StringTable.GetText2( 107634 );
			((ISupportInitialize)this.txtAccount.Properties).EndInit();
			((ISupportInitialize)this.txtShopName.Properties).EndInit();
			((ISupportInitialize)this.groupMain).EndInit();
			this.groupMain.ResumeLayout(false);
			this.groupMain.PerformLayout();
			((ISupportInitialize)this.picBottom.Properties).EndInit();
			base.ResumeLayout(false);
		}

		private IShopEditHuiMPresenter presenter;

		private ShopConfig currentShop;

		private IContainer components;

        private RenrafenLabel renrafenLabel1;

        private RenrafenLabel renrafenLabel2;

		private TextEdit txtAccount;

		private TextEdit txtShopName;

		private GroupControl groupMain;

		private RenrafenLabel renrafenLabel3;

		private SimpleButton btnSave;

		private SimpleButton btnCancel;

		private PictureEdit picBottom;

		private LabelControl lblAccountHint;

		private RenrafenLabel lblAccount;

		private RenrafenLabel lblShopName;

		private LabelControl lblAuthWarning;

		private LabelControl lblShopNameHint;
	}
}
