/*
 * Runs the system base-data update behind a progress dialog. The constructor subscribes to the
 * service's progress and finish events. Start begins the update and then shows the dialog with a
 * fixed task message, and every progress event passes its counts plus that message to the view.
 * OnFinish shows any error, stops a service that is still executing after success, and closes the
 * dialog.
 */
using DevExpress.XtraEditors;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;

namespace Renrafen.ToolBox.Presenter
{
    class SysBaseDataPresenter : ISysBaseDataPresenter
    {

        ISysBaseDataView _sysBaseDataView;
        ISysBaseDataService _service;
        string _taskInfo;


        public SysBaseDataPresenter(ISysBaseDataService service, ISysBaseDataView sysBaseDataView)
        {
            this._sysBaseDataView = null;
            this._service = null;
            this._taskInfo = "使用微店上货助理前，需要更新系统基础数据，请稍候";


            this._sysBaseDataView = sysBaseDataView;
            this._sysBaseDataView.Presenter = this;


            this._service = service; ;
            this._service.SysBaseDataProgressChanged += new SysBaseDataProgressChangedEventHanlder(service_SysBaseDataProgressChanged);

            this._service.SysBaseDataProgressFinish += new SysBaseDataProgressFinishEventHanlder(OnFinish);
        }

        void service_SysBaseDataProgressChanged(int mainMaxValue, int mainCurValue, int curTaskMaxValue, int curTaskValue, string curProgressInfo)
        {
            this._sysBaseDataView.SetCurProgressInfo(curProgressInfo, mainMaxValue, mainCurValue, curTaskMaxValue, curTaskValue, this._taskInfo);
        }


        #region ISysBaseDataPresenter 成员

        public void Start()
        {
            this._service.StartUpdate();

            // The update starts before the dialog is shown, so progress events raised in between
            // reach a view that is not yet visible.
            this._sysBaseDataView.InitialAndShowUseDialog(this._taskInfo);
        }

        /// <summary>
        /// On failure the service is not stopped; the dialog is closed in every case.
        /// </summary>
        public void OnFinish(bool suc, string errMsg)
        {
            if (!suc)
            {
                XtraMessageBox.Show("系统基础数据更新失败，" + errMsg);
            }
            else if (this._service.InExc)
            {
                this._service.Stop();
            }
            this._sysBaseDataView.CloseView();
        }

        /// <summary>
        /// Closes only the dialog. The service keeps running, and its finish event still reaches
        /// OnFinish later.
        /// </summary>
        public void OnUpdateBackground()
        {
            this._sysBaseDataView.CloseView();
        }

        #endregion

    }
}
