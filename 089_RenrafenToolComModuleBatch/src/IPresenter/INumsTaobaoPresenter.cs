/*
 * Taobao counterpart: preview and save receive a NumsTaobaoViewEntity, while reset and close take
 * no arguments.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface INumsTaobaoPresenter : IBatchItemPresenter
    {
        void OnPreviewChange(NumsTaobaoViewEntity viewEntity);
        void OnResetChange();
        void OnSaveChange(NumsTaobaoViewEntity viewEntity);
        void OnCloseView();
    }
}
