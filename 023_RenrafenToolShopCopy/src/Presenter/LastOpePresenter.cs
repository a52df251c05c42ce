/*
 * Lets the user resume an unfinished copy. ShowLastOpe stores the step saved from the earlier
 * session and shows its name, OnContinue reopens that step's presenter, and OnRestart goes back to
 * the first step. ShowLastOpe must run before OnContinue, because OnContinue reads only the stored
 * step.
 */
namespace Renrafen.Tool.ShopCopy.Presenter
{
    using Renrafen.Tool.ComModule.CommOperate.DbEntity;
    using Renrafen.Tool.ComModule.CommOperate.IPresenter;
    using Renrafen.Tool.ShopCopy.Common;
    using Renrafen.Tool.ShopCopy.IPresenter;
    using Renrafen.Tool.ShopCopy.IView;
    using Renrafen.ToolBox.Common;

    /// <summary>
    /// 上次操作未完成：继续上次的步骤，或重新开始
    /// </summary>
    public class LastOpePresenter : ILastOpePresenter
    {
        private ILastOpeView _lastOpeView;

        /// <summary>
        /// Set only in ShowLastOpe; OnContinue branches on it.
        /// </summary>
        private StepEnum _step;

        public LastOpePresenter(ILastOpeView lastOpeView)
        {
            this._lastOpeView = lastOpeView;
            this._lastOpeView.LastOpePresenter = this;
        }

        public void ShowLastOpe(StepEnum step)
        {
            this._step = step;
            string stepName;
            switch (step)
            {
                case StepEnum.ChooseItem:
                    stepName = "选择商品";
                    break;
                case StepEnum.DownLoad:
                    stepName = "下载商品详情";
                    break;
                case StepEnum.ChooseShop:
                    stepName = "选择店铺";
                    break;
                case StepEnum.SetTransSort:
                    stepName = "设置类目";
                    break;
                case StepEnum.TransDetail:
                    stepName = "转换商品";
                    break;
                // Any step not listed is shown as "上传商品", matching the default branch of
                // OnContinue.
                default:
                    stepName = "上传商品";
                    break;
            }
            this._lastOpeView.ShowView(stepName);
        }

        /// <summary>
        /// 继续上次的步骤
        /// </summary>
        public void OnContinue()
        {
            switch (this._step)
            {
                case StepEnum.ChooseItem:
                    ObjectGetter.GetPresenter<IChooseItemPresenter>().Start();
                    break;
                case StepEnum.DownLoad:
                    ObjectGetter.GetPresenter<IDownloadDetailsPresenter>().Start();
                    break;
                case StepEnum.ChooseShop:
                    // These presenters get ToolCode before Start, while the ChooseItem and
                    // DownLoad presenters are started without it.
                    IChooseShopPresenter chooseShop = ObjectGetter.GetPresenter<IChooseShopPresenter>();
                    chooseShop.ToolCode = CommonData.ToolCode;
                    chooseShop.Start();
                    break;
                case StepEnum.SetTransSort:
                    ISetTransSortPresenter setTransSort = ObjectGetter.GetPresenter<ISetTransSortPresenter>();
                    setTransSort.ToolCode = CommonData.ToolCode;
                    setTransSort.Start();
                    break;
                case StepEnum.TransDetail:
                    ITransDetailPresenter transDetail = ObjectGetter.GetPresenter<ITransDetailPresenter>();
                    transDetail.ToolCode = CommonData.ToolCode;
                    transDetail.Start();
                    break;
                // Every unlisted step opens the upload result page, so a new StepEnum value lands
                // here unless a case is added to both switches.
                default:
                    IUploadResultPresenter uploadResult = ObjectGetter.GetPresenter<IUploadResultPresenter>();
                    uploadResult.ToolCode = CommonData.ToolCode;
                    uploadResult.Start();
                    break;
            }
        }

        /// <summary>
        /// 重新开始
        /// </summary>
        public void OnRestart()
        {
            // ReStart runs the first step's Start, which deletes the items, downloads, photos and
            // saved step data, so the unfinished work is discarded.
            ObjectGetter.GetPresenter<IChooseSourcesShopPresenter>().ReStart();
        }
    }
}
