/*
 * A modal browser window in which the presenter runs an upload on the embedded MyWebBrowser.
 * UploadOnline resets the state flags, hands the browser to the presenter, and blocks in
 * ShowDialog. The presenter then drives the window through AutoExcSateChange and AfterUpload. A
 * timer started on Load shows a modal progress dialog while automatic execution is reported. It
 * relays the progress dialog's cancel or manual choice back to the presenter. Closing before
 * AfterUpload stops the upload.
 */
using System;
using System.Windows.Forms;
using IfacesEnumsStructsClasses;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Engine;

namespace Renrafen.ToolBox.Business.View.Shop
{
    /// <summary>
    /// 上架、编辑界面
    /// </summary>
    internal partial class UploadOnlineView : Form, IUploadOnlineView, IViewBase
    {
        #region 变量

        /// <summary>
        /// 进度条窗体
        /// </summary>
        private UploadOnlineProgessView _progessForm = null;
        /// <summary>
        /// 正在执行中
        /// </summary>
        private bool _inAutoExc = false;
        /// <summary>
        /// 是否可关闭窗体
        /// </summary>
        private bool _canClose = false;
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public UploadOnlineView()
        {
            InitializeComponent();
            _progessForm = new UploadOnlineProgessView();
        }
        #endregion

        #region IUploadOnlineView接口

        /// <summary>
        /// 执行结束后
        /// </summary>
        /// <param name="isSuc"></param>
        /// <param name="errMsg"></param>
        public void AfterUpload(bool isSuc, string errMsg)
        {
            // The error message travels back to the caller through Tag, with the outcome in
            // DialogResult.
            this.Tag = errMsg;
            if (isSuc)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }
            _inAutoExc = false;
            // Marking the form closable first makes FormClosing take the normal path instead of
            // stopping the upload.
            _canClose = true;
            this.Close();
        }

        /// <summary>
        /// 自动执行状态被改变(是否正在自动执行)
        /// </summary>
        public void AutoExcSateChange(bool autoExcState)
        {
            _inAutoExc = autoExcState;
        }

        /// <summary>
        /// 业务类对象
        /// </summary>
        public IUploadOnlinePresenter Presenter
        {
            get;
            set;
        }

        /// <summary>
        /// 执行上传
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="contentType"></param>
        public void UploadOnline(int sysId, ContentTypeEnum contentType)
        {
            // The flags are reset before the presenter call, so any state change the presenter
            // reports during OnUploadOnline is kept.
            _canClose = false;
            _inAutoExc = false;
            this.Presenter.OnUploadOnline(myWebBrowser1, sysId, contentType);
            this.ShowDialog();
        }

        #endregion

        #region 界面事件

        /// <summary>
        /// 定时器方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The progress dialog is opened only while automation runs, it is not already shown,
            // and this window is visible.
            if (_inAutoExc && !_progessForm.Visible && this.Visible)
            {
                _progessForm.TopMost = true;
                // Tag is cleared so a choice from an earlier showing is not acted on again.
                _progessForm.Tag = null;
                try
                {
                    // This call blocks inside the tick until the progress dialog closes. Its Tag
                    // then says whether the user cancelled or switched to manual operation.
                    _progessForm.ShowDialog();
                    if (_progessForm.Tag != null && _progessForm.Tag.ToString() == "cancel")
                    {
                        this.Presenter.OnStopUpload();
                    }
                    else if (_progessForm.Tag != null && _progessForm.Tag.ToString() == "manualope")
                    {
                        this.Presenter.OnManualOpe();
                    }
                }
                catch
                {
                    // If showing the progress dialog fails, it just drops out of top-most mode.
                    _progessForm.TopMost = false;
                }
            }
            else if (!_inAutoExc && _progessForm.Visible)
            {
                // Once automation stops, any open progress dialog is hidden.
                _progessForm.Hide();
            }
        }

        /// <summary>
        /// 主窗口关闭时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UploadOnlineView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Reached when the user closes the window before AfterUpload. The presenter is told to
            // stop, and the browser is detached from the form.
            if (!_canClose)
            {
                this.Presenter.OnStopUpload();
                if (this.myWebBrowser1 != null)
                {
                    this.myWebBrowser1.Parent = null;
                }
            }
            else
            {
                _progessForm.Hide();
                timer1.Enabled = false;
            }
        }

        /// <summary>
        /// 界面加载时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UploadOnlineView_Load(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }
        #endregion
    }
}
