/*
 * Drives the screens of the clear flow as a chain of presenters, each resolved through
 * ObjectGetter when it is needed. The warning presenter looks at the last recorded operation step
 * and sends the user either to the last-operation prompt or to the space-chooser screen, and both
 * of those can start the main clear presenter, which shows the main view. Each constructor
 * registers its presenter as its view's Presenter and copies CommonData.ToolCode into the services
 * it holds. The main presenter mostly forwards history-record, condition and item-state requests
 * to its service.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.SpacePictureClear.IPresenter;
using Renrafen.Tool.SpacePictureClear.IView;
using Renrafen.Tool.SpacePictureClear.IService;
using Renrafen.Tool.SpacePictureClear.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.SpacePictureClear.Presenter
{
    /// <summary>
    ///  存在操作数据提示 Presenter
    /// </summary>
    public class WarningInfoPresenter : IWarningInfoPresenter
    {
        private Renrafen.Tool.ComModule.CommOperate.IService.ISpItemService _spItemService;
        private Renrafen.Tool.ComModule.CommOperate.IService.IOperateService _operateService;
        private IWarningInfoView _infoView;

        public WarningInfoPresenter(Renrafen.Tool.ComModule.CommOperate.IService.ISpItemService spItemService,
            Renrafen.Tool.ComModule.CommOperate.IService.IOperateService operateService,
            IWarningInfoView infoView)
        {
            _spItemService = spItemService;
            // ToolCode is copied once, at construction, so these services only carry the value
            // CommonData held when the presenter was built.
            _spItemService.ToolCode = CommonData.ToolCode;

            _operateService = operateService;
            _operateService.ToolCode = CommonData.ToolCode;

            _infoView = infoView;
            // Gives the view a reference back to this presenter so its actions can reach OnNext.
            _infoView.Presenter = this;
        }

        #region IWarningInfoPresenter 成员

        public void Start()
        {
            _infoView.ShowView();
        }

        public void OnNext()
        {
            // A null result means no step is recorded, and that case takes the same route as an
            // option of 0 or 10.
            var lastStep = _operateService.GetLastStep();

            if (lastStep != null)
            {
                // For example, Option 3 opens the last-operation prompt, while Option 0, any
                // negative value or 10 opens the space chooser.
                if (lastStep.Option > 0 && lastStep.Option != 10)
                {

                    var setTransInfo = new Renrafen.Tool.ComModule.CommOperate.DbEntity.TransStepInfo();
                    ILastOpePresenter lastOpePresenter = ObjectGetter.GetPresenter<ILastOpePresenter>();
                    lastOpePresenter.Start();
                }
                else
                {
                    IChooseClearSpacePresenter chooseGsbPresenter = ObjectGetter.GetPresenter<IChooseClearSpacePresenter>();
                    chooseGsbPresenter.ShowMainView();
                }
            }
            else
            {
                IChooseClearSpacePresenter chooseGsbPresenter = ObjectGetter.GetPresenter<IChooseClearSpacePresenter>();
                chooseGsbPresenter.ShowMainView();

            }
        }
        #endregion
    }

    /// <summary>
    ///  上次操作记录提示  Presenter
    /// </summary>
    public class LastOpePresenter : ILastOpePresenter
    {
        private ILastOpeView _lastOpeView;

        public LastOpePresenter(ILastOpeView lastOpeView)
        {
            _lastOpeView = lastOpeView;
            _lastOpeView.Presenter = this;
        }

        #region ILastOpePresenter 成员

        public void Start()
        {
            // Reads the "autoContinue" user setting from the AppConfig section under this tool's
            // code, defaulting to "false"; when it is true the prompt view is never shown and the
            // flow goes straight to OnContinue.
            bool autoContinue = DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "autoContinue", "false"));
            if (autoContinue == true)
            {
                OnContinue();
            }
            else
            {
                _lastOpeView.ShowView();
            }
        }
        #endregion

        #region ILastOpePresenter 成员

        /// <summary>
        /// Resolves the main clear presenter and starts it, so restarting ends on the main view.
        /// </summary>
        public void OnRestart()
        {
            IMainSpacePictureClearPresenter mainsperpiclePresenter = ObjectGetter.GetPresenter<IMainSpacePictureClearPresenter>();

            mainsperpiclePresenter.Start();
        }

        #endregion
        #region ILastOpePresenter 成员

        /// <summary>
        /// Takes the same path as OnRestart, so from this presenter both choices lead to the main
        /// clear view.
        /// </summary>
        public void OnContinue()
        {
            IMainSpacePictureClearPresenter mainsperpiclePresenter = ObjectGetter.GetPresenter<IMainSpacePictureClearPresenter>();

            mainsperpiclePresenter.Start();
        }

        #endregion

   
    }

    /// <summary>
    ///  清理宝贝广告位 Presenter
    /// </summary>
    public class ChooseClearSpacePresenter : IChooseClearSpacePresenter
    {
        private IChooseClearSpaceView _chooseClearSpaceView;

        public ChooseClearSpacePresenter(IChooseClearSpaceView chooseClearSpaceView)
        {
            _chooseClearSpaceView = chooseClearSpaceView;
            _chooseClearSpaceView.Presenter = this;
        }
        #region IChooseGathersortBrandPresenter 成员

        /// <summary>
        /// Only shows the chooser view; clearing begins later, when StartClear is called.
        /// </summary>
        public void ShowMainView()
        {
            _chooseClearSpaceView.ShowView();
        }

        #endregion

        #region IChooseGathersortBrandPresenter 成员

        /// <summary>
        /// Hands control to the main clear presenter, which shows its own view.
        /// </summary>
        public void StartClear()
        {

            IMainSpacePictureClearPresenter mainsperpiclePresenter = ObjectGetter.GetPresenter<IMainSpacePictureClearPresenter>();

            mainsperpiclePresenter.Start();
        }

        #endregion
    }


    /// <summary>
    ///  清理宝贝广告位 Presenter
    /// </summary>
    public class MainSpacePictureClearPresenter : IMainSpacePictureClearPresenter
    {
        private ISpacePictureClearView _mainGatherSortBrandView;
        private IMainSpacePictureClearService _mainSpacePictureClearService;
        private IChooseClearSpacePresenter _chooseClearSpacePresenter;

        /// <summary>
        /// The service receives CommonData.ToolCode here, before any history, condition or
        /// item-state call is forwarded to it.
        /// </summary>
        public MainSpacePictureClearPresenter(ISpacePictureClearView mainGatherSortBrandView,
            IMainSpacePictureClearService gsbService)
        {
            _mainGatherSortBrandView = mainGatherSortBrandView;
            _mainGatherSortBrandView.Presenter = this;

            _mainSpacePictureClearService = gsbService;
            _mainSpacePictureClearService.ToolCode = CommonData.ToolCode;
        }

        #region IMainSpacePictureClearPresenter 成员
        /// <summary>
        /// 清理广告位存储数据对应接口
        /// </summary>
        public IChooseClearSpacePresenter ChooseClearSpacePresenter
        {
            get
            {

                // Resolved lazily on the first get and then cached; assigning null through the
                // setter makes the next get resolve a presenter again.
                if (_chooseClearSpacePresenter == null)
                {
                    _chooseClearSpacePresenter = ObjectGetter.GetPresenter<IChooseClearSpacePresenter>();
                }
                return _chooseClearSpacePresenter;
            }
            set
            {
                _chooseClearSpacePresenter = value;
            }
        }

        public void Start()
        {
            _mainGatherSortBrandView.ShowView();
        }

        public string GetItemInfoByOnlinekey(string onlineKey)
        {
         
            // The key is passed to the service unchanged, with no empty or null check at this
            // level.
            return _mainSpacePictureClearService.GetItemStateInfoByOnlinekey(onlineKey);
        }



        /// <summary>
        /// 当前工具是否为订购工具
        /// </summary>
        /// <returns></returns>
        public bool IsServiceOrder()
        {

            // The order check is keyed by CommonData.ToolCode, so it reflects whichever code was
            // set when it runs.
            return Renrafen.ToolBox.Tool.ToolServer.RenrafenData.ServiceIsOrder(CommonData.ToolCode);
        }
        #endregion

        #region 历史清理记录

        public Sp_itemContent GetHistoryRecordInfo()
        {
          
            // Returns whatever stored clear record the service holds, with no filtering here.
            return _mainSpacePictureClearService.GetClearRecord();
        }

        /// <summary>
        /// 保存清理货品记录
        /// </summary>
        /// <param name="hrInfo">处理过的货品的记录</param>
        /// <param name="shopName">清理货品所在的店铺名</param>
        /// <param name="lastTimeExeH">上一次处理的时间</param>
        public void SaveHistoryRecordInfo(string hrInfo, string shopName, string lastTimeExeH)
        {
            // All three values go to the service as given; nothing here formats or validates them.
            _mainSpacePictureClearService.SaveHistoryRecord(hrInfo, shopName, lastTimeExeH);
        }

        /// <summary>
        /// 删除历史清理记录
        /// </summary>
        public void DelHistoryRecordInfo()
        {
            _mainSpacePictureClearService.ClearHRecord();
        }
        #endregion

        #region 高级  条件设置接口方法
        /// <summary>
        /// 对条件的保存
        /// </summary>
        /// <param name="conInfo"></param>
        public bool SaveSetConditions(string conInfo)
        {
            // A null or empty condition string returns false without calling the service;
            // otherwise the service's save result is returned.
            if (string.IsNullOrEmpty(conInfo))
            {
                return false;
            }

            return _mainSpacePictureClearService.SaveClearSet(conInfo);
        }
        /// <summary>
        /// 获取条件的保存的信息
        /// </summary>
        /// <returns></returns>
        public Historydata GetConditionsInfo()
        {
          
            // The saved conditions come back as the service's Historydata object, unchanged.
            return _mainSpacePictureClearService.GetSetConditionsInfo();
        }
        #endregion


        #region IMainSpacePictureClearPresenter 成员


        public void ToggleShop()
        {
            // Goes through the property rather than the field, so the chooser presenter is
            // resolved on first use instead of being read as null.
            ChooseClearSpacePresenter.ShowMainView();
        }

        #endregion
    }
}
