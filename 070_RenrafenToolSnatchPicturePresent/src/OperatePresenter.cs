/*
 * Resumes the picture tool at a given SnatchPicStepEnum step or starts it over. StartView either
 * resumes at once, when the autoContinue user setting converts to true, or shows the
 * last-operation view, which holds this presenter as its Presenter. OnContinueLastOperation starts
 * the presenter for the chosen step. Each step presenter is fetched lazily from ObjectGetter and
 * cached, so only the presenters that are actually used get fetched. OnRestart clears the stored
 * items and step records before opening the first step.
 */
using Renrafen.CommonUtil;

using Renrafen.Tool.ComModule.CommOperate.IService;

using Renrafen.Tool.ComModule.Commom;

using Renrafen.Tool.SnatchPicture.Common;

using Renrafen.Tool.SnatchPicture.DbEntity;

using Renrafen.Tool.SnatchPicture.IPresenter;

using Renrafen.Tool.SnatchPicture.IService;

using Renrafen.Tool.SnatchPicture.IView;

using Renrafen.Tool.SnatchPicture.View;

using Renrafen.ToolBox.Common;

using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.Tool.SnatchPicture.Presenter
{
    public class OperatePresenter : ILastOpePresenter
    {
        #region 构造函数
        /// <summary>
        /// Both services receive CommonData.ToolCode before any other call is made on them, and the
        /// view receives this presenter as its Presenter.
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
        #endregion

        #region 私有成员
        private IOperateService _operateService;

        private ISpItemService _spItemService;

        /// <summary>
        /// 最后一步操作视图接口
        /// </summary>
        private ILastOpeView _lastOpeView;

        /// <summary>
        /// 勾选Picture模块ChooseItems接口
        /// </summary>
        private IChooseItemPresenter _chooseItemsPresenter;

        /// <summary>
        /// 勾选Picture模块ConditionsSetting接口
        /// </summary>
        private IConditionsSettingPresenter _conditionsSettingPresenter;

        /// <summary>
        /// 勾选Picture模块PictureHandle接口
        /// </summary>
        private IPictureHandlePresenter _picHandlePresenter;

        /// <summary>
        /// 导出淘宝图片数据包接口
        /// </summary>
        private IExportPicturePresenter _exportPicturePresenter;

        /// <summary>
        /// 导出淘宝图片数据包成功展示界面接口
        /// </summary>
        private IExportPicCompletePresenter _exportPicCompletePresenter;

        #endregion

        #region 公共属性
        /// <summary>
        /// 勾选Picture模块ChooseItems接口
        /// </summary>
        public IChooseItemPresenter ChooseItemsPresenter
        {
            // Fetched from ObjectGetter on first read and cached. The setter can replace it, and
            // setting it to null makes the next read fetch again.
            get
            {
                if (_chooseItemsPresenter == null)
                {
                    _chooseItemsPresenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
                }
                return _chooseItemsPresenter;
            }
            set { _chooseItemsPresenter = value; }
        }

        /// <summary>
        /// 勾选Picture模块ConditionsSetting接口
        /// </summary>
        public IConditionsSettingPresenter ConditionsSettingPresenter
        {
            // The remaining step presenters follow the same fetch-once pattern but have no setter.
            get
            {
                if (_conditionsSettingPresenter == null)
                {
                    _conditionsSettingPresenter = ObjectGetter.GetPresenter<IConditionsSettingPresenter>();
                }
                return _conditionsSettingPresenter;
            }
        }

        /// <summary>
        /// 勾选Picture模块PictureHandle接口
        /// </summary>
        public IPictureHandlePresenter PicHandlePresenter
        {
            get
            {
                if (_picHandlePresenter == null)
                {
                    _picHandlePresenter = ObjectGetter.GetPresenter<IPictureHandlePresenter>();
                }
                return _picHandlePresenter;
            }
        }

        /// <summary>
        /// 导出淘宝图片数据包接口
        /// </summary>
        public IExportPicturePresenter ExportPicturePresenter
        {
            get
            {
                if (_exportPicturePresenter == null)
                {
                    _exportPicturePresenter = ObjectGetter.GetPresenter<IExportPicturePresenter>();
                }
                return _exportPicturePresenter;
            }
        }

        /// <summary>
        /// 导出淘宝图片数据包成功视图接口
        /// </summary>
        public IExportPicCompletePresenter ExportPicCompletePresenter
        {
            get
            {
                if (_exportPicCompletePresenter == null)
                {
                    _exportPicCompletePresenter = ObjectGetter.GetPresenter<IExportPicCompletePresenter>();
                }
                return _exportPicCompletePresenter;
            }
        }




        #endregion

        #region 继续上次操作开始方法
        public void StartView(SnatchPicStepEnum stepEnum)
        {
            // Reads the autoContinue setting for this tool code from the AppConfig section. When
            // it converts to true, the view is never shown and the step resumes directly.
            bool isAutoContinue = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "autoContinue", "false"));
            if (isAutoContinue)
            {
                OnContinueLastOperation(stepEnum);
            }
            else
            {
                _lastOpeView.ShowView(stepEnum);
            }
        }
        #endregion

        #region 通过上次的操作步骤继续
        public void OnContinueLastOperation(SnatchPicStepEnum stepEnum)
        {
            // Step values not listed here fall back to ChooseItems, the same step that OnRestart
            // opens.
            switch (stepEnum)
            {
                case SnatchPicStepEnum.ChooseItems:
                    ChooseItemsPresenter.Start();
                    break;
                case SnatchPicStepEnum.ConditionsSetting:
                    ConditionsSettingPresenter.Start();
                    break;
                case SnatchPicStepEnum.PictureHandle:
                    PicHandlePresenter.Start();
                    break;
                case SnatchPicStepEnum.ExportPicture:
                    ExportPicturePresenter.Start();
                    break;
                case SnatchPicStepEnum.ExportPicComplete:
                    ExportPicCompletePresenter.Start();
                    break;
                default:
                    ChooseItemsPresenter.Start();
                    break;
            }
            // The view reference is dropped after resuming, on both the automatic and the
            // view-driven path, so LastOpeView returns null from then on.
            _lastOpeView = null;
        }
        #endregion

        #region 清空数据，重新开始
        public void OnRestart()
        {
            // Both clears run before ChooseItems starts, so that step opens only after the stored
            // items and step records have been cleared.
            _spItemService.ClearAll();
            _operateService.ClearAllStep();
            ChooseItemsPresenter.Start();
        }
        #endregion

        /// <summary>
        ///  获取上次操作视图  
        /// </summary>
        public System.Windows.Forms.UserControl LastOpeView
        {
            get
            {
                // Yields null when the view is not a UserControl or after OnContinueLastOperation
                // has cleared it.
                return _lastOpeView as System.Windows.Forms.UserControl;
            }
        }
    }
}
