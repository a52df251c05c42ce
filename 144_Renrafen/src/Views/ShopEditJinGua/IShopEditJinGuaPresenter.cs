using Renrafen.ToolBox.Common;

namespace Views.ShopEditJinGua
{
    /// <summary>
    /// The contract of ShopSysId43Presenter, as its callers use it.
    /// </summary>
    internal interface IShopEditJinGuaPresenter : global::ShopEdit.JinGua.IShopEditPresenter, Renrafen.ToolBox.Common.IPresenterBase
    {
        void OnSave(ShopConfiguration.ShopConfig s);
    }
}
