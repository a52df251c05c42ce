/*
 * Decides whether to resume or restart the workflow. Start continues at once when the autoContinue
 * setting is true; otherwise it shows the view with the step title, and the view calls back
 * through OnRestart or OnContinue. OnRestart deletes the recorded operation and begins again at
 * shop selection. OnContinue maps the last recorded StepEnum to the presenter for that step.
 */
using Renrafen.Tool.BookGather.IService;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.BookGather.IView;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.BookGather.Common;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.CommonUtil;


namespace Renrafen.Tool.BookGather.Presenter
{
    public class LastOpePresenter : ILastOpePresenter
    {
        private ILastOpeView _lastOpeView;
        private IShopCopyCommonService _commonService;

        public LastOpePresenter(ILastOpeView lastOpeView, IShopCopyCommonService commonService)
        {
            _commonService = commonService;
            this._lastOpeView = lastOpeView;
            // Back-reference through which the view calls OnRestart or OnContinue.
            this._lastOpeView.LastOpePresenter = this;
        }

        public void Start(string stepTitle)
        {
            // Read from the user config section named by CommonData.ToolCode, defaulting to
            // "false" when unset.
            bool isAutoMsg = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "autoContinue", "false"));
            if (isAutoMsg)
            {
                OnContinue();
            }
            else
            {
                _lastOpeView.ShowView(stepTitle);
            }
        }

        public void OnRestart()
        {

            //删除操作记录
            _commonService.DeleteOperateData();
            // Runs only after the recorded operation is deleted, so the restart begins with no
            // stored last step.
            IChooseSourcesShopPresenter shopPresenter = ObjectGetter.GetPresenter<IChooseSourcesShopPresenter>();
            shopPresenter.ReStart();
        }

        /// <summary>
        /// 继续上一次操作后的操作
        /// </summary>
        public void OnContinue()
        {
            // The step recorded during the previous run; for example, DownloadOtherPresenter
            // records StartExport, which leads to ResStart below.
            StepEnum step = _commonService.GetLastStep();
            IChooseSourcesShopPresenter shopPresenter = null;
            IDownloadSetPresenter downloadSetPresenter;
            IDownloadOtherPresenter downloadOtherPresenter;
            IExportFinishPresenter ExportFinishPresenter;
            switch (step)
            {
                case StepEnum.GetSourceShop:
                    //重新获取淘宝店铺信息
                    shopPresenter = ObjectGetter.GetPresenter<IChooseSourcesShopPresenter>();
                    shopPresenter.ReStart();
                    break;
                case StepEnum.ChoiceFile:
                    downloadSetPresenter = ObjectGetter.GetPresenter<IDownloadSetPresenter>();
                    downloadSetPresenter.Start();
                    break;
                case StepEnum.StartExport:
                    downloadOtherPresenter = ObjectGetter.GetPresenter<IDownloadOtherPresenter>();
                    downloadOtherPresenter.ResStart();
                    break;
                case StepEnum.FinishExport:
                    ExportFinishPresenter = ObjectGetter.GetPresenter<IExportFinishPresenter>();
                    ExportFinishPresenter.Start();
                    break;
                // Any other step value, including one not listed above, restarts from shop
                // selection.
                default:
                    shopPresenter = ObjectGetter.GetPresenter<IChooseSourcesShopPresenter>();
                    shopPresenter.ReStart();
                    break;
            }
        }
    }
}
