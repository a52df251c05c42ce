/*
 * View contract for a screen that lists shops.
 */
using System.Collections.Generic;

using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// DisplayShops receives a list of ShopViewEntity items to show, and the view is wired to an
    /// IShopSetPresenter through its settable Presenter property.
    /// </summary>
    interface IShopSetView : Renrafen.ToolBox.Common.IViewBase
    {
        /// <summary>
        ///相应的视图模型
        /// </summary>
        IShopSetPresenter Presenter { get; set; }

        /// <summary>
        /// 展示店铺
        /// </summary>
        void DisplayShops(IList<ShopViewEntity> listShop);

    }
}
