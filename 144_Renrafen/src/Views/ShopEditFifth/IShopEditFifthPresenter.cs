using Renrafen.ToolBox.Common;

namespace Views.ShopEditFifth
{
    /// <summary>
    /// The contract of ShopSysId43Presenter, as its callers use it.
    /// </summary>
    internal interface IShopEditFifthPresenter : global::ShopEdit.JinGua.IShopEditFifthPresenter, Renrafen.ToolBox.Common.IPresenterBase
    {
        void OnSave(ShopConfiguration.ShopConfig s);
    }
}
