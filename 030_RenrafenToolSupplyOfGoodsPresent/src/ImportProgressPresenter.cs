/*
 * Drives the progress screen for importing a package. Start puts the view into an initial progress
 * state, picks the import source from the last recorded operation step, and hands the file, the
 * photo path and the select-package service's temp folder to the import service. The import
 * service reports back through two events subscribed in the constructor. Progress updates go
 * straight to the view. Completion writes the record counts into the last operation step and then
 * starts the download-items presenter. The remaining public methods pass calls through to the same
 * view so other presenters can reuse it, as the export flow does.
 */
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.Import.IService;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.Tool.SupplyOfGoods.Common;
using Renrafen.Tool.SupplyOfGoods.IPresenter;
using Renrafen.Tool.SupplyOfGoods.IService;
using Renrafen.Tool.SupplyOfGoods.IView;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SupplyOfGoods.Presenter
{
    public class ImportProgressPresenter : IImportProgressPresenter
    {
        private IImportPackageService _importPackageService;
        private Renrafen.Tool.SupplyOfGoods.IService.ICommonService _commonService;
        private IImportProgressView _importProgressView;
        private ISelectPackageService _selectPackageService;

        private IOperateService _operateService;

        private ISpItemDao _iSpItemDao;

        /// <summary>
        /// Every progress and completion event this import service raises reaches this presenter
        /// for its lifetime. The view is given this presenter so its callbacks come back here. The
        /// service gets the tool code before any import can start.
        /// </summary>
        public ImportProgressPresenter(IImportProgressView importPackageView, 
            IImportPackageService importPackageService, Renrafen.Tool.SupplyOfGoods.IService.ICommonService commonService, ISelectPackageService selectPackageService)
        {
            this._selectPackageService = selectPackageService;
            this._importProgressView = importPackageView;
            this._importPackageService = importPackageService;
            _commonService = commonService;

            this._importPackageService.ProgressChanged += new Renrafen.Tool.ComModule.Import.IService.ProgressChangedEventHandler(this.importPackageService_ProgressChanged);
            this._importPackageService.ImportCompleted += new Renrafen.Tool.ComModule.Import.IService.ImportCompletedEventHandler(this.importPackageService_ImportCompleted);
            _importProgressView.Presenter = this;

            this._importPackageService.ToolCode = CommonData.ToolCode;

        }

        /// <summary>
        /// Resolved on first read rather than in the constructor, and given the tool code at that
        /// moment. A value assigned through the setter is used as is, and no tool code is set on
        /// it.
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
            set { _operateService = value; }
        }

        /// <summary>
        /// Same lazy pattern as OperateService: the DAO is resolved and given the tool code on
        /// first read.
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
            set { _iSpItemDao = value; }
        }


        /// <summary>
        /// Records the outcome on the current operation step before moving on. With 8 successes and
        /// 2 failures the step gets SourceFileRecordCnt 10 and ExportSuccessCnt 8 and is saved
        /// again through AddStep. Only after that is the download-items screen started.
        /// </summary>
        private void importPackageService_ImportCompleted(int successCount, int failureCount)
        {
            OperationData operationData = OperateService.GetLastStep();
            operationData.SourceFileRecordCnt = successCount + failureCount;
            operationData.ExportSuccessCnt = successCount;
            OperateService.AddStep(operationData);
            IShowDownloadItemsPresenter presenter = ObjectGetter.GetPresenter<IShowDownloadItemsPresenter>();
            presenter.Start();
        }

        private void importPackageService_ProgressChanged(ProgressBarViewEntity viewEntity)
        {
            _importProgressView.ShowCurrentProgress(viewEntity);
        }

        public void Start(string fileName,string photoPath)
        {
            // The bar starts at 0 of 1, so the formatted text reads 1 total, 0 imported, 1
            // remaining until the import service reports its first progress.
            ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
            viewEntity.MaxValue = 1;
            viewEntity.CurValue = 0;
            viewEntity.TaskInfo = "正在导入数据包，请稍候";
            viewEntity.ProgressInfo = string.Format("共{0}条商品，已导入{1}条，剩余{2}条"
                   , viewEntity.MaxValue, viewEntity.CurValue, viewEntity.MaxValue - viewEntity.CurValue);

            _importProgressView.InitialAndShow(viewEntity);

            SysEnum sysId = SysEnum.操作进出仓导入;
            string tempFolder = string.Empty;
            OperationData operationData = OperateService.GetLastStep();
            int sysValue = operationData.SysId;
            // The last step's SysId chooses the import source. The values 0, 1, 7 and 9 each map
            // to their own SysEnum value. The value 8 and any other number keep the default
            // 操作进出仓导入 set above.
            switch (sysValue)
            {
                case 0:
                    sysId = SysEnum.操作进出仓导入;
                    break;
                case 1:
                    sysId = SysEnum.寻货助手导入;
                    break;
                case 7:
                    sysId = SysEnum.供销通导入;
                    break;
                case 9:
                    sysId = SysEnum.数据包导入;
                    break;
                case 8:
                    break;
            }

            // The temp folder is read from the select-package service at this moment, so it
            // reflects whatever that service holds when Start runs.
            tempFolder = _selectPackageService.TempFolder;
            _importPackageService.StartImport(sysId, fileName, photoPath, tempFolder);
        }

        /// <summary>
        /// This and the next methods only forward to the view, which lets callers such as the
        /// export flow drive this progress screen.
        /// </summary>
        public void Intitial(ProgressBarViewEntity viewEntity)
        {
            _importProgressView.Intitial(viewEntity);
        }

        public void ShowCurrentProgress(ProgressBarViewEntity viewEntity)
        {
            _importProgressView.ShowCurrentProgress(viewEntity);
        }

        public void InitialAndShow(ProgressBarViewEntity viewEntity)
        {
            _importProgressView.InitialAndShow(viewEntity);
        }

        /// <summary>
        /// 设置进度条标题
        /// </summary>
        public void SetTitle(string title)
        {
            _importProgressView.SetTitle(title);
        }
    }
}
