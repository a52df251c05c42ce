/*
 * Connects a tool data update service to a progress view. The constructor registers itself as the
 * view's presenter and subscribes to the service's progress and finish events. Start hands the
 * chosen data types to the service, and each progress event is relayed to the view. The finish
 * event either reports the error or stops a service that is still running.
 */
namespace ToolDataUpdate
{
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;

using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IService;

using HmSdk;
using Renrafen.CommonUtil;
using MGJSDK;
using PDDZHULISDK;
using Renrafen.ToolBox.Controls;
using TopSdk;
using VdianSdk;
using ObdeBex;
using Alibaba.Api.Response;
using Alibaba.Api.Request;

using Renrafen.ToolBox.Tool.Helper;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Controls.Base;
using Alibaba.Api;

using Top.Api.Request;
using Top.Api.Response;
using Renrafen.Common;

using Renrafen.ApiClient.Request;
using Renrafen.ApiClient.Response;

using AlibabaSdk.Request;
using AlibabaSdk.Response;

using FCCSDK;
using Renrafen.ToolBox.Tool.Fcc.Request;


using Pop.Pdd.Api.Request;
using Pop.Pdd.Api.Response;
using QQBuySdk;
using App.ToolDataLoading;
    internal class ToolDataProgressPresenter : IProgressPresenter, IPresenterBase
    {
        private Views.Progress.IProgressView view;
        private App.ToolBase.Update.IToolBaseDataService service;
		private string progressCaption;
        public ToolDataProgressPresenter(App.ToolBase.Update.IToolBaseDataService toolBaseDataService, Views.Progress.IProgressView progressView)
        {
            view = null;
            service = null;
			progressCaption = "";

            view = progressView;
            view.Presenter = this;

            service = toolBaseDataService;
            service.ToolBaseDataProgressChanged += new ToolBaseDataProgressChangedEventHanlder(OnProgressChanged);
			service.ToolBaseDataProgressFinish += new ToolBaseDataProgressFinishEventHanlder(OnFinish);
        }

        /// <summary>
        /// Relays the type and item counters and the message unchanged; the caption passed along is
        /// never reassigned in this class.
        /// </summary>
        private void OnProgressChanged(int typeIndex, int typeCount, int itemIndex, int itemCount,string message)
        {
            view.SetCurProgressInfo(message, typeIndex, typeCount, itemIndex, itemCount, progressCaption);
        }

        public void Start(IList<ToolBaseDataTypeEnum> dataTypes)
        {
            service.StartUpdate(dataTypes);
        }

        public void OnFinish(bool success, string errorMessage)
        {
            // On failure only the message box is shown and the service is not stopped; on success
            // Stop runs only if IsRunning is still true.
            if (!success)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("错误：" + errorMessage);
            }
            else if (service.IsRunning)
            {
                service.Stop();
            }
        }  
    }
}
