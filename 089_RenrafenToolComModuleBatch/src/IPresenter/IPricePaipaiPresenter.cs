/*
 * Price presenter contract: the edit-type callback takes PricePaipaiViewEntity.ChangeTypeEnum, and
 * preview and save take the whole PricePaipaiViewEntity.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface IPricePaipaiPresenter : IBatchItemPresenter
    {
        void OnChangeEditType(PricePaipaiViewEntity.ChangeTypeEnum changeType);
        void OnPreviewChange(PricePaipaiViewEntity viewEntity);
        void OnResetChange();
        void OnSaveChange(PricePaipaiViewEntity viewEntity);
        void OnCloseView();
    }
}
