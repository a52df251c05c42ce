/*
 * Handles the "resume last operation" screen. Start either shows the view or, when the user config
 * flag autoContinue is true, goes straight to the main gather presenter without showing anything.
 * OnRestart and OnContinue both open the main presenter, and only OnRestart first clears the
 * gathered brand info.
 */
using Renrafen.Tool.GatherSortBrand.IPresenter;
using Renrafen.Tool.GatherSortBrand.IView;
using Renrafen.Tool.GatherSortBrand.IService;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.GatherSortBrand.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.GatherSortBrand.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;


namespace Renrafen.Tool.GatherSortBrand.Presenter
{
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
            // The config lookup uses section "AppConfig", key "autoContinue" and default "false",
            // so a missing entry shows the view.
            bool autoContinue = CommonUtil.DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "autoContinue", "false"));
            if (autoContinue)
            {
                OnContinue();
            }
            else
            {
                _lastOpeView.ShowView();
            }
        }

        public void OnRestart()
        {
            // ClearGatherBrandInfo runs before Start so the main screen opens without the previous
            // run's brand data.
            IGSBPresenter mainPresenter = ObjectGetter.GetPresenter<IGSBPresenter>();
            mainPresenter.ClearGatherBrandInfo();
            mainPresenter.Start();
        }

        public void OnContinue()
        {
            IGSBPresenter mainPresenter = ObjectGetter.GetPresenter<IGSBPresenter>();
            mainPresenter.Start();
        }

        #endregion
    }
}
