/*
 * Routes the user back into a multi-step workflow: on start it either jumps straight to the
 * presenter for the recorded step or shows the last-operation view, which can then call back into
 * this class to continue or restart. Each step presenter is fetched from ObjectGetter the first
 * time its property is read and then cached in a private field. Most of them also get
 * CommonData.ToolCode on creation. The constructor links the view to this presenter and sets the
 * tool code on both services, so every later call uses the same tool's data.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.Snatch.Common;
using Renrafen.Tool.Snatch.IPresenter;
using Renrafen.Tool.Snatch.IView;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;

namespace Renrafen.Tool.Snatch.Presenter
{
    public class OperatePresenter : ILastOpePresenter
    {
        private IOperateService _operateService;
        private ISpItemService _spItemService;

        private ILastOpeView _lastOpeView;

        /// <summary>
        /// Assigns ToolCode to both services before any other member can use them, and sets the
        /// view's Presenter to this instance so the view can call back into it.
        /// </summary>
        public OperatePresenter(IOperateService operateService,ISpItemService spItemService, ILastOpeView lastOpeView)
        {
            _lastOpeView = lastOpeView;
            _operateService = operateService;
            _operateService.ToolCode = CommonData.ToolCode;
            _spItemService = spItemService;
            _spItemService.ToolCode = CommonData.ToolCode;
            _lastOpeView.Presenter = this;
        }

        private IChooseItemPresenter _chooseItemsPresenter;
        /// <summary>
        /// Created on first read and reused afterwards, and unlike the ComModule presenters below
        /// it gets no ToolCode here. Assigning through the setter replaces the cached instance, and
        /// assigning null makes the next read fetch a new one.
        /// </summary>
        public IChooseItemPresenter ChooseItemsPresenter {
            get
            {
                if (_chooseItemsPresenter == null)
                {
                    _chooseItemsPresenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
                }
                return _chooseItemsPresenter;
            }
            set { _chooseItemsPresenter = value; } }

        private IDownloadItemsPresrnter _downloadItemsPresrnter;
        /// <summary>
        /// Same lazy pattern as ChooseItemsPresenter with no ToolCode assignment; it is started
        /// when resuming at StepEnum.采集.
        /// </summary>
        public IDownloadItemsPresrnter DownloadItemsPresrnter {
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

        private IShowDownloadItemsPresenter _showDownloadItemsPresenter;
        /// <summary>
        /// Same lazy pattern; when resuming at StepEnum.采集完成 it is started with an empty string
        /// argument.
        /// </summary>
        public IShowDownloadItemsPresenter ShowDownloadItemsPresenter { 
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

        private ComModule.CommOperate.IPresenter.IChooseShopPresenter _chooseShopPresenter;
        /// <summary>
        /// Created on first read and given CommonData.ToolCode only at that moment, so an instance
        /// supplied through the setter keeps whatever ToolCode it already has. The same rule holds
        /// for every ComModule presenter property that follows.
        /// </summary>
        public ComModule.CommOperate.IPresenter.IChooseShopPresenter ChooseShopPresenter { 
            get
            {
                if (_chooseShopPresenter == null)
                {
                    _chooseShopPresenter = ObjectGetter.GetPresenter<ComModule.CommOperate.IPresenter.IChooseShopPresenter>();
                    _chooseShopPresenter.ToolCode = CommonData.ToolCode;
                }
                return _chooseShopPresenter;
            }

            set { _chooseShopPresenter = value; }
        }

        private ComModule.CommOperate.IPresenter.ISetTransSortPresenter _setTransSortPresenter;

        public ComModule.CommOperate.IPresenter.ISetTransSortPresenter SetTransSortPresenter { 
            get
            {
                if (_setTransSortPresenter == null)
                {
                    _setTransSortPresenter = ObjectGetter.GetPresenter<ComModule.CommOperate.IPresenter.ISetTransSortPresenter>();
                    _setTransSortPresenter.ToolCode = CommonData.ToolCode;
                }
                return _setTransSortPresenter;
            }

            set { _setTransSortPresenter = value; }
        }

        private ComModule.CommOperate.IPresenter.ITransDetailPresenter _transDetailPresenter;
        public ComModule.CommOperate.IPresenter.ITransDetailPresenter TransDetailPresenter { 
            get
            {
                if (_transDetailPresenter == null)
                {
                    _transDetailPresenter = ObjectGetter.GetPresenter<ComModule.CommOperate.IPresenter.ITransDetailPresenter>();
                    _transDetailPresenter.ToolCode = CommonData.ToolCode;
                }
                return _transDetailPresenter;
            }

            set { _transDetailPresenter = value; }
        }

        private ComModule.CommOperate.IPresenter.IUploadResultPresenter _uploadResultPresenter;

        public ComModule.CommOperate.IPresenter.IUploadResultPresenter UploadResultPresenter { 
            get
            {
                if (_uploadResultPresenter == null)
                {
                    _uploadResultPresenter = ObjectGetter.GetPresenter<ComModule.CommOperate.IPresenter.IUploadResultPresenter>();
                    _uploadResultPresenter.ToolCode = CommonData.ToolCode;
                }
                return _uploadResultPresenter;
            }

            set { _uploadResultPresenter = value; }
        }

        private ComModule.CommOperate.IPresenter.IExportPackagePresenter _exportPackagePresenter;

        public ComModule.CommOperate.IPresenter.IExportPackagePresenter ExportPackagePresenter { 
            get
            {
                if (_exportPackagePresenter == null)
                {
                    _exportPackagePresenter = ObjectGetter.GetPresenter<ComModule.CommOperate.IPresenter.IExportPackagePresenter>();
                    _exportPackagePresenter.ToolCode = CommonData.ToolCode;
                }
                return _exportPackagePresenter;
            }

            set { _exportPackagePresenter = value; }
        }


        private ComModule.CommOperate.IPresenter.IExportProgressPresenter _exportProgressPresenter;

        public ComModule.CommOperate.IPresenter.IExportProgressPresenter ExportProgressPresenter { 
            get
            {
                if (_exportProgressPresenter == null)
                {
                    _exportProgressPresenter = ObjectGetter.GetPresenter<ComModule.CommOperate.IPresenter.IExportProgressPresenter>();
                    _exportProgressPresenter.ToolCode = CommonData.ToolCode;
                }
                return _exportProgressPresenter;
            }

            set { _exportProgressPresenter = value; }
        }

        private ComModule.CommOperate.IPresenter.IImportRenrafenPresenter _importRenrafenPresenter;
        public ComModule.CommOperate.IPresenter.IImportRenrafenPresenter ImportRenrafenPresenter { 
            get
            {
                if (_importRenrafenPresenter == null)
                {
                    _importRenrafenPresenter = ObjectGetter.GetPresenter<ComModule.CommOperate.IPresenter.IImportRenrafenPresenter>();
                    _importRenrafenPresenter.ToolCode = CommonData.ToolCode;
                }
                return _importRenrafenPresenter;
            }

            set { _importRenrafenPresenter = value; }
        }

        private ComModule.CommOperate.IPresenter.IImportLorraroPresenter _importLorraroPresenter;
        public ComModule.CommOperate.IPresenter.IImportLorraroPresenter ImportLorraroPresenter { 
            get
            {
                if (_importLorraroPresenter == null)
                {
                    _importLorraroPresenter = ObjectGetter.GetPresenter<ComModule.CommOperate.IPresenter.IImportLorraroPresenter>();
                    _importLorraroPresenter.ToolCode = CommonData.ToolCode;
                }
                return _importLorraroPresenter;
            }

            set { _importLorraroPresenter = value; }
        }


        private ComModule.CommOperate.IPresenter.INewUploadDataSetPresenter _newUploadDataSetPresenter;
        public ComModule.CommOperate.IPresenter.INewUploadDataSetPresenter NewUploadDataSetPresenter { 
            get
            {
                if (_newUploadDataSetPresenter == null)
                {
                    _newUploadDataSetPresenter = ObjectGetter.GetPresenter<ComModule.CommOperate.IPresenter.INewUploadDataSetPresenter>();
                    _newUploadDataSetPresenter.ToolCode = CommonData.ToolCode;
                }
                return _newUploadDataSetPresenter;
            }

            set { _newUploadDataSetPresenter = value; }
        }

        private ComModule.CommOperate.IPresenter.INewUploadResultPresenter _newUploadResultPresenter;
        /// <summary>
        /// Serves two steps on the same cached instance: 打包 calls Start and 上架ing calls
        /// ResultStart.
        /// </summary>
        public ComModule.CommOperate.IPresenter.INewUploadResultPresenter NewUploadResultPresenter
        {
            get
            {
                if (_newUploadResultPresenter == null)
                {
                    _newUploadResultPresenter = ObjectGetter.GetPresenter<ComModule.CommOperate.IPresenter.INewUploadResultPresenter>();
                    _newUploadResultPresenter.ToolCode = CommonData.ToolCode;
                }
                return _newUploadResultPresenter;
            }

            set { _newUploadResultPresenter = value; }
        } 

        /// <summary>
        /// Reads the per-user setting autoContinue from the AppConfig section for this tool,
        /// falling back to the string "false" when it is absent, and converts it with
        /// DataConvert.ToBoolean. When it is true the view is never shown and the workflow resumes
        /// at stepEnum directly. Otherwise the view is shown with the step so the user can choose.
        /// </summary>
        public void StartView(StepEnum stepEnum)
        {    
            bool autoContinue = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "autoContinue", "false"));
            if (autoContinue)
            {
                OnContinueLastOperation(stepEnum);
            }
            else
                _lastOpeView.ShowView(stepEnum);
        }

        /// <summary>
        /// Dispatches on the saved step: each case reads the matching property, which builds the
        /// presenter on first use, and calls its start method. For example StepEnum.导出完成 ends in
        /// ExportPackagePresenter.Start, the same call as 导出中.
        /// </summary>
        public void OnContinueLastOperation(StepEnum stepEnum)
        {
            switch (stepEnum)
            {
                case StepEnum.采集:
                    DownloadItemsPresrnter.Start();
                    break;
                case StepEnum.采集完成:
                    ShowDownloadItemsPresenter.Start("");
                    break;
                case StepEnum.选择分类:
                    ChooseShopPresenter.Start();
                    break;
                case StepEnum.设置物流:
                    SetTransSortPresenter.Start();
                    break;
                case StepEnum.设置详情:
                    TransDetailPresenter.Start();
                    break;
                case StepEnum.导出中:
                    ExportPackagePresenter.Start();
                    break;
                case StepEnum.导出完成:
                    ExportPackagePresenter.Start();
                    break;
                case StepEnum.导入数据:
                    ImportRenrafenPresenter.Start();
                    break;
                case StepEnum.上架:
                    UploadResultPresenter.Start();
                    break;
                case StepEnum.导入ezg:
                    ImportLorraroPresenter.Start();
                    break;
                case StepEnum.加载数据集:
                    NewUploadDataSetPresenter.Start();
                    break;
                case StepEnum.打包:
                    NewUploadResultPresenter.Start();
                    break;
                case StepEnum.上架ing:
                    NewUploadResultPresenter.ResultStart();
                    break;
                // 加载选款, 选款预览 and any value without its own case, including a step number outside
                // the listed ones, all restart the item choice.
                case StepEnum.加载选款:
                case StepEnum.选款预览:
                default:
                    ChooseItemsPresenter.Start();
                    break;
            }
            // Drops the reference to the view once a step presenter has been started, so
            // LastOpeView returns null from then on.
            _lastOpeView = null;
        }

        /// <summary>
        /// Clears item data through the item service and every saved step through the operate
        /// service, then starts the workflow at item choice whatever step the view was shown with.
        /// </summary>
        public void OnRestart()
        {
            _spItemService.ClearAll();
            _operateService.ClearAllStep();
            ChooseItemsPresenter.Start();
        }

        /// <summary>
        /// Exposes the view as a WinForms UserControl for hosting. The as cast yields null when the
        /// view is not a UserControl or after OnContinueLastOperation has cleared it.
        /// </summary>
        public System.Windows.Forms.UserControl LastOpeView
        {
            get { return _lastOpeView as UserControl; }
        }
    }
}
