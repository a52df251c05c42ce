/*
 * Paipai code batch edit presenter; preview and save both receive a CodePaipaiViewEntity, while
 * reset and close take nothing.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;


namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface ICodePaipaiPresenter : IBatchItemPresenter
    {
        void OnPreviewChange(CodePaipaiViewEntity viewEntity);
        void OnResetChange();
        void OnSaveChange(CodePaipaiViewEntity viewEntity);
        void OnCloseView();
    }
}
