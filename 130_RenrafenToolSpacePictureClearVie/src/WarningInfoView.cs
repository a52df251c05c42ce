/*
 * Shows the usage notice and lets the user move on only after agreeing. Agreement is stored in the
 * Agree user setting. Once it is stored, ShowView displays the page and then immediately calls the
 * presenter's OnNext, skipping the manual step.
 */
using System;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.SpacePictureClear.Common;
using Renrafen.Tool.SpacePictureClear.IPresenter;
using Renrafen.Tool.SpacePictureClear.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SpacePictureClear.View
{
    /// <summary>
    /// 使用提示页面：同意后进入下一步，同意过的以后直接进入下一步
    /// </summary>
    public partial class WarningInfoView : XtraUserControl, IWarningInfoView
    {
        private IWarningInfoPresenter _presenter;

        public WarningInfoView()
        {
            InitializeComponent();
        }

        #region implement IView
        public IWarningInfoPresenter Presenter
        {
            get { return _presenter; }
            set { _presenter = value; }
        }

        /// <summary>
        /// 显示页面；以前同意过时直接进入下一步
        /// </summary>
        public void ShowView()
        {
            bool agree = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "Agree", "false"));
            // Setting Checked raises CheckedChanged only when the value changes. The next line
            // syncs btnNext explicitly, which also covers the unchanged case.
            this.chkApprove.Checked = agree;
            this.btnNext.Enabled = this.chkApprove.Checked;

            ToolViewBase toolview = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolview != null)
            {
                toolview.DisplayView(this);
            }
            // OnNext runs after DisplayView, so the page is placed in the host before the
            // presenter advances.
            if (this.btnNext.Enabled)
            {
                Presenter.OnNext();
            }
        }
        #endregion

        private void chkApprove_CheckedChanged(object sender, EventArgs e)
        {
            this.btnNext.Enabled = this.chkApprove.Checked;
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Agree is only ever set to true here. Unchecking the box later never clears the
            // stored value.
            ToolServer.ConfigData.SetUserConfig("AppConfig", CommonData.ToolCode, "Agree", "true");
            Presenter.OnNext();
        }
    }
}
