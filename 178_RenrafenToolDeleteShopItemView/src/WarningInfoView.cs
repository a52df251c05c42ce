/*
 * Shows a read-only notice with an agreement box and hands control to the presenter's OnNext once
 * the user agrees. Agreement is stored as the Agree user setting, so for a user who agreed before,
 * ShowView displays the page and then moves on at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.DeleteShopItem.Common;
using Renrafen.Tool.DeleteShopItem.IPresenter;
using Renrafen.Tool.DeleteShopItem.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.DeleteShopItem.View
{
    /// <summary>
    /// 使用须知：同意后进入下一步，同意过的用户直接进入下一步
    /// </summary>
    public class WarningInfoView : XtraUserControl, IWarningInfoView
    {
        /// <summary>
        /// btnNext starts disabled and follows chkApprove through chkApprove_CheckedChanged.
        /// </summary>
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
            this.txtInfo.Text = "店铺商品批量删除 使用须知" + Environment.NewLine + Environment.NewLine
                + "1、选择淘宝店铺，下载店铺的商品列表（出售中或仓库中的商品，见设置）；" + Environment.NewLine
                + "2、按状态、商家编码、商品名称查找商品，勾选要处理的商品；" + Environment.NewLine
                + "3、“下架”把选中的商品放入仓库，“删除”把选中的商品从店铺中删除；" + Environment.NewLine
                + "4、下架、删除直接作用于您的店铺，删除的商品不能恢复，请确认后操作。";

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
            // Defaults to false when nothing is stored. Setting Checked below also raises
            // CheckedChanged, which enables btnNext the same way.
            bool agree = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "Agree", "false"));
            this.chkApprove.Checked = agree;
            this.btnNext.Enabled = agree;

            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
            // OnNext runs only after this view has been handed to the host, and it needs Presenter
            // to be set.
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
            // Agreement is saved before moving on, so later ShowView calls go straight past this
            // page.
            ToolServer.ConfigData.SetUserConfig("AppConfig", CommonData.ToolCode, "Agree", "true");
            Presenter.OnNext();
        }
    }
}
