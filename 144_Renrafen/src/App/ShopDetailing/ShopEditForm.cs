/*
 * Dialog for adding or editing a shop account. ShowViewForAddShop or ShowViewForEditShop fills the
 * two text boxes, sets the ShopConfig being edited, then blocks in ShowDialog. Save copies the
 * trimmed text into that shop and passes it to Presenter.OnSave. The presenter then calls
 * OnSaveSuc, which closes with OK so the Show method returns true, or OnSaveFail, which shows the
 * error and leaves the dialog open. Presenter must be set before Save is clicked.
 */
namespace App.ShopDetailing
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Tool;
    using ShopBase;
    using ShopConfiguration;

    /// <summary>
    /// QQ网购店铺的新增/修改窗体：填写QQ号与店铺名称，保存交给展示器（检查后保存或返回错误）
    /// </summary>
    internal class ShopEditForm : XtraForm, IShopEditView, IViewBase
    {
        private Label labelAccount;
        private TextBox textAccount;
        private Label labelShopName;
        private TextBox textShopName;
        private Button buttonSave;
        private Button buttonCancel;

        /// <summary>
        /// 当前编辑的店铺；新增时为空，保存时新建
        /// </summary>
        private ShopConfig shop;

        public ShopEditForm()
        {
            this.InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        public ShopPresenterBase Presenter { get; set; }

        /// <summary>
        /// 当前编辑的店铺，取时没有就新建，并把账号、店铺名称关联到其文本框（出错时焦点移到该控件）
        /// </summary>
        private ShopConfig CurrentShop
        {
            get
            {
                if (this.shop == null)
                {
                    this.CurrentShop = new ShopConfig();
                }
                return this.shop;
            }
            set
            {
                this.shop = value;
                if (this.shop != null)
                {
                    this.shop.RelativePropertyToControl(Resources2.StringTable.GetText2(34394), this.textAccount);
                    this.shop.RelativePropertyToControl(Resources2.StringTable.GetText2(34430), this.textShopName);
                }
            }
        }

        public bool ShowViewForAddShop()
        {
            this.Text = "新增QQ网购店铺";
            this.textAccount.Enabled = true;
            this.textAccount.Text = string.Empty;
            this.textShopName.Text = string.Empty;
            // Clearing the shop makes the next CurrentShop read, on Save, create a fresh
            // ShopConfig bound to the text boxes, so a shop from an earlier showing is not reused.
            this.CurrentShop = null;
            return this.ShowDialog() == DialogResult.OK;
        }

        public bool ShowViewForEditShop(ShopConfig editShop)
        {
            this.Text = "修改QQ网购店铺";
            // 修改时账号不可改
            this.textAccount.Enabled = false;
            this.textAccount.Text = editShop.Acount;
            this.textShopName.Text = editShop.ShopName;
            // The passed shop object itself is changed on Save. If a save fails and the user then
            // cancels, editShop still holds the typed values.
            this.CurrentShop = editShop;
            return this.ShowDialog() == DialogResult.OK;
        }

        public void OnSaveSuc()
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        public void OnSaveFail(ShopConfig failShop)
        {
            // A null shop gives no message, and the dialog stays open.
            if (failShop == null)
            {
                return;
            }
            ErrInfoShow.ShowError(failShop);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            ShopConfig current = this.CurrentShop;
            current.Acount = this.textAccount.Text.Trim();
            current.ShopName = this.textShopName.Text.Trim();
            // SystemId is set to 8 on every save, whether the shop is new or edited.
            current.SystemId = 8;
            this.Presenter.OnSave(current);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // This makes either ShowViewFor method return false.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.labelAccount = new Label();
            this.textAccount = new TextBox();
            this.labelShopName = new Label();
            this.textShopName = new TextBox();
            this.buttonSave = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();

            this.labelAccount.Location = new Point(20, 23);
            this.labelAccount.AutoSize = true;
            this.labelAccount.Text = "QQ号：";

            this.textAccount.Location = new Point(100, 20);
            this.textAccount.Size = new Size(220, 21);

            this.labelShopName.Location = new Point(20, 58);
            this.labelShopName.AutoSize = true;
            this.labelShopName.Text = "店铺名称：";

            this.textShopName.Location = new Point(100, 55);
            this.textShopName.Size = new Size(220, 21);

            this.buttonSave.Location = new Point(154, 96);
            this.buttonSave.Size = new Size(80, 26);
            this.buttonSave.Text = "确认(&S)";
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);

            this.buttonCancel.Location = new Point(240, 96);
            this.buttonCancel.Size = new Size(80, 26);
            this.buttonCancel.Text = "取消(&C)";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);

            this.AcceptButton = this.buttonSave;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(344, 138);
            this.Controls.Add(this.labelAccount);
            this.Controls.Add(this.textAccount);
            this.Controls.Add(this.labelShopName);
            this.Controls.Add(this.textShopName);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "QQ网购店铺";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
