/*
 * Taobao shop-sort presenter contract: preview and save receive a ShopSortTaobaoViewEntity, while
 * reset and close receive nothing.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface IShopSortTaobaoPresenter : IBatchItemPresenter
    {
        void OnPreviewChange(ShopSortTaobaoViewEntity viewEntity);
        void OnResetChange();
        void OnSaveChange(ShopSortTaobaoViewEntity viewEntity );
        void OnCloseView();
    }
}
