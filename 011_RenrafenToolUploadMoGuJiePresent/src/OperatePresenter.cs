/*
 * Decides where a tool session resumes. StartView reads the user's autoContinue setting and either
 * resumes at once or shows the last-operation view. OnContinueLastOperation maps a saved step to
 * the presenter that owns that screen and starts it. OnRestart wipes saved items and steps before
 * starting again from item selection. Every downstream presenter is resolved lazily through
 * ObjectGetter and cached, and each can also be replaced through its setter.
 */
using System.Windows.Forms;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.UploadMoGuJie.Common;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.UploadMoGuJie.Presenter
{
    /// <summary>
    /// 上次操作的Presenter
    /// </summary>
    public class OperatePresenter : ILastOpePresenter
    {
        private IOperateService _operateService;
        private ISpItemService _spItemService;
        private ILastOpeView _lastOpeView;
        /// <summary>
        /// The presenter fields below start null and are filled by their properties on first use or
        /// by their setters.
        /// </summary>
        private IChooseItemPresenter _chooseItemsPresenter;
        private IDownloadItemsPresrnter _downloadItemsPresrnter;
        private IShowDownloadItemsPresenter _showDownloadItemsPresenter;
        private IDataSetPresenter _dataSetPresenter;
        private ISetTransSortPresenter _setTransSortPresenter;
        private IMogujieTransDetailResultPresenter _mogujieTransDetailResultPresenter;
        private IMGJUploadResultPresenter _mgjUploadResultPresenter;
        private IMGJCheckItemResultPresenter _mgjCheckItemResultPresenter;

        public OperatePresenter(IOperateService operateService, 
            ISpItemService spItemService,
            ILastOpeView lastOpeView)
        {
            _lastOpeView = lastOpeView;

            _operateService = operateService;
            // Both services get the tool's code before any call. The view gets its back-reference
            // last, once every field has been set.
            _operateService.ToolCode = CommonData.ToolCode;

            _spItemService = spItemService;
            _spItemService.ToolCode = CommonData.ToolCode;

            _lastOpeView.Presenter = this;
        }

        public IChooseItemPresenter ChooseItemsPresenter
        {
            get
            {
                // Resolved only when still null, so a value assigned through the setter is used as
                // it is and never replaced by the lookup.
                if (_chooseItemsPresenter == null)
                {
                    _chooseItemsPresenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
                }
                return _chooseItemsPresenter;
            }
            set { _chooseItemsPresenter = value; }
        }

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

        public IDataSetPresenter DataSetPresenter
        {
            get
            {
                if (_dataSetPresenter == null)
                {
                    _dataSetPresenter = ObjectGetter.GetPresenter<IDataSetPresenter>();
                }
                return _dataSetPresenter;
            }
            set { _dataSetPresenter = value; }
        }

        public ISetTransSortPresenter SetTransSortPresenter
        {
            get
            {
                if (_setTransSortPresenter == null)
                {
                    _setTransSortPresenter = ObjectGetter.GetPresenter<ISetTransSortPresenter>();
                }
                return _setTransSortPresenter;
            }
            set { _setTransSortPresenter = value; }
        }

        public IMogujieTransDetailResultPresenter MogujieTransDetailResultPresenter
        {
            get
            {
                if (_mogujieTransDetailResultPresenter == null)
                {
                    _mogujieTransDetailResultPresenter = ObjectGetter.GetPresenter<IMogujieTransDetailResultPresenter>();
                }
                return _mogujieTransDetailResultPresenter;
            }
            set { _mogujieTransDetailResultPresenter = value; }
        }

        public IMGJUploadResultPresenter MGJUploadResultPresenter
        {
            get
            {
                if (_mgjUploadResultPresenter == null)
                {
                    _mgjUploadResultPresenter = ObjectGetter.GetPresenter<IMGJUploadResultPresenter>();
                }
                return _mgjUploadResultPresenter;
            }
            set { _mgjUploadResultPresenter = value; }
        }

        public IMGJCheckItemResultPresenter MGJCheckItemResultPresenter
        {
            get
            {
                if (_mgjCheckItemResultPresenter == null)
                {
                    _mgjCheckItemResultPresenter = ObjectGetter.GetPresenter<IMGJCheckItemResultPresenter>();
                }
                return _mgjCheckItemResultPresenter;
            }
            set { _mgjCheckItemResultPresenter = value; }
        }

        /// <summary>
        /// 开始操作
        /// </summary>
        public void StartView(StepEnum stepEnum)
        {
           // Reads autoContinue from the AppConfig section for this tool's code, with the string
           // "false" passed as the default.
           bool isAutoCon = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "autoContinue", "false"));
           if(isAutoCon)
           {
               // Auto-continue skips the last-operation view entirely and resumes the given step
               // at once.
               OnContinueLastOperation(stepEnum);
           }
            else
           {
               // Without auto-continue, the last-operation view is shown with the saved step.
               _lastOpeView.ShowView(stepEnum);
           }
        }

        /// <summary>
        /// 继续上次的操作
        /// </summary>
        public void OnContinueLastOperation(StepEnum stepEnum)
        {
            // Each saved step starts the presenter for the screen it names. For example,
            // TransSort, written by DataSetPresenter.Start, reopens DataSetPresenter, and
            // TransDetail reopens the sort presenter. None, Start and any value not listed all
            // begin again at item selection. UploadStart and UploadResultStart share one presenter
            // but call different entry points.
            switch (stepEnum)
            {
                case StepEnum.None:
                    ChooseItemsPresenter.Start();
                    break;
                case StepEnum.Start:
                    ChooseItemsPresenter.Start();
                    break;
                case StepEnum.DownloadBefore:
                    DownloadItemsPresrnter.Start();
                    break;
                case StepEnum.DownloadAfter:
                    ShowDownloadItemsPresenter.Start("");
                    break;
                case StepEnum.TransDetail:
                    SetTransSortPresenter.Start();
                    break;
                case StepEnum.TransSort:
                    DataSetPresenter.Start();
                    break;
                case StepEnum.TransDetailResult:
                    MogujieTransDetailResultPresenter.Start();
                    break;
                case StepEnum.CheckItemStart:
                    MGJCheckItemResultPresenter.StartItemCheck();
                    break;
                case StepEnum.UploadStart:
                    MGJUploadResultPresenter.Start();
                    break;
                case StepEnum.UploadResultStart:
                    MGJUploadResultPresenter.ResultStart();
                    break;
                default:
                    ChooseItemsPresenter.Start();
                    break;
            }

            // The view reference is dropped after resuming, so LastOpeView returns null from then
            // on.
            _lastOpeView = null;
        }

        /// <summary>
        /// 重新开始
        /// </summary>
        public void OnRestart()
        {
            // Saved items and steps are both cleared before item selection starts, so the new run
            // begins with neither.
            _spItemService.ClearAll();
            _operateService.ClearAllStep();
            ChooseItemsPresenter.Start();
        }

        /// <summary>
        /// 获取使用中的视图
        /// </summary>
        public UserControl LastOpeView
        {
            // The as-cast yields null when the view is not a UserControl or has been dropped by
            // OnContinueLastOperation.
            get { return _lastOpeView as UserControl; }
        }
    }
}
