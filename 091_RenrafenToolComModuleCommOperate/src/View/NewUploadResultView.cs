/*
 * A result page that hosts a control supplied by the caller. ShowView replaces any previously
 * hosted control, docks the new one to fill the page, and then displays the page through the tool
 * view found for the presenter's tool code.
 */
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
    /// 新上传结果页面：放上传模块（Upload）的新上传结果控件
    /// </summary>
    public class NewUploadResultView : XtraUserControl, INewUploadResultView
    {
        public NewUploadResultView()
        {
            this.Name = "NewUploadResultView";
            this.Size = new Size(700, 450);
        }

        public INewUploadResultPresenter NewUploadResultPresenter { get; set; }

        /// <summary>
        /// 放入上传控件并在工具中显示
        /// </summary>
        public void ShowView(UserControl uploadCtl)
        {
            // Clearing first keeps only one hosted control at a time. If the control passed in is
            // null, the page is shown empty.
            this.Controls.Clear();
            if (uploadCtl != null)
            {
                uploadCtl.Dock = DockStyle.Fill;
                this.Controls.Add(uploadCtl);
            }
            ToolViewBase toolView = ToolInfo.GetToolView(this.NewUploadResultPresenter.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }
    }
}
