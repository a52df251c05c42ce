/*
 * Final page of the import into the Lorraro tool. It shows a done message and three buttons that
 * only forward to the presenter: open the tool, export a package, or restart. ShowView places the
 * control in the host view found by Presenter.ToolCode and shows nothing if that lookup returns
 * null. IsPaipaiChange and ChangeMessage both rewrite the export button label, so whichever runs
 * last decides it.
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
    /// 导入易掌柜完成页面：打开易掌柜、导出数据包或重新开始。
    /// </summary>
    public class ImportLorraroCompleteView : XtraUserControl, IImportLorraroCompleteView
    {
        private LabelControl lblMessage;
        private SimpleButton btnOpenTool;
        private SimpleButton btnExportPackage;
        private SimpleButton btnRestart;
        private bool _isPaipai;

        public ImportLorraroCompleteView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblMessage = new LabelControl();
            this.btnOpenTool = new SimpleButton();
            this.btnExportPackage = new SimpleButton();
            this.btnRestart = new SimpleButton();
            this.SuspendLayout();

            this.lblMessage.Location = new Point(20, 20);
            this.lblMessage.Size = new Size(620, 40);
            this.lblMessage.Text = "商品已经导入到易掌柜，请打开易掌柜查看和上传商品。";

            this.btnOpenTool.Location = new Point(20, 80);
            this.btnOpenTool.Size = new Size(120, 26);
            this.btnOpenTool.Text = "打开易掌柜";
            this.btnOpenTool.Click += new EventHandler(this.btnOpenTool_Click);

            this.btnExportPackage.Location = new Point(150, 80);
            this.btnExportPackage.Size = new Size(120, 26);
            this.btnExportPackage.Text = "导出数据包";
            this.btnExportPackage.Click += new EventHandler(this.btnExportPackage_Click);

            this.btnRestart.Location = new Point(480, 140);
            this.btnRestart.Size = new Size(80, 26);
            this.btnRestart.Text = "重新开始";
            this.btnRestart.Click += new EventHandler(this.btnRestart_Click);

            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnOpenTool);
            this.Controls.Add(this.btnExportPackage);
            this.Controls.Add(this.btnRestart);
            this.Name = "ImportLorraroCompleteView";
            this.Size = new Size(660, 190);
            this.ResumeLayout(false);
        }

        #region IImportLorraroCompleteView 成员

        public IImportLorraroCompletePresenter Presenter { get; set; }

        public void ShowView()
        {
            ToolViewBase toolView = ToolInfo.GetToolView(this.Presenter.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        /// <summary>
        /// 拍拍的商品不能导出淘宝数据包
        /// </summary>
        public void IsPaipaiChange(bool _isPaipai)
        {
            this._isPaipai = _isPaipai;
            this.btnExportPackage.Text = _isPaipai ? "导出拍拍数据包" : "导出淘宝数据包";
        }

        /// <summary>
        /// Only SysEnumSnatch.Alibaba changes anything. Any other sysId leaves the message and the
        /// button label as they are, including a label set earlier by IsPaipaiChange.
        /// </summary>
        public void ChangeMessage(int sysId)
        {
            if (sysId == (int)ViewEntity.SysEnumSnatch.Alibaba)
            {
                this.lblMessage.Text = "商品已经导入到易掌柜（阿里巴巴店铺），请打开易掌柜查看和上传商品。";
                this.btnExportPackage.Text = "导出阿里巴巴数据包";
            }
        }

        #endregion

        private void btnOpenTool_Click(object sender, EventArgs e)
        {
            this.Presenter.OnOpenTool();
        }

        /// <summary>
        /// The button only forwards; the presenter decides which package is written, while the
        /// label comes from IsPaipaiChange or ChangeMessage.
        /// </summary>
        private void btnExportPackage_Click(object sender, EventArgs e)
        {
            this.Presenter.OnExportPackage();
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            this.Presenter.OnReStart();
        }
    }
}
