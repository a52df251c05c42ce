using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using ShopConfiguration;

namespace ShopSetViews
{
    /// <summary>
    /// The shop list that ShopSetPresenter fills.
    /// </summary>
    internal interface IShopListView : IViewBase
    {
        App.Shop.Presentation.IShopPresenter Presenter { get; set; }

        void DisplayShops(IList<ShopConfig> shops);
    }
}
