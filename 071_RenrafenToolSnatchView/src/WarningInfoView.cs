/*
 * Shows the usage notice and lets the user go on only once it is agreed to. The agreement is
 * stored per tool, so later visits pass straight through.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.Snatch.Common;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.Snatch.IPresenter;
using Renrafen.Tool.Snatch.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Snatch.View
{
    /// <summary>
    /// 使用须知：勾选同意后才能下一步；同意过一次以后打开工具直接进入下一步
    /// </summary>
    public class WarningInfoView : XtraUserControl, IWarningInfoView
    {
        private LabelControl lblInfo;
        private CheckBox chkApprove;
        private SimpleButton btnNext;

        public WarningInfoView()
        {
            InitializeComponent();
        }

        public IWarningInfoPresenter Presenter { get; set; }

        /// <summary>
        /// 显示须知；已同意过时直接下一步
        /// </summary>
        public void ShowView()
        {
            // The stored value defaults to "false" when nothing was saved; setting Checked here
            // also fires the handler that enables the button.
            this.chkApprove.Checked = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "Agree", "false"));
            this.btnNext.Enabled = this.chkApprove.Checked;
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
            // When already agreed, the view is displayed and then the presenter moves on at once.
            if (this.chkApprove.Checked)
            {
                Presenter.OnNext();
            }
        }

        private void chkApprove_CheckedChanged(object sender, EventArgs e)
        {
            this.btnNext.Enabled = this.chkApprove.Checked;
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Stored before moving on so ShowView skips this page next time.
            ToolServer.ConfigData.SetUserConfig("AppConfig", CommonData.ToolCode, "Agree", "true");
            Presenter.OnNext();
        }

        private void InitializeComponent()
        {
            this.lblInfo = new LabelControl();
            this.chkApprove = new CheckBox();
            this.btnNext = new SimpleButton();
            this.SuspendLayout();

            this.lblInfo.Location = new Point(20, 20);
            this.lblInfo.Size = new Size(640, 120);
            this.lblInfo.Text = "本工具从淘宝(天猫)、拍拍、阿里巴巴、京东抓取商品，发布到您的店铺或导出数据包：" + Environment.NewLine
                + "选择商品 → 抓取商品 → 智能过滤 → 选择店铺 → 类目和详情 → 发布商品。" + Environment.NewLine
                + "请只发布您有权使用的商品和图片。";

            this.chkApprove.Location = new Point(20, 150);
            this.chkApprove.Size = new Size(300, 22);
            this.chkApprove.Text = "我已阅读并同意以上须知";
            this.chkApprove.CheckedChanged += new EventHandler(this.chkApprove_CheckedChanged);

            this.btnNext.Location = new Point(20, 185);
            this.btnNext.Size = new Size(80, 26);
            this.btnNext.Text = "下一步";
            this.btnNext.Enabled = false;
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.chkApprove);
            this.Controls.Add(this.btnNext);
            this.Name = "WarningInfoView";
            this.Size = new Size(700, 450);
            this.ResumeLayout(false);
        }
    }
}
