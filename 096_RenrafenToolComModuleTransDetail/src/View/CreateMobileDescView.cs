/*
 * Collects the options for generating mobile detail pages, then shows the progress control in the
 * same window. ShowView keeps the item IDs, row indexes and edit types, loads four options from
 * the user config, shows the settings panel and opens the dialog. Start writes the options back to
 * the config and hands the stored lists to the presenter's OnNext. InitialProgress swaps the
 * settings panel for the given progress control, and CloseView closes the form from any thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.TransDetail.View
{
    /// <summary>
    /// 一键生成手机详情：先选生成方式，开始后在本窗体中显示可取消的进度
    /// </summary>
    internal class CreateMobileDescView : XtraForm, ICreateMobileDescView, IViewBase
    {
        private System.ComponentModel.IContainer components = null;
        private Panel panelSetting;
        private CheckEdit chkKeepMobileDesc;
        private CheckEdit chkCreateText;
        private CheckEdit chkFilterChar;
        private TextEdit txtFilterChar;
        private SimpleButton btnStart;
        private SimpleButton btnClose;
        private Panel panelProgress;

        /// <summary>
        /// These three lists are passed unchanged to OnNext; a null or empty ID list makes Start do
        /// nothing.
        /// </summary>
        private List<int> _itemIdList;
        private List<int> _rowIndexList;
        private IList<int> _batchEditTypeList;

        public CreateMobileDescView()
        {
            this.InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        #region ICreateMobileDescView 成员

        public ICreateMobileDescPresenter CreateMobileDescPresenter { get; set; }

        public void ShowView(List<int> itemIdList, List<int> rowIndexList, IList<int> batchEditTypeList)
        {
            _itemIdList = itemIdList;
            _rowIndexList = rowIndexList;
            _batchEditTypeList = batchEditTypeList;
            // Each option falls back to the given default when the user config has no value; these
            // are the same four keys btnStart_Click writes.
            this.chkKeepMobileDesc.Checked = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "MobileDesc", "IsNewCreateMobileDesc", "true"));
            this.chkCreateText.Checked = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "WirelessDesc", "CreateType", "false"));
            this.chkFilterChar.Checked = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "WirelessDesc", "IsFilterChar", "false"));
            this.txtFilterChar.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "WirelessDesc", "FilterChar", "军队,警察,治愈,淘宝");
            // Settings are shown and progress hidden on every open, so the dialog always starts at
            // the settings step.
            this.panelSetting.Visible = true;
            this.panelProgress.Visible = false;
            this.ShowDialog();
        }

        /// <summary>
        /// 把进度控件放进本窗体
        /// </summary>
        public void InitialProgress(UserControl progressBarWithCancelView)
        {
            // Any earlier progress control is removed before the new one fills the panel.
            this.panelProgress.Controls.Clear();
            progressBarWithCancelView.Dock = DockStyle.Fill;
            this.panelProgress.Controls.Add(progressBarWithCancelView);
            this.panelSetting.Visible = false;
            this.panelProgress.Visible = true;
        }

        public void CloseView()
        {
            // Progress can end on a worker thread, so the close is then run on the form's thread
            // through Invoke.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.Close));
                return;
            }
            this.Close();
        }

        #endregion

        private void btnStart_Click(object sender, EventArgs e)
        {
            // Nothing happens when there are no items or NeedOrderHighVer returns true; the
            // options are saved only once generation goes ahead.
            if (_itemIdList == null || _itemIdList.Count <= 0 || this.CreateMobileDescPresenter.NeedOrderHighVer())
            {
                return;
            }
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MobileDesc", "IsNewCreateMobileDesc", DataConvert.ToString(this.chkKeepMobileDesc.Checked));
            ToolServer.ConfigData.SetUserConfig("AppConfig", "WirelessDesc", "CreateType", DataConvert.ToString(this.chkCreateText.Checked));
            ToolServer.ConfigData.SetUserConfig("AppConfig", "WirelessDesc", "IsFilterChar", DataConvert.ToString(this.chkFilterChar.Checked));
            // The word list is trimmed before it is stored.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "WirelessDesc", "FilterChar", this.txtFilterChar.Text.Trim());
            // OnNext receives the lists stored by ShowView.
            this.CreateMobileDescPresenter.OnNext(_itemIdList, _rowIndexList, _batchEditTypeList);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelSetting = new Panel();
            this.chkKeepMobileDesc = new CheckEdit();
            this.chkCreateText = new CheckEdit();
            this.chkFilterChar = new CheckEdit();
            this.txtFilterChar = new TextEdit();
            this.btnStart = new SimpleButton();
            this.btnClose = new SimpleButton();
            this.panelProgress = new Panel();
            this.panelSetting.SuspendLayout();
            this.SuspendLayout();
            //
            // settings
            //
            this.chkKeepMobileDesc.Location = new Point(20, 16);
            this.chkKeepMobileDesc.Size = new Size(420, 20);
            this.chkKeepMobileDesc.Text = "已有手机详情的商品不重新生成";
            this.chkCreateText.Location = new Point(20, 44);
            this.chkCreateText.Size = new Size(420, 20);
            this.chkCreateText.Text = "手机详情中也加入描述的文字";
            this.chkFilterChar.Location = new Point(20, 72);
            this.chkFilterChar.Size = new Size(150, 20);
            this.chkFilterChar.Text = "去掉文字中的词：";
            this.txtFilterChar.Location = new Point(176, 71);
            this.txtFilterChar.Size = new Size(300, 21);
            this.btnStart.Location = new Point(300, 110);
            this.btnStart.Size = new Size(90, 26);
            this.btnStart.Text = "开始生成";
            this.btnStart.Click += new EventHandler(this.btnStart_Click);
            this.btnClose.Location = new Point(400, 110);
            this.btnClose.Size = new Size(76, 26);
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.panelSetting.Controls.Add(this.chkKeepMobileDesc);
            this.panelSetting.Controls.Add(this.chkCreateText);
            this.panelSetting.Controls.Add(this.chkFilterChar);
            this.panelSetting.Controls.Add(this.txtFilterChar);
            this.panelSetting.Controls.Add(this.btnStart);
            this.panelSetting.Controls.Add(this.btnClose);
            this.panelSetting.Dock = DockStyle.Fill;
            this.panelSetting.Name = "panelSetting";
            //
            // panelProgress
            //
            this.panelProgress.Dock = DockStyle.Fill;
            this.panelProgress.Name = "panelProgress";
            this.panelProgress.Visible = false;
            //
            // CreateMobileDescView
            //
            this.ClientSize = new Size(660, 160);
            this.Controls.Add(this.panelSetting);
            this.Controls.Add(this.panelProgress);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "CreateMobileDescView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "一键生成手机详情";
            this.panelSetting.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
