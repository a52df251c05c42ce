/*
 * Handles resuming after an interrupted session. Start only shows the view. The user then either
 * restarts, which deletes the saved operation data and goes back to choosing a source shop, or
 * continues. Continuing jumps to the presenter of the step the service reports as last recorded.
 */
using Renrafen.Tool.CreateVideo.DbEntity;
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.Tool.CreateVideo.IService;
using Renrafen.Tool.CreateVideo.IView;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.Presenter
{
    /// <summary>
    /// 上次操作中断控制层
    /// </summary>
    public class LastOpePresenter : ILastOpePresenter
    {
        private ILastOpeView _lastOpeView;
        private IShopCopyCommonService _shopCopyCommonService;

        public LastOpePresenter(ILastOpeView lastOpeView, IShopCopyCommonService shopCopyCommonService)
        {
            _lastOpeView = lastOpeView;
            // Gives the view this presenter so it can call OnRestart or OnContinue.
            _lastOpeView.LastOpePresenter = this;
            _shopCopyCommonService = shopCopyCommonService;
        }

        public void Start()
        {
            _lastOpeView.ShowView();
        }

        /// <summary>
        /// 重新开始：清除上次的数据，从选择来源店铺开始
        /// </summary>
        public void OnRestart()
        {
            // Saved data is deleted before the new flow starts, so that flow does not pick up the
            // old session.
            _shopCopyCommonService.DeleteOperateData();
            ObjectGetter.GetPresenter<IChooseSourcesShopPresenter>().ReStart();
        }

        /// <summary>
        /// 继续上次工作：回到上次记录的步骤
        /// </summary>
        public void OnContinue()
        {
            switch (_shopCopyCommonService.GetLastStep())
            {
                case CreateStepEnum.SelectItem:
                    ObjectGetter.GetPresenter<IChooseItemPresenter>().Start();
                    break;
                case CreateStepEnum.EditPicAddAudioItem:
                    ObjectGetter.GetPresenter<IEditPicAndAddAudioPresenter>().Start();
                    break;
                case CreateStepEnum.CreateItem:
                    ObjectGetter.GetPresenter<IVideoSettingPresenter>().Start();
                    break;
                case CreateStepEnum.DetailsItem:
                    // Null is passed because no fresh result from making videos exists when
                    // resuming here.
                    ObjectGetter.GetPresenter<IVideoDetailsPresenter>().Start(null);
                    break;
                default:
                    // Any other recorded step starts from choosing a source shop, using Start
                    // instead of ReStart.
                    ObjectGetter.GetPresenter<IChooseSourcesShopPresenter>().Start();
                    break;
            }
        }
    }
}
