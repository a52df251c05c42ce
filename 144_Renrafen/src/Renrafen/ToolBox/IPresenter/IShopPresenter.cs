/*
 * Declares shop editing on IPresenterBase: edit an existing Sys_shop or add a new one, each
 * returning bool, and save from a ShopViewEntity.
 */
#region

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;

#endregion

namespace Renrafen.ToolBox.IPresenter {
    /// <summary>
    /// 完善店铺信息Presenter接口定义
    /// </summary>
    internal interface IShopPresenter : IPresenterBase
    {
        bool EditShop(Sys_shop shop);
        bool AddShop();
        void OnSave(ShopViewEntity viewEntity);
    }
}
