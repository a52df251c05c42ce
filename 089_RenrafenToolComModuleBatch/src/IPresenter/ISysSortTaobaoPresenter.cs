/*
 * Taobao system-sort presenter contract that adds a choose-sort callback to preview and save with
 * SysSortTaobaoViewEntity, reset and close.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface ISysSortTaobaoPresenter : IBatchItemPresenter
    {
        void OnChooseSysSort();
        void OnPreviewChange(SysSortTaobaoViewEntity viewEntity);
        void OnResetChange();
        void OnSaveChange(SysSortTaobaoViewEntity viewEntity);
        void OnCloseView();
    }
}
