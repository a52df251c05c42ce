/*
 * Supplies the last-step and restart actions for a ToolOperate subclass. Each one looks up a
 * presenter by its interface type through ObjectGetter and hands control to that presenter.
 */
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.Presenter
{
    public class ShopCopyOperate : ToolOperate
    {
        /// <summary>
        /// 操作最后一步
        /// </summary>
        public override void LastStep()
        {
            // The final step hands off to the item-choosing presenter and starts it.
            IChooseItemPresenter itemPresenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
            itemPresenter.Start();
        }

        /// <summary>
        /// 重新开始操作
        /// </summary>
        public override void ReStart()
        {
            // A restart goes back to the source-shop presenter instead of the item presenter.
            IChooseSourcesShopPresenter shopPresenter = ObjectGetter.GetPresenter<IChooseSourcesShopPresenter>();
            shopPresenter.ReStart();
        }
    }
}
