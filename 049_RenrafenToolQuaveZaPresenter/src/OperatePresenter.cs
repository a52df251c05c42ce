/*
 * Decides whether to resume or restart the tool's multi-step flow. StartView reads the user's
 * autoContinue setting and either jumps straight to the saved step or shows a view that lets the
 * user choose. OnContinueLastOperation maps each StepEnum value to the presenter that runs that
 * step. OnRestart clears the saved items and steps and begins again from item choice. Every step
 * presenter is resolved lazily through ObjectGetter and cached, and each can also be injected
 * through a setter.
 */
using System.Windows.Forms;
using Renrafen.Tool.QuaveZa.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.QuaveZa.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.QuaveZa.IView;
using Renrafen.Tool.QuaveZa.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using ISetTransSortPresenter = Renrafen.Tool.QuaveZa.IPresenter.ISetTransSortPresenter;

namespace Renrafen.Tool.QuaveZa.Presenter
{
    public class OperatePresenter : ILastOpePresenter
    {
        private IOperateService _operateService;
        private ISpItemService _spItemService;
        private ILastOpeView _lastOpeView;
        private IChooseItemPresenter _chooseItemsPresenter;
        private IDownloadItemsPresrnter _downloadItemsPresrnter;
        private IShowDownloadItemsPresenter _showDownloadItemsPresenter;
        private ISetTransSortPresenter _setTransSortPresenter;
        private IDataSetPresenter _dataSetPresenter;
        private IQuaveZaTransDetailResultPresenter _quaveZaTransDetailResultPresenter;
        private IQuaveZaPicMovePresenter _quaveZaPicMovePresenter;
        private IQuaveZaUploadResultPresenter _quaveZaUploadResultPresenter;

        #region Construct
        /// <summary>
        /// Sets ToolCode on both services here, before StartView or OnRestart can call them, and
        /// registers this presenter with the view.
        /// </summary>
        public OperatePresenter(IOperateService operateService, ISpItemService spItemService, ILastOpeView lastOpeView)
        {
            _lastOpeView = lastOpeView;
            _operateService = operateService;
            _operateService.ToolCode = CommonData.ToolCode;
            _spItemService = spItemService;
            _spItemService.ToolCode = CommonData.ToolCode;
            _lastOpeView.Presenter = this;
        }

        /// <summary>
        /// The step presenters below share one pattern: a setter can inject an instance; otherwise
        /// the getter resolves it once through ObjectGetter and caches it.
        /// </summary>
        public IChooseItemPresenter ChooseItemsPresenter
        {
            set { _chooseItemsPresenter = value; }
            get
            {
                if (_chooseItemsPresenter == null)
                {
                    _chooseItemsPresenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
                }
                return _chooseItemsPresenter;
            }
        }
        public IDownloadItemsPresrnter DownloadItemsPresrnter
        {
            set { _downloadItemsPresrnter = value; }
            get
            {
                if (_downloadItemsPresrnter == null)
                {
                    _downloadItemsPresrnter = ObjectGetter.GetPresenter<IDownloadItemsPresrnter>();
                }
                return _downloadItemsPresrnter;
            }
        }
        public IShowDownloadItemsPresenter ShowDownloadItemsPresenter
        {
            set { _showDownloadItemsPresenter = value; }
            get
            {
                if (_showDownloadItemsPresenter == null)
                {
                    _showDownloadItemsPresenter = ObjectGetter.GetPresenter<IShowDownloadItemsPresenter>();
                }
                return _showDownloadItemsPresenter;
            }
        }
        public ISetTransSortPresenter SetTransSortPresenter
        {
            set { _setTransSortPresenter = value; }
            get
            {
                if (_setTransSortPresenter == null)
                {
                    _setTransSortPresenter = ObjectGetter.GetPresenter<ISetTransSortPresenter>();
                }
                return _setTransSortPresenter;
            }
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
            set
            {
                _dataSetPresenter = value;
            }
        }
        public IQuaveZaTransDetailResultPresenter QuaveZaTransDetailResultPresenter
        {
            get
            {
                if (_quaveZaTransDetailResultPresenter == null)
                {
                    _quaveZaTransDetailResultPresenter = ObjectGetter.GetPresenter<IQuaveZaTransDetailResultPresenter>();
                }
                return _quaveZaTransDetailResultPresenter;
            }
            set { _quaveZaTransDetailResultPresenter = value; }
        }
        public IQuaveZaPicMovePresenter QuaveZaPicMovePresenter
        {
            get
            {
                if (_quaveZaPicMovePresenter == null)
                {
                    _quaveZaPicMovePresenter = ObjectGetter.GetPresenter<IQuaveZaPicMovePresenter>();
                }
                return _quaveZaPicMovePresenter;
            }
            set { _quaveZaPicMovePresenter = value; }
        }

        public IQuaveZaUploadResultPresenter QuaveZaUploadResultPresenter
        {
            get
            {
                if (_quaveZaUploadResultPresenter == null)
                {
                    _quaveZaUploadResultPresenter = ObjectGetter.GetPresenter<IQuaveZaUploadResultPresenter>();
                }
                return _quaveZaUploadResultPresenter;
            }
            set { _quaveZaUploadResultPresenter = value; }
        }
        #endregion

        #region ILastOpePresenter 成员
        
        public void StartView(StepEnum stepEnum)
        {
            // autoContinue is read from the user config section "AppConfig" under this tool's
            // code, defaulting to "false", and DataConvert turns it into a bool. When true, the
            // view is skipped and the step resumes at once; for example, a stored 店铺分类 step goes
            // straight to SetTransSortPresenter.Start.
            bool isAutoContinue = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "autoContinue", "false"));
            if (isAutoContinue)
            {
                OnContinueLastOperation(stepEnum);
                return;
            }
            _lastOpeView.ShowView(stepEnum);
        }

        public void OnContinueLastOperation(StepEnum stepEnum)
        {
            // Each stored step goes to its own presenter. 选择现有店铺, 扫描商品 and any value not listed
            // all fall through to item selection.
            switch (stepEnum)
            { 
                case StepEnum.获取淘宝商品信息:
                    DownloadItemsPresrnter.Start();
                    break;
                case StepEnum.展示淘宝商品信息:
                    ShowDownloadItemsPresenter.Start("");
                    break;
                case StepEnum.输入规则:
                    DataSetPresenter.Start();
                    break;
                case StepEnum.店铺分类:
                    SetTransSortPresenter.Start();
                    break;
                case StepEnum.处理主图详情:
                    QuaveZaTransDetailResultPresenter.Start();
                    break;
                case StepEnum.上传商品:
                    // The upload step resumes through ResultStart rather than Start.
                    QuaveZaUploadResultPresenter.ResultStart();
                    break;
                case StepEnum.选择现有店铺:
                case StepEnum.扫描商品:
                default:
                    ChooseItemsPresenter.Start();
                    break;
            }
            // The view reference is dropped after dispatch, so LastOpeView returns null from here
            // on.
            _lastOpeView = null;
        }

        /// <summary>
        /// Clears the saved items, then the step history, so no stored step remains to resume, and
        /// then starts again from item selection.
        /// </summary>
        public void OnRestart()
        {
            _spItemService.ClearAll();
            _operateService.ClearAllStep();
            ChooseItemsPresenter.Start();
        }

        /// <summary>
        /// Returns the view as a UserControl, or null if it is not one or was cleared by
        /// OnContinueLastOperation.
        /// </summary>
        public System.Windows.Forms.UserControl LastOpeView
        {
            get { return _lastOpeView as System.Windows.Forms.UserControl; }
        }
        #endregion

    }
}
