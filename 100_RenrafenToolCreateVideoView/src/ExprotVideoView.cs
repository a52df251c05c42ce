/*
 * Final export screen. It shows the result message passed in and the export folder, which is built
 * from two user-config values. The back and restart buttons are routed to the presenter stored by
 * ShowView.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.CreateVideo.Common;
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.Tool.CreateVideo.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.CreateVideo.View
{
    /// <summary>
    /// 导出完成：导出结果和导出的文件夹
    /// </summary>
    public class ExprotVideoView : XtraUserControl, IExprotVideoView
    {
        private LabelControl lblMessage;
        private LabelControl lblFolder;
        private SimpleButton btnBefore;
        private SimpleButton btnRestart;
        private IExprotVideoPresenter _presenter;

        public ExprotVideoView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblMessage = new LabelControl();
            this.lblFolder = new LabelControl();
            this.btnBefore = new SimpleButton();
            this.btnRestart = new SimpleButton();
            this.SuspendLayout();

            this.lblMessage.Location = new Point(20, 20);
            this.lblMessage.Size = new Size(620, 20);
            this.lblFolder.Location = new Point(20, 50);
            this.lblFolder.Size = new Size(620, 20);
            this.btnBefore.Location = new Point(430, 90);
            this.btnBefore.Size = new Size(100, 26);
            this.btnBefore.Text = "上一步";
            this.btnBefore.Click += new EventHandler(this.btnBefore_Click);
            this.btnRestart.Location = new Point(540, 90);
            this.btnRestart.Size = new Size(100, 26);
            this.btnRestart.Text = "重新开始";
            this.btnRestart.Click += new EventHandler(this.btnRestart_Click);

            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblFolder);
            this.Controls.Add(this.btnBefore);
            this.Controls.Add(this.btnRestart);
            this.Name = "ExprotVideoView";
            this.Size = new Size(660, 140);
            this.ResumeLayout(false);
        }

        #region IExprotVideoView 成员

        public void ShowView(IExprotVideoPresenter presenter, string message)
        {
            _presenter = presenter;
            this.lblMessage.Text = message;
            // Both settings default to empty. With neither set, Path.Combine yields an empty
            // string and the label shows only the prefix.
            string dirPath = ToolServer.ConfigData.GetUserConfig("AppConfig", "MianImageVideo", "ExprotVideoPath", "");
            string exprotDate = ToolServer.ConfigData.GetUserConfig("AppConfig", "MianImageVideo", "ExprotVideoDate", "");
            // The folder is the saved export path with the saved date value as a subfolder.
            this.lblFolder.Text = "导出文件夹：" + System.IO.Path.Combine(dirPath, exprotDate);
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        #endregion

        private void btnBefore_Click(object sender, EventArgs e)
        {
            // _presenter is only assigned in ShowView, so both buttons rely on ShowView having run
            // first.
            _presenter.OnBeforeStep();
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            _presenter.OnRestart();
        }
    }
}
