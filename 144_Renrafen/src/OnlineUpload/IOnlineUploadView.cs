/*
 * Declares a view contract over IViewBase that is driven by an IUploadPresenter.
 */
using Renrafen.ToolBox.Common;
                                                
namespace OnlineUpload {
    internal interface IOnlineUploadView : Renrafen.ToolBox.Common.IViewBase {
        UploadEngine.IUploadPresenter Presenter { get; set; }
        /// <summary>
        /// Receives the upload outcome as a success flag and a message string.
        /// </summary>
        void AfterUpload(bool success, string message);
        void AutoExcSateChange(bool isAuto);
        void UploadOnline(int shopId, Renrafen.ToolBox.Engine.ContentTypeEnum contentType);
    }
}
