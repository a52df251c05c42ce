/*
 * Usage notes page that stores agreement per user. Ticking the box enables Next, and clicking Next
 * saves Agree as "true" in the user config under AppConfig and the tool code before moving on. On
 * later visits ShowView reads that flag and, when it is set, goes straight to the next step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ItemFission.Common;
using Renrafen.Tool.ItemFission.IPresenter;
using Renrafen.Tool.ItemFission.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ItemFission.View
{
    /// <summary>
    /// 使用须知：同意后进入下一步，同意过的用户直接进入下一步
    /// </summary>
    public class WarningInfoView : XtraUserControl, IWarningInfoView
    {
        private TextBox txtInfo;
        private CheckBox chkApprove;
        private SimpleButton btnNext;

        public WarningInfoView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.txtInfo = new TextBox();
            this.chkApprove = new CheckBox();
            this.btnNext = new SimpleButton();
            this.SuspendLayout();

            this.txtInfo.Location = new Point(20, 20);
            this.txtInfo.Size = new Size(620, 200);
            this.txtInfo.Multiline = true;
            this.txtInfo.ReadOnly = true;
            this.txtInfo.ScrollBars = ScrollBars.Vertical;
            this.txtInfo.Text = "宝贝裂变 使用须知" + Environment.NewLine + Environment.NewLine
                + "1、输入淘宝宝贝地址获取宝贝，或导入淘宝助理5导出的数据包（图片在数据包同名的文件夹中）；" + Environment.NewLine
                + "2、填写品牌，每行一个；" + Environment.NewLine
                + "3、生成数据包：每个宝贝按每个品牌生成一个新宝贝，标题以品牌开头，品牌属性为该品牌；" + Environment.NewLine
                + "4、用淘宝助理导入生成的数据包后上传到店铺。";

            this.chkApprove.Location = new Point(20, 232);
            this.chkApprove.Size = new Size(400, 22);
            this.chkApprove.Text = "我已阅读并同意以上说明";
            this.chkApprove.CheckedChanged += new EventHandler(this.chkApprove_CheckedChanged);

            this.btnNext.Location = new Point(560, 266);
            this.btnNext.Size = new Size(80, 26);
            this.btnNext.Text = "下一步";
            this.btnNext.Enabled = false;
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            this.Controls.Add(this.txtInfo);
            this.Controls.Add(this.chkApprove);
            this.Controls.Add(this.btnNext);
            this.Name = "WarningInfoView";
            this.Size = new Size(660, 310);
            this.ResumeLayout(false);
        }

        #region IWarningInfoView 成员

        public IWarningInfoPresenter Presenter { get; set; }

        /// <summary>
        /// 显示页面；以前同意过时直接进入下一步
        /// </summary>
        public void ShowView()
        {
            // Reads the saved flag with "false" as the default, so a user with no stored setting
            // has to agree first.
            bool agree = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "Agree", "false"));
            this.chkApprove.Checked = agree;
            this.btnNext.Enabled = agree;

            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                // The page is docked even for a user who already agreed, and OnNext runs right
                // after that.
                toolView.DisplayView(this);
            }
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
            // Saved before OnNext is called, so the agreement is kept even if the next step
            // throws.
            ToolServer.ConfigData.SetUserConfig("AppConfig", CommonData.ToolCode, "Agree", "true");
            Presenter.OnNext();
        }
    }
}
