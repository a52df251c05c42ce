/*
 * Sell-point presenter contract whose edit-type, preview and save callbacks use
 * SellPointTaoboViewEntiy or its ChangeTypeEnum; reset and close take nothing.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface ISellPointTaobaoPresenter : IBatchItemPresenter
    {
        void OnChangeEditType(SellPointTaoboViewEntiy.ChangeTypeEnum changeType);
        void OnPreviewChange(SellPointTaoboViewEntiy viewEntity);
        void OnResetChange();
        void OnSaveChange(SellPointTaoboViewEntiy viewEntity);
        void OnCloseView();
    }
}
