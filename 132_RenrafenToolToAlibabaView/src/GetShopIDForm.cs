/*
 * A dialog that asks for a shop account or URL on a chosen platform and resolves it to a shop
 * account through the presenter's GetShopName. The platform list is bound after
 * InitializeComponent, and Load then selects the preselected platform. Only a successful lookup
 * fills SysID, ShopNick, IsTamll and HomePageUr and closes with DialogResult.OK. Cancel leaves
 * them untouched, so ShopNick keeps its null default.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ToAlibaba.IPresenter;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ToAlibaba.View
{
    /// <summary>
    /// 输入店铺账号或网址：确定后 SysID、ShopNick、IsTamll、HomePageUr 为所选平台、店铺账号、是否天猫、阿里巴巴店铺首页；
    /// 取消时 ShopNick 为空
    /// </summary>
    public class GetShopIDForm : XtraForm
    {
        private int _sysId;
        private IChooseItemPresenter _presenter;
        private ComboBox cboSysID;
        private LabelControl lblSysType;
        private TextBox txtShopID;
        private LabelControl lblShowResult;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        /// <summary>
        /// sysID 为预选的平台；snatchWholeShop 为 true 时确定按钮为“确定”，否则为“下一步”
        /// </summary>
        public GetShopIDForm(int sysID, bool snatchWholeShop, IChooseItemPresenter presenter)
        {
            _sysId = sysID;
            _presenter = presenter;
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Icon = ToolServer.ToolBoxIcon;

            IList<Bean> data = new List<Bean>();
            // The values are the enum's integers as strings. This is why Load and btnOk_Click
            // convert between int and string when selecting and reading the platform.
            data.Add(new Bean("淘宝", ((int)SysEnumSnatch.Taobao).ToString()));
            data.Add(new Bean("阿里巴巴", ((int)SysEnumSnatch.Alibaba).ToString()));
            this.cboSysID.DataSource = data;
            this.cboSysID.DisplayMember = "Name";
            this.cboSysID.ValueMember = "Value";
            this.btnOk.Text = snatchWholeShop ? "确定" : "下一步";
        }

        public int SysID { get; set; }

        public string ShopNick { get; set; }

        public bool IsTamll { get; set; }

        public string HomePageUr { get; set; }

        private void GetShopIDForm_Load(object sender, EventArgs e)
        {
            // When this changes the selection, SelectedIndexChanged runs, which updates the input
            // caption and clears the text box.
            this.cboSysID.SelectedValue = _sysId.ToString();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            int sysId = DataConvert.ToInt(this.cboSysID.SelectedValue);
            string shopNameOrUrl = this.txtShopID.Text.Trim();
            // The input is trimmed first, so text made only of spaces counts as empty.
            if (string.IsNullOrEmpty(shopNameOrUrl))
            {
                ShowResult("请输入正确的店铺账号或网址!");
                return;
            }
            bool isNick;
            bool isTmall;
            string homePageUr;
            string nick = _presenter.GetShopName(sysId, shopNameOrUrl, out isNick, out isTmall, out homePageUr);
            if (string.IsNullOrEmpty(nick))
            {
                // isNick tells whether the presenter treated the input as an account. If so, the
                // account is reported invalid; otherwise the user is asked to enter an account
                // instead of a URL.
                ShowResult(isNick ? "店铺账号无效" : "不能从该网址取得店铺账号，请输入店铺账号");
                return;
            }
            this.SysID = sysId;
            this.ShopNick = nick;
            this.IsTamll = isTmall;
            this.HomePageUr = homePageUr;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void ShowResult(string text)
        {
            this.lblShowResult.Text = text;
            this.lblShowResult.Visible = true;
            // Focus returns to the input. Any edit there hides the message again through
            // txtShopID_TextChanged.
            this.txtShopID.Focus();
        }

        private void cboSysID_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.lblSysType.Text = DataConvert.ToInt(this.cboSysID.SelectedValue) == (int)SysEnumSnatch.Alibaba ? "店铺账号或首页" : "店铺账号或网址";
            // Switching platform clears the typed input. When there was text, this also raises
            // TextChanged, which hides any shown error.
            this.txtShopID.Clear();
        }

        private void txtShopID_TextChanged(object sender, EventArgs e)
        {
            this.lblShowResult.Visible = false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            LabelControl lblSys = new LabelControl();
            this.cboSysID = new ComboBox();
            this.lblSysType = new LabelControl();
            this.txtShopID = new TextBox();
            this.lblShowResult = new LabelControl();
            this.btnOk = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();

            lblSys.Location = new Point(20, 22);
            lblSys.Size = new Size(100, 20);
            lblSys.Text = "所属平台";
            this.cboSysID.Location = new Point(125, 20);
            this.cboSysID.Size = new Size(220, 22);
            this.cboSysID.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboSysID.SelectedIndexChanged += new EventHandler(this.cboSysID_SelectedIndexChanged);

            this.lblSysType.Location = new Point(20, 57);
            this.lblSysType.Size = new Size(100, 20);
            this.lblSysType.Text = "店铺账号或网址";
            this.txtShopID.Location = new Point(125, 55);
            this.txtShopID.Size = new Size(220, 22);
            this.txtShopID.TextChanged += new EventHandler(this.txtShopID_TextChanged);

            this.lblShowResult.Location = new Point(125, 82);
            this.lblShowResult.Size = new Size(240, 20);
            this.lblShowResult.ForeColor = Color.Red;
            this.lblShowResult.Visible = false;

            this.btnOk.Location = new Point(175, 110);
            this.btnOk.Size = new Size(80, 26);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Location = new Point(265, 110);
            this.btnCancel.Size = new Size(80, 26);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.Controls.Add(lblSys);
            this.Controls.Add(this.cboSysID);
            this.Controls.Add(this.lblSysType);
            this.Controls.Add(this.txtShopID);
            this.Controls.Add(this.lblShowResult);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.ClientSize = new Size(380, 150);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "输入店铺";
            this.Load += new EventHandler(this.GetShopIDForm_Load);
            this.ResumeLayout(false);
        }
    }
}
