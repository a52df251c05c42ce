/*
 * Same callbacks as the Alibaba name presenter, also using NameViewEntity and its ChangeTypeEnum,
 * declared as an IBatchItemPresenter contract.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface INamePaipaiPresenter : IBatchItemPresenter
    {
        void OnChangeEditType(NameViewEntity.ChangeTypeEnum changeType);
        void OnPreviewChange(NameViewEntity viewEntity);
        void OnResetChange();
        void OnSaveChange(NameViewEntity viewEntity);
        void OnCloseView();
    }
}
