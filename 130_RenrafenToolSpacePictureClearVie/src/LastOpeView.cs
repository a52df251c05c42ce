/*
 * Offers the user a choice between resuming an unfinished earlier operation and starting over, and
 * passes that choice to the presenter. ShowView places the page inside the tool's host view, and
 * the two buttons call the presenter's OnContinue or OnRestart.
 */
using System;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.SpacePictureClear.Common;
using Renrafen.Tool.SpacePictureClear.IPresenter;
using Renrafen.Tool.SpacePictureClear.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SpacePictureClear.View
{
    /// <summary>
    /// 上次操作记录提示页面：继续上次的操作或重新开始
    /// </summary>
    public partial class LastOpeView : XtraUserControl, ILastOpeView
    {
        private ILastOpePresenter _presenter;

        public LastOpeView()
        {
            InitializeComponent();
        }

        #region implement IView
        public ILastOpePresenter Presenter
        {
            get { return _presenter; }
            set { _presenter = value; }
        }

        public void ShowView()
        {
            // When no host view is found for the tool code, the page is simply not displayed.
            ToolViewBase toolview = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolview != null)
            {
                toolview.DisplayView(this);
            }
        }
        #endregion

        private void btnContinue_Click(object sender, EventArgs e)
        {
            // 选了“以后自动继续”时，下次打开工具不再显示本页（LastOpePresenter.Start 读取该设置）
            if (this.chkAutoContinue.Checked)
            {
                // The setting is only ever written as "true" here; leaving the box unchecked keeps
                // whatever value was stored before.
                ToolServer.ConfigData.SetUserConfig("AppConfig", CommonData.ToolCode, "autoContinue", "true");
            }
            Presenter.OnContinue();
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            Presenter.OnRestart();
        }
    }
}
