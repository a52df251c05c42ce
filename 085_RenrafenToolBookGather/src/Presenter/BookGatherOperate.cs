/*
 * Tool operation whose restart is handed to the source-shop presenter resolved through
 * ObjectGetter.
 */
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.IOperate;

using Renrafen.ToolBox.Common;
using Renrafen.Tool.BookGather.IPresenter;

namespace Renrafen.Tool.BookGather.Presenter
{
    public class BookGatherOperate : ToolOperate
    {
        /// <summary>
        /// Left empty, so the last step does nothing for this tool.
        /// </summary>
        public override void LastStep()
        {
        }

        public override void ReStart()
        {
            IChooseSourcesShopPresenter cPresenter = ObjectGetter.GetPresenter<IChooseSourcesShopPresenter>();
            cPresenter.ReStart();
        }
    }
}
