/*
 * A usage-notice page where Next stays disabled until the agreement box is checked. Agreement is
 * saved per user in settings, so later visits restore the checked state and go straight on to the
 * presenter's next step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.SnatchPicture.Common;
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.Tool.SnatchPicture.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SnatchPicture.View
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
            this.lblTitle.Text = "宝贝图片抓取工具 使用须知";

            this.txtInfo.Location = new Point(20, 44);
            this.txtInfo.Size = new Size(620, 200);
            this.txtInfo.Multiline = true;
            this.txtInfo.ReadOnly = true;
            this.txtInfo.ScrollBars = ScrollBars.Vertical;
            this.txtInfo.Text = "1、选择商品：输入淘宝、天猫、阿里巴巴、拍拍、京东等网站的商品地址，加入待抓取列表；" + Environment.NewLine
                + "2、抓取条件设置：选择要抓的图片（主图、描述图、手机描述图、颜色图）和图片格式，下一步下载商品详情和图片；" + Environment.NewLine
                + "3、图片处理：查看、修改、删除图片，按尺寸过滤图片，给图片加水印；" + Environment.NewLine
                + "4、导出图片：把每个商品的图片按类型导出到文件夹。";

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
            // A missing setting defaults to "false", so first-time users see the page with Next
            // disabled.
            bool agree = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "Agree", "false"));
            this.chkApprove.Checked = agree;
            this.btnNext.Enabled = agree;

            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
            // OnNext runs only after the page has been handed to the host view. Presenter must be
            // set before ShowView is called, or this call throws.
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
            // Agreement is saved before moving on, so the skip in ShowView applies on every later
            // visit.
            ToolServer.ConfigData.SetUserConfig("AppConfig", CommonData.ToolCode, "Agree", "true");
            Presenter.OnNext();
        }
    }
}
