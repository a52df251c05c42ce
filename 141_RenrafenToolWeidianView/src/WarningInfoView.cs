/*
 * Shows the warning text with an agree check box and a next button, and moves on through the
 * presenter's OnNext once the user agrees. ShowView loads the saved agreement flag into the check
 * box, and when it is already set, it calls OnNext right away. Clicking next saves the flag as
 * "true" before calling OnNext, so later runs can skip the prompt.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using Renrafen.CommonUtil;
using Renrafen.Tool.Weidian.Common;
using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.Tool.Weidian.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Weidian.View
{
    public partial class WarningInfoView : XtraUserControl, IWarningInfoView
    {
        private IWarningInfoPresenter _presenter;

      
        public WarningInfoView()
        {
            InitializeComponent();
        }

        #region event
        private void chkApprove_CheckedChanged(object sender, EventArgs e)
        {
            this.btnNext.Enabled = this.chkApprove.Checked;
        }
        #endregion

        #region implement IView
        public IWarningInfoPresenter Presenter 
        {
            get { return _presenter; }
            set { _presenter = value; }
        }

        public void ShowView()
        {
            // The setting is read as a string with "false" as its default, so a user with no saved
            // value starts unchecked and must agree by hand.
            bool agree = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "Snatch", "Agree", "false"));
            this.chkApprove.Checked = agree;
            // Setting Checked only fires CheckedChanged when the value changes, so the button
            // state is set here as well for the unchanged case.
            this.btnNext.Enabled = this.chkApprove.Checked;

            ToolViewBase toolview = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolview != null)
            {
                toolview.DisplayView(this);
            }
            // The view is shown before this check, so OnNext runs only after it has been
            // displayed.
            if (this.btnNext.Enabled)
            {
                Presenter.OnNext();
            }
        }

        #endregion

        private void btnNext_Click(object sender, EventArgs e)
        {
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Snatch", "Agree", "true");
            Presenter.OnNext();
        }
    }
}
