/*
 * System-sort presenter contract: a callback to choose the sort, preview and save with
 * SysSortPaipaiViewEntity, reset and close.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface ISysSortPaipaiPresenter : IBatchItemPresenter
    {
        void OnChooseSysSort();
        void OnPreviewChange(SysSortPaipaiViewEntity viewEntity);
        void OnResetChange();
        void OnSaveChange(SysSortPaipaiViewEntity viewEntity);
        void OnCloseView();
    }
}
