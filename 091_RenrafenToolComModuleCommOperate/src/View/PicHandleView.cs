/*
 * A page that converts the image addresses in item descriptions before a data package is exported.
 * ShowView chooses the instruction text by platform and shows the page in the tool. The page holds
 * no state of its own; every button forwards to the presenter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.CommOperate.View
{
    /// <summary>
    /// 图片处理页面：转换商品描述中的图片地址，然后导出数据包。
    /// </summary>
    public class PicHandleView : XtraUserControl, IPicHandleView
    {
        private LabelControl lblMessage;
        private SimpleButton btnTransferUrl;
        private SimpleButton btnBefore;
        private SimpleButton btnNext;
        private SimpleButton btnRestart;

        public PicHandleView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblMessage = new LabelControl();
            this.btnTransferUrl = new SimpleButton();
            this.btnBefore = new SimpleButton();
            this.btnNext = new SimpleButton();
            this.btnRestart = new SimpleButton();
            this.SuspendLayout();

            this.lblMessage.Location = new Point(20, 20);
            this.lblMessage.Size = new Size(620, 40);

            this.btnTransferUrl.Location = new Point(20, 75);
            this.btnTransferUrl.Size = new Size(140, 26);
            this.btnTransferUrl.Text = "转换描述图片地址";
            this.btnTransferUrl.Click += new EventHandler(this.btnTransferUrl_Click);

            this.btnBefore.Location = new Point(300, 140);
            this.btnBefore.Size = new Size(80, 26);
            this.btnBefore.Text = "上一步";
            this.btnBefore.Click += new EventHandler(this.btnBefore_Click);

            this.btnNext.Location = new Point(390, 140);
            this.btnNext.Size = new Size(80, 26);
            this.btnNext.Text = "下一步";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            this.btnRestart.Location = new Point(480, 140);
            this.btnRestart.Size = new Size(80, 26);
            this.btnRestart.Text = "重新开始";
            this.btnRestart.Click += new EventHandler(this.btnRestart_Click);

            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnTransferUrl);
            this.Controls.Add(this.btnBefore);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnRestart);
            this.Name = "PicHandleView";
            this.Size = new Size(660, 190);
            this.ResumeLayout(false);
        }

        #region IPicHandleView 成员

        public IPicHandlePresenter Present { get; set; }

        public void ShowView(bool isPaipai)
        {
            // The platform flag changes only this message; the buttons behave the same for both
            // platforms.
            this.lblMessage.Text = isPaipai
                ? "拍拍的商品描述图片需要转换为可以访问的地址，转换后单击“下一步”导出拍拍数据包。"
                : "淘宝的商品描述图片需要转换为可以访问的地址，转换后单击“下一步”导出淘宝数据包。";
            ToolViewBase toolView = ToolInfo.GetToolView(this.Present.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        #endregion

        private void btnTransferUrl_Click(object sender, EventArgs e)
        {
            // The presenter performs the conversion; the view does not record whether it has run.
            this.Present.TransferUrl();
        }

        private void btnBefore_Click(object sender, EventArgs e)
        {
            this.Present.OnBeforeStep();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            this.Present.OnNext();
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            this.Present.OnRestart();
        }
    }
}
