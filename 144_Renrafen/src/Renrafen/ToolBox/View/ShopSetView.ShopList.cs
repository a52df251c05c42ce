/*
 * Implements the shop list view contract on ShopSetView. The presenter feeds a ShopConfig list
 * into DisplayShops, which maps each item to a ShopViewEntity and hands the result to the class's
 * own DisplayShops overload for display.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.ViewEntity;
using ShopConfiguration;

namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// 网店列表视图（IShopListView）：ShopSetPresenter以ShopConfig列表填充，每项转为网店视图实体后展示
    /// </summary>
    partial class ShopSetView : ShopSetViews.IShopListView
    {
        App.Shop.Presentation.IShopPresenter ShopSetViews.IShopListView.Presenter
        {
            // The as cast returns null when the stored presenter does not implement
            // IShopPresenter.
            get { return presenter as App.Shop.Presentation.IShopPresenter; }
            set { presenter = value; }
        }

        /// <summary>
        /// 展示网店列表：网店编号在ShopConfig的Timeout中，平台名称在Title中，开通状态在Description中
        /// </summary>
        void ShopSetViews.IShopListView.DisplayShops(IList<ShopConfig> shops)
        {
            IList<ShopViewEntity> listShop = new List<ShopViewEntity>();
            // A null shops argument still produces a call with an empty list.
            if (shops != null)
            {
                foreach (ShopConfig shop in shops)
                {
                    ShopViewEntity entity = new ShopViewEntity();
                    entity.ShopId = shop.GetTimeout();
                    entity.SysId = shop.SystemId;
                    entity.SysName = shop.GetTitle();
                    entity.SysImg = shop.GetLogo();
                    entity.ShopName = shop.ShopName;
                    entity.Acount = shop.Acount;
                    entity.StateInfo = shop.GetDescription();
                    listShop.Add(entity);
                }
            }
            // This resolves to the overload that takes IList<ShopViewEntity>, not to this method,
            // because an explicit interface member can only be called through the interface.
            DisplayShops(listShop);
        }
    }
}
