/*
 * Shows the usage notes and lets the user continue only after ticking the agreement box. Agreement
 * is saved to user config when Next is clicked. ShowView reads it back, so on later runs the box
 * is ticked, the page is displayed and the flow moves on through the presenter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.QrCode.Common;
using Renrafen.Tool.QrCode.IPresenter;
using Renrafen.Tool.QrCode.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.QrCode.View
{
    /// <summary>
    /// 使用须知：同意后进入下一步，同意过的用户直接进入下一步
    /// </summary>
    public class WarningInfoView : XtraUserControl, IWarningInfoView
    {
        private LabelControl lblTitle;
        private TextBox txtInfo;
        private CheckBox chkApprove;
        private SimpleButton btnNext;

        public WarningInfoView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblTitle = new LabelControl();
            this.txtInfo = new TextBox();
            this.chkApprove = new CheckBox();
            this.btnNext = new SimpleButton();
            this.SuspendLayout();

            this.lblTitle.Location = new Point(20, 16);
            this.lblTitle.Size = new Size(620, 20);
            this.lblTitle.Text = "二维码生成工具 使用须知";

            this.txtInfo.Location = new Point(20, 44);
            this.txtInfo.Size = new Size(620, 200);
            this.txtInfo.Multiline = true;
            this.txtInfo.ReadOnly = true;
            this.txtInfo.ScrollBars = ScrollBars.Vertical;
            this.txtInfo.Text = "1、在选择商品页面打开商品或店铺页面，把要生成二维码的商品加入待抓取列表；" + Environment.NewLine
                + "2、下一步下载商品信息，下载完成后显示抓取到的商品；" + Environment.NewLine
                + "3、点击“生成二维码”，为每个商品生成一个指向商品页面的二维码图片，图片保存在程序目录的 pic\\QRCODE\\QRCODE 文件夹；" + Environment.NewLine
                + "4、在二维码列表中可以查看、另存和删除二维码。";

            this.chkApprove.Location = new Point(20, 256);
            this.chkApprove.Size = new Size(400, 22);
            this.chkApprove.Text = "我已阅读并同意以上说明";
            this.chkApprove.CheckedChanged += new EventHandler(this.chkApprove_CheckedChanged);

            this.btnNext.Location = new Point(560, 290);
            this.btnNext.Size = new Size(80, 26);
            this.btnNext.Text = "下一步";
            this.btnNext.Enabled = false;
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.txtInfo);
            this.Controls.Add(this.chkApprove);
            this.Controls.Add(this.btnNext);
            this.Name = "WarningInfoView";
            this.Size = new Size(660, 330);
            this.ResumeLayout(false);
        }

        #region IWarningInfoView 成员

        public IWarningInfoPresenter Presenter { get; set; }

        /// <summary>
        /// 显示页面；以前同意过时直接进入下一步
        /// </summary>
        public void ShowView()
        {
            bool agree = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "Agree", "false"));
            this.chkApprove.Checked = agree;
            // Set directly as well, because assigning Checked raises CheckedChanged only when the
            // value actually changes.
            this.btnNext.Enabled = agree;

            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
            // The page is hosted first; a user who agreed earlier is then moved on at once without
            // clicking Next.
            if (agree)
            {
                Presenter.OnNext();
            }
        }

        #endregion

        private void chkApprove_CheckedChanged(object sender, EventArgs e)
        {
            this.btnNext.Enabled = this.chkApprove.Checked;
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Saved before OnNext, so the agreement persists even if the next step fails.
            ToolServer.ConfigData.SetUserConfig("AppConfig", CommonData.ToolCode, "Agree", "true");
            Presenter.OnNext();
        }
    }
}
