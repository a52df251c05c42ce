/*
 * Drives the import-package progress screen. Start shows the view at an initial progress value,
 * reads the last recorded operation step to pick the source platform, and hands the file, the
 * photo path and the selection service's temporary folder to the import service. The import
 * service reports back through two events wired in the constructor. Progress reports go straight
 * to the view. Completion writes the counts onto the last operation step, saves it through AddStep
 * and starts the downloaded-items presenter. The operation service and item dao are fetched lazily
 * from ObjectGetter and given the shared tool code.
 */
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.Import.IService;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.Tool.TransPackage.Common;
using Renrafen.Tool.TransPackage.IPresenter;
using Renrafen.Tool.TransPackage.IService;
using Renrafen.Tool.TransPackage.IView;
using Renrafen.ToolBox.Common;
using ICommonService = Renrafen.Tool.TransPackage.IService.ICommonService;
namespace Renrafen.Tool.TransPackage.Presenter
{
    /// <summary>
    /// 导入数据包进度Presenter
    /// </summary>
    public class ImportProgressPresenter : IImportProgressPresenter
    {
        private IImportPackageService _importPackageService = null;
        private ICommonService _commonService = null;
        private IImportProgressView _importProgressView = null;
        private ISelectPackageService _selectPackageService = null;
        private IOperateService _operateService = null;
        private ISpItemDao _iSpItemDao = null;

        public ImportProgressPresenter(IImportProgressView importPackageView,
                                          IImportPackageService importPackageService,
                                          ICommonService commonService,
                                          ISelectPackageService selectPackageService)
        {
            this._selectPackageService = selectPackageService;
            this._importProgressView = importPackageView;
            this._importPackageService = importPackageService;
            this._commonService = commonService;
            // Both handlers are attached in the constructor, before any Start call, so
            // notifications raised during StartImport reach this presenter.
            this._importPackageService.ProgressChanged += new ProgressChangedEventHandler(importPackageService_ProgressChanged);
            this._importPackageService.ImportCompleted += new ImportCompletedEventHandler(importPackageService_ImportCompleted);
            // Links the view back to this presenter.
            this._importProgressView.Presenter = this;
            this._importPackageService.ToolCode = CommonData.ToolCode;
        }
        /// <summary>
        /// Created from ObjectGetter on first read and given CommonData.ToolCode then. An instance
        /// supplied through the setter is returned as is, without that assignment.
        /// </summary>
        private IOperateService OperateService
        {
            get
            {
                if (_operateService == null)
                {
                    _operateService = ObjectGetter.GetService<IOperateService>();
                    _operateService.ToolCode = CommonData.ToolCode;
                }
                return _operateService;
            }
            set
            {
                _operateService = value;
            }
        }
        /// <summary>
        /// Follows the same lazy pattern as OperateService: resolved from ObjectGetter on first
        /// read and stamped with the tool code.
        /// </summary>
        private ISpItemDao ISpItemDao
        {
            get
            {
                if (_iSpItemDao == null)
                {
                    _iSpItemDao = ObjectGetter.GetDao<ISpItemDao>();
                    _iSpItemDao.ToolCode = CommonData.ToolCode;
                }
                return _iSpItemDao;
            }
            set
            {
                _iSpItemDao = value;
            }
        }
        /// <summary>
        /// The total record count is success plus failure. For example, 48 imported and 2 failed
        /// give SourceFileRecordCnt 50 and ExportSuccessCnt 48. The updated last step is saved
        /// before the next screen starts.
        /// </summary>
        private void importPackageService_ImportCompleted(int successCount, int failureCount)
        {
            OperationData operationData = OperateService.GetLastStep();
            operationData.SourceFileRecordCnt = successCount + failureCount;
            operationData.ExportSuccessCnt = successCount;
            OperateService.AddStep(operationData);

            // Moves on to the downloaded-items screen only after the counts are stored.
            IShowDownloadItemsPresenter showDownloadItemsPresenter = ObjectGetter.GetPresenter<IShowDownloadItemsPresenter>();
            showDownloadItemsPresenter.Start();
        }
        /// <summary>
        /// Passes each progress entity from the import service to the view unchanged.
        /// </summary>
        private void importPackageService_ProgressChanged(ProgressBarViewEntity viewEntity)
        {
            _importProgressView.ShowCurrentProgress(viewEntity);
        }

        public void Start(string fileName, string photoPath)
        {
            //显示进度
            ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();

            // The view opens at 0 of 1, so the text reads total 1, imported 0, remaining 1, until
            // ProgressChanged reports new values.
            viewEntity.MaxValue = 1;
            viewEntity.CurValue = 0;
            viewEntity.TaskInfo = "正在导入数据包，请稍候";
            viewEntity.ProgressInfo = string.Format("共{0}条商品，已导入{1}条，剩余{2}条",
                                                                                         viewEntity.MaxValue,
                                                                                         viewEntity.CurValue,
                                                                                         viewEntity.MaxValue - viewEntity.CurValue);

            _importProgressView.InitialAndShow(viewEntity);
            // TM is the default, so a SysId that matches none of the cases below is imported as
            // TM.
            SysEnum sysEnum = SysEnum.TM;
            string tinyPicPath = string.Empty;
            // Start expects GetLastStep to return a saved step; that step's SysId decides the
            // platform.
            OperationData operationData = OperateService.GetLastStep();
            int sysId = operationData.SysId;
            // Maps the stored integer back to the enum. For example, a SysId equal to
            // (int)SysEnum.JD yields SysEnum.JD.
            switch (sysId)
            {
                case (int)SysEnum.TM:
                    sysEnum = SysEnum.TM;
                    break;
                case (int)SysEnum.TB:
                    sysEnum = SysEnum.TB;
                    break;
                case (int)SysEnum.JD:
                    sysEnum = SysEnum.JD;
                    break;
                case (int)SysEnum.Alibaba:
                    sysEnum = SysEnum.Alibaba;
                    break;
                case (int)SysEnum.PDD:
                    sysEnum = SysEnum.PDD;
                    break;
            }
            //保存文件路径，防止磁盘操作文件和图片
            tinyPicPath = _selectPackageService.TempFolder;
            // The thumbnail path is the selection service's TempFolder. Results come back through
            // the ProgressChanged and ImportCompleted handlers subscribed in the constructor.
            _importPackageService.StartImport(sysEnum, fileName, photoPath, tinyPicPath);

        }
    }
}
