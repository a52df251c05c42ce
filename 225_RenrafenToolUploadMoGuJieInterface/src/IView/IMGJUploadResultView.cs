/*
 * Contract for the upload result page, which reports how many items succeeded and failed through
 * ShowMsg.
 */
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadMoGuJie.IView
{
    /// <summary>
    /// 上传结果页面
    /// </summary>
    public interface IMGJUploadResultView : IViewBase
    {
        IMGJUploadResultPresenter MGJUploadResultPresenter { get; set; }

        void ShowView();

        void ShowMsg(int successCount, int failCount);
    }
}
