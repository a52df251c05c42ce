/*
 * A WinForms user control that shows a short tutorial notice and one button, and hands the click
 * to the attached IChooseItemPresenter. ShowView asks ToolInfo for the tool view registered under
 * CommonData.ToolCode and displays this control inside it. Presenter must be assigned before the
 * button can be clicked.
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
    /// 视频教程页面：在默认浏览器中打开教程网址
    /// </summary>
    public class ChooseItemView : XtraUserControl, IChooseItemView
    {
        private Label lblInfo;
        private SimpleButton btnOpen;

        public ChooseItemView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblInfo = new Label();
            this.btnOpen = new SimpleButton();
            this.SuspendLayout();

            this.lblInfo.Location = new Point(20, 20);
            this.lblInfo.Size = new Size(620, 60);
            this.lblInfo.Text = "视频教程" + Environment.NewLine + Environment.NewLine
                + "点击“打开视频教程”，在浏览器中观看各工具的使用教程。";

            this.btnOpen.Location = new Point(20, 90);
            this.btnOpen.Size = new Size(120, 26);
            this.btnOpen.Text = "打开视频教程";
            this.btnOpen.Click += new EventHandler(this.btnOpen_Click);

            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.btnOpen);
            this.Name = "ChooseItemView";
            this.Size = new Size(660, 310);
            this.ResumeLayout(false);
        }

        #region IChooseItemView 成员

        public IChooseItemPresenter Presenter { get; set; }

        /// <summary>
        /// 在工具中显示页面
        /// </summary>
        public void ShowView()
        {
            // When GetToolView returns null, nothing is displayed and no error is raised.
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        #endregion

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // Throws NullReferenceException if Presenter was never assigned.
            Presenter.OnOpenWebUrl(string.Empty);
        }
    }
}
