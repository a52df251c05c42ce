/*
 * Upload result page contract; ShowMsg reports how many uploads succeeded and how many failed.
 */
using Renrafen.Tool.QuaveZa.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IView
{
    /// <summary>
    /// 上传结果页面
    /// </summary>
    public interface IQuaveZaUploadResultView : IViewBase
    {
        IQuaveZaUploadResultPresenter QuaveZaUploadResultPresenter { get; set; }

        void ShowView();

        void ShowMsg(int successCount, int failCount);
    }
}
