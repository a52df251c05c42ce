/*
 * Declares a presenter contract that joins IPresenterBase and IUploadOnlinePresenter for online
 * uploads.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Engine;
using Renrafen.CommonUtil;
                                                
namespace UploadEngine {
    internal interface IUploadPresenter : Renrafen.ToolBox.Common.IPresenterBase, Renrafen.ToolBox.Business.IPresenter.Shop.IUploadOnlinePresenter {
        /// <summary>
        /// Takes a MyWebBrowser together with the shopId and content type, while
        /// IOnlineUploadView.UploadOnline takes only those last two.
        /// </summary>
        void OnUploadOnline(Renrafen.ToolBox.Engine.MyWebBrowser browser, int shopId, Renrafen.ToolBox.Engine.ContentTypeEnum contentType);
        void OnManualOpe();
        void OnStopUpload();
        /// <summary>
        /// Returns an EntityCustom for a content type and shopId.
        /// </summary>
        Renrafen.CommonUtil.EntityCustom Start(Renrafen.ToolBox.Engine.ContentTypeEnum contentType, int shopId);
    }
}
