/*
 * Taobao valid-date presenter contract whose preview and save receive a ValidDateTaobaoViewEntity;
 * reset and close are argument-free.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface IValidDateTaobaoPresenter : IBatchItemPresenter
    {
        void OnPreviewChange(ValidDateTaobaoViewEntity viewEntity);
        void OnResetChange();
        void OnSaveChange(ValidDateTaobaoViewEntity viewEntity);
        void OnCloseView();
    }
}
