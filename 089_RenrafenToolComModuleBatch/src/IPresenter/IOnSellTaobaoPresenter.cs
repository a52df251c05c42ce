/*
 * Presenter contract that passes an OnSellTaobaoViewEntity to preview and save, with argument-free
 * reset and close.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface IOnSellTaobaoPresenter : IBatchItemPresenter
    {
        void OnPreviewChange(OnSellTaobaoViewEntity viewEntity);
        void OnResetChange();
        void OnSaveChange(OnSellTaobaoViewEntity viewEntity);
        void OnCloseView();
        /// <summary>
        /// Each checkbox handler gets the new state of its checkbox as a bool.
        /// </summary>
        void OnClickChkTime(bool checkState);
        void OnClickChkWhen(bool checkState);
    }
}
