/*
 * Taobao code batch edit presenter; preview and save both receive a CodeTaobaoViewEntity, while
 * reset and close take nothing.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;


namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface ICodeTaobaoPresenter : IBatchItemPresenter
    {
        void OnPreviewChange(CodeTaobaoViewEntity viewEntity);
        void OnResetChange();
        void OnSaveChange(CodeTaobaoViewEntity viewEntity);
        void OnCloseView();
    }
}
