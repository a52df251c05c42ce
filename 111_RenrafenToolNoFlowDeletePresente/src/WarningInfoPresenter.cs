/*
 * Shows the warning screen that opens the tool and, when the user moves on, chooses between
 * resuming and starting over. OnNext reads the last recorded operation. A positive Option other
 * than 10 hands control to the last-operation presenter. No record, a non-positive Option or 10
 * clears all stored data through the delete service and shows the start view.
 */
using System.Windows.Forms;

using Renrafen.Tool.NoFlowDelete.IPresenter;
using Renrafen.Tool.NoFlowDelete.IView;
using Renrafen.Tool.NoFlowDelete.IService;
using Renrafen.Tool.NoFlowDelete.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;

namespace Renrafen.Tool.NoFlowDelete.Presenter
{
    public class WarningInfoPresenter : IWarningInfoPresenter
    {
        private ISpItemService _spItemService;
        private IOperateService _operateService;
        private INoFlowDeleteService _noFlowDeleteService;
        private IWarningInfoView _infoView;
        /// <summary>
        /// Each service receives the current tool code from CommonData before use, and the view is
        /// bound to this presenter so its actions reach OnNext.
        /// </summary>
        public WarningInfoPresenter(ISpItemService spItemService,
            IOperateService operateService,
            IWarningInfoView infoView,
            INoFlowDeleteService noFlowDeleteService)
        {
            this._spItemService = spItemService;
            this._spItemService.ToolCode = CommonData.ToolCode;
            this._operateService = operateService;
            this._operateService.ToolCode = CommonData.ToolCode;
            this._noFlowDeleteService = noFlowDeleteService;
            this._noFlowDeleteService.ToolCode = CommonData.ToolCode;
            this._infoView = infoView;
            this._infoView.Presenter = this;
        }
        #region IWarningInfoPresenter
        public void Start()
        {
            this._infoView.ShowView();
        }
        public void OnNext()
        {
            OperationData spOperationData = _operateService.GetLastStep();
            if (spOperationData != null)//存在记录
            {
                // For example, Option 3 leads to the resume prompt, whereas Option 0 or 10
                // discards the saved progress.
                if (spOperationData.Option > 0 && spOperationData.Option != 10)
                {
                    TransStepInfo transStepInfo = new TransStepInfo();
                    ILastOpePresenter lastOpePresenter = ObjectGetter.GetPresenter<ILastOpePresenter>();
                    lastOpePresenter.Start();
                }
                else
                {
                    // Data is cleared before the start view appears so that it begins from an
                    // empty state.
                    this._noFlowDeleteService.ClearAll();
                    IStartNoFlowPresenter startNoFlowPresenter = ObjectGetter.GetPresenter<IStartNoFlowPresenter>();
                    startNoFlowPresenter.ShowMainView();
                }
            }
            else//新表执行工作流程
            {
                this._noFlowDeleteService.ClearAll();
                IStartNoFlowPresenter startNoFlowPresenter = ObjectGetter.GetPresenter<IStartNoFlowPresenter>();
                startNoFlowPresenter.ShowMainView();
            }
        }
        #endregion
    }
}
