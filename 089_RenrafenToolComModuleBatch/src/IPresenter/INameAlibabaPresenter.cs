/*
 * Presenter contract, extending IBatchItemPresenter, that a view calls to change the edit type,
 * preview, reset, save and close.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface INameAlibabaPresenter : IBatchItemPresenter
    {
        void OnChangeEditType(NameViewEntity.ChangeTypeEnum changeType);
        void OnPreviewChange(NameViewEntity viewEntity);
        void OnResetChange();
        void OnSaveChange(NameViewEntity viewEntity);
        void OnCloseView();
    }
}
