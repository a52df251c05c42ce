/*
 * Supplies the step actions of the ToolOperate base for this tool: the last step fetches the
 * download-list presenter and starts it with an empty string, and restarting hands off to the
 * item-choice presenter's ReStart.
 */
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadMoGuJie.Common
{
    /// <summary>
    /// 采集工具操作项
    /// </summary>
    public class SnatchOperate : ToolOperate
    {
        /// <summary>
        /// 最后一步
        /// </summary>
        public override void LastStep()
        {
            IShowDownloadItemsPresenter prenter = ObjectGetter.GetPresenter<IShowDownloadItemsPresenter>();
            prenter.Start(string.Empty);
        }

        /// <summary>
        /// 重新开始
        /// </summary>
        public override void ReStart()
        {
            IChooseItemPresenter prenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
            prenter.ReStart();
        }
    }
}
