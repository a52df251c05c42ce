/*
 * Final page of the import into the Renrafen tool: a fixed done message plus buttons to open the
 * tool, export a package or restart. Each button forwards to the presenter and has no logic of its
 * own. ShowView mounts the control in the host view found by Presenter.ToolCode and shows nothing
 * when that lookup returns null.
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
    /// 导入人人发完成页面：打开人人发、导出数据包或重新开始。
    /// </summary>
    public class ImportRenrafenCompleteView : XtraUserControl, IImportRenrafenCompleteView
    {
        private LabelControl lblMessage;
        private SimpleButton btnOpenTool;
        private SimpleButton btnExportPackage;
        private SimpleButton btnRestart;
        private bool _isPaipai;

        public ImportRenrafenCompleteView()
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
            this.lblMessage.Text = "商品已经导入到人人发，请打开人人发查看和上传商品。";

            this.btnOpenTool.Location = new Point(20, 80);
            this.btnOpenTool.Size = new Size(120, 26);
            this.btnOpenTool.Text = "打开人人发";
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
            this.Name = "ImportRenrafenCompleteView";
            this.Size = new Size(660, 190);
            this.ResumeLayout(false);
        }

        #region IImportRenrafenCompleteView 成员

        public IImportRenrafenCompletePresenter Presenter { get; set; }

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
            // The label depends only on the flag: true picks the first wording, false the second.
            // The call can be repeated whenever the item source changes.
            this.btnExportPackage.Text = _isPaipai ? "导出拍拍数据包" : "导出淘宝数据包";
        }

        #endregion

        private void btnOpenTool_Click(object sender, EventArgs e)
        {
            this.Presenter.OnOpenTool();
        }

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
