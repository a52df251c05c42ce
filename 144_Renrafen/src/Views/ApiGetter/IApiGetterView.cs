using Renrafen.ToolBox.Common;

namespace Views.ApiGetter
{
    /// <summary>
    /// The contract of ShopEditForm, as its callers use it.
    /// </summary>
    internal interface IApiGetterView : Renrafen.ToolBox.Common.IViewBase
    {
        App.ApiGetting.IApiGetterPresenter Presenter { get; set; }
        bool ShowViewForAddShop();
        bool ShowViewForEditShop(ShopConfiguration.ShopConfig o);
        void OnSaveFail(ShopConfiguration.ShopConfig o);
        void OnSaveSuc();
        void ShowAutoGetAPI(Renrafen.ToolBox.Engine.MyWebBrowser o);
    }
}
