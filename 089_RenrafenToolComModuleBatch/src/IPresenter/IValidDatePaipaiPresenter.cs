/*
 * Valid-date presenter contract: preview and save receive a ValidDatePaipaiViewEntity, and reset
 * and close take no arguments.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface IValidDatePaipaiPresenter : IBatchItemPresenter
    {
        void OnPreviewChange(ValidDatePaipaiViewEntity viewEntity);
        void OnResetChange();
        void OnSaveChange(ValidDatePaipaiViewEntity viewEntity);
        void OnCloseView();
    }
}
