/*
 * Contract for a progress page: InitialProgressBar sets the total and caption first, then
 * ShowCurrentProgress reports each step.
 */
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadMoGuJie.IView
{
    /// <summary>
    /// 进度条页面
    /// </summary>
    public interface IMogujieProgressBarView : IViewBase
    {
        void ShowView();

        void InitialProgressBar(int maxCount, string progressInfo);

        void ShowCurrentProgress(MogujieProgressBarViewEntity viewEntity);
    }
}
