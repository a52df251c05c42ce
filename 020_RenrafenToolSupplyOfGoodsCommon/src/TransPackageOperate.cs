/*
 * Ends a packaging flow in one of two ways. LastStep fetches the download-items presenter from
 * ObjectGetter and starts it. ReStart fetches and starts the package-selection presenter instead.
 */
using Renrafen.Tool.SupplyOfGoods.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SupplyOfGoods.Common
{
    /// <summary>
    /// 打包操作
    /// </summary>
    public class TransPackageOperate : ToolOperate
    {
        /// <summary>
        /// 最后一步
        /// </summary>
        public override void LastStep()
        {
            //打包结束
            var pre = ObjectGetter.GetPresenter<IShowDownloadItemsPresenter>();
            pre.Start();
        }
        /// <summary>
        /// 重新开始
        /// </summary>
        public override void ReStart()
        {
            var pre = ObjectGetter.GetPresenter<ISelectPackagePresenter>();
            // Restarting goes back to package selection.
            pre.Start();
        }
    }
}
