/*
 * Exposes the shop upload-online window under IOnlineUploadView, with its presenter typed as
 * UploadEngine.IUploadPresenter.
 */
namespace OnlineUpload
{
    using Renrafen.ToolBox.Common;

    /// <summary>
    /// 上传在线窗口：Renrafen.ToolBox.Business.View.Shop.UploadOnlineView（浏览器 + 进度窗
    /// UploadOnlineProgessView）以 IOnlineUploadView 之名，展示器为 UploadEngine.IUploadPresenter
    /// </summary>
    internal class OnlineUploadView : Renrafen.ToolBox.Business.View.Shop.UploadOnlineView, IOnlineUploadView, IViewBase
    {
        UploadEngine.IUploadPresenter IOnlineUploadView.Presenter
        {
            // The as cast returns null when the stored Presenter is some other type, rather than
            // throwing.
            get { return this.Presenter as UploadEngine.IUploadPresenter; }
            set { this.Presenter = value; }
        }
    }
}
