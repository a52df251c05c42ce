/*
 * Coordinates resuming or restarting the one-key upload workflow from a recorded step. The
 * constructor stamps the tool code onto both services and registers this presenter with the resume
 * view. StartView either jumps straight to the saved step or shows that view, depending on a user
 * setting. OnContinueLastOperation maps the saved step to the presenter that carries the workflow
 * on. The stage presenters are created lazily through ObjectGetter on first read and cached, and
 * most of them receive the tool code at that moment. OnRestart empties both stores and starts
 * again from item selection.
 */
using System.Windows.Forms;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.UploadOneKey.Common;
using Renrafen.Tool.UploadOneKey.IPresenter;
using Renrafen.Tool.UploadOneKey.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.UploadOneKey.Presenter
{
    public class OperatePresenter : ILastOpePresenter
    {
        /// <summary>
        /// 操作步骤服务
        /// </summary>
        private IOperateService _operateService;

        /// <summary>
        /// spitem 服务
        /// </summary>
        private ISpItemService _spItemService;

        /// <summary>
        /// 继续上次操作视图
        /// </summary>
        private ILastOpeView _lastOpeView;

        /// <summary>
        /// 选择商品器
        /// </summary>
        private IChooseItemPresenter _chooseItemsPresenter;

        /// <summary>
        /// 下载商品列表
        /// </summary>
        private IDownloadItemsPresrnter _downloadItemsPresrnter;

        /// <summary>
        /// 显示抓取的列表商品页面器
        /// </summary>
        private IShowDownloadItemsPresenter _showDownloadItemsPresenter;

        /// <summary>
        /// 设置物流运费模板排序器
        /// </summary>
        private ISetTransSortPresenter _setTransSortPresenter;

        /// <summary>
        /// Backing fields for lazily created presenters; each stays null until its property is
        /// first read or assigned.
        /// </summary>
        private ITransDetailPresenter _transDetailPresenter;

        private IExportPackagePresenter _exportPackagePresenter;

        private IExportProgressPresenter _exportProgressPresenter;

        private IImportRenrafenPresenter _importRenrafenPresenter;

        private IImportLorraroPresenter _importLorraroPresenter;

        private INewUploadDataSetPresenter _newUploadDataSetPresenter;

        private INewUploadResultPresenter _newUploadResultPresenter;

        /// <summary>
        /// 获取继续上次操作视图
        /// </summary>
        public OperatePresenter(IOperateService operateService, ISpItemService spItemService,
            ILastOpeView lastOpeView)
        {
            // The view receives its Presenter only after both services are configured, so any
            // callback from the view already finds working services.
            _lastOpeView = lastOpeView;
            _operateService = operateService;
            // The tool code is written onto the injected service instances, so later calls through
            // them from this presenter are scoped to this tool.
            _operateService.ToolCode = CommonData.ToolCode;

            _spItemService = spItemService;
            _spItemService.ToolCode = CommonData.ToolCode;
            _lastOpeView.Presenter = this;
        }

        /// <summary>
        ///  选择商品器
        /// </summary>
        public IChooseItemPresenter ChooseItemsPresenter
        {
            get
            {
                // Lazy creation: the presenter is fetched once on first read and the same instance
                // is returned afterwards. Unlike most properties here, this one does not set
                // ToolCode.
                if (_chooseItemsPresenter == null)
                {
                    _chooseItemsPresenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
                }

                return _chooseItemsPresenter;
            }
            // Assigning replaces the cached instance; assigning null makes the next read fetch a
            // fresh one through ObjectGetter.
            set { _chooseItemsPresenter = value; }
        }

        /// <summary>
        /// 下载商品列表
        /// </summary>
        public IDownloadItemsPresrnter DownloadItemsPresrnter
        {
            get
            {
                if (_downloadItemsPresrnter == null)
                {
                    _downloadItemsPresrnter = ObjectGetter.GetPresenter<IDownloadItemsPresrnter>();
                }

                return _downloadItemsPresrnter;
            }
            set { _downloadItemsPresrnter = value; }
        }

        /// <summary>
        /// 显示抓取的列表商品页面器
        /// </summary>
        public IShowDownloadItemsPresenter ShowDownloadItemsPresenter
        {
            get
            {
                if (_showDownloadItemsPresenter == null)
                {
                    _showDownloadItemsPresenter = ObjectGetter.GetPresenter<IShowDownloadItemsPresenter>();
                }

                return _showDownloadItemsPresenter;
            }
            set { _showDownloadItemsPresenter = value; }
        }

        /// <summary>
        /// 设置物流运费模板排序器
        /// </summary>
        public ISetTransSortPresenter SetTransSortPresenter
        {
            get
            {
                if (_setTransSortPresenter == null)
                {
                    // ToolCode is set only when the getter creates the instance. A presenter
                    // assigned through the setter keeps whatever ToolCode it already has.
                    _setTransSortPresenter = ObjectGetter.GetPresenter<ISetTransSortPresenter>();
                    _setTransSortPresenter.ToolCode = CommonData.ToolCode;
                }

                return _setTransSortPresenter;
            }
            set { _setTransSortPresenter = value; }
        }

        /// <summary>
        /// 宝贝详情设置模板
        /// </summary>
        public ITransDetailPresenter TransDetailPresenter
        {
            get
            {
                if (_transDetailPresenter == null)
                {
                    _transDetailPresenter = ObjectGetter.GetPresenter<ITransDetailPresenter>();
                    _transDetailPresenter.ToolCode = CommonData.ToolCode;
                }
                return _transDetailPresenter;
            }
            set { _transDetailPresenter = value; }
        }

        /// <summary>
        /// 青花瓷
        /// </summary>
        public IExportPackagePresenter ExportPackagePresenter
        {
            get
            {
                if (_exportPackagePresenter == null)
                {
                    _exportPackagePresenter = ObjectGetter.GetPresenter<IExportPackagePresenter>();
                    _exportPackagePresenter.ToolCode = CommonData.ToolCode;
                }
                return _exportPackagePresenter;
            }
            set { _exportPackagePresenter = value; }
        }

        /// <summary>
        /// 低价导出进度
        /// </summary>
        public IExportProgressPresenter ExportProgressPresenter
        {
            get
            {
                if (_exportProgressPresenter == null)
                {
                    _exportProgressPresenter = ObjectGetter.GetPresenter<IExportProgressPresenter>();
                    _exportProgressPresenter.ToolCode = CommonData.ToolCode;
                }
                return _exportProgressPresenter;
            }
            set { _exportProgressPresenter = value; }
        }

        /// <summary>
        /// 导入爱销器
        /// </summary>
        public IImportRenrafenPresenter ImportRenrafenPresenter
        {
            get
            {
                if (_importRenrafenPresenter == null)
                {
                    _importRenrafenPresenter = ObjectGetter.GetPresenter<IImportRenrafenPresenter>();
                    _importRenrafenPresenter.ToolCode = CommonData.ToolCode;
                }

                return _importRenrafenPresenter;
            }
            set { _importRenrafenPresenter = value; }
        }

        /// <summary>
        /// 导入淘宝器
        /// </summary>
        public IImportLorraroPresenter ImportLorraroPresenter
        {
            get
            {
                if (_importLorraroPresenter == null)
                {
                    _importLorraroPresenter = ObjectGetter.GetPresenter<IImportLorraroPresenter>();
                    _importLorraroPresenter.ToolCode = CommonData.ToolCode;
                }
                return _importLorraroPresenter;
            }
            set { _importLorraroPresenter = value; }
        }

        /// <summary>
        /// 过滤商品
        /// </summary>
        public INewUploadDataSetPresenter NewUploadDataSetPresenter
        {
            get
            {
                if (_newUploadDataSetPresenter == null)
                {
                    _newUploadDataSetPresenter = ObjectGetter.GetPresenter<INewUploadDataSetPresenter>();
                    _newUploadDataSetPresenter.ToolCode = CommonData.ToolCode;
                }

                return _newUploadDataSetPresenter;
            }
            set { _newUploadDataSetPresenter = value; }
        }

        /// <summary>
        /// 下载商品页面器
        /// </summary>
        public INewUploadResultPresenter NewUploadResultPresenter
        {
            get
            {
                if (_newUploadResultPresenter == null)
                {
                    _newUploadResultPresenter = ObjectGetter.GetPresenter<INewUploadResultPresenter>();
                    _newUploadResultPresenter.ToolCode = CommonData.ToolCode;
                }

                return _newUploadResultPresenter;
            }
            set { _newUploadResultPresenter = value; }
        }

        /// <summary>
        /// 上次执行的步骤
        /// </summary>
        public void StartView(StepEnum stepEnum)
        {
            // Reads the "autoContinue" user setting under "AppConfig" for this tool, defaulting to
            // "false" when it is missing, and converts it to a bool.
            bool isAutoContinue =
                DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig",
                    CommonData.ToolCode,"autoContinue", "false"));

            // When auto-continue is on, the resume prompt is skipped and the workflow goes
            // straight to the recorded step.
            if (isAutoContinue)
            {
                OnContinueLastOperation(stepEnum);
            }
            else
            {
                // Otherwise the view is shown with the step; the view was linked to this presenter
                // in the constructor.
                _lastOpeView.ShowView(stepEnum);
            }
        }

        /// <summary>
        /// 继续上次操作
        /// </summary>
        public void OnContinueLastOperation(StepEnum stepEnum)
        {
            // Each case starts the presenter that follows the recorded step. For example, a saved
            // ChooseItem step starts downloading, and a saved DownLoadItem step reopens the
            // downloaded-item list.
            switch (stepEnum)
            {
                case StepEnum.Before:
                // Sharing the branch with Before means any step value not listed below also
                // restarts from item selection.
                default:
                    ChooseItemsPresenter.Start();
                    break;
                case StepEnum.ChooseItem:
                    DownloadItemsPresrnter.Start();
                    break;
                case StepEnum.DownLoadItem:
                    // An empty message is passed through ShowDownloadItemsPresenter.Start to
                    // OnShowSpItemList, which replaces it with a text only when no items are
                    // stored.
                    ShowDownloadItemsPresenter.Start("");
                    break;
                case StepEnum.ShowItem://智能过滤 左侧标签
                    this.NewUploadDataSetPresenter.Start();
                    break;
                case StepEnum.ImportRenrafenCenter:
                    this.ImportRenrafenPresenter.Start();
                    break;
                case StepEnum.ExportBatchSzBatch:
                    this.NewUploadResultPresenter.Start();
                    break;
                case StepEnum.OperatedAll:
                    // A fully finished run reopens the result page through ResultStart instead of
                    // Start.
                    NewUploadResultPresenter.ResultStart();
                    break;
            }
            // After continuing, the view is released, so LastOpeView returns null from then on.
            _lastOpeView = null;
        }

        /// <summary>
        /// 重新开始
        /// </summary>
        public void OnRestart()
        {
            // Both the stored items and the step records are emptied before selection restarts, so
            // nothing is left for a later resume to pick up.
            _spItemService.ClearAll();
            _operateService.ClearAllStep();

            ChooseItemsPresenter.Start();
        }

        /// <summary>
        ///  显示页面
        /// </summary>
        public UserControl LastOpeView
        {
            // The `as` cast yields null when the view is not a UserControl or after
            // OnContinueLastOperation has cleared it.
            get { return _lastOpeView as UserControl; }
        }
    }
}
