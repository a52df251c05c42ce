/*
 * Shop-sort presenter contract whose preview and save take a ShopSortPaipaiViewEntity; reset and
 * close take no arguments.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface IShopSortPaipaiPresenter : IBatchItemPresenter
    {
        void OnPreviewChange(ShopSortPaipaiViewEntity viewEntity);
        void OnResetChange();
        void OnSaveChange(ShopSortPaipaiViewEntity viewEntity );
        void OnCloseView();
    }
}
