/*
 * Price presenter contract built on PriceTaobaoViewEntity: its ChangeTypeEnum is the argument of
 * the edit-type callback, and preview and save take the entity.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface IPriceTaobaoPresenter : IBatchItemPresenter
    {
        void OnChangeEditType(PriceTaobaoViewEntity.ChangeTypeEnum changeType);
        void OnPreviewChange(PriceTaobaoViewEntity viewEntity);
        void OnResetChange();
        void OnSaveChange(PriceTaobaoViewEntity viewEntity);
        void OnCloseView();
    }
}
