/*
 * Tool operation hooks: LastStep reopens the downloaded-items presenter with an empty message, and
 * ReStart sends the item-selection presenter back to its start.
 */
using Renrafen.Tool.QuaveZa.Common;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.QuaveZa.IPresenter;

namespace Renrafen.Tool.QuaveZa.Presenter
{
    /// <summary>
    /// 抓取工具工具操作类
    /// </summary>
    class SnatchOperate : ToolOperate
    {
        public override void LastStep()
        {
            IShowDownloadItemsPresenter showDownloadItemsPresenter = ObjectGetter.GetPresenter<IShowDownloadItemsPresenter>();
            // The empty message is shown as is unless no items exist, in which case
            // OnShowSpItemList substitutes its own.
            showDownloadItemsPresenter.Start(string.Empty);
        }

        /// <summary>
        /// 重新开始
        /// </summary>
        public override void ReStart()
        {
            IChooseItemPresenter chooseItemPresenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
            chooseItemPresenter.ReStart();
        }
    }
}
