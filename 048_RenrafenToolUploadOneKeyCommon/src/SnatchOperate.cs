/*
 * Overrides two ToolOperate hooks, each fetching a presenter from ObjectGetter and calling it:
 * finishing starts the download-items view, restarting hands control back to item selection.
 */
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.UploadOneKey.IPresenter;
using Renrafen.ToolBox.Common;
using System;

namespace Renrafen.Tool.UploadOneKey.Common
{
    /// <summary>
    /// 夺宝操作
    /// </summary>
    public class SnatchOperate : ToolOperate
    {
        /// <summary>
        /// 完成后要做的事情
        /// </summary>
        public override void LastStep()
        {
            IShowDownloadItemsPresenter itemsPre = ObjectGetter.GetPresenter<IShowDownloadItemsPresenter>();
            // Starts with an empty string argument.
            itemsPre.Start(String.Empty);
        }

        /// <summary>
        /// 重新开始做什么
        /// </summary>
        public override void ReStart()
        {
            // The presenter is looked up on every call, not cached.
            IChooseItemPresenter chooseItemPre = ObjectGetter.GetPresenter<IChooseItemPresenter>();
            chooseItemPre.ReStart();
        }
    }
}
