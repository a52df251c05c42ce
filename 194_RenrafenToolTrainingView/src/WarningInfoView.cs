/*
 * A WinForms user control that shows a notice that tutorials need a network connection, with a
 * Next button that forwards to IWarningInfoPresenter.OnNext. ShowView places it in the tool view
 * registered under CommonData.ToolCode, and does nothing when no view is found.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.Training.Common;
using Renrafen.Tool.Training.IPresenter;
using Renrafen.Tool.Training.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Training.View
{
    /// <summary>
    /// 使用须知：点击下一步进入教程页面
    /// </summary>
    public class WarningInfoView : XtraUserControl, IWarningInfoView
    {
        private Label lblInfo;
        private SimpleButton btnNext;

        public WarningInfoView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblInfo = new Label();
            this.btnNext = new SimpleButton();
            this.SuspendLayout();

            this.lblInfo.Location = new Point(20, 20);
            this.lblInfo.Size = new Size(620, 60);
            this.lblInfo.Text = "视频教程在浏览器中打开，需要连接网络。";

            this.btnNext.Location = new Point(560, 90);
            this.btnNext.Size = new Size(80, 26);
            this.btnNext.Text = "下一步";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.btnNext);
            this.Name = "WarningInfoView";
            this.Size = new Size(660, 130);
            this.ResumeLayout(false);
        }

        #region IWarningInfoView 成员

        public IWarningInfoPresenter Presenter { get; set; }

        /// <summary>
        /// 在工具中显示页面
        /// </summary>
        public void ShowView()
        {
            // A null tool view means the page is silently not shown.
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        #endregion

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Assumes Presenter is assigned; otherwise the click throws NullReferenceException.
            Presenter.OnNext();
        }
    }
}
