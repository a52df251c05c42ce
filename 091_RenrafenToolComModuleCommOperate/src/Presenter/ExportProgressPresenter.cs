/*
 * Resumes and tracks a package export based on the last recorded operation step. Start reads that
 * step and collects the ids of transferred items still present. It marks the step as the export
 * stage, shows a bar seeded from the step's saved counts and starts the export service. On
 * completion, the counts are written back to the step and the export complete presenter is
 * started. The step saved through the operate service is the state shared between Start and the
 * completion handler.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Export.IService;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.Presenter
{
    /// <summary>
    /// 导出进度Presenter
    /// </summary>
    public class ExportProgressPresenter : CommonBasePresenter, IExportProgressPresenter
    {
        #region 属性定义
        private IExportPackageService _exportPackageService;

        private ICommonService _commonService;

        private IExportProgressView _exportProgressView;

        public IOperateService _operationService;

        public ISpItemService _spItemService;

        #endregion

        #region 构造
        /// <summary>
        /// The event subscriptions are made once here, so every export started by Start reports to
        /// these handlers.
        /// </summary>
        public ExportProgressPresenter(IExportProgressView exportProgressView, IExportPackageService exportPackageService,
            ICommonService commonService, IOperateService operationService, ISpItemService spItemService)
        {
            _spItemService = spItemService;
            _operationService = operationService;
            _exportProgressView = exportProgressView;
            _exportProgressView.Presenter = this;
            _exportPackageService = exportPackageService;
            _exportPackageService.ToolCode = ToolCode;
            _commonService = commonService;
            RegisterService(_exportPackageService);
            RegisterService(_commonService);
            RegisterService(_operationService);
            RegisterService(_spItemService);
            _exportPackageService.ProgressChanged += exportPackageService_ProgressChanged;
            _exportPackageService.IExportCompleted += exportPackageService_ImportCompleted;

        }
        #endregion

        #region 事件定义

        /// <summary>
        /// 完成
        /// </summary>
        /// <param name="successCount">成功数</param>
        /// <param name="failureCount">失败数</param>
        public void exportPackageService_ImportCompleted(int successCount, int failureCount)
        {
            // The success count and the sum of both counts are saved into the last step before the
            // next presenter starts. For example, 8 successes and 2 failures store 8 and 10.
            OperationData lastStep = _operationService.GetLastStep();
            lastStep.ExportSuccessCnt = successCount;
            lastStep.SourceFileRecordCnt = successCount + failureCount;
            _operationService.AddStep(lastStep);

            // A new complete presenter is fetched each time this handler runs, and it receives
            // this presenter's ToolCode.
            IExportCompletePresenter _exportCompletePresenter = ObjectGetter.GetPresenter<IExportCompletePresenter>();
            _exportCompletePresenter.ToolCode = ToolCode;
            _exportCompletePresenter.Start();
        }

        /// <summary>
        /// 刷新进度条信息
        /// </summary>
        /// <param name="viewEntity">进度条实体</param>
        public void exportPackageService_ProgressChanged(ProgressBarViewEntity viewEntity)
        {
            _exportProgressView.ShowCurrentProgress(viewEntity);
        }

        /// <summary>
        /// 导出天猫助理按钮事件
        /// </summary>
        public void Start(bool isTaobao5, int picOpeType)
        {
            OperationData lastStep = _operationService.GetLastStep();
            // Without a recorded step, or with SysId 0, nothing is shown and no export starts.
            if (lastStep == null || lastStep.SysId == 0)
            {
                return;
            }
            int sysEnum = lastStep.SysId;
            // Only transfer records whose target id matches a known non-zero item id are exported.
            // Repeated targets are kept.
            Dictionary<int, Sp_item> dictSpItem = new Dictionary<int, Sp_item>();
            IList<Sp_item> spItemList = new List<Sp_item>();
            List<int> spItemIdList = new List<int>();
            spItemList = _spItemService.GetList();
            if (spItemList != null)
            {
                foreach (Sp_item item in spItemList)
                {
                    if (item.Id != 0)
                    {
                        dictSpItem[item.Id] = item;
                    }
                }
            }
            IList<Sp_transferRecord> boughtRecords = _spItemService.GettransferedList();
            if (boughtRecords != null)
            {
                foreach (Sp_transferRecord col in boughtRecords)
                {
                    if (dictSpItem.ContainsKey(col.Targetitemid))
                    {
                        spItemIdList.Add(col.Targetitemid);
                    }

                }
            }
            // The step is marked as the package export stage and saved before the export starts.
            lastStep.Option = (int)StepEnum.ExportPackageB;
            _operationService.AddStep(lastStep);
            ProgressBarViewEntity bar = new ProgressBarViewEntity();
            // Progress starts from the counts stored in the step. For example, 10 records with 4
            // exported shows 4 of 10 and 6 remaining.
            bar.MaxValue = lastStep.SourceFileRecordCnt;
            bar.CurValue = lastStep.ExportSuccessCnt;
            bar.TaskInfo = "正在导出数据，请稍候";
            bar.ProgressInfo = string.Format("共{0}条商品，已导出{1}条，剩余{2}条", bar.MaxValue, bar.CurValue, bar.MaxValue - bar.CurValue);
            _exportProgressView.InitialAndShow(bar);
            Export.ViewEntity.SysEnum sEnum = Export.ViewEntity.SysEnum.None;
            string filePath = string.Empty;
            string picPath = string.Empty;
            // SysId 1 maps to Taobao, 2 to PaiPai and 7 to Alibaba; any other value leaves None.
            switch (sysEnum)
            {
                case 0:
                    sEnum = Export.ViewEntity.SysEnum.None;
                    break;
                case 1:
                    sEnum = Export.ViewEntity.SysEnum.Taobao;
                    break;
                case 2:
                    sEnum = Export.ViewEntity.SysEnum.PaiPai;
                    break;
                case 7:
                    sEnum = Export.ViewEntity.SysEnum.Alibaba;
                    break;
            }
            filePath = lastStep.FilePath;
            picPath = lastStep.PhotoPath;

            // When isTaobao5 is set, the overload that takes that flag is called; otherwise the
            // overload without it is used. Both get the step's file and photo paths.
            if (isTaobao5)
            {
                _exportPackageService.StartExport(sEnum, spItemIdList, filePath, picPath, isTaobao5, picOpeType);
                return;
            }
            _exportPackageService.StartExport(sEnum, spItemIdList, filePath, picPath, picOpeType);
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void OnStop()
        {
            // A stop is only attempted while the service reports it is running.
            if (_exportPackageService != null && _exportPackageService.InExc)
            {
                _exportPackageService.Stop();
            }
        }
        #endregion
    }
}
