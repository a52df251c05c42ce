/*
 * Presenter contract that passes an OnSellPaipaiViewEntity to preview and save, and has
 * argument-free reset and close.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface IOnSellPaipaiPresenter : IBatchItemPresenter
    {
        void OnPreviewChange(OnSellPaipaiViewEntity viewEntity);
        void OnResetChange();
        void OnSaveChange(OnSellPaipaiViewEntity viewEntity);
        void OnCloseView();
        /// <summary>
        /// Both checkbox callbacks receive the new check state as a bool.
        /// </summary>
        void OnClickChkTime(bool checkState);
        void OnClickChkWhen(bool checkState);
    }
}
