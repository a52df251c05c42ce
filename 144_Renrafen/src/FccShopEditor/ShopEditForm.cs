/*
 * Drives a modal dialog for adding or editing one store's config. ShowViewForAddShop or
 * ShowViewForEditShop fills the text boxes, binds a ShopConfig through ShopInfo and blocks in
 * ShowDialog. Save copies the trimmed box values into that same ShopInfo and passes it to the
 * presenter. The presenter answers with OnSaveSuc, which sets OK and closes so the Show method
 * returns true, or with OnSaveFail, which keeps the dialog open. Presenter must be assigned before
 * Save is clicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.ShopManagement;
using DevExpress.XtraEditors;
using Resources2;
using ShopConfiguration;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;
using ShopEdit.Fcc;

namespace FccShopEditor
{
    /// <summary>
    /// 添加/编辑店铺窗体
    /// </summary>
    internal class ShopEditForm : DevExpress.XtraEditors.XtraForm, IShopAddView
    {
        /// <summary>
        /// Backing field for ShopInfo; while it is null, the next ShopInfo read builds and binds a
        /// new ShopConfig.
        /// </summary>
        private ShopConfig _mShopInfo;
        private IContainer components = null;
        private RenrafenLabel lbl_ShopName;
        private RenrafenLabel lbl_Account;
        private RenrafenLabel lbl_AppSecret;
        private LabelControl lbl_ShopNameTip;
        private LabelControl lbl_AccountTip;
        private LabelControl lbl_AppSecretTip;
        private LabelControl lblHelpLink;
        private TextEdit txt_ShopName;
        private TextEdit txt_Account;
        private TextEdit txt_AppSceret;
        private GroupControl groupControl1;
        private PictureEdit pictureEdit1;
        private SimpleButton btn_Save;
        private SimpleButton btn_Quit;

        /// <summary>
        /// Assigned by the caller; btn_Save_Click casts it to IShopEditor, so the object given here
        /// must also implement that interface or the cast throws.
        /// </summary>
        public IShopAddPresenter Presenter { get; set; }

        #region 构造方法
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ShopEditForm()
        {
            _mShopInfo = null;
            InitializeComponent();
            Icon = ToolServer.ToolBoxIcon;
        }
        #endregion



        #region 辅助方法

        /// <summary>
        /// Links three ShopConfig properties, named by string-table ids, to the three text boxes.
        /// It runs on every ShopInfo assignment and lazy creation, so the boxes are always bound to
        /// the current object.
        /// </summary>
        private void RelativeSetting(ShopConfig shopBase)
        {
            // A null config is not bound to any control.
            if (shopBase == null)
            {
                return;
            }
            shopBase.RelativePropertyToControl(StringTable.GetText2(34430), txt_ShopName);
            shopBase.RelativePropertyToControl(StringTable.GetText2(34394), txt_Account);
            shopBase.RelativePropertyToControl(StringTable.GetText2(37320), txt_AppSceret);
        }
        /// <summary>
        /// 店铺信息对象
        /// </summary>
        private ShopConfig ShopInfo
        {
            get
            {
                // Created lazily so a save in add mode always has an object to fill and bind.
                if (_mShopInfo == null)
                {
                    _mShopInfo = new ShopConfig();
                    RelativeSetting(_mShopInfo);
                }
                return _mShopInfo;
            }
            set
            {
                // Assigning null still calls RelativeSetting, which returns at once; the getter
                // creates and binds the replacement on the next read.
                _mShopInfo = value;
                RelativeSetting(_mShopInfo);
            }
        }
        #endregion

        #region 命令响应方法

        /// <summary>
        /// 保存店铺信息
        /// </summary>
        private void btn_Save_Click(object sender, EventArgs e)
        {
            // Values are trimmed before saving; the same ShopInfo instance is handed to the
            // presenter.
            ShopInfo.ShopName = txt_ShopName.Text.Trim();
            ShopInfo.Acount = txt_Account.Text.Trim();
            ShopInfo.AuthCode = txt_AppSceret.Text.Trim();
            // The same value is written on every save, in both add and edit mode.
            ShopInfo.SystemId = 31;   //店铺系统id为31
            ShopConfig shopInfo = ShopInfo;
            ((IShopEditor)Presenter).OnSave(shopInfo);
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void btn_Quit_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region 接口实现

        /// <summary>
        /// 添加店铺shop
        /// </summary>
        public bool ShowViewForAddShop()
        {
            txt_ShopName.Enabled = true;
            txt_ShopName.Text = "";
            txt_Account.Enabled = true;
            txt_Account.Text = "";
            txt_AppSceret.Text = "";
            // Setting null here makes the next ShopInfo read create and bind a fresh ShopConfig,
            // so an earlier edited object is not reused.
            ShopInfo = null;
            lblHelpLink.Visible = false;

            // Blocks until the form closes. Only OnSaveSuc sets DialogResult to OK; Quit or the
            // window's close box ends the dialog without OK, so the method returns false.
            ShowDialog();
            if (DialogResult == DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 编辑店铺
        /// </summary>
        public bool ShowViewForEditShop(ShopConfig o)
        {
            // The account cannot be changed when editing an existing store.
            txt_Account.Enabled = false;
            // o is read here without a check, so callers must pass a non-null config.
            txt_Account.Text = o.Acount;
            txt_ShopName.Text = o.ShopName;
            // The secret is stored encrypted and shown decrypted; on save the trimmed plain text
            // box value is written back to AuthCode.
            txt_AppSceret.Text = RijndaelCrypt.DecryptTo(o.AuthCode);
            // Assigning ShopInfo rebinds the three text boxes to the edited object; the boxes are
            // filled first so the bound object starts from the values shown.
            ShopInfo = o;
            // The help label is shown only when the stored secret is empty.
            if (string.IsNullOrEmpty(o.AuthCode))
            {
                lblHelpLink.Visible = true;
            }
            else
            {
                lblHelpLink.Visible = false;
            }
            

            ShowDialog();
            if (DialogResult == DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 账号变化时，若店铺名为空或与账号只差一个字符，则店铺名同步为账号
        /// </summary>
        private void txt_Account_EditValueChanged(object sender, EventArgs e)
        {
            // Both values are trimmed, and the prefix tests ignore case. Traced: name "abc" with
            // account "abcd" is replaced by "abcd", since one character was typed onto a matching
            // name. Name "abcd" with account "abc" is also replaced by "abc", since one character
            // was deleted. Name "shop" with account "abcd" is kept.
            string account = txt_Account.Text.Trim();
            string shopName = txt_ShopName.Text.Trim();
            bool keepShopName;
            // An empty name always takes the account value.
            if (shopName.Length == 0)
            {
                keepShopName = false;
            }
            else if (account.IndexOf(shopName, StringComparison.OrdinalIgnoreCase) == 0 && shopName.Length + 1 == account.Length)
            {
                keepShopName = false;
            }
            else
            {
                // Keeps a name that is exactly the account plus one trailing character, so a
                // one-character backspace from a matching name leaves it alone; any other
                // non-matching name is replaced.
                keepShopName = shopName.IndexOf(account, StringComparison.OrdinalIgnoreCase) != 0 || shopName.Length != account.Length + 1;
            }
            // Assigning Text raises no account event, so this handler does not run again for its
            // own change.
            if (!keepShopName)
            {
                txt_ShopName.Text = account;
            }
        }

        /// <summary>
        /// 保存店铺失败
        /// </summary>
        public void OnSaveFail(ShopConfig o)
        {
            if (o == null)
            {
                return;
            }
            // Reports errors from the form's own ShopInfo, not the passed object; a null argument
            // shows nothing.
            ErrInfoShow.ShowError(ShopInfo);
        }

        /// <summary>
        /// 保存店铺成功
        /// </summary>
        public void OnSaveSuc()
        {
            // Setting DialogResult before closing makes the ShowView methods return true.
            DialogResult = DialogResult.OK;
            Close();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls. Their init and layout are suspended before properties
        /// are set and resumed at the end. Control names, captions, the label font name and the
        /// icon resource key come from StringTable ids. The secret box masks its input with '*'.
        /// The account-change, Save and Quit handlers are wired here, so the form reacts only after
        /// this method has run.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ShopEditForm));
            txt_ShopName = new TextEdit();
            txt_AppSceret = new TextEdit();
            groupControl1 = new GroupControl();
            lbl_ShopName = new RenrafenLabel();
            lbl_ShopNameTip = new LabelControl();
            txt_Account = new TextEdit();
            lbl_AppSecret = new RenrafenLabel();
            lbl_Account = new RenrafenLabel();
            lbl_AccountTip = new LabelControl();
            pictureEdit1 = new PictureEdit();
            lbl_AppSecretTip = new LabelControl();
            btn_Save = new SimpleButton();
            btn_Quit = new SimpleButton();
            lblHelpLink = new LabelControl();
            ((ISupportInitialize)(txt_ShopName.Properties)).BeginInit();
            ((ISupportInitialize)(txt_AppSceret.Properties)).BeginInit();
            ((ISupportInitialize)(groupControl1)).BeginInit();
            groupControl1.SuspendLayout();
            ((ISupportInitialize)(txt_Account.Properties)).BeginInit();
            ((ISupportInitialize)(pictureEdit1.Properties)).BeginInit();
            SuspendLayout();
            // 
            // txt_ShopName
            // 
            txt_ShopName.Location = new Point(93, 88);
            txt_ShopName.Name = StringTable.GetText2(90340);
            txt_ShopName.Size = new Size(215, 21);
            txt_ShopName.TabIndex = 1;
            // 
            // txt_AppSceret
            // 
            txt_AppSceret.EditValue = "";
            txt_AppSceret.Location = new Point(93, 132);
            txt_AppSceret.Name = StringTable.GetText2(99298);
            txt_AppSceret.Properties.PasswordChar = '*';
            txt_AppSceret.Size = new Size(214, 21);
            txt_AppSceret.TabIndex = 2;
            // 
            // groupControl1
            // 
            groupControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            groupControl1.Controls.Add(lbl_ShopName);
            groupControl1.Controls.Add(lbl_ShopNameTip);
            groupControl1.Controls.Add(txt_Account);
            groupControl1.Controls.Add(lbl_AppSecret);
            groupControl1.Controls.Add(lbl_Account);
            groupControl1.Controls.Add(lbl_AccountTip);
            groupControl1.Controls.Add(pictureEdit1);
            groupControl1.Controls.Add(txt_ShopName);
            groupControl1.Controls.Add(txt_AppSceret);
            groupControl1.Controls.Add(lbl_AppSecretTip);
            groupControl1.Location = new Point(2, 0);
            groupControl1.Name = StringTable.GetText2(90562);
            groupControl1.Size = new Size(445, 255);
            groupControl1.TabIndex = 11;
            // 
            // lbl_ShopName
            // 
            lbl_ShopName.AutoSize = true;
            lbl_ShopName.Location = new Point(19, 92);
            lbl_ShopName.Name = StringTable.GetText2(99324);
            lbl_ShopName.ShowSuffix = true;
            lbl_ShopName.Size = new Size(59, 12);
            lbl_ShopName.SuffixColor = Color.Red;
            lbl_ShopName.SuffixText = StringTable.GetText2(98484);
            lbl_ShopName.TabIndex = 56;
            lbl_ShopName.Text = StringTable.GetText2(99348);
            // 
            // lbl_ShopNameTip
            // 
            lbl_ShopNameTip.Location = new Point(317, 91);
            lbl_ShopNameTip.Name = StringTable.GetText2(94714);
            lbl_ShopNameTip.Size = new Size(72, 14);
            lbl_ShopNameTip.TabIndex = 57;
            lbl_ShopNameTip.Text = StringTable.GetText2(99362);
            // 
            // txt_Account
            // 
            txt_Account.Location = new Point(93, 49);
            txt_Account.Name = StringTable.GetText2(98560);
            txt_Account.Size = new Size(215, 21);
            txt_Account.TabIndex = 55;
            txt_Account.EditValueChanged += new EventHandler(txt_Account_EditValueChanged);
            // 
            // lbl_AppSecret
            // 
            lbl_AppSecret.AutoSize = true;
            lbl_AppSecret.Location = new Point(43, 137);
            lbl_AppSecret.Name = StringTable.GetText2(99064);
            lbl_AppSecret.ShowSuffix = true;
            lbl_AppSecret.Size = new Size(35, 12);
            lbl_AppSecret.SuffixColor = Color.Red;
            lbl_AppSecret.SuffixText = StringTable.GetText2(98484);
            lbl_AppSecret.TabIndex = 1;
            lbl_AppSecret.Text = StringTable.GetText2(99378);
            // 
            // lbl_Account
            // 
            lbl_Account.AutoSize = true;
            lbl_Account.Location = new Point(19, 52);
            lbl_Account.Name = StringTable.GetText2(98842);
            lbl_Account.ShowSuffix = true;
            lbl_Account.Size = new Size(59, 12);
            lbl_Account.SuffixColor = Color.Red;
            lbl_Account.SuffixText = StringTable.GetText2(98484);
            lbl_Account.TabIndex = 1;
            lbl_Account.Text = StringTable.GetText2(99388);
            // 
            // lbl_AccountTip
            // 
            lbl_AccountTip.Location = new Point(318, 50);
            lbl_AccountTip.Name = StringTable.GetText2(94648);
            lbl_AccountTip.Size = new Size(96, 14);
            lbl_AccountTip.TabIndex = 54;
            lbl_AccountTip.Text = StringTable.GetText2(99402);
            // 
            // pictureEdit1
            // 
            pictureEdit1.Dock = DockStyle.Bottom;
            pictureEdit1.Location = new Point(0, 255);
            pictureEdit1.Name = StringTable.GetText2(88314);
            pictureEdit1.Properties.PictureAlignment = ContentAlignment.BottomCenter;
            pictureEdit1.Properties.ShowMenu = false;
            pictureEdit1.Size = new Size(445, 0);
            pictureEdit1.TabIndex = 17;
            // 
            // lbl_AppSecretTip
            // 
            lbl_AppSecretTip.Location = new Point(318, 137);
            lbl_AppSecretTip.Name = StringTable.GetText2(52760);
            lbl_AppSecretTip.Size = new Size(72, 14);
            lbl_AppSecretTip.TabIndex = 5;
            lbl_AppSecretTip.Text = StringTable.GetText2(99422);
            // 
            // btn_Save
            // 
            btn_Save.Location = new Point(285, 274);
            btn_Save.Name = StringTable.GetText2(95990);
            btn_Save.Size = new Size(75, 23);
            btn_Save.TabIndex = 8;
            btn_Save.Text = StringTable.GetText2(98418);
            btn_Save.Click += new EventHandler(btn_Save_Click);
            // 
            // btn_Quit
            // 
            btn_Quit.Location = new Point(371, 273);
            btn_Quit.Name = StringTable.GetText2(52540);
            btn_Quit.Size = new Size(75, 23);
            btn_Quit.TabIndex = 9;
            btn_Quit.Text = StringTable.GetText2(52562);
            btn_Quit.Click += new EventHandler(btn_Quit_Click);
            // 
            // lblHelpLink
            // 
            lblHelpLink.Appearance.Font = new Font(StringTable.GetText2(86672), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblHelpLink.Appearance.ForeColor = Color.Red;
            lblHelpLink.Appearance.Options.UseFont = true;
            lblHelpLink.Appearance.Options.UseForeColor = true;
            lblHelpLink.AutoSizeMode = LabelAutoSizeMode.None;
            lblHelpLink.Location = new Point(39, 277);
            lblHelpLink.Name = StringTable.GetText2(99438);
            lblHelpLink.Size = new Size(197, 19);
            lblHelpLink.TabIndex = 24;
            // 
            // ShopEditForm
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(451, 306);
            Controls.Add(lblHelpLink);
            Controls.Add(btn_Quit);
            Controls.Add(btn_Save);
            Controls.Add(groupControl1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = ((Icon)(resources.GetObject(StringTable.GetText2(52846))));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = StringTable.GetText2(99472);
            Padding = new Padding(3);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = StringTable.GetText2(99498);
            ((ISupportInitialize)(txt_ShopName.Properties)).EndInit();
            ((ISupportInitialize)(txt_AppSceret.Properties)).EndInit();
            ((ISupportInitialize)(groupControl1)).EndInit();
            groupControl1.ResumeLayout(false);
            groupControl1.PerformLayout();
            ((ISupportInitialize)(txt_Account.Properties)).EndInit();
            ((ISupportInitialize)(pictureEdit1.Properties)).EndInit();
            ResumeLayout(false);
        }
    }
}
