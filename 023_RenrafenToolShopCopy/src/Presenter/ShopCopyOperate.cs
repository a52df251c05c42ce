/*
 * Fills in the ToolOperate overrides by looking up a presenter through ObjectGetter when each one
 * is called. LastStep calls Start on the IChooseItemPresenter, and ReStart calls ReStart on the
 * IChooseSourcesShopPresenter.
 */
namespace Renrafen.Tool.ShopCopy.Presenter
{
    using Renrafen.Tool.ComModule.CommOperate.Common;
    using Renrafen.Tool.ShopCopy.IPresenter;
    using Renrafen.ToolBox.Common;

    public class ShopCopyOperate : ToolOperate
    {
        public override void LastStep()
        {
            IChooseItemPresenter presenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
            presenter.Start();
        }

        /// <summary>
        /// No field holds a presenter, so each override looks one up again on every call.
        /// </summary>
        public override void ReStart()
        {
            IChooseSourcesShopPresenter presenter = ObjectGetter.GetPresenter<IChooseSourcesShopPresenter>();
            presenter.ReStart();
        }

        public ShopCopyOperate()
        {
        }
    }
}
