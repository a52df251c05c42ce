using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using ShopConfiguration;

namespace cIBWsxW3hg7TWLMR3MZ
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
