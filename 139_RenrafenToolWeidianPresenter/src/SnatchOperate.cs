/*
 * Wizard navigation hooks for this tool: going back returns to the downloaded-items page, and
 * restarting returns to item selection.
 */
using Renrafen.Tool.Weidian.Common;
using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.Presenter
{
    /// <summary>
    /// 微店工具操作类
    /// </summary>
    class SnatchOperate : ToolOperate
    {
        /// <summary>
        /// 上一步：已下载的宝贝
        /// </summary>
        public override void LastStep()
        {
            // An empty message makes that page keep its last download message.
            ObjectGetter.GetPresenter<IShowDownloadItemsPresenter>().Start(string.Empty);
        }

        /// <summary>
        /// 重新开始：选择宝贝
        /// </summary>
        public override void ReStart()
        {
            ObjectGetter.GetPresenter<IChooseItemPresenter>().Start();
        }
    }
}
