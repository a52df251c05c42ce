using Renrafen.ToolBox.Common;

namespace Views.SortPresenter
{
    /// <summary>
    /// The contract of ShopAuthForm, as its callers use it.
    /// </summary>
    internal interface ISortPresenterView : Renrafen.ToolBox.Common.IViewBase
    {
        App.AppGetting.ISortPresenter Presenter { get; set; }
        bool ShowViewForAddShop();
        bool ShowViewForEditShop(ShopConfiguration.ShopConfig p_ShopData);
        void OnSaveFail(ShopConfiguration.ShopConfig doSubmitExecuteResult);
        void OnSaveSuc();
        void ShowAutoGetAPI(Renrafen.ToolBox.Engine.MyWebBrowser p_Wb);
    }
}
