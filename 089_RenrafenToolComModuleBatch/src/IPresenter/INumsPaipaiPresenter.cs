/*
 * Presenter contract whose preview and save callbacks both receive a NumsPaipaiViewEntity, while
 * reset and close take no arguments.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface INumsPaipaiPresenter : IBatchItemPresenter
    {
        void OnPreviewChange(NumsPaipaiViewEntity viewEntity);
        void OnResetChange();
        void OnSaveChange(NumsPaipaiViewEntity viewEntity);
        void OnCloseView();
    }
}
