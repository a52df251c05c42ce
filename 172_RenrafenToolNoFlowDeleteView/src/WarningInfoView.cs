/*
 * Shows the usage notice for the no-flow cleanup and moves on only after the user agrees.
 * Agreement is stored as Agree in the tool's AppConfig user settings. ShowView reads it, and a
 * user who agreed earlier is sent straight to the next step through the presenter without
 * clicking. Next stays disabled until the box is ticked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.NoFlowDelete.Common;
using Renrafen.Tool.NoFlowDelete.IPresenter;
using Renrafen.Tool.NoFlowDelete.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.NoFlowDelete.View
{
    /// <summary>
    /// 使用须知：同意后进入下一步，同意过的用户直接进入下一步
    /// </summary>
    public class WarningInfoView : XtraUserControl, IWarningInfoView
    {
        private TextBox txtInfo;
        private CheckBox chkApprove;
        private Button btnNext;

        public WarningInfoView()
        {
            this.txtInfo = new TextBox();
            this.chkApprove = new CheckBox();
            this.SuspendLayout();
            this.txtInfo.Location = new Point(20, 20);
            this.txtInfo.Size = new Size(620, 210);
            this.txtInfo.Multiline = true;
            this.txtInfo.ReadOnly = true;
            this.txtInfo.Text = "无流量商品清理 使用须知" + Environment.NewLine + Environment.NewLine
                + "1、选择淘宝店铺，工具获取店铺出售中的商品；" + Environment.NewLine
                + "2、导入生意参谋“商品效果”中导出的报表（含商品ID、浏览量、访客数），统计期内访客数不超过设定值的商品即为无流量商品；" + Environment.NewLine
                + "3、无流量商品可以先导出为淘宝数据包（CSV和图片）备份，再下架或删除；" + Environment.NewLine
                + "4、下架、删除直接作用于您的店铺，请确认后操作。";
            this.chkApprove.Location = new Point(20, 240);
            this.chkApprove.Size = new Size(400, 22);
            this.chkApprove.Text = "我已阅读并同意以上说明";
            this.chkApprove.CheckedChanged += new EventHandler(this.chkApprove_CheckedChanged);
            this.btnNext = ViewHelper.NewButton("下一步", 560, 274, 80, AnchorStyles.Top | AnchorStyles.Left, this.btnNext_Click);
            // Starts disabled; ShowView and the checkbox handler keep it in step with the
            // checkbox.
            this.btnNext.Enabled = false;
            this.Controls.Add(this.txtInfo);
            this.Controls.Add(this.chkApprove);
            this.Controls.Add(this.btnNext);
            this.Name = "WarningInfoView";
            this.Size = new Size(660, 320);
            this.ResumeLayout(false);
        }

        public IWarningInfoPresenter Presenter { get; set; }

        public void ShowView()
        {
            // A missing setting defaults to "false", so a first-time user must tick the box.
            bool agree = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "Agree", "false"));
            this.chkApprove.Checked = agree;
            this.btnNext.Enabled = agree;
            // For users who already agreed, OnNext follows right after display, so they never need
            // to click Next.
            ViewHelper.DisplayInTool(this);
            if (agree)
            {
                Presenter.OnNext();
            }
        }

        private void chkApprove_CheckedChanged(object sender, EventArgs e)
        {
            // Unticking the box disables Next again.
            this.btnNext.Enabled = this.chkApprove.Checked;
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Agreement is saved before moving on, so later ShowView calls skip straight past this
            // page.
            ToolServer.ConfigData.SetUserConfig("AppConfig", CommonData.ToolCode, "Agree", "true");
            Presenter.OnNext();
        }
    }
}
