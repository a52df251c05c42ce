/*
 * Decides how a tool session resumes. Start reads the per-user autoContinue setting and either
 * goes straight on through OnContinue or shows the last-operation view. That view calls back into
 * OnRestart or OnContinue, and both hand control to the no-flow-delete presenter's Start.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using Renrafen.Tool.NoFlowDelete.IPresenter;
using Renrafen.Tool.NoFlowDelete.IView;
using Renrafen.Tool.NoFlowDelete.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.Tool.NoFlowDelete.Presenter
{
    public class LastOpePresenter : ILastOpePresenter
    {
        private ILastOpeView _lastOpeView;
        /// <summary>
        /// Registers itself as the view's presenter so the view's actions reach this instance.
        /// </summary>
        public LastOpePresenter(ILastOpeView lastOpeView)
        {
            this._lastOpeView = lastOpeView;
            this._lastOpeView.Presenter = this;
        }
        #region ILastOpePresenter
        public void Start()
        {
            // The setting is looked up under AppConfig for the current tool code; when it is
            // absent the default "false" applies, so the view is shown.
            string autoContinue = DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "autoContinue", "false")).ToString();
            if (Convert.ToBoolean(autoContinue))//开启自动继续
            {
                this.OnContinue();
            }
            else
            {
                this._lastOpeView.ShowView();
            }
        }
        public void OnRestart()
        {
            INoFlowDeletePresenter noFlowDeletePresenter = ObjectGetter.GetPresenter<INoFlowDeletePresenter>();
            noFlowDeletePresenter.Start();
        }
        public void OnContinue()
        {
            INoFlowDeletePresenter noFlowDeletePresenter = ObjectGetter.GetPresenter<INoFlowDeletePresenter>();
            noFlowDeletePresenter.Start();
        }
        #endregion
    }
}
