/*
 * Name-editing presenter contract whose preview, save and edit-type callbacks use
 * NameTaobaoViewEntity rather than the shared NameViewEntity type.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface INameTaobaoPresenter : IBatchItemPresenter
    {
        void OnChangeEditType(NameTaobaoViewEntity.ChangeTypeEnum changeType);
        void OnPreviewChange(NameTaobaoViewEntity viewEntity);
        void OnResetChange();
        void OnSaveChange(NameTaobaoViewEntity viewEntity);
        void OnCloseView();
    }
}
