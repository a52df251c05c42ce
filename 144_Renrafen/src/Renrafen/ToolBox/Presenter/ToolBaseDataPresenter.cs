/*
 * Updates base data for the requested tool types and relays progress to a view. The constructor
 * subscribes to the service's progress and finish events, and Start hands the type list to the
 * service. Progress events go to the view together with the fixed task message. OnFinish shows a
 * message box on failure, or stops a service that is still executing on success. Nothing in this
 * class shows or closes the view.
 */
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Presenter
{
    class ToolBaseDataPresenter : IToolBaseDataPresenter
    {

        IToolBaseDataView _toolBaseDataView;
        IToolBaseDataService _service;
        string _taskInfo;  //使用工具前，需要更新该工具所需基础数据，请稍候

        public ToolBaseDataPresenter(IToolBaseDataService service, IToolBaseDataView toolBaseDataView)
        {
            this._toolBaseDataView = null;
            this._service = null;
            this._taskInfo = "使用工具前，需要更新该工具所需基础数据，请稍候";


            this._toolBaseDataView = toolBaseDataView;
            this._toolBaseDataView.Presenter = this;


            this._service = service; ;
            this._service.ToolBaseDataProgressChanged += new ToolBaseDataProgressChangedEventHanlder(_service_ToolBaseDataProgressChanged);

            this._service.ToolBaseDataProgressFinish += new ToolBaseDataProgressFinishEventHanlder(OnFinish);
        }

        void _service_ToolBaseDataProgressChanged(int mainMaxValue, int mainCurValue, int curTaskMaxValue, int curTaskValue, string curProgressInfo)
        {
            this._toolBaseDataView.SetCurProgressInfo(curProgressInfo, mainMaxValue, mainCurValue, curTaskMaxValue, curTaskValue, this._taskInfo);
        }

        #region IToolBaseDataPresenter 成员

        public void Start(IList<ToolBaseDataTypeEnum> listBaseDataType)
        {
            // Unlike the system base-data presenter, this Start does not open the view; it only
            // starts the service update.
            this._service.StartUpdate(listBaseDataType);
        }

        /// <summary>
        /// Failure leaves the service running; success stops it only if it is still executing. The
        /// view is never closed here.
        /// </summary>
        public void OnFinish(bool suc, string errMsg)
        {
            if (!suc)
            {
                XtraMessageBox.Show("基础数据更新失败，" + errMsg);
            }
            else if (this._service.InExc)
            {
                this._service.Stop();
            }



        }

        #endregion

    }
}
