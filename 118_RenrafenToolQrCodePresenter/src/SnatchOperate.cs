/*
 * Step hooks for the tool: LastStep reopens the downloaded-items step with an empty message, and
 * ReStart returns to item selection, each through a presenter fetched from ObjectGetter.
 */
using Renrafen.Tool.QrCode.IPresenter;
using Renrafen.Tool.QrCode.Common;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QrCode.Presenter
{
    class SnatchOperate : ToolOperate
    {
        public override void LastStep()
        {
            //第二步:显示商品页面
            IShowDownloadItemsPresenter presenter = ObjectGetter.GetPresenter<IShowDownloadItemsPresenter>();
            presenter.Start(string.Empty);
        }
        public override void ReStart()
        {
            //重现开始
            IChooseItemPresenter presenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
            presenter.ReStart();
        }
    }
}
